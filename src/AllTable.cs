/*
 * Lets the player pick one of seven betting rooms, then fills a list with that room's tables
 * fetched from a server. OnEnable highlights the room currently named in MenuPanel's Room label.
 * Each ActivateWindowRoom button method sets the room banner sprite and calls OpenWindow, which
 * stores the choice in DataGlobal and starts the ShowTable coroutine. ShowTable posts the
 * encrypted room name, parses the JSON reply into MejaArray, and decrypts each entry into a pooled
 * TableDetail row. The CekMeja flag, shared by the button methods and ShowTable, blocks a second
 * request until the current one has ended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class AllTable : MonoBehaviour
{
    public GameObject LogoLogin, LogoPlay;
    [SerializeField] GameObject loading;
    [SerializeField] GameObject WindowToActivate;
    [SerializeField] GameObject tableToSpawn;
    [SerializeField] Transform tableArea;
    public GameObject tablePilihan, tableDetail;
    /// <summary>
    /// Pool of list rows. ShowTable adds rows when a reply has more tables than the pool holds and
    /// never removes any, so rows past the current reply's count are simply hidden.
    /// </summary>
    public List<TableDetail> DetailTable;

    /// <summary>
    /// Last parsed reply. After ShowTable runs, each entry's meja and username fields hold
    /// decrypted text, while the other fields still hold the values as received.
    /// </summary>
    public MejaArray meja;

    public static AllTable instance;
    void Awake()
    {
        // The static reference points at whichever instance ran Awake last.
        instance = this;
    }

    private bool CekMeja = true;

    #region PilihRoom
    [SerializeField] Image Meja10cImage;
    [SerializeField] Sprite[] Meja10cSprites;

    [SerializeField] Image Meja20cImage;
    [SerializeField] Sprite[] Meja20cSprites;

    [SerializeField] Image Meja50cImage;
    [SerializeField] Sprite[] Meja50cSprites;

    [SerializeField] Image Mejax2Image;
    [SerializeField] Sprite[] Mejax2Sprites;

    [SerializeField] Image Mejax5Image;
    [SerializeField] Sprite[] Mejax5Sprites;

    [SerializeField] Image Mejax10Image;
    [SerializeField] Sprite[] Mejax10Sprites;

    [SerializeField] Image Mejax20Image;
    [SerializeField] Sprite[] Mejax20Sprites;

    [SerializeField] Image Room;
    [SerializeField] Sprite[] PilihanRoom;
    /// <summary>
    /// Runs every time the object is activated. The image whose label matches MenuPanel's Room text
    /// gets sprite index 1, and all the others get index 0. Text matching none of the seven labels
    /// leaves every image at index 0, so each sprite array needs at least two entries.
    /// </summary>
    void OnEnable()
    {
        if (MenuPanel.instance.Room.text == "10c")
        {
            Meja10cImage.sprite = Meja10cSprites[1];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }

        else if (MenuPanel.instance.Room.text == "20c")
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[1];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }

        else if (MenuPanel.instance.Room.text == "50c")
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[1];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }

        else if (MenuPanel.instance.Room.text == "x2")
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[1];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }

        else if (MenuPanel.instance.Room.text == "x5")
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[1];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }

        else if (MenuPanel.instance.Room.text == "x10")
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[1];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }

        else if (MenuPanel.instance.Room.text == "x20")
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[1];
        }

        else
        {
            Meja10cImage.sprite = Meja10cSprites[0];
            Meja20cImage.sprite = Meja20cSprites[0];
            Meja50cImage.sprite = Meja50cSprites[0];
            Mejax2Image.sprite = Mejax2Sprites[0];
            Mejax5Image.sprite = Mejax5Sprites[0];
            Mejax10Image.sprite = Mejax10Sprites[0];
            Mejax20Image.sprite = Mejax20Sprites[0];
        }
    }
    #endregion
    #region Roomku
    public void ActivateWindowRoom10c()
    {
        // CekMeja lets only one room request run at a time. It is set back to true at the end of
        // ShowTable, or when its request fails.
        if (CekMeja == true)
        {
            CekMeja = false;
            // PilihanRoom is indexed 0 to 6 in the order 10c, 20c, 50c, x2, x5, x10, x20, so it
            // needs seven entries.
            Room.sprite = PilihanRoom[0];
            OpenWindow("10c");
        }
    }

    public void ActivateWindowRoom20c()
    {
        if (CekMeja == true)
        {
            CekMeja = false;
            Room.sprite = PilihanRoom[1];
            OpenWindow("20c");
        }
    }

    public void ActivateWindowRoom50c()
    {
        if (CekMeja == true)
        {
            CekMeja = false;
            Room.sprite = PilihanRoom[2];
            OpenWindow("50c");
        }
    }

    public void ActivateWindowRoomx2()
    {
        if (CekMeja == true)
        {
            CekMeja = false;
            Room.sprite = PilihanRoom[3];
            OpenWindow("x2");
        }
    }

    public void ActivateWindowRoomx5()
    {
        if (CekMeja == true)
        {
            CekMeja = false;
            Room.sprite = PilihanRoom[4];
            OpenWindow("x5");
        }
    }

    public void ActivateWindowRoomx10()
    {
        if (CekMeja == true)
        {
            CekMeja = false;
            Room.sprite = PilihanRoom[5];
            OpenWindow("x10");
        }
    }

    public void ActivateWindowRoomx20()
    {
        if (CekMeja == true)
        {
            CekMeja = false;
            Room.sprite = PilihanRoom[6];
            OpenWindow("x20");
        }
    }
    #endregion

    /// <summary>
    /// Inside this method the string parameter Room hides the Image field of the same name.
    /// </summary>
    private void OpenWindow(string Room)
    {
        WindowToActivate.SetActive(true);

        // Stored before the request is sent, so it holds the new room even when the request fails.
        DataGlobal.instance.RoomTableSelected = Room;

        StartCoroutine(ShowTable(Room));
    }

    #region ShowTable
    public IEnumerator ShowTable(string Room)
    {
        loading.SetActive(true);

        WWWForm form = new WWWForm();
        // The room name is encrypted with AESEncrypt before it is posted as the "room" field.
        form.AddField("room", AESEncrypt.Encrypt(Room));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.PilihRoom, form);
        yield return www.SendWebRequest();
        // On any result other than Success, the loading indicator is hidden and CekMeja is
        // cleared. The rows from the previous room stay as they were.
        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            CekMeja = true;
            yield break;
        }

        meja = JsonUtility.FromJson<MejaArray>(www.downloadHandler.text);

        // All rows are hidden first, so leftovers from an earlier, longer reply don't stay
        // visible.
        foreach (var detail in DetailTable)
            detail.gameObject.SetActive(false);

        for (int i = 0; i < meja.meja.Length; i++)
        {
            // True only when index i has no row yet. Because the pool grows one row at a time,
            // this happens exactly when i equals Count.
            if (DetailTable.Count - 1 < i)
            {
                TableDetail spawnedTableList = Instantiate(tableToSpawn, tableArea).GetComponent<TableDetail>();
                DetailTable.Add(spawnedTableList);
            }

            DetailTable[i].gameObject.SetActive(true);

            meja.meja[i].meja = AESEncrypt.Decrypt(meja.meja[i].meja);
            // Pads the table number to three digits: "7" becomes "007", "42" becomes "042", and
            // "123" stays as it is.
            if (int.Parse(meja.meja[i].meja) < 10)
                DetailTable[i].meja.text = "00" + meja.meja[i].meja;

            else if (int.Parse(meja.meja[i].meja) > 9 && int.Parse(meja.meja[i].meja) < 100)
                DetailTable[i].meja.text = "0" + meja.meja[i].meja;

            else
                DetailTable[i].meja.text = meja.meja[i].meja;

            meja.meja[i].username = AESEncrypt.Decrypt(meja.meja[i].username);
            // After decryption, the literal text "null" is shown as an empty cell.
            if (meja.meja[i].username != "null")
                DetailTable[i].username.text = meja.meja[i].username;
            else
                DetailTable[i].username.text = "";

            DetailTable[i].royalflush.text = AESEncrypt.Decrypt(meja.meja[i].royalflush);
            DetailTable[i].fiveking.text = AESEncrypt.Decrypt(meja.meja[i].fiveking);
            DetailTable[i].strflush.text = AESEncrypt.Decrypt(meja.meja[i].strflush);
            DetailTable[i].fourking.text = AESEncrypt.Decrypt(meja.meja[i].fourking);

            // The decrypted history is written to the text field first, then split back out of it
            // on single spaces.
            DetailTable[i].history.text = AESEncrypt.Decrypt(meja.meja[i].histori);
            string setHistori = "";
            var sep = DetailTable[i].history.text.Split(' ');
            for (var j = 0; j < sep.Length; j++)
            {
                // A token is coloured red only when it exactly matches one of these eight codes,
                // bare or followed by 1, 2 or 3. The match is case-sensitive. Every other token is
                // coloured black.
                if (sep[j].Equals("RFM") || sep[j].Equals("RFM1") || sep[j].Equals("RFM2") || sep[j].Equals("RFM3") ||
                    sep[j].Equals("RF") || sep[j].Equals("RF1") || sep[j].Equals("RF2") || sep[j].Equals("RF3") ||
                    sep[j].Equals("5K") || sep[j].Equals("5K1") || sep[j].Equals("5K2") || sep[j].Equals("5K3") ||
                    sep[j].Equals("STRM") || sep[j].Equals("STRM1") || sep[j].Equals("STRM2") || sep[j].Equals("STRM3") ||
                    sep[j].Equals("STR") || sep[j].Equals("STR1") || sep[j].Equals("STR2") || sep[j].Equals("STR3") ||
                    sep[j].Equals("JPSTR") || sep[j].Equals("JPSTR1") || sep[j].Equals("JPSTR2") || sep[j].Equals("JPSTR3") ||
                    sep[j].Equals("JP5K") || sep[j].Equals("JP5K1") || sep[j].Equals("JP5K2") || sep[j].Equals("JP5K3") ||
                    sep[j].Equals("JPRF") || sep[j].Equals("JPRF1") || sep[j].Equals("JPRF2") || sep[j].Equals("JPRF3"))
                    sep[j] = "<color=red>" + sep[j] + "</color>";
                else
                    sep[j] = "<color=black>" + sep[j] + "</color>";

                // Each token is prefixed with a space, so the result starts with a space.
                // Consecutive spaces in the source produce empty black tags.
                setHistori = setHistori + " " + sep[j];
            }
            // Replaces every 1, 2 and 3 in the whole string, including digits inside black tokens.
            // For example, "RF2 A1" becomes " <color=red>RF²</color> <color=black>A¹</color>". The
            // colour tags contain no digits, so they are left intact.
            DetailTable[i].history.text = setHistori.Replace("1", "¹").Replace("2", "²").Replace("3", "³");
        }

        loading.SetActive(false);
        // Waits one frame before clearing CekMeja, so another room request can start no earlier
        // than the next frame.
        yield return null;

        CekMeja = true;
    }
    #endregion
}
#region Meja
/// <summary>
/// Shape used by JsonUtility for the room reply: a top-level object with a "meja" array. Field
/// names must match the JSON keys exactly.
/// </summary>
[System.Serializable]
public class MejaArray
{
    public MejaDetail[] meja;
}

[System.Serializable]
public class MejaDetail
{
    /// <summary>
    /// Every field is a string. ShowTable decrypts each one with AESEncrypt and parses meja as an
    /// integer.
    /// </summary>
    public string meja;
    public string username;
    public string royalflush;
    public string fiveking;
    public string strflush;
    public string fourking;
    public string histori;
}
#endregion
#region Histori
/// <summary>
/// Same JsonUtility convention for a history reply: a top-level object with a "histori" array whose
/// entries map onto HistoriDetail by field name.
/// </summary>
[System.Serializable]
public class CekHistori
{
    public HistoriDetail[] histori;
}

[System.Serializable]
public class HistoriDetail
{
    public string histori;
    public string data;
    public string nama;
    public string win;
    public string tanggal;
    public string waktu;
    public string tutup;
}
#endregion
