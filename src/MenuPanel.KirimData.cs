/*
 * Closes a round, reports it to the server and reads back the next cards. lanjutMasukHistori turns
 * the start and end balances into totals in deposit units. A recognised winning hand or jackpot is
 * sent as a labelled record through KirimDataWin, and any other round goes through KirimData. Both
 * coroutines post an encrypted form, decrypt the reply and split it on '>', then either hand the
 * card string to AcakKartu or pass it to lanjutBacaDariServer. That method cuts the string into
 * seven two-character codes, and for four-part strings scanKembarlanjutBacaDariServer looks for
 * duplicate codes or pairs before TimerRefresh is queued.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG;
using System;
using UnityEngine.Networking;
using System.Security.Cryptography;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Runs at the end of a round: it disables collect, sets bKlik to "1" and bMouse to "7" so bet
    /// and deal stop taking stakes, and reports the outcome.
    /// </summary>
    private void lanjutMasukHistori()
    {
        TombolBetCollect.interactable = false;
        bKlik = "1";
        bMouse = "7";
        // Round totals are in deposit units. Example: start credit 100, Kali 100 and deposit 5000
        // give awal 15000; end credit 150 with the same deposit gives akhir 20000 and menang 5000.
        // A loss makes menang negative.
        int nilAwalCredit = Int32.Parse(lbCreditAwal);
        int nilAwalDeposit = Int32.Parse(lbDepositAwal);
        int nilAkhirCredit = Int32.Parse(AngkaCredit.text);
        int nilAkhirDeposit = Int32.Parse(Deposit.text);

        // bet01 to bet04 are read after NilaiBet() has been called, and nilaiBet is their sum
        // times Kali; for example bets 10, 10, 10 and 0 with Kali 100 give 3000.
        NilaiBet();

        Kali = Int32.Parse(lbKali);

        int nilaiBet = (bet01 + bet02 + bet03 + bet04) * Kali;
        int awal = (nilAwalCredit * Kali) + nilAwalDeposit;
        int akhir = (nilAkhirCredit * Kali) + nilAkhirDeposit;

        int menang = akhir - awal;

        // tutup is the third part of a three-part eData or the fourth part of a four-part one, and
        // 0 for any other count of space-separated parts; the chosen part must be an integer.
        ptgKartu = eData.Split(' ');
        int tutup = 0;
        if (ptgKartu.Length == 3) { tutup = Int32.Parse(ptgKartu[2]); } else if (ptgKartu.Length == 4) { tutup = Int32.Parse(ptgKartu[3]); }
        // Only these eStatus codes produce a win record. The RF4K, 5K4K, STR4K and 4K4K codes get
        // their own description text, and eStatus is rewritten to RFM, 5KM, STRM or 4KM before it
        // is sent.
        if (eStatus == "RFM" || eStatus == "RF" || eStatus == "5K" || eStatus == "STRM" || eStatus == "STR" || eStatus == "4KM" || eStatus == "4K" || eStatus == "RF4K" || eStatus == "5K4K" || eStatus == "STR4K" || eStatus == "4K4K")
        {
            keterangan = "";
            // Each description gives the user, table, room, hand name and total bet in coins; bets
            // 10, 10, 10 and 0 end in "30c".
            if (eStatus == "RFM") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Royal Flush Murni " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "RF4K") { eStatus = "RFM"; keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Royal Flush Minyak " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "RF") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Royal Flush " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "5K") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - 5 of a Kind " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "5K4K") { eStatus = "5KM"; keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - 5 of a Kind Minyak " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "STRM") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Straight Flush Murni " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "STR4K") { eStatus = "STRM"; keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Straight Flush Minyak " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "STR") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Straight Flush " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "4KM") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - 4 of a Kind Murni " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "4K4K") { eStatus = "4KM"; keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - 4 of a Kind Minyak " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatus == "4K") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - 4 of a Kind " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            // Spaces in the user name become '+' for the namanya field. The status sent is the
            // code plus lbKecil, and data is the seven trimmed card codes joined together.
            string id = Username.text.Replace(" ", "+");
            StartCoroutine(KirimDataWin(keterangan, eStatus.Trim() + lbKecil.Trim(), bSatu.Trim() + bDua.Trim() + bTiga.Trim() + bEmpat.Trim() + bLima.Trim() + bEnam.Trim() + bTujuh.Trim(), tutup, awal, menang, akhir, nilaiBet, id));
            // ResetHistori runs as soon as the coroutine starts. The coroutine already holds its
            // arguments, and the status fields are cleared so the next round does not send the
            // same hand again.
            ResetHistori();
        }
        else if (eStatusJP == "JP4K" || eStatusJP == "JPSTR" || eStatusJP == "JP5K" || eStatusJP == "JPRF")
        {
            // This jackpot branch is reached only when eStatus is not one of the codes above; it
            // sends eStatusJP plus lbKecil as the status.
            keterangan = "";
            if (eStatusJP == "JPRF") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Jackpot Royal Flush " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatusJP == "JP5K") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Jackpot 5 of a Kind " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatusJP == "JPSTR") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Jackpot Straight Flush " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            else if (eStatusJP == "JP4K") { keterangan = Username.text + " (#) table " + Meja.text + " (" + Room.text + ") - Jackpot 4 of a Kind " + Convert.ToString(bet01 + bet02 + bet03 + bet04) + "c"; }
            string id = Username.text.Replace(" ", "+");
            StartCoroutine(KirimDataWin(keterangan, eStatusJP.Trim() + lbKecil.Trim(), bSatu.Trim() + bDua.Trim() + bTiga.Trim() + bEmpat.Trim() + bLima.Trim() + bEnam.Trim() + bTujuh.Trim(), tutup, awal, menang, akhir, nilaiBet, id));
            ResetHistori();
        }
        else
        {
            // A round without a listed hand sends only the win amount and the total bet, both in
            // deposit units.
            StartCoroutine(KirimData(menang, nilaiBet));
        }
    }

    /// <summary>
    /// Sets the neutral values "B" and "JP B", which match none of the codes checked in
    /// lanjutMasukHistori, so the next round falls through to KirimData unless a new status is set.
    /// </summary>
    private void ResetHistori()
    {
        eStatus = "B";
        eStatusJP = "JP B";
    }

    /// <summary>
    /// Posts a winning-hand record with its description, card codes and totals, then handles the
    /// reply the same way KirimData does.
    /// </summary>
    IEnumerator KirimDataWin(string keterangan, string status, string data, int tutup, int awal, int menang, int akhir, int bet, string namanya)
    {
        kredit = Int32.Parse(AngkaCredit.text);
        Kali = Int32.Parse(lbKali);
        WWWForm form = new WWWForm();
        form.AddField("keterangan", AESEncrypt.Encrypt(keterangan));
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(Int32.Parse(Meja.text))));
        form.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("room", AESEncrypt.Encrypt(Room.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        // credit is sent in deposit units (credit × Kali), read from the label when the coroutine
        // starts.
        form.AddField("credit", AESEncrypt.Encrypt(Convert.ToString(kredit * Kali)));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("kartu", AESEncrypt.Encrypt(PilihGame));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        form.AddField("status", AESEncrypt.Encrypt(status));
        form.AddField("data", AESEncrypt.Encrypt(data));
        form.AddField("tutup", AESEncrypt.Encrypt(tutup.ToString()));
        form.AddField("coinawal", AESEncrypt.Encrypt(awal.ToString()));
        form.AddField("coinmenang", AESEncrypt.Encrypt(menang.ToString()));
        form.AddField("coinakhir", AESEncrypt.Encrypt(akhir.ToString()));
        form.AddField("bet", AESEncrypt.Encrypt(bet.ToString()));
        form.AddField("namanya", AESEncrypt.Encrypt(namanya));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.RefreshWin, form);
        yield return www.SendWebRequest();
        // If the request fails, the coroutine stops and no card or state field changes.
        if (www.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }
        // The decrypted reply is split on '>': part 0 selects the action, part 1 is the card
        // string and, for KIRIMAN, part 2 is a jackpot code. A KIRIMAN reply therefore needs at
        // least three parts.
        string DataAngka = AESEncrypt.Decrypt(www.downloadHandler.text);
        string[] ptgPemecah = DataAngka.Split('>');
        if (ptgPemecah[0] == "KARTU")
        {
            // KARTU resets eScan to "0", stores the cards in eData and hands control to AcakKartu.
            eScan = "0";
            eData = ptgPemecah[1];
            AcakKartu();
        }
        else if (ptgPemecah[0] == "KIRIMAN")
        {
            eData = ptgPemecah[1];

            // Only J4K, JSTRF, J5K and JRF are kept in lbKodeJP; any other code becomes "B".
            if (ptgPemecah[2] == "J4K" || ptgPemecah[2] == "JSTRF" || ptgPemecah[2] == "J5K" || ptgPemecah[2] == "JRF") { lbKodeJP = ptgPemecah[2]; } else { lbKodeJP = "B"; }
            lanjutBacaDariServer();
        }
        yield return null;
    }

    /// <summary>
    /// Posts a normal round result, with win and bet in deposit units, to DataStatic.Refresh; the
    /// reply is handled exactly as in KirimDataWin.
    /// </summary>
    IEnumerator KirimData(int menang, int bet)
    {
        kredit = Int32.Parse(AngkaCredit.text);
        Kali = Int32.Parse(lbKali);
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(Int32.Parse(Meja.text))));
        form.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("room", AESEncrypt.Encrypt(Room.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("credit", AESEncrypt.Encrypt(Convert.ToString(kredit * Kali)));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("kartu", AESEncrypt.Encrypt(PilihGame));
        form.AddField("port", AESEncrypt.Encrypt(Port));
        // menang can be negative here, and it is sent as such.
        form.AddField("win", AESEncrypt.Encrypt(menang.ToString()));
        form.AddField("bet", AESEncrypt.Encrypt(bet.ToString()));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Refresh, form);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }
        string DataAngka = AESEncrypt.Decrypt(www.downloadHandler.text);
        string[] ptgPemecah = DataAngka.Split('>');
        if (ptgPemecah[0] == "KARTU")
        {
            eScan = "0";
            eData = ptgPemecah[1];
            AcakKartu();
        }
        else if (ptgPemecah[0] == "KIRIMAN")
        {
            eData = ptgPemecah[1];

            if (ptgPemecah[2] == "J4K" || ptgPemecah[2] == "JSTRF" || ptgPemecah[2] == "J5K" || ptgPemecah[2] == "JRF") { lbKodeJP = ptgPemecah[2]; } else { lbKodeJP = "B"; }
            lanjutBacaDariServer();
        }
        yield return null;
    }

    /// <summary>
    /// eData must hold at least 14 characters. Its first 14 are cut into seven two-character codes,
    /// bSatu to bTujuh, which the scan and the data field of the win record both use.
    /// </summary>
    private void lanjutBacaDariServer()
    {
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        bTujuh = eData.Substring(12, 2);
        // The pairing fields are cleared on every call before any scan, so pairs found in an
        // earlier round never carry over.
        ptgKartu = eData.Split(' '); Colok1 = ""; Colok2 = ""; Colok3 = ""; TutupColok1 = ""; TutupColok2 = ""; TutupColok3 = "";
        // Four space-separated parts send the codes to the scan; any other count queues
        // TimerRefresh after 0.25 s straight away.
        if (ptgKartu.Length == 4)
        {
            scanKembarlanjutBacaDariServer();
            return;
        }
        Invoke("TimerRefresh", 0.25f);
    }

    /// <summary>
    /// Compares the seven codes in a fixed pair order (1–2, 1–3 … 6–7). The first identical pair
    /// starts the step coroutine and ends the scan without queuing TimerRefresh.
    /// </summary>
    private void scanKembarlanjutBacaDariServer()
    {
        if (bSatu == bDua)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bTiga)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bEmpat)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bLima)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bSatu == bTujuh)
        {
            StartCoroutine(step());
        }

        else if (bDua == bTiga)
        {
            StartCoroutine(step());
        }
        else if (bDua == bEmpat)
        {
            StartCoroutine(step());
        }
        else if (bDua == bLima)
        {
            StartCoroutine(step());
        }
        else if (bDua == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bDua == bTujuh)
        {
            StartCoroutine(step());
        }

        else if (bTiga == bEmpat)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bLima)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bTiga == bTujuh)
        {
            StartCoroutine(step());
        }

        else if (bEmpat == bLima)
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bEmpat == bTujuh)
        {
            StartCoroutine(step());
        }

        else if (bLima == bEnam)
        {
            StartCoroutine(step());
        }
        else if (bLima == bTujuh)
        {
            StartCoroutine(step());
        }

        else if (bEnam == bTujuh)
        {
            StartCoroutine(step());
        }
        else
        {
            // With no duplicates, the cards are paired greedily by their second character. The
            // flags stop a card from joining more than one pair, and each pair fills the first
            // empty Colok slot with that character and the first empty TutupColok slot with the
            // two card positions.
            Boolean KartuPasang1 = false;
            Boolean KartuPasang2 = false;
            Boolean KartuPasang3 = false;
            Boolean KartuPasang4 = false;
            Boolean KartuPasang5 = false;
            Boolean KartuPasang6 = false;
            Boolean KartuPasang7 = false;

            // Example: second characters 1,2,1,2,3,3,9 give Colok1 "1" with TutupColok1 "13",
            // Colok2 "2" with "24", and Colok3 "3" with "56", while card seven stays unpaired.
            // With 1,1,1 only "12" is recorded, and card three stays unpaired.
            if (bSatu.Substring(1, 1) == bDua.Substring(1, 1) && KartuPasang1 == false && KartuPasang2 == false)
            {
                if (Colok1 == "") { Colok1 = bSatu.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bSatu.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bSatu.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "12"; }
                else if (TutupColok2 == "") { TutupColok2 = "12"; }
                else if (TutupColok3 == "") { TutupColok3 = "12"; }
                KartuPasang1 = true; KartuPasang2 = true;
            }
            if (bSatu.Substring(1, 1) == bTiga.Substring(1, 1) && KartuPasang1 == false && KartuPasang3 == false)
            {
                if (Colok1 == "") { Colok1 = bSatu.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bSatu.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bSatu.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "13"; }
                else if (TutupColok2 == "") { TutupColok2 = "13"; }
                else if (TutupColok3 == "") { TutupColok3 = "13"; }
                KartuPasang1 = true; KartuPasang3 = true;
            }
            if (bSatu.Substring(1, 1) == bEmpat.Substring(1, 1) && KartuPasang1 == false && KartuPasang4 == false)
            {
                if (Colok1 == "") { Colok1 = bSatu.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bSatu.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bSatu.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "14"; }
                else if (TutupColok2 == "") { TutupColok2 = "14"; }
                else if (TutupColok3 == "") { TutupColok3 = "14"; }
                KartuPasang1 = true; KartuPasang4 = true;
            }
            if (bSatu.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang1 == false && KartuPasang5 == false)
            {
                if (Colok1 == "") { Colok1 = bSatu.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bSatu.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bSatu.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "15"; }
                else if (TutupColok2 == "") { TutupColok2 = "15"; }
                else if (TutupColok3 == "") { TutupColok3 = "15"; }
                KartuPasang1 = true; KartuPasang5 = true;
            }
            if (bSatu.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang1 == false && KartuPasang6 == false)
            {
                if (Colok1 == "") { Colok1 = bSatu.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bSatu.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bSatu.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "16"; }
                else if (TutupColok2 == "") { TutupColok2 = "16"; }
                else if (TutupColok3 == "") { TutupColok3 = "16"; }
                KartuPasang1 = true; KartuPasang6 = true;
            }
            if (bSatu.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang1 == false && KartuPasang7 == false)
            {
                if (Colok1 == "") { Colok1 = bSatu.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bSatu.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bSatu.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "17"; }
                else if (TutupColok2 == "") { TutupColok2 = "17"; }
                else if (TutupColok3 == "") { TutupColok3 = "17"; }
                KartuPasang1 = true; KartuPasang7 = true;
            }

            if (bDua.Substring(1, 1) == bTiga.Substring(1, 1) && KartuPasang2 == false && KartuPasang3 == false)
            {
                if (Colok1 == "") { Colok1 = bDua.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bDua.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bDua.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "23"; }
                else if (TutupColok2 == "") { TutupColok2 = "23"; }
                else if (TutupColok3 == "") { TutupColok3 = "23"; }
                KartuPasang2 = true; KartuPasang3 = true;
            }
            if (bDua.Substring(1, 1) == bEmpat.Substring(1, 1) && KartuPasang2 == false && KartuPasang4 == false)
            {
                if (Colok1 == "") { Colok1 = bDua.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bDua.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bDua.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "24"; }
                else if (TutupColok2 == "") { TutupColok2 = "24"; }
                else if (TutupColok3 == "") { TutupColok3 = "24"; }
                KartuPasang2 = true; KartuPasang4 = true;
            }
            if (bDua.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang2 == false && KartuPasang5 == false)
            {
                if (Colok1 == "") { Colok1 = bDua.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bDua.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bDua.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "25"; }
                else if (TutupColok2 == "") { TutupColok2 = "25"; }
                else if (TutupColok3 == "") { TutupColok3 = "25"; }
                KartuPasang2 = true; KartuPasang5 = true;
            }
            if (bDua.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang2 == false && KartuPasang6 == false)
            {
                if (Colok1 == "") { Colok1 = bDua.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bDua.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bDua.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "26"; }
                else if (TutupColok2 == "") { TutupColok2 = "26"; }
                else if (TutupColok3 == "") { TutupColok3 = "26"; }
                KartuPasang2 = true; KartuPasang6 = true;
            }
            if (bDua.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang2 == false && KartuPasang7 == false)
            {
                if (Colok1 == "") { Colok1 = bDua.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bDua.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bDua.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "27"; }
                else if (TutupColok2 == "") { TutupColok2 = "27"; }
                else if (TutupColok3 == "") { TutupColok3 = "27"; }
                KartuPasang2 = true; KartuPasang7 = true;
            }

            if (bTiga.Substring(1, 1) == bEmpat.Substring(1, 1) && KartuPasang3 == false && KartuPasang4 == false)
            {
                if (Colok1 == "") { Colok1 = bTiga.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bTiga.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bTiga.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "34"; }
                else if (TutupColok2 == "") { TutupColok2 = "34"; }
                else if (TutupColok3 == "") { TutupColok3 = "34"; }
                KartuPasang3 = true; KartuPasang4 = true;
            }
            if (bTiga.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang3 == false && KartuPasang5 == false)
            {
                if (Colok1 == "") { Colok1 = bTiga.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bTiga.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bTiga.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "35"; }
                else if (TutupColok2 == "") { TutupColok2 = "35"; }
                else if (TutupColok3 == "") { TutupColok3 = "35"; }
                KartuPasang3 = true; KartuPasang5 = true;
            }
            if (bTiga.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang3 == false && KartuPasang6 == false)
            {
                if (Colok1 == "") { Colok1 = bTiga.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bTiga.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bTiga.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "36"; }
                else if (TutupColok2 == "") { TutupColok2 = "36"; }
                else if (TutupColok3 == "") { TutupColok3 = "36"; }
                KartuPasang3 = true; KartuPasang6 = true;
            }
            if (bTiga.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang3 == false && KartuPasang7 == false)
            {
                if (Colok1 == "") { Colok1 = bTiga.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bTiga.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bTiga.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "37"; }
                else if (TutupColok2 == "") { TutupColok2 = "37"; }
                else if (TutupColok3 == "") { TutupColok3 = "37"; }
                KartuPasang3 = true; KartuPasang7 = true;
            }

            if (bEmpat.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang4 == false && KartuPasang5 == false)
            {
                if (Colok1 == "") { Colok1 = bEmpat.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bEmpat.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bEmpat.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "45"; }
                else if (TutupColok2 == "") { TutupColok2 = "45"; }
                else if (TutupColok3 == "") { TutupColok3 = "45"; }
                KartuPasang4 = true; KartuPasang5 = true;
            }
            if (bEmpat.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang4 == false && KartuPasang6 == false)
            {
                if (Colok1 == "") { Colok1 = bEmpat.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bEmpat.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bEmpat.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "46"; }
                else if (TutupColok2 == "") { TutupColok2 = "46"; }
                else if (TutupColok3 == "") { TutupColok3 = "46"; }
                KartuPasang4 = true; KartuPasang6 = true;
            }
            if (bEmpat.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang4 == false && KartuPasang7 == false)
            {
                if (Colok1 == "") { Colok1 = bEmpat.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bEmpat.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bEmpat.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "47"; }
                else if (TutupColok2 == "") { TutupColok2 = "47"; }
                else if (TutupColok3 == "") { TutupColok3 = "47"; }
                KartuPasang4 = true; KartuPasang7 = true;
            }

            if (bLima.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang5 == false && KartuPasang6 == false)
            {
                if (Colok1 == "") { Colok1 = bLima.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bLima.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bLima.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "56"; }
                else if (TutupColok2 == "") { TutupColok2 = "56"; }
                else if (TutupColok3 == "") { TutupColok3 = "56"; }
                KartuPasang5 = true; KartuPasang6 = true;
            }
            if (bLima.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang5 == false && KartuPasang7 == false)
            {
                if (Colok1 == "") { Colok1 = bLima.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bLima.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bLima.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "57"; }
                else if (TutupColok2 == "") { TutupColok2 = "57"; }
                else if (TutupColok3 == "") { TutupColok3 = "57"; }
                KartuPasang5 = true; KartuPasang7 = true;
            }

            if (bEnam.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang6 == false && KartuPasang7 == false)
            {
                if (Colok1 == "") { Colok1 = bEnam.Substring(1, 1); }
                else if (Colok2 == "") { Colok2 = bEnam.Substring(1, 1); }
                else if (Colok3 == "") { Colok3 = bEnam.Substring(1, 1); }
                if (TutupColok1 == "") { TutupColok1 = "67"; }
                else if (TutupColok2 == "") { TutupColok2 = "67"; }
                else if (TutupColok3 == "") { TutupColok3 = "67"; }
                KartuPasang6 = true; KartuPasang7 = true;
            }

            // Seven cards form at most three disjoint pairs, so the three slots are always enough;
            // TimerRefresh is then queued after 0.25 s.
            Invoke("TimerRefresh", 0.25f);
        }
    }

}
