/*
 * Moves money between a deposit and an in-game credit, takes the player through up to four bet
 * slots when the credit is short, and starts the timed card sequences that deal each stage. coinIn
 * and coinOut convert between the two pools at the rate parsed from lbKali, write the new figures
 * back into the UI text fields, and then post them to the server through MasukCoin or KeluarCoin.
 * bet, deal and play1 branch on the string state held in bKlik and bMouse: play1 moves bMouse from
 * "0" towards "4" as each slot is filled, and deal picks which Kartu sequence to run with
 * InvokeRepeating for the current slot. Every amount lives as text in a UI label and is re-parsed
 * with int.Parse on each call, so those labels must always hold plain integers. Mati and Hidup
 * switch the table between its idle colours with the card flash and the all-red colours.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class MenuPanel : MonoBehaviour
{
    #region Coin

    #region TimerNilai
    //------------------------------------------------------------------
    private void coinIn()
    {
        // A pending TimerNilai invoke, which bet queues when bKlik is "1" and bMouse is "9",
        // blocks every coin move, so the balances cannot change while that timer is waiting to
        // fire.
        if (!IsInvoking("TimerNilai"))
        {
            // Coin-in is accepted only while bMouse holds one of the betting stages "0" to "4"; in
            // any other state the call does nothing at all.
            if (bMouse == "0" || bMouse == "1" || bMouse == "2" || bMouse == "3" || bMouse == "4")
            {
                // With an empty deposit nothing can move, so the button is disabled; the table
                // also drops to its idle look if the credit and all four bet labels are zero and
                // no flash is already running.
                if (Deposit.text == "0")
                {
                    if (AngkaCredit.text == "0" && BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0" && !IsInvoking("KartuFlash"))
                    {
                        Mati();
                    }
                    TombolCoinIn.interactable = false;
                }
                else
                {
                    // Hidup stops any running idle flash and turns the labels red before the
                    // balances are changed.
                    Hidup();
                    // The deposit and credit are stored in the shared fields, and MasukCoin
                    // re-reads them from the labels when it starts.
                    deposit = int.Parse(Deposit.text);
                    kredit = int.Parse(AngkaCredit.text);

                    // One coin-in moves bPlay1 credits, which cost bPlay1 × Kali from the deposit;
                    // for example bPlay1 10 with Kali 100 gives hasil 1000.
                    int BetPertama = int.Parse(bPlay1);
                    Kali = int.Parse(lbKali);

                    hasil = BetPertama * Kali;
                    // When the deposit cannot cover a full step, the whole remaining deposit is
                    // added to the credit as it stands and the deposit is zeroed. This happens
                    // only in the 50c, 20c and 10c rooms; in any other room nothing moves.
                    // Example: deposit 500 and credit 3 become credit 503 and deposit 0.
                    if (int.Parse(Deposit.text) < hasil)
                    {
                        if (Room.text == "50c" || Room.text == "20c" || Room.text == "10c")
                        {
                            if (Deposit.text != "0")
                            {
                                MusicManager.instance.SoundCoinIsi();
                            }

                            AngkaCredit.text = Convert.ToString(kredit + deposit);
                            Deposit.text = "0";
                            // The deposit is now empty, so coin-in is disabled until a coin-out
                            // puts something back.
                            TombolCoinIn.interactable = false;

                            // MasukCoin reads the labels when it starts, so the new text has to be
                            // written before the coroutine is started, as it is here.
                            StartCoroutine(MasukCoin());
                        }
                    }
                    else
                    {
                        MusicManager.instance.SoundCoinIsi();

                        // Full step example: deposit 5000, bPlay1 10 and Kali 100 raise the credit
                        // by 10 and lower the deposit by 1000, to 4000.
                        AngkaCredit.text = Convert.ToString(kredit + BetPertama);
                        Deposit.text = Convert.ToString(int.Parse(Deposit.text) - hasil);

                        StartCoroutine(MasukCoin());
                    }

                    // These buttons are set whenever the deposit was non-zero, including the case
                    // where the room check above moved nothing: cash-out, hold and collect are
                    // enabled and exit is disabled.
                    TombolCoinOut.interactable = true;
                    TombolExit.interactable = false;
                    TombolGantung.interactable = true;
                    TombolBetCollect.interactable = true;
                }
            }
        }
    }
    /// <summary>
    /// Cashes out whole hundreds of credit into the deposit and leaves the remainder below 100 on
    /// the credit; it is guarded by the same TimerNilai and bMouse checks as coinIn.
    /// </summary>
    public void coinOut()
    {
        if (!IsInvoking("TimerNilai"))
        {
            if (bMouse == "0" || bMouse == "1" || bMouse == "2" || bMouse == "3" || bMouse == "4")
            {
                deposit = int.Parse(Deposit.text);
                kredit = int.Parse(AngkaCredit.text);

                // Only multiples of 100 are withdrawn. Example: credit 250 with Kali 100 gives
                // sisa 50 and hasil (250 − 50) × 100 = 20000.
                int sisa = kredit % 100;
                Kali = int.Parse(lbKali);

                hasil = (kredit - sisa) * Kali;

                // For a non-negative credit, kredit > sisa holds only when at least 100 credits
                // are present, so a smaller balance skips the transfer and the sound and is
                // written back unchanged.
                if (kredit > sisa)
                {
                    MusicManager.instance.SoundCoinAmbil();

                    Deposit.text = Convert.ToString(deposit + hasil);
                    // Money has reached the deposit, so coin-in is enabled again.
                    TombolCoinIn.interactable = true;
                }

                AngkaCredit.text = Convert.ToString(sisa);
                // Once the credit and all four bet labels read zero and no flash is running, the
                // table returns to idle, exit is enabled, and the hold and collect buttons are
                // disabled.
                if (AngkaCredit.text == "0" && BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0" && !IsInvoking("KartuFlash"))
                {
                    Mati();
                    TombolExit.interactable = true;
                    TombolGantung.interactable = false;
                    TombolBetCollect.interactable = false;
                }
                TombolCoinOut.interactable = false;
                // KeluarCoin is started even when nothing moved, so every coin-out call reports
                // the current balances to the server.
                StartCoroutine(KeluarCoin());
            }
        }
    }
    //------------------------------------------------------------------
    #endregion 

    #region UploadServer
    //------------------------------------------------------------------
    IEnumerator KeluarCoin()
    {
        // Posts the balances after a coin-out; every value passes through AESEncrypt.Encrypt
        // before it is added to the form, and the values are read from the labels at the moment
        // the coroutine starts.
        kredit = int.Parse(AngkaCredit.text);
        Kali = int.Parse(lbKali);

        WWWForm form = new WWWForm();

        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("kredit", AESEncrypt.Encrypt(AngkaCredit.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        // kreditakhir is the credit in deposit units; for example credit 50 with Kali 100 sends
        // 5000.
        form.AddField("kreditakhir", AESEncrypt.Encrypt(Convert.ToString(kredit * Kali)));
        // Meja.text is parsed and formatted again, so a label such as "07" is sent as "7"; a table
        // label that is not numeric throws here.
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));

        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("room", AESEncrypt.Encrypt(Room.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("kartu", AESEncrypt.Encrypt(PilihGame));
        form.AddField("port", AESEncrypt.Encrypt(Port));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KeluarCoin, form);
        // The response is never read: the coroutine ends once the request completes, whatever its
        // result.
        yield return www.SendWebRequest();
    }

    IEnumerator MasukCoin()
    {
        // Builds the same encrypted form as KeluarCoin but posts it to DataStatic.MasukCoin;
        // coinIn starts it after each move of money.
        kredit = int.Parse(AngkaCredit.text);
        Kali = int.Parse(lbKali);

        WWWForm form = new WWWForm();

        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("kredit", AESEncrypt.Encrypt(AngkaCredit.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("kreditakhir", AESEncrypt.Encrypt(Convert.ToString(kredit * Kali)));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField("ipuser", AESEncrypt.Encrypt(IPManager.GetIpv4()));

        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("room", AESEncrypt.Encrypt(Room.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));

        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("kartu", AESEncrypt.Encrypt(PilihGame));
        form.AddField("port", AESEncrypt.Encrypt(Port));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukCoin, form);
        // As in KeluarCoin, the outcome of the request is not checked.
        yield return www.SendWebRequest();
    }
    //------------------------------------------------------------------
    #endregion

    private void Mati()
    {
        // Idle look: the twelve labels are painted in alternating yellow and white.
        eN.color = Color.yellow;
        Je.color = Color.white;
        eX.color = Color.yellow;
        Dua.color = Color.white;
        RoyalFlush.color = Color.yellow;
        AKingOf5.color = Color.white;
        StraightFlush.color = Color.yellow;
        AKingOf4.color = Color.white;

        NilaiRoyalFlush.color = Color.yellow;
        NilaiAKingOf5.color = Color.white;
        NilaiStraightFlush.color = Color.yellow;
        NilaiAKingOf4.color = Color.white;

        // The card flash runs only when FormMain is set. It restarts from position 0 and calls
        // KartuFlash every KecepatanBukaanKartuFlash seconds after a one-second delay, and
        // FlashAktif records that it is running.
        if (FormMain)
        {
            PosisiKartuFlash = 0;
            InvokeRepeating("KartuFlash", 1, KecepatanBukaanKartuFlash);
            FlashAktif = true;
        }
    }

    private void Hidup()
    {
        // The cancel and ResetFlash run only when a flash is actually active, so calling Hidup
        // twice does no extra work.
        if (IsInvoking("KartuFlash"))
        {
            CancelInvoke("KartuFlash");
            ResetFlash();
            FlashAktif = false;
        }
        // The colours turn red in every case, whether or not a flash was running.
        Merah();
    }

    private void Merah()
    {
        // Sets all twelve labels to red; Hidup calls this as the opposite of the yellow and white
        // pattern set by Mati.
        eN.color = Color.red;
        Je.color = Color.red;
        eX.color = Color.red;
        Dua.color = Color.red;
        RoyalFlush.color = Color.red;
        AKingOf5.color = Color.red;
        StraightFlush.color = Color.red;
        AKingOf4.color = Color.red;

        NilaiRoyalFlush.color = Color.red;
        NilaiAKingOf5.color = Color.red;
        NilaiStraightFlush.color = Color.red;
        NilaiAKingOf4.color = Color.red;
    }
    //------------------------------------------------------------------
    #endregion

    #region Play
    #region Bermain
    //------------------------------------------------------------------
    private void HapusKartu()
    {
        // Clears the sprite on every renderer in Kartu, so no card face is left showing.
        foreach (SpriteRenderer spriteRenderer in Kartu)
        {
            spriteRenderer.sprite = null;
        }
    }

    private void BackgroundAktif()
    {
        // BackgroundAktif hides BackgroundLogoPlay, and BackgroundNonAktif below shows it again.
        BackgroundLogoPlay.gameObject.SetActive(false);
    }

    private void BackgroundNonAktif()
    {
        BackgroundLogoPlay.gameObject.SetActive(true);
    }

    /// <summary>
    /// Handles the bet button. Its action depends on bKlik ("0" while betting, "1" once a round has
    /// ended) and on the stage held in bMouse.
    /// </summary>
    public void bet()
    {
        if (bKlik == "0")
        {
            // With no credit left, a zero first bet and no flash running, the table goes idle and
            // exit is enabled again.
            if (AngkaCredit.text == "0")
            {
                if (BetSatu.text == "0" && !IsInvoking("KartuFlash"))
                {
                    Mati();
                    TombolExit.interactable = true;
                }
            }
            else if (bMouse == "0" || bMouse == "1" || bMouse == "2" || bMouse == "3" || bMouse == "4")
            {
                kredit = int.Parse(AngkaCredit.text);

                // PlayRoom is the per-slot limit taken from the room label: 10 for "10c", 20 for
                // "20c", and 50 for any other room text.
                if (Room.text == "10c")
                {
                    PlayRoom = 10;
                }
                else if (Room.text == "20c")
                {
                    PlayRoom = 20;
                }
                else
                {
                    PlayRoom = 50;
                }

                // A credit below the room limit goes to play1, which stakes whatever credit is
                // left; otherwise play handles the bet. Example: credit 30 in a 50c room calls
                // play1.
                if (kredit < PlayRoom)
                {
                    play1();
                }
                else
                {
                    play();
                }
            }
        }
        else if (bKlik == "1")
        {
            // bMouse "9" starts the win sequence: the win sound plays, collect, deal and big-small
            // are disabled, and TimerNilai is queued 0.02 s later. While that invoke is pending,
            // coinIn and coinOut are ignored.
            if (bMouse == "9")
            {
                DataGlobal.instance.MusicWinPlay = true;
                // For the three top hands named in TextBerjalan, the current audio is stopped
                // before the win sound starts.
                if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                {
                    DataGlobal.instance.StopSound();
                }
                DataGlobal.instance.SoundWinHarian();
                TombolBigSmall.interactable = false;
                TombolBetCollect.interactable = false;
                TombolDeal.interactable = false;
                Invoke("TimerNilai", 0.02f);
            }
            else if (bMouse == "5")
            {
                // bMouse is switched to "7" before Nilaicepat runs, so a second press in this
                // state no longer reaches this branch.
                bMouse = "7";
                Nilaicepat();
            }
            else if (bMouse == "8")
            {
                NilaicepatJP();
            }
        }
    }

    /// <summary>
    /// Starts dealing the next group of cards for the current bet slot by running one of the Kartu
    /// sequences with InvokeRepeating, at an interval of KecepatanBukaanKartu seconds.
    /// </summary>
    public void deal()
    {
        if (bKlik == "0")
        {
            // Same mapping from room label to per-slot limit as in bet.
            if (Room.text == "10c")
            {
                PlayRoom = 10;
            }
            else if (Room.text == "20c")
            {
                PlayRoom = 20;
            }
            else
            {
                PlayRoom = 50;
            }

            if (bMouse == "1")
            {
                // A slot filled to exactly PlayRoom continues with a KartuKanan sequence and shows
                // the next bet label if it already holds an amount. A slot below the limit starts
                // the short-credit sequence and moves bKlik to "9". A bet above PlayRoom matches
                // neither branch, and nothing is dealt.
                if (int.Parse(BetSatu.text) == PlayRoom)
                {
                    if (int.Parse(BetDua.text) > 0)
                    {
                        BetDua.gameObject.SetActive(true);
                    }
                    InvokeRepeating("KartuKanan56724", 0, KecepatanBukaanKartu);
                }
                else if (int.Parse(BetSatu.text) < PlayRoom)
                {
                    // When lbGantiColok is "YA", the step2 coroutine is used instead of the
                    // Kartu123 sequence.
                    if (lbGantiColok == "YA")
                    {
                        StartCoroutine(step2());
                    }
                    else
                    {
                        InvokeRepeating("Kartu123", 0, KecepatanBukaanKartu);
                    }
                    // bKlik "9" sends the next deal and play1 call to their short-credit branches
                    // below.
                    bKlik = "9";
                }
            }
            else if (bMouse == "2")
            {
                if (int.Parse(BetDua.text) == PlayRoom)
                {
                    if (int.Parse(BetTiga.text) > 0)
                    {
                        BetTiga.gameObject.SetActive(true);
                    }
                    InvokeRepeating("KartuKanan6724", 0, KecepatanBukaanKartu);
                }
                else if (int.Parse(BetDua.text) < PlayRoom)
                {
                    InvokeRepeating("Kartu45", 0, KecepatanBukaanKartu);
                    bKlik = "9";
                }
            }
            else if (bMouse == "3")
            {
                if (int.Parse(BetTiga.text) == PlayRoom)
                {
                    if (int.Parse(BetEmpat.text) > 0)
                    {
                        BetEmpat.gameObject.SetActive(true);
                    }
                    InvokeRepeating("KartuKanan724", 0, KecepatanBukaanKartu);
                }
                else if (int.Parse(BetTiga.text) < PlayRoom)
                {
                    InvokeRepeating("Kartu6", 0, KecepatanBukaanKartu);
                    bKlik = "9";
                }
            }
            else if (bMouse == "4")
            {
                // The fourth slot has no short-credit branch: it always starts KartuKanan724 and
                // leaves bKlik unchanged.
                if (int.Parse(BetEmpat.text) > 0)
                {
                    BetEmpat.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan724", 0, KecepatanBukaanKartu);
            }
        }
        else if (bKlik == "9")
        {
            // In the "9" state the short-credit cards are already out, so each slot goes straight
            // to its KartuKanan sequence, showing the next bet label only when it holds a positive
            // amount.
            if (bMouse == "1")
            {
                if (int.Parse(BetDua.text) > 0)
                {
                    BetDua.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan56724", 0, KecepatanBukaanKartu);
            }
            else if (bMouse == "2")
            {
                if (int.Parse(BetTiga.text) > 0)
                {
                    BetTiga.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan6724", 0, KecepatanBukaanKartu);
            }
            else if (bMouse == "3")
            {
                if (int.Parse(BetEmpat.text) > 0)
                {
                    BetEmpat.gameObject.SetActive(true);
                }
                InvokeRepeating("KartuKanan724", 0, KecepatanBukaanKartu);
            }
        }
    }

    /// <summary>
    /// Places bets while the credit is below the room limit. With bKlik "0", each stage either puts
    /// the whole credit into the next slot and advances bMouse, or, when bPlay is larger than the
    /// current slot, raises that slot to bPlay and starts dealing. With bKlik "9", the next slot
    /// copies the previous bet, limited by the credit that is left.
    /// </summary>
    private void play1()
    {
        if (bKlik == "0")
        {
            // Stage "0": the whole credit becomes the first bet. Example: credit 30 with bPlay 50
            // sets BetSatu "30", credit "0" and kurang "-20".
            if (bMouse == "0")
            {
                NilaiBonusFullHouse.gameObject.SetActive(true);

                int ConvertBetSatu = int.Parse(bPlay);
                kredit = int.Parse(AngkaCredit.text);

                int scredit = kredit - ConvertBetSatu;
                AngkaCredit.text = "0";
                // The credit is now zero, so cash-out and collect are disabled until the round
                // ends.
                TombolCoinOut.interactable = false;
                TombolBetCollect.interactable = false;

                Kali = int.Parse(lbKali);
                BetSatu.text = kredit.ToString();
                Tambah1();

                kurang = scredit.ToString();
                // Moving bMouse to "1" makes the next bet press handle the second stage and lets
                // deal act on slot one.
                bMouse = "1";

                TombolDeal.interactable = true;
            }
            else if (bMouse == "1")
            {
                int ConvertBetDua = int.Parse(bPlay);
                int convertBetSatu = int.Parse(BetSatu.text);

                // If bPlay is larger than the first bet, the slot is raised to bPlay, its amount
                // is added to the running lbABonus, and the full-house value becomes bPlay × 10
                // (bPlay 40 gives "400"), after which dealing starts. Otherwise the whole current
                // credit goes into BetDua and bMouse moves to "2".
                if (ConvertBetDua > convertBetSatu)
                {
                    // lbABonus is read before Kurang150 and before the new bet is written, so the
                    // sum is built on the old running total.
                    int Bonuswild = int.Parse(lbABonus);

                    Kurang150();

                    BetSatu.text = ConvertBetDua.ToString();
                    Tambah1();
                    int ABonus2 = int.Parse(BetSatu.text);
                    lbABonus = Convert.ToString(Bonuswild + ABonus2);
                    Bonus();

                    NilaiBonusFullHouse.text = Convert.ToString((ConvertBetDua * 10));

                    if (lbGantiColok == "YA")
                    {
                        StartCoroutine(step2());
                    }
                    else
                    {
                        InvokeRepeating("Kartu123", 0, KecepatanBukaanKartu);
                    }
                }
                else
                {
                    kredit = int.Parse(AngkaCredit.text);

                    int scredit = kredit - ConvertBetDua;
                    AngkaCredit.text = "0";
                    TombolCoinOut.interactable = false;
                    TombolBetCollect.interactable = false;

                    Kali = int.Parse(lbKali);

                    // BetDua is made visible before its text is set, so the player sees the new
                    // slot.
                    BetDua.gameObject.SetActive(true);
                    BetDua.text = kredit.ToString();
                    Tambah1();

                    kurang = scredit.ToString();
                    bMouse = "2";
                }
            }
            else if (bMouse == "2")
            {
                int ConvertBetTiga = int.Parse(bPlay);
                int convertBetDua = int.Parse(BetDua.text);

                // Same choice for slot two, but here the full-house value adds up: a previous
                // "400" plus bPlay 30 × 10 gives "700".
                if (ConvertBetTiga > convertBetDua)
                {
                    int BonusDua = int.Parse(NilaiBonusFullHouse.text);
                    int BonusTiga = int.Parse(lbABonus);

                    Kurang150();

                    BetDua.gameObject.SetActive(true);
                    BetDua.text = ConvertBetTiga.ToString();
                    Tambah1();
                    int ABonus3 = int.Parse(BetDua.text);
                    lbABonus = Convert.ToString(BonusTiga + ABonus3);
                    Bonus();

                    // BonusDua was read before the slot changed, so the new value is the old one
                    // plus ten times the raise amount.
                    NilaiBonusFullHouse.text = Convert.ToString(ConvertBetTiga * 10 + BonusDua);

                    InvokeRepeating("Kartu45", 0, KecepatanBukaanKartu);
                }
                else
                {
                    // Otherwise the remaining credit fills slot three and bMouse moves to "3".
                    kredit = int.Parse(AngkaCredit.text);

                    int scredit = kredit - ConvertBetTiga;
                    AngkaCredit.text = "0";
                    TombolCoinOut.interactable = false;
                    TombolBetCollect.interactable = false;

                    Kali = int.Parse(lbKali);
                    BetTiga.gameObject.SetActive(true);
                    BetTiga.text = kredit.ToString();
                    Tambah1();

                    kurang = scredit.ToString();
                    bMouse = "3";
                }
            }
            else if (bMouse == "3")
            {
                int ConvertBetEmpat = int.Parse(bPlay);
                int convertBetTiga = int.Parse(BetTiga.text);

                // Same choice for slot three; a raise adds ten times bPlay to the full-house value
                // and then deals with Kartu6.
                if (ConvertBetEmpat > convertBetTiga)
                {
                    int BonusEmpat = int.Parse(NilaiBonusFullHouse.text);
                    int BonusLima = int.Parse(lbABonus);

                    Kurang150();

                    BetTiga.gameObject.SetActive(true);
                    BetTiga.text = ConvertBetEmpat.ToString();
                    Tambah1();
                    int ABonus4 = int.Parse(BetTiga.text);
                    lbABonus = Convert.ToString(BonusLima + ABonus4);
                    Bonus();

                    NilaiBonusFullHouse.text = Convert.ToString(ConvertBetEmpat * 10 + BonusEmpat);

                    InvokeRepeating("Kartu6", 0, KecepatanBukaanKartu);
                }
                else
                {
                    kredit = int.Parse(AngkaCredit.text);

                    int scredit = kredit - ConvertBetEmpat;
                    AngkaCredit.text = "0";
                    TombolCoinOut.interactable = false;
                    TombolBetCollect.interactable = false;

                    Kali = int.Parse(lbKali);
                    BetEmpat.gameObject.SetActive(true);
                    BetEmpat.text = kredit.ToString();

                    Tambah1();

                    kurang = scredit.ToString();
                    // bMouse "4" is the last stage; from here play1 can only raise slot four.
                    bMouse = "4";
                }
            }
            else if (bMouse == "4")
            {
                int ConvertBetLima = int.Parse(bPlay);
                int convert1BetLima = int.Parse(BetEmpat.text);

                // Slot four can only be raised. When bPlay does not exceed BetEmpat, nothing
                // happens.
                if (ConvertBetLima > convert1BetLima)
                {
                    int BonusEmpat = int.Parse(NilaiBonusFullHouse.text);
                    int BonusLima = int.Parse(lbABonus);

                    Kurang150();

                    BetEmpat.gameObject.SetActive(true);
                    BetEmpat.text = ConvertBetLima.ToString();

                    Tambah1();
                    int ABonus5 = int.Parse(BetEmpat.text);
                    lbABonus = Convert.ToString(BonusLima + ABonus5);
                    Bonus();

                    NilaiBonusFullHouse.text = Convert.ToString(ConvertBetLima * 10 + BonusEmpat);

                    // Raising slot four finishes the stake and starts the Kartu7 sequence.
                    InvokeRepeating("Kartu7", 0, KecepatanBukaanKartu);
                }
            }
        }
        else if (bKlik == "9")
        {
            // State "9": the next slot copies the previous bet, capped at the remaining credit.
            if (bMouse == "1")
            {
                int ConvertBetSatu = int.Parse(bPlay);
                kredit = int.Parse(AngkaCredit.text);
                int sbetsatu = int.Parse(BetSatu.text);
                int scredit, nilabonus2, NilaiBonus, ABonus;

                // The current full-house value and lbABonus are read first, so the additions below
                // build on the totals from the earlier stages.
                int NilaiBonus1 = int.Parse(NilaiBonusFullHouse.text);
                int ABonus1 = int.Parse(lbABonus);

                Kali = int.Parse(lbKali);

                BetDua.gameObject.SetActive(true);

                // Example: credit 25 with BetSatu 30 puts 25 into BetDua, leaves credit 0 and
                // disables cash-out and collect; credit 100 puts 30 into BetDua and leaves 70.
                if (kredit < sbetsatu)
                {
                    BetDua.text = kredit.ToString();
                    scredit = kredit - kredit;
                    AngkaCredit.text = scredit.ToString();
                    TombolCoinOut.interactable = false;
                    TombolBetCollect.interactable = false;
                }
                else
                {
                    BetDua.text = sbetsatu.ToString();
                    scredit = kredit - sbetsatu;
                    AngkaCredit.text = Convert.ToString(scredit);
                }

                Tambah1();
                // The new slot amount is added to lbABonus, and Bonus runs on the updated total.
                NilaiBonus = int.Parse(BetDua.text);
                ABonus = ABonus1 + NilaiBonus;
                lbABonus = Convert.ToString(ABonus);
                Bonus();

                // bPlay × 10 is added to the full-house value; for example 400 plus bPlay 30 gives
                // 700. Kartu45 then deals the next cards.
                nilabonus2 = ConvertBetSatu * 10;
                NilaiBonusFullHouse.text = Convert.ToString(nilabonus2 + NilaiBonus1);
                InvokeRepeating("Kartu45", 0, KecepatanBukaanKartu);

            }
            else if (bMouse == "2")
            {
                // Same matching for slot three, based on BetDua, followed by the Kartu6 sequence.
                int ConvertBetDua = int.Parse(bPlay);
                kredit = int.Parse(AngkaCredit.text);
                int sbetdua = int.Parse(BetDua.text);
                int scredit, nilabonus2, nilabonus, ABonus;

                int NilaiBonus1 = int.Parse(NilaiBonusFullHouse.text);
                int ABonus1 = int.Parse(lbABonus);

                Kali = int.Parse(lbKali);

                BetTiga.gameObject.SetActive(true);

                if (kredit < sbetdua)
                {
                    BetTiga.text = kredit.ToString();
                    scredit = kredit - kredit;
                    AngkaCredit.text = scredit.ToString();
                    TombolCoinOut.interactable = false;
                    TombolBetCollect.interactable = false;
                }
                else
                {
                    BetTiga.text = sbetdua.ToString();
                    scredit = kredit - sbetdua;
                    AngkaCredit.text = Convert.ToString(scredit);
                }

                Tambah1();
                nilabonus = int.Parse(BetTiga.text);
                ABonus = ABonus1 + nilabonus;
                lbABonus = Convert.ToString(ABonus);
                Bonus();

                nilabonus2 = ConvertBetDua * 10;
                NilaiBonusFullHouse.text = Convert.ToString(nilabonus2 + NilaiBonus1);
                InvokeRepeating("Kartu6", 0, KecepatanBukaanKartu);
            }
            else if (bMouse == "3")
            {
                // Same matching for slot four, based on BetTiga, followed by the Kartu7 sequence.
                int ConvertBetTiga = int.Parse(bPlay);
                kredit = int.Parse(AngkaCredit.text);
                int sbettiga = int.Parse(BetTiga.text);
                int scredit, nilabonus, nilabonus2, ABonus;

                int NilaiBonus1 = int.Parse(NilaiBonusFullHouse.text);
                int ABonus1 = int.Parse(lbABonus);

                Kali = int.Parse(lbKali);

                BetEmpat.gameObject.SetActive(true);

                if (kredit < sbettiga)
                {
                    BetEmpat.text = kredit.ToString();
                    scredit = kredit - kredit;
                    AngkaCredit.text = scredit.ToString();
                    TombolCoinOut.interactable = false;
                    TombolBetCollect.interactable = false;
                }
                else
                {
                    BetEmpat.text = sbettiga.ToString();
                    scredit = kredit - sbettiga;
                    AngkaCredit.text = Convert.ToString(scredit);
                }

                Tambah1();
                nilabonus = int.Parse(BetEmpat.text);
                ABonus = ABonus1 + nilabonus;
                lbABonus = Convert.ToString(ABonus);
                Bonus();

                nilabonus2 = ConvertBetTiga * 10;
                NilaiBonusFullHouse.text = Convert.ToString(nilabonus2 + NilaiBonus1);
                InvokeRepeating("Kartu7", 0, KecepatanBukaanKartu);
            }
        }
    }
    //------------------------------------------------------------------
    #endregion
    #endregion
}
