/*
 * Drives the main panel of a card game client. Start keeps the screen awake, fixes the camera to
 * 16:9 and copies the user's name, deposit and port from DataGlobal. It then loads the server
 * dates, and CekTanggal chains into AwalMain, which either calls AwalKartu or restores a saved
 * game into the labels and card fields. Update runs three clocks: a long idle timer that calls
 * masukExt, the scrolling announcement ticker, and a three-second poll of the port and deposit.
 * Server replies are AES-decrypted and split on '>' or '#' before use.
 */
using System;
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class MenuPanel : MonoBehaviour
{
    int gantian5, gantian6, gantian7, gantian8;

    int PlayRoom, kredit, deposit, Kali, bet01, bet02, bet03, bet04, AcakKartuBigSmall, Acak, AcakMusic, Music, KirimanDeposit, Hitung, DepositTotalAwal, hasil;
    public bool FlashAktif;
    public string lSatu, lDua, lTiga, lEmpat, lLima, lEnam, lTujuh;
    /// <summary>
    /// lbKali starts as "1". AwalMain overwrites it with reply field 29 and writes "x" plus that
    /// value into BetRoom only when it is not "1".
    /// </summary>
    public string bSatu, bDua, bTiga, bEmpat, bLima, bEnam, bTujuh, eData, bPlay, bPlay1, lbKali = "1";
    string TutupColok1, TutupColok2, eScan = "1", lbABonus = "0", lbTimer = "0", lbDepositAwal = "0", lbCreditAwal = "0", keterangan, lbGantiColok = "TDK", eBet, lbKecil = "", kurang = "0", PilihGame = "0", lbJPnya = "0", HapusPesan;
    int tempPengumuman;
    /// <summary>
    /// These values are in seconds or units. interpolationPeriod 3 gives a port poll every 3 s.
    /// waitTime 7200 gives masukExt after two hours of accumulated frame time. The ticker moves
    /// scrollSpeed * 10 = 100 units per second. ratioWidth / ratioHeight = 16 / 9, about 1.78, is
    /// forced onto the camera aspect.
    /// </summary>
    float KecepatanBukaanKartu = 0.1f, KecepatanBukaanKartuFlash = 0.2f, time, interpolationPeriod = 3, waitTime = 7200, scrollSpeed = 10, ratioWidth = 16, ratioHeight = 9;
    Color warnaGelap = new Color(0.4f, 0.4f, 0.4f);
    /// <summary>
    /// Update sets CekKirimanDeposit to false before starting CekDepositCoroutine, so no further
    /// deposit check starts until something sets it back to true.
    /// </summary>
    bool CekKirimanDeposit = true, FormMain;
    private string[] ptgKartu, KartuBigSmallDraw, KartuDrawSmallBig;
    [SerializeField]
    SpriteRenderer[] Kartu;
    public Sprite[] club, diamond, heart, spade, tutup, joker;
    [SerializeField]
    int posisiBerapa;

    public int modeBerapa;

    [SerializeField]
    Button TombolColok,
        TombolCoinOut,
        TombolGames, TombolBank,
        TombolMeja, TombolChat,
        TombolPilihan, TombolExit,
        TombolGantung, TombolBigSmall,
        TombolBetCollect, TombolDeal,
        TombolBigSmallExit, TombolBigSmallBig,
        TombolBigSmallSmall, TombolBigSmallCollect;
    public Button TombolCoinIn;

    public TextMeshProUGUI Username, Deposit, Meja, GarisMiring, Room;

    [SerializeField]
    GameObject BackgroundRoyalFlush,
        Background5ofAKing, BackgroundSTRFlush,
        Background4ofAKing, BackgroundFullHouse,
        BackgroundFlush, BackgroundStraight,
        Background3ofAKing, Background2Pairs;

    public TextMeshProUGUI Full, AngkaFull, Credit,
        AngkaCredit, Bet, BetRoom,
        BetSatu, BetDua, BetTiga,
        BetEmpat, NilaiBonusRoyalFlush, NilaiBonus5ofAKing,
        NilaiBonusStraightFlush, NilaiBonus4ofAKing, NilaiBonusFullHouse,
        NilaiBonus, eN, Je, eX, Dua,
        RoyalFlush, AKingOf5, StraightFlush,
        AKingOf4, FullHouse, Flush,
        Straight, AKingOf3, Pair2,
        GarisMiring2P, AcePair, NilaiRoyalFlush,
        NilaiAKingOf5, NilaiStraightFlush, NilaiAKingOf4,
        NilaiFullHouse, NilaiFlush, NilaiStraight,
        NilaiAKingOf3, NilaiPair2, NilaiAcePair;

    [SerializeField]
    Image BackgroundLogoJP;
    [SerializeField]
    Sprite[] BackgroundLogoJPSprites;
    [SerializeField]
    Image BackgroundHasilBigSmall;
    [SerializeField]
    Sprite[] BackgroundHasilBigSmallSprites;
    [SerializeField]
    GameObject PesanPertamaCanvas;
    [SerializeField]
    TextMeshProUGUI PesanPertamaText, PesanKeduaText;
    [SerializeField]
    GameObject ChatCanvas, loading;

    [SerializeField]
    Image BackgroundLogoLogin, BackgroundLogoPlay;
    [SerializeField]
    Sprite[] BackgroundLogoPlaySprites;

    string Port, Sekarang, Kemarin;
    private const float refreshRate = 3;

    /// <summary>
    /// Awake assigns this field, so the panel whose Awake ran last is the one other scripts reach.
    /// </summary>
    public static MenuPanel instance;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Camera.main.aspect = ratioWidth / ratioHeight;

        Username.text = DataGlobal.instance.Username;
        Deposit.text = DataGlobal.instance.Deposit;
        Port = DataGlobal.instance.Port;

        // Dates are loaded first, and AwalMain is only started from inside CekTanggal once they
        // are set or their request has failed.
        StartCoroutine(CekTanggal());

        // The rect is cached because Update moves it every frame. Only the z of startPosition is
        // reused there. A scrollPosition of -290 places the text at x = 290, off to the right,
        // before it scrolls.
        m_textRectTransform = TextBerjalan.GetComponent<RectTransform>();
        startPosition = m_textRectTransform.position;
        scrollPosition = -290;
        UpdateAnnouncement();
    }

    private int PosisiKartu, PosisiKartuFlash;
    [SerializeField]
    TextMeshProUGUI TextBerjalan;
    private TextMeshProUGUI m_cloneTextObject;
    private RectTransform m_textRectTransform;
    private int tempWinner;
    private bool okToScroll;
    private float lebar;
    private float scrollPosition;
    private Vector3 startPosition;


    private void UpdateAnnouncement()
    {
        StartCoroutine(getAnnouncement());
    }

    /// <summary>
    /// Sends the announcement and winner numbers from the last reply, which are both 0 before the
    /// first success. The decrypted reply must split on '#' into at least three parts, with
    /// integers in the first two and the ticker text in the third. okToScroll is cleared before the
    /// first yield.
    /// </summary>
    private IEnumerator getAnnouncement()
    {
        okToScroll = false;
        WWWForm form = new WWWForm();
        form.AddField("NoPeng", AESEncrypt.Encrypt(tempPengumuman.ToString()));
        form.AddField("NoWin", AESEncrypt.Encrypt(tempWinner.ToString()));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Pengumuman, form);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            // The last text scrolls again, and the next announcement is fetched when it ends.
            okToScroll = true;
            yield break;
        }
        string[] hpAnnouncement = AESEncrypt.Decrypt(www.downloadHandler.text).Split('#');
        tempPengumuman = int.Parse(hpAnnouncement[0]);
        tempWinner = int.Parse(hpAnnouncement[1]);
        TextBerjalan.text = hpAnnouncement[2];
        // Win sounds are started only when MusicWinPlay is false. For "5 of a Kind" or "Straight
        // Flush", random.Next(Music123.Length) picks one entry with equal chance. A picked value
        // other than 1, 2 or 3 plays nothing.
        if (!DataGlobal.instance.MusicWinPlay)
        {
            if (TextBerjalan.text.Contains("Royal Flush"))
            {
                DataGlobal.instance.SoundWinRf();
            }
            else if (TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
            {
                AcakMusic = random.Next(Music123.Length);
                Music = Music123[AcakMusic];
                if(Music == 1)
                {
                    DataGlobal.instance.SoundWin1();
                }
                else if(Music == 2)
                {
                    DataGlobal.instance.SoundWin2();
                }
                else if (Music == 3)
                {
                    DataGlobal.instance.SoundWin3();
                }
            }
        }
        // lebar is the text's preferred width. Update uses it to tell when the whole text has
        // passed the left edge.
        lebar = TextBerjalan.preferredWidth;
        okToScroll = true;
    }

    [SerializeField]
    Sprite[] GambarBackground, GambarBig, GambarCollect, GambarSmall,
        GambarBank, GambarBetCollect, GambarBigSmall, GambarChat, GambarCoinIn,
        GambarCoinOut, GambarColok, GambarDeal, GambarExit, GambarGames,
        GambarGantung, GambarLogout, GambarPlay, GambarOption;

    [SerializeField]
    Image Background, ButtonBig, ButtonCollect, ButtonSmall,
        ButtonBank, ButtonBetCollect, ButtonBigSmall, ButtonChat, ButtonCoinIn,
        ButtonCoinOut, ButtonColok, ButtonDeal, ButtonExit, ButtonGames,
        ButtonGantung, ButtonLogout, ButtonPlay, ButtonOption;

    public GameObject ButtonAfteLogin, ButtonMenu;
    private float timer;

    // Update is called once per frame
    void Update()
    {
        // Time accumulates only while Update runs. Once it passes waitTime, it is reset to 0
        // before masukExt, so the call repeats at most once per period.
        timer += Time.deltaTime;

        if (timer > waitTime)
        {
            timer = 0;
            masukExt();
        }

        if (okToScroll)
        {
            if(!TextBerjalan.gameObject.activeSelf)
            {
                TextBerjalan.gameObject.SetActive(true);
            }
            // x is the negated scrollPosition, and y is fixed at 154. With lebar 600,
            // scrollPosition runs from -290 to past 890. That is 1180 units, about 11.8 s at 100
            // units per second, before the text is hidden and the next one is fetched.
            m_textRectTransform.localPosition = new Vector3(-scrollPosition, 154, startPosition.z);
            scrollPosition += scrollSpeed * 10 * Time.deltaTime;
            if (scrollPosition > lebar + 290)
            {
                // Plain sounds are stopped when a pass ends, but a win tune flagged by
                // MusicWinPlay keeps playing.
                if (!DataGlobal.instance.MusicWinPlay)
                {
                    DataGlobal.instance.StopSound();
                }
                scrollPosition = -290;
                TextBerjalan.gameObject.SetActive(false);
                // The coroutine clears okToScroll before its first yield, so the hidden text is
                // not moved again until the new one is loaded or the request fails.
                UpdateAnnouncement();
            }
        }
        time += Time.deltaTime;
        if (time >= interpolationPeriod)
        {
            // Subtracting the period instead of zeroing keeps the leftover fraction, so polls stay
            // on a 3 s cadence. A new CekPortCoroutine starts on every tick, even if the previous
            // one is still waiting.
            time -= interpolationPeriod;
            StartCoroutine(CekPortCoroutine());
            if (CekKirimanDeposit)
            {
                CekKirimanDeposit = false;
                StartCoroutine(CekDepositCoroutine());
            }
        }
    }

    /// <summary>
    /// Cancelling the repeating KartuFlash call also resets the flash. FlashAktif is set back to
    /// true so a later KartuFlashStart can resume it. FormMain is cleared whether or not a flash
    /// was running.
    /// </summary>
    public void KartuFlashStop()
    {
        if (IsInvoking("KartuFlash"))
        {
            CancelInvoke("KartuFlash");
            ResetFlash();
            FlashAktif = true;
        }
        FormMain = false;
    }

    /// <summary>
    /// A flash starts only if none is running and FlashAktif is true. It restarts from position 0,
    /// fires first after 1 s, then every KecepatanBukaanKartuFlash (0.2 s). FormMain is set even
    /// when no flash starts.
    /// </summary>
    public void KartuFlashStart()
    {
        if (PesanPertamaCanvas.activeSelf)
        {
            PesanPertamaCanvas.SetActive(false);
        }
        if (!IsInvoking("KartuFlash") && FlashAktif)
        {
            PosisiKartuFlash = 0;
            InvokeRepeating("KartuFlash", 1f, KecepatanBukaanKartuFlash);
            FlashAktif = true;
        }
        FormMain = true;
    }

    public IEnumerator CekTanggal()
    {
        using UnityWebRequest www = UnityWebRequest.Get(DataStatic.CekTanggal);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            StartCoroutine(AwalMain());
            yield break;
        }
        // The reply splits on '>'. The first part is read as YYYY-MM-DD, taking characters 8-9,
        // 5-6 and 0-3. The second part is read as YYYYMMDD, taking 6-7, 4-5 and 0-3. Both are
        // stored as DD-MM-YYYY. On a failed request both stay unset and AwalMain still runs.
        string[] hpcektanggal = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        Sekarang = hpcektanggal[0].Substring(8, 2) + "-" + hpcektanggal[0].Substring(5, 2) + "-" + hpcektanggal[0].Substring(0, 4);
        Kemarin = hpcektanggal[1].Substring(6, 2) + "-" + hpcektanggal[1].Substring(4, 2) + "-" + hpcektanggal[1].Substring(0, 4);
        yield return null;

        StartCoroutine(AwalMain());
    }

    public IEnumerator AwalMain()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.AwalMain, form);
        yield return www.SendWebRequest();
        // A failed request is neither a saved game nor the "null" reply, so nothing is restored
        // and no fresh game replaces the one the server keeps.
        if (www.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }
        // The literal "null" is compared before decryption and leads to AwalKartu. Any other reply
        // is decrypted and must split on '>' into at least 32 fields.
        if (www.downloadHandler.text == "null")
        {
            AwalKartu();
        }
        else
        {
            //button login dan button menu
            ButtonAfteLogin.gameObject.SetActive(false);
            // When a saved game exists, the login buttons are swapped for the menu. Any win music
            // is stopped before the labels are filled.
            ButtonMenu.gameObject.SetActive(true);

            DataGlobal.instance.MusicWinPlay = false;
            DataGlobal.instance.StopSound();

            string[] hpawalmain = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
            // The table number is padded to three digits: 7 becomes "007", 42 becomes "042", and
            // 123 stays as it is.
            if (int.Parse(hpawalmain[0]) < 10)
            {
                Meja.text = "00" + hpawalmain[0];
            }
            else if (int.Parse(hpawalmain[0]) > 9 && int.Parse(hpawalmain[0]) < 100)
            {
                Meja.text = "0" + hpawalmain[0];
            }
            else
            {
                Meja.text = hpawalmain[0];
            }
            
            // Fields 1 to 21 fill, in order, the full and credit counters, the four bets, the five
            // bonus values and the ten payout values.
            AngkaFull.text = hpawalmain[1];
            AngkaCredit.text = hpawalmain[2];
            BetSatu.text = hpawalmain[3];
            BetDua.text = hpawalmain[4];
            BetTiga.text = hpawalmain[5];
            BetEmpat.text = hpawalmain[6];

            NilaiBonusRoyalFlush.text = hpawalmain[7];
            NilaiBonus5ofAKing.text = hpawalmain[8];
            NilaiBonusStraightFlush.text = hpawalmain[9];
            NilaiBonus4ofAKing.text = hpawalmain[10];
            NilaiBonusFullHouse.text = hpawalmain[11];

            NilaiRoyalFlush.text = hpawalmain[12];
            NilaiAKingOf5.text = hpawalmain[13];
            NilaiStraightFlush.text = hpawalmain[14];
            NilaiAKingOf4.text = hpawalmain[15];
            NilaiFullHouse.text = hpawalmain[16];

            NilaiFlush.text = hpawalmain[17];
            NilaiStraight.text = hpawalmain[18];
            NilaiAKingOf3.text = hpawalmain[19];
            NilaiPair2.text = hpawalmain[20];
            NilaiAcePair.text = hpawalmain[21];

            // The server's deposit replaces the value copied from DataGlobal in Start.
            Deposit.text = hpawalmain[22];
            Room.text = hpawalmain[23];
            eData = hpawalmain[24];
            bMouse = hpawalmain[25];
            bKlik = hpawalmain[26];
            bPlay = hpawalmain[27];
            bPlay1 = hpawalmain[28];
            lbKali = hpawalmain[29];
            if (hpawalmain[29] != "1")
            {
                BetRoom.text = "x" + hpawalmain[29];
            }
            eBet = hpawalmain[30];
            lbKodeJP = hpawalmain[31];

            // This runs only after eData has been set from field 24, since lanjutBacaKartuLagi
            // slices that string.
            lanjutBacaKartuLagi();
        }
        yield return null;
    }

    void lanjutBacaKartuLagi()
    {
        showing();

        BackgroundLogoLogin.gameObject.SetActive(false);

        // Seven two-character slices are taken at offsets 0, 2, ... 12, so eData needs at least 14
        // characters, and any spaces fall inside the slices. The same string is also split on
        // spaces into ptgKartu.
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        bTujuh = eData.Substring(12, 2);
        ptgKartu = eData.Split(' ');

        // The Colok and TutupColok fields are cleared before either branch runs, so values from an
        // earlier game do not carry over.
        Colok1 = "";
        Colok2 = "";
        Colok3 = "";
        TutupColok1 = "";
        TutupColok2 = "";
        TutupColok3 = "";

        // Exactly four space-separated pieces go to scanKembarlanjutBacaKartuLagi. Any other
        // count, including a single piece with no spaces, goes to lanjutBacaKartuLagi2.
        if (ptgKartu.Length == 4)
        {
            scanKembarlanjutBacaKartuLagi();
        }
        else
        {
            lanjutBacaKartuLagi2();
        }
    }
}
