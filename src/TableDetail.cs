/*
 * Handles one row of the table list. SelectMeja checks the deposit and credit shown on MenuPanel,
 * then starts MasukMeja, which posts the user and table and reads back a GetDataMeja. If the
 * returned table has a user, a popup is shown. Otherwise the play screen on MenuPanel is switched
 * on and filled from the decrypted fields, and the room name picks the bet values before MasukTipe
 * sends a second post. SelectHistory opens HistoryDetail for this row's table number, and
 * DataGlobal.instance.RoomTableSelected must already hold the room before a table is entered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class TableDetail : MonoBehaviour
{
    public Text meja;
    public Text username;
    public Text royalflush;
    public Text fiveking;
    public Text strflush;
    public Text fourking;

    public Text history;

    /// <summary>
    /// Holds the last server reply for this row; it is replaced on each entry attempt.
    /// </summary>
    public GetDataMeja DataMeja;

    public void SelectMeja()
    {
        // Both checks run int.Parse on the displayed texts, so a non-numeric deposit or credit
        // throws before any request is sent. Entry needs a nonzero deposit and a credit of zero or
        // less.
        if (int.Parse(MenuPanel.instance.Deposit.text) == 0)
        {
            //peringatan pop up deposit tidak cukup
            PeringatanPlay.instance.PopupText("DEPOSIT TIDAK CUKUP\nSILAHKAN ISI DEPOSIT TERLEBIH DAHULU");
        }
        else if (int.Parse(MenuPanel.instance.AngkaCredit.text) > 0)
        {
            //peringatan pop up kredit harus 0
            PeringatanPlay.instance.PopupText("TIDAK BISA MASUK MEJA\nSILAHKAN 0 KREDIT TERLEBIH DAHULU");
        }
        else
        {
            StartCoroutine(MasukMeja());
        }
    }

    public void SelectHistory()
    {
        // The window opens only when the history text is not exactly 45 characters long; at 45
        // nothing happens.
        if (history.text.Length != 45)
        {
            HistoryDetail.instance.ActivateWindow();

            // meja.text must parse as an int, so padded text such as 007 passes 7.
            HistoryDetail.instance.OpenHistory(int.Parse(meja.text));
        }
       
    }

    IEnumerator MasukMeja()
    {
        // Both fields go through AESEncrypt.Encrypt before sending, and the reply fields go
        // through AESEncrypt.Decrypt.
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(MenuPanel.instance.Username.text));
        form.AddField("meja", AESEncrypt.Encrypt(meja.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukMeja, form);
        yield return www.SendWebRequest();
        // On any network or HTTP failure the coroutine ends quietly, with no popup and no change
        // on screen. The using declaration still disposes the request.
        if (www.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }

        DataMeja = JsonUtility.FromJson<GetDataMeja>(www.downloadHandler.text);
        // Only the first entry of Meja is read, so the reply must hold at least one. A nonempty
        // decrypted user means the table is taken.
        if (AESEncrypt.Decrypt(DataMeja.Meja[0].user) != "")
        {
            //popup meja dipakai
            PeringatanPlay.instance.PopupText("MEJA " + AESEncrypt.Decrypt(DataMeja.Meja[0].meja) + " SEDANG DIPAKAI\nSILAHKAN PILIH MEJA LAIN");
        }
        else
        {
            MenuPanel.instance.Meja.gameObject.SetActive(true);
            // Pads the table number to three digits: 7 becomes 007, 42 becomes 042, and 123 or
            // higher stays unchanged.
            if (int.Parse(AESEncrypt.Decrypt(DataMeja.Meja[0].meja))<10)
            {
                MenuPanel.instance.Meja.text = "00" + AESEncrypt.Decrypt(DataMeja.Meja[0].meja) ;
            }
            else if (int.Parse(AESEncrypt.Decrypt(DataMeja.Meja[0].meja)) > 9 && int.Parse(AESEncrypt.Decrypt(DataMeja.Meja[0].meja))<100)
            {
                MenuPanel.instance.Meja.text = "0" + AESEncrypt.Decrypt(DataMeja.Meja[0].meja);
            }
            else
            {
                MenuPanel.instance.Meja.text = AESEncrypt.Decrypt(DataMeja.Meja[0].meja);
            }
            MenuPanel.instance.GarisMiring.gameObject.SetActive(true);
            MenuPanel.instance.Room.gameObject.SetActive(true);
            // RoomTable is copied from the selected room only once entry succeeds.
            DataGlobal.instance.RoomTable = DataGlobal.instance.RoomTableSelected;
            MenuPanel.instance.Room.text = DataGlobal.instance.RoomTableSelected;
            // Receives the padded text; the overload parses it back, so 007 is sent as 7.
            MasukMeja(MenuPanel.instance.Username.text, MenuPanel.instance.Meja.text, DataGlobal.instance.RoomTableSelected);
            MenuPanel.instance.Full.gameObject.SetActive(true);
            MenuPanel.instance.AngkaFull.gameObject.SetActive(true);
            MenuPanel.instance.AngkaFull.text = AESEncrypt.Decrypt(DataMeja.Meja[0].colok);
            MenuPanel.instance.Credit.gameObject.SetActive(true);
            MenuPanel.instance.AngkaCredit.gameObject.SetActive(true);
            MenuPanel.instance.Bet.gameObject.SetActive(true);
            // The coin rooms hide BetRoom and clear it; any other room name, such as x5, is shown
            // there.
            if (DataGlobal.instance.RoomTableSelected == "50c" || DataGlobal.instance.RoomTableSelected == "20c" || DataGlobal.instance.RoomTableSelected == "10c")
            {
                MenuPanel.instance.BetRoom.gameObject.SetActive(false);
                MenuPanel.instance.BetRoom.text = "";
            }
            else
            {
                MenuPanel.instance.BetRoom.gameObject.SetActive(true);
                MenuPanel.instance.BetRoom.text = DataGlobal.instance.RoomTableSelected;
            }
            MenuPanel.instance.BetSatu.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonusRoyalFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonusRoyalFlush.text = AESEncrypt.Decrypt(DataMeja.Meja[0].royalflush);
            MenuPanel.instance.NilaiBonus5ofAKing.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonus5ofAKing.text = AESEncrypt.Decrypt(DataMeja.Meja[0].fiveking);
            MenuPanel.instance.NilaiBonusStraightFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonusStraightFlush.text = AESEncrypt.Decrypt(DataMeja.Meja[0].strflush);
            MenuPanel.instance.NilaiBonus4ofAKing.gameObject.SetActive(true);
            MenuPanel.instance.NilaiBonus4ofAKing.text = AESEncrypt.Decrypt(DataMeja.Meja[0].fourking);
            MenuPanel.instance.eN.gameObject.SetActive(true);
            MenuPanel.instance.Je.gameObject.SetActive(true);
            MenuPanel.instance.eX.gameObject.SetActive(true);
            MenuPanel.instance.Dua.gameObject.SetActive(true);
            MenuPanel.instance.RoyalFlush.gameObject.SetActive(true);
            MenuPanel.instance.AKingOf5.gameObject.SetActive(true);
            MenuPanel.instance.StraightFlush.gameObject.SetActive(true);
            MenuPanel.instance.AKingOf4.gameObject.SetActive(true);
            MenuPanel.instance.FullHouse.gameObject.SetActive(true);
            MenuPanel.instance.Flush.gameObject.SetActive(true);
            MenuPanel.instance.Straight.gameObject.SetActive(true);
            MenuPanel.instance.AKingOf3.gameObject.SetActive(true);
            MenuPanel.instance.Pair2.gameObject.SetActive(true);
            MenuPanel.instance.GarisMiring2P.gameObject.SetActive(true);
            MenuPanel.instance.AcePair.gameObject.SetActive(true);
            MenuPanel.instance.NilaiRoyalFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiAKingOf5.gameObject.SetActive(true);
            MenuPanel.instance.NilaiStraightFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiAKingOf4.gameObject.SetActive(true);
            MenuPanel.instance.NilaiFullHouse.gameObject.SetActive(true);
            MenuPanel.instance.NilaiFlush.gameObject.SetActive(true);
            MenuPanel.instance.NilaiStraight.gameObject.SetActive(true);
            MenuPanel.instance.NilaiAKingOf3.gameObject.SetActive(true);
            MenuPanel.instance.NilaiPair2.gameObject.SetActive(true);
            MenuPanel.instance.TombolCoinIn.interactable = true;
            MenuPanel.instance.lSatu = AESEncrypt.Decrypt(DataMeja.Meja[0].l1);
            MenuPanel.instance.lDua = AESEncrypt.Decrypt(DataMeja.Meja[0].l2);
            MenuPanel.instance.lTiga = AESEncrypt.Decrypt(DataMeja.Meja[0].l3);
            MenuPanel.instance.lEmpat = AESEncrypt.Decrypt(DataMeja.Meja[0].l4);
            MenuPanel.instance.lLima = AESEncrypt.Decrypt(DataMeja.Meja[0].l5);
            MenuPanel.instance.lEnam = AESEncrypt.Decrypt(DataMeja.Meja[0].l6);
            MenuPanel.instance.lTujuh = AESEncrypt.Decrypt(DataMeja.Meja[0].l7);

          
            // The decrypted string is kept whole in eData, then cut into seven two-character
            // pieces from offset 0 to 12, so it needs at least 14 characters. For example,
            // 01020304050607 gives bSatu 01 through bTujuh 07. A shorter string throws, and the
            // steps below never run.
            string data = AESEncrypt.Decrypt(DataMeja.Meja[0].data);
            MenuPanel.instance.eData = data;

            MenuPanel.instance.bSatu = data.Substring(0, 2);
            MenuPanel.instance.bDua = data.Substring(2, 2);
            MenuPanel.instance.bTiga = data.Substring(4, 2);
            MenuPanel.instance.bEmpat = data.Substring(6, 2);
            MenuPanel.instance.bLima = data.Substring(8, 2);
            MenuPanel.instance.bEnam = data.Substring(10, 2);
            MenuPanel.instance.bTujuh = data.Substring(12, 2);

            // The table list is closed and the play logo shown only after every field above is
            // set.
            AllTable.instance.gameObject.SetActive(false);
            AllTable.instance.tablePilihan.SetActive(false);
            AllTable.instance.tableDetail.SetActive(false);
            AllTable.instance.LogoLogin.SetActive(false);
            AllTable.instance.LogoPlay.SetActive(true);
            MenuPanel.instance.FlashAktif = true;
            MenuPanel.instance.KartuFlashStart();
            MenuPanel.instance.ButtonAfteLogin.gameObject.SetActive(false);
            MenuPanel.instance.ButtonMenu.gameObject.SetActive(true);
            DataGlobal.instance.MusicWinPlay = false;
            DataGlobal.instance.StopSound();
        }
    }

    /// <summary>
    /// Sets the bet strings on MenuPanel from the room name, then posts the room through MasukTipe.
    /// Rooms 10c, 20c and 50c use lbKali 1 and a bPlay equal to their number. The x rooms use bPlay
    /// 50 and an lbKali equal to the multiplier, so x20 gives 20. bPlay1 is always 100. Any other
    /// room sets nothing and sends nothing.
    /// </summary>
    private void MasukMeja(string user, string meja, string room)
    {
        if (room == "10c")
        {
            MenuPanel.instance.bPlay = "10"; MenuPanel.instance.lbKali = "1"; MenuPanel.instance.bPlay1 = "100";
            // Drops the zero padding, so 007 parses to 7 and is sent as 7.
            meja = System.Convert.ToString(int.Parse(meja));
            StartCoroutine(MasukTipe(user, meja, "10c"));
        }
        else if (room == "20c")
        {
            MenuPanel.instance.lbKali = "1"; MenuPanel.instance.bPlay = "20"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "20c"));
        }
        else if (room == "50c")
        {
            MenuPanel.instance.lbKali = "1"; MenuPanel.instance.bPlay = "50"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "50c"));
        }
        else if (room == "x2")
        {
            MenuPanel.instance.lbKali = "2"; MenuPanel.instance.bPlay = "50"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "x2"));
        }
        else if (room == "x5")
        {
            MenuPanel.instance.lbKali = "5"; MenuPanel.instance.bPlay = "50"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "x5"));
        }
        else if (room == "x10")
        {
            MenuPanel.instance.lbKali = "10"; MenuPanel.instance.bPlay = "50"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "x10"));
        }
        else if (room == "x20")
        {
            MenuPanel.instance.lbKali = "20"; MenuPanel.instance.bPlay = "50"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "x20"));
        }
        else if (room == "x30")
        {
            MenuPanel.instance.lbKali = "30"; MenuPanel.instance.bPlay = "50"; MenuPanel.instance.bPlay1 = "100";
            meja = System.Convert.ToString(int.Parse(meja)); StartCoroutine(MasukTipe(user, meja, "x30"));
        }
    }

    /// <summary>
    /// Posts the user, table and room, each encrypted. The caller does not wait, and neither the
    /// reply nor a failure is read, so entry goes on whether or not this post succeeds.
    /// </summary>
    IEnumerator MasukTipe(string user, string meja, string room)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(user));
        form.AddField("meja", AESEncrypt.Encrypt(meja));
        form.AddField("room", AESEncrypt.Encrypt(room));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukTipe, form);
        yield return www.SendWebRequest();

    }
}

/// <summary>
/// Gives the shape that JsonUtility fills from the entry reply; its field names must match the JSON
/// keys.
/// </summary>
[System.Serializable]
public class GetDataMeja
{
    public MasukMeja[] Meja;
}

/// <summary>
/// Holds one table record as the server returns it, with each field passed through
/// AESEncrypt.Decrypt before use. It shares its name with the TableDetail method but is a separate
/// type.
/// </summary>
[System.Serializable]
public class MasukMeja
{
    public string meja;
    public string user;
    /// <summary>
    /// Shown in AngkaFull once decrypted.
    /// </summary>
    public string colok;
    public string royalflush;
    public string fiveking;
    public string strflush;
    public string fourking;
    /// <summary>
    /// l1 to l7 are copied, decrypted, into lSatu to lTujuh in order.
    /// </summary>
    public string l1;
    public string l2;
    public string l3;
    public string l4;
    public string l5;
    public string l6;
    public string l7;
    public string data;
}
