/*
 * Runs the menu panel's server traffic for a table session: it loads the opening messages, polls
 * for chat and deposit transfers, reports balances, and leaves a table, logs out or suspends it.
 * Each request posts AES-encrypted form fields to an endpoint from DataStatic. The reply is either
 * read as plain text ("Success", "Fail", "0", "1") or decrypted and split on '>'. Shared state
 * lives mostly in UI text fields such as AngkaCredit, Deposit and the four bet labels, which are
 * parsed as ints on every use. Whether AngkaCredit is visible decides between the at-table and
 * off-table branches, and CekKirimanDeposit is set true once a deposit check round has finished.
 */
using System;
using System.IO;
using System.Linq;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.Networking;
using TMPro;

public partial class MenuPanel : MonoBehaviour
{
    /// <summary>
    /// Shows the loading overlay for the length of the GET. On a failed request it hides the
    /// overlay and leaves both texts as they were. A successful reply must decrypt to at least
    /// eleven '&gt;'-separated pieces: pieces 0–2 go on separate lines of PesanPertamaText and
    /// pieces 3–10 on separate lines of PesanKeduaText.
    /// </summary>
    public IEnumerator ShowPesanPertama()
    {
        loading.SetActive(true);
        using UnityWebRequest www = UnityWebRequest.Get(DataStatic.PesanPertama);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            loading.SetActive(false);
            yield break;
        }

        string[] s = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');
        PesanPertamaText.text = s[0]; PesanPertamaText.text += "\n" + s[1]; PesanPertamaText.text += "\n" + s[2];
        PesanKeduaText.text = s[3]; PesanKeduaText.text += "\n" + s[4]; PesanKeduaText.text += "\n" + s[5]; PesanKeduaText.text += "\n" + s[6];
        PesanKeduaText.text += "\n" + s[7]; PesanKeduaText.text += "\n" + s[8]; PesanKeduaText.text += "\n" + s[9]; PesanKeduaText.text += "\n" + s[10];
        // Waits one frame after the texts are set before the overlay is hidden.
        yield return null;
        loading.SetActive(false);
    }

    /// <summary>
    /// Sends the encrypted Port. A reply of exactly "0" quits through Exit; any other reply,
    /// including the empty text of a failed request, does nothing.
    /// </summary>
    IEnumerator CekPortCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("port", AESEncrypt.Encrypt(Port));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekPort, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "0")
        {
            Exit();
        }
        yield return null;
    }

    /// <summary>
    /// Sets the flag to "N" and schedules CekPesan for one second from now, then every three
    /// seconds, until a reply of "1" cancels it.
    /// </summary>
    public void StartCekPesan()
    {
        HapusPesan = "N";
        InvokeRepeating("CekPesan", 1, 3);
    }
    /// <summary>
    /// Only changes the flag to "Y". Polling keeps running, and the new value reaches the server as
    /// "onoff" on the next poll.
    /// </summary>
    public void StopCekPesan()
    {
        HapusPesan = "Y";
    }

    /// <summary>
    /// Exists because InvokeRepeating calls a method by name and cannot start a coroutine itself.
    /// </summary>
    void CekPesan()
    {
        StartCoroutine(CekPesanCoroutine());
    }

    /// <summary>
    /// A reply of "1" stops the repeating poll, stops the card flash and opens the chat canvas. Any
    /// other reply leaves polling running.
    /// </summary>
    IEnumerator CekPesanCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("onoff", AESEncrypt.Encrypt(HapusPesan));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekPesan, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "1")
        {
            CancelInvoke("CekPesan");
            KartuFlashStop();
            ChatCanvas.SetActive(true);
        }
        yield return null;
    }

    /// <summary>
    /// The decrypted reply holds a tag in s[0], a signed amount in s[1] and a source in s[2]. Any
    /// reply other than "KIRIMAN", and any failed request, just marks the check done.
    /// </summary>
    IEnumerator CekDepositCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.CekDeposit, form);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            CekKirimanDeposit = true;
            yield break;
        }
        string[] s = AESEncrypt.Decrypt(www.downloadHandler.text).Split('>');

        if (s[0] == "KIRIMAN")
        {
            // At a table, credit is worth credit times Kali. Example: kredit 10, Kali 5, deposit
            // 20 and transfer -30 give Hitung 40. Deposit 20 cannot cover 30, so credit drops to 0
            // and Deposit becomes 40. With a transfer of -15 instead, Deposit becomes 5 and credit
            // stays.
            if (AngkaCredit.gameObject.activeSelf == true)
            {
                Kali = int.Parse(lbKali);
                kredit = int.Parse(AngkaCredit.text);
                deposit = int.Parse(Deposit.text);
                KirimanDeposit = int.Parse(s[1]);
                Hitung = (kredit * Kali) + deposit + KirimanDeposit;
                // Holds the total from before the transfer was applied.
                DepositTotalAwal = (kredit * Kali) + deposit;

                if (Hitung > 0)
                {
                    if (KirimanDeposit < 0)
                    {
                        // Same as deposit >= |KirimanDeposit|: a deduction that the deposit alone
                        // can cover leaves credit untouched.
                        if (deposit > Math.Abs(KirimanDeposit) || deposit == Math.Abs(KirimanDeposit))
                        {
                            Deposit.text = Convert.ToString(deposit + KirimanDeposit);
                            TombolCoinIn.interactable = true;
                        }
                        else
                        {
                            AngkaCredit.text = "0";
                            TombolCoinOut.interactable = false;
                            Deposit.text = Convert.ToString(Hitung);
                            TombolCoinIn.interactable = true;
                        }
                    }
                    else
                    {
                        Deposit.text = Convert.ToString(deposit + KirimanDeposit);
                        TombolCoinIn.interactable = true;
                    }
                }
                else
                {
                    AngkaCredit.text = "0";
                    TombolCoinOut.interactable = false;
                    Deposit.text = "0";
                    TombolCoinIn.interactable = false;
                }
            }
            else
            {
                // Off a table, only the deposit changes, floored at 0: 20 with -30 gives "0".
                kredit = int.Parse(AngkaCredit.text);
                KirimanDeposit = int.Parse(s[1]);
                deposit = int.Parse(Deposit.text);
                Hitung = deposit + KirimanDeposit;
                if (Hitung > 0)
                {
                    Deposit.text = Convert.ToString(Hitung);
                }
                else
                {
                    Deposit.text = "0";
                }
            }

            // Reports the updated balance. For a transfer, CekKirimanDeposit is set only by
            // PembukuanCoroutine after the server confirms.
            Pembukuan();

            KartuFlashStop();

            // s[2] picks the popup: "tidak ada" and "AM" each have their own wording for a
            // positive or negative amount (the absolute value is shown), and anything else is
            // shown uppercased as the transfer source.
            if (s[2] == "tidak ada")
            {
                if (int.Parse(s[1]) > 0)
                {
                    PeringatanPlay.instance.PopupText("<size=16>DEPOSIT DITAMBAH SEBESAR :</size>" + "\n<size=24>" + s[1] + "c</size>" + "\n<size=16>TERIMA KASIH</size>");
                }
                else
                {
                    PeringatanPlay.instance.PopupText("<size=16>DEPOSIT DIRALAT SEBESAR :</size>" + "\n<size=24>" + Convert.ToString(Math.Abs(int.Parse(s[1]))) + "c</size>" + "\n<size=16>TERIMA KASIH</size>");
                }
            }
            else if (s[2] == "AM")
            {
                if (int.Parse(s[1]) > 0)
                {
                    PeringatanAmplopMerah.instance.PopupText("<size=16>SELAMAT! ANDA MENDAPATKAN\nAMPLOP MERAH</size>" + "\n<size=24>" + s[1] + "c</size>");
                }
                else
                {
                    PeringatanAmplopMerah.instance.PopupText("<size=16>KAMI TELAH ME-RALAT\nAMPLOP MERAH</size>" + "\n<size=24>" + Convert.ToString(Math.Abs(int.Parse(s[1]))) + "c</size>");
                }
            }
            else
            {
                PeringatanPlay.instance.PopupText("TRANSFER DEPOSIT DARI : " + s[2].ToUpper() + "\nSEBESAR : " + s[1] + "c");
            }
        }
        else
        {
            CekKirimanDeposit = true;
        }
        yield return null;
    }

    /// <summary>
    /// Sends credit times Kali when at a table, e.g. credit 12 with Kali 5 sends 60. Off a table it
    /// sends 0.
    /// </summary>
    void Pembukuan()
    {
        if (AngkaCredit.gameObject.activeSelf == true)
        {
            Kali = int.Parse(lbKali);
            kredit = int.Parse(AngkaCredit.text);
            hasil = kredit * Kali;

            StartCoroutine(PembukuanCoroutine(hasil));
        }
        else
        {
            StartCoroutine(PembukuanCoroutine(0));
        }
    }

    /// <summary>
    /// Posts the current Deposit text with the given credit. Only "Success" marks the deposit check
    /// done; any other reply leaves CekKirimanDeposit as it was.
    /// </summary>
    IEnumerator PembukuanCoroutine(int credit)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("credit", AESEncrypt.Encrypt(credit.ToString()));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Pembukuan, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "Success")
        {
            CekKirimanDeposit = true;
        }
        yield return null;
    }

    /// <summary>
    /// Application.Quit is ignored when running in the Unity editor.
    /// </summary>
    public void Exit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Does nothing while TimerNilai is being invoked, while bMouse is "5" and bKlik is "1", or
    /// when no table is shown.
    /// </summary>
    public void KeluarMeja()
    {
        if (!IsInvoking("TimerNilai"))
        {
            if (bMouse == "5" && bKlik == "1")
            {
                //KlikOut keluar meja, jadi dua2nya tidak bisa di klik
            }
            else
            {
                if (AngkaCredit.gameObject.activeSelf == true)
                {
                    NilaiBet();
                    kredit = int.Parse(AngkaCredit.text);
                    Kali = int.Parse(lbKali);
                    hasil = kredit * Kali;

                    // Leaving needs zero credit and all four bets at zero, so hasil is 0 here.
                    // When bets remain, that message wins over the remaining-credit message.
                    if (kredit == 0 && bet01 == 0 && bet02 == 0 && bet03 == 0 && bet04 == 0)
                    {
                        // File.Delete does not throw when the file is absent. The file is removed
                        // before the server has answered.
                        File.Delete(Application.persistentDataPath + "/Hy1D.txt");
                        StartCoroutine(KeluarMejaCoroutine(hasil));
                    }
                    else
                    {
                        if (bet01 != 0 || bet02 != 0 || bet03 != 0 || bet04 != 0)
                        {
                            KartuFlashStop();
                            PeringatanPlay.instance.PopupText("SEBELUM DIMATIKAN\nLANJUTKAN PERMAINAN DAHULU");
                        }
                        else
                        {
                            KartuFlashStop();
                            PeringatanPlay.instance.PopupText("KREDIT MASIH TERSISA\nSILAHKAN 0 KAN KREDIT DAHULU");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The table number goes through int.Parse first, so "07" is sent as "7" and non-numeric text
    /// throws before any request. "Success" resets the table view, "Fail" shows the connection
    /// popup, and any other reply does nothing.
    /// </summary>
    IEnumerator KeluarMejaCoroutine(int credit)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("credit", AESEncrypt.Encrypt(credit.ToString()));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.KeluarMeja, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "Success")
        {
            ExitMeja();
        }
        else if (www.downloadHandler.text == "Fail")
        {
            KartuFlashStop();
            PeringatanPlay.instance.PopupText("KONEKSI GAGAL\nTIDAK BISA TERKONEKSI DENGAN SERVER\nPERIKSA KONEKSI INTERNET ANDA");
        }
        yield return null;
    }

    /// <summary>
    /// Resets everything the table showed: it clears RoomTable and the room, table and bet texts,
    /// sets bonus values to "0", AngkaFull to "A", and clears the card and bet strings. It then
    /// restores the after-login screen. With AngkaCredit hidden, later deposit checks and Pembukuan
    /// take their off-table branches.
    /// </summary>
    void ExitMeja()
    {
        DataGlobal.instance.RoomTable = "";
        
        Meja.gameObject.SetActive(false); Meja.text = "";
        GarisMiring.gameObject.SetActive(false);
        Room.gameObject.SetActive(false); Room.text = "";
        Full.gameObject.SetActive(false);
        AngkaFull.gameObject.SetActive(false); AngkaFull.text = "A";
        Credit.gameObject.SetActive(false);
        AngkaCredit.gameObject.SetActive(false);
        Bet.gameObject.SetActive(false);
        BetRoom.gameObject.SetActive(false); BetRoom.text = "";
        BetSatu.gameObject.SetActive(false);
        
        NilaiBonusRoyalFlush.gameObject.SetActive(false); NilaiBonusRoyalFlush.text = "0";
        NilaiBonus5ofAKing.gameObject.SetActive(false); NilaiBonus5ofAKing.text = "0";
        NilaiBonusStraightFlush.gameObject.SetActive(false); NilaiBonusStraightFlush.text = "0";
        NilaiBonus4ofAKing.gameObject.SetActive(false); NilaiBonus4ofAKing.text = "0";
        
        eN.gameObject.SetActive(false);
        Je.gameObject.SetActive(false);
        eX.gameObject.SetActive(false);
        Dua.gameObject.SetActive(false);
        
        RoyalFlush.gameObject.SetActive(false);
        AKingOf5.gameObject.SetActive(false);
        StraightFlush.gameObject.SetActive(false);
        AKingOf4.gameObject.SetActive(false);
        FullHouse.gameObject.SetActive(false);
        Flush.gameObject.SetActive(false);
        Straight.gameObject.SetActive(false);
        AKingOf3.gameObject.SetActive(false);
        Pair2.gameObject.SetActive(false);
        GarisMiring2P.gameObject.SetActive(false);
        AcePair.gameObject.SetActive(false);
        
        NilaiRoyalFlush.gameObject.SetActive(false);
        NilaiAKingOf5.gameObject.SetActive(false);
        NilaiStraightFlush.gameObject.SetActive(false);
        NilaiAKingOf4.gameObject.SetActive(false);
        NilaiFullHouse.gameObject.SetActive(false);
        NilaiFlush.gameObject.SetActive(false);
        NilaiStraight.gameObject.SetActive(false);
        NilaiAKingOf3.gameObject.SetActive(false);
        NilaiPair2.gameObject.SetActive(false);
        TombolCoinIn.interactable = false;

        //variable awal nilai kartu
        lSatu = ""; lDua = ""; lTiga = ""; lEmpat = ""; lLima = ""; lEnam = ""; lTujuh = "";
        //variable untuk nilai bet
        eData = "";
        bSatu = ""; bDua = ""; bTiga = ""; bEmpat = ""; bLima = ""; bEnam = ""; bTujuh = "";

        KartuFlashStop();

        BackgroundLogoLogin.gameObject.SetActive(true);
        BackgroundLogoPlay.gameObject.SetActive(false);

        FlashAktif = false;

        ButtonAfteLogin.gameObject.SetActive(true);
        ButtonMenu.gameObject.SetActive(false);

        // Stops the current sound only when the scrolling text names one of the three top hands,
        // then starts the intro sound.
        DataGlobal.instance.MusicWinPlay = true;
        if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
        {
            DataGlobal.instance.StopSound();
        }
        DataGlobal.instance.SoundIntro();
    }

    /// <summary>
    /// Uses the same guards as KeluarMeja but has no credit or bet check. The local file is removed
    /// before the logout request is sent.
    /// </summary>
    public void Logout()
    {
        if (!IsInvoking("TimerNilai"))
        {
            if (bMouse == "5" && bKlik == "1")
            {
                //KlikOut keluar meja, jadi dua2nya tidak bisa di klik
            }
            else
            {
                File.Delete(Application.persistentDataPath + "/Hy1D.txt");
                StartCoroutine(LogoutCoroutine());
            }
        }
    }

    /// <summary>
    /// Works like KeluarMejaCoroutine but also sends Port, and quits the application on "Success".
    /// </summary>
    IEnumerator KeluarCoroutine(int credit)
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("credit", AESEncrypt.Encrypt(credit.ToString()));
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField("port", AESEncrypt.Encrypt(Port));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Keluar, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "Success")
        {
            Application.Quit();
        }
        else if (www.downloadHandler.text == "Fail")
        {
            KartuFlashStop();
            PeringatanPlay.instance.PopupText("KONEKSI GAGAL\nTIDAK BISA TERKONEKSI DENGAN SERVER\nPERIKSA KONEKSI INTERNET ANDA");
        }
        yield return null;
    }

    /// <summary>
    /// Sends the deposit without any credit value. "Success" quits; "Fail" shows the connection
    /// popup; other replies do nothing.
    /// </summary>
    IEnumerator LogoutCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("port", AESEncrypt.Encrypt(Port));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Logout, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "Success")
        {
            Application.Quit();
        }
        else if (www.downloadHandler.text == "Fail")
        {
            KartuFlashStop();
            PeringatanPlay.instance.PopupText("KONEKSI GAGAL\nTIDAK BISA TERKONEKSI DENGAN SERVER\nPERIKSA KONEKSI INTERNET ANDA");
        }
        yield return null;
    }

    /// <summary>
    /// Refuses to suspend when the credit text is exactly "0" and no bet is placed. Otherwise
    /// masukKartu runs before the request is sent.
    /// </summary>
    public void Gantung()
    {
        if (!IsInvoking("TimerNilai"))
        {
            if (bMouse == "5" && bKlik == "1")
            {
                //GantungKlikOut keluar meja, jadi dua2nya tidak bisa di klik
            }
            else
            {
                NilaiBet();
                if (AngkaCredit.text == "0" && bet01 == 0 && bet02 == 0 && bet03 == 0 && bet04 == 0)
                {
                    KartuFlashStop();
                    PeringatanPlay.instance.PopupText("GANTUNG MEJA GAGAL\nCREDIT TIDAK BOLEH 0");
                }
                else
                {
                    masukKartu();
                    StartCoroutine(GantungCoroutine());
                }
            }
        }
    }

    /// <summary>
    /// Unlike the other exits, any reply other than "Success", including the empty text of a failed
    /// request, shows the connection popup.
    /// </summary>
    IEnumerator GantungCoroutine()
    {
        WWWForm form = new WWWForm();
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("port", AESEncrypt.Encrypt(Port));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.Gantung, form);
        yield return www.SendWebRequest();

        if (www.downloadHandler.text == "Success")
        {
            Exit();
        }
        else
        {
            KartuFlashStop();
            PeringatanPlay.instance.PopupText("KONEKSI GAGAL\nTIDAK BISA TERKONEKSI DENGAN SERVER\nPERIKSA KONEKSI INTERNET ANDA");
        }
        yield return null;
    }

    /// <summary>
    /// Subtracts the bPlay stake from credit, e.g. 100 with bPlay 5 gives 95.
    /// </summary>
    void Kurang()
    {
        int bet = int.Parse(bPlay);
        kredit = int.Parse(AngkaCredit.text);
        AngkaCredit.text = Convert.ToString(kredit - bet);
    }
    
    /// <summary>
    /// Takes off the stake and adds the given amount, e.g. 100 - 5 + 20 gives 115.
    /// </summary>
    void KurangTambah(int bet)
    {
        int bet2 = int.Parse(bPlay);
        kredit = int.Parse(AngkaCredit.text);
        AngkaCredit.text = Convert.ToString(kredit - bet2 + bet);
    }

    /// <summary>
    /// Adds kurang to credit and then resets it to "0", so a second call adds nothing.
    /// </summary>
    void Kurang150()
    {
        kredit = int.Parse(AngkaCredit.text);
        AngkaCredit.text = Convert.ToString(kredit + int.Parse(kurang));
        kurang = "0";
    }

    /// <summary>
    /// Caches the four bet labels as ints. Callers must run it before reading bet01–bet04, as
    /// KeluarMeja, Gantung and Tambah1 do.
    /// </summary>
    void NilaiBet()
    {
        bet01 = int.Parse(BetSatu.text);
        bet02 = int.Parse(BetDua.text);
        bet03 = int.Parse(BetTiga.text);
        bet04 = int.Parse(BetEmpat.text);
    }

    /// <summary>
    /// Payouts are multiples of the total bet. Bets 1, 2, 0, 2 total 5, giving 35, 25, 15, 10, 5
    /// and 5.
    /// </summary>
    void Tambah1()
    {
        NilaiBet();
        int total = bet01 + bet02 + bet03 + bet04;
        NilaiFullHouse.text = Convert.ToString(total * 7);
        NilaiFlush.text = Convert.ToString(total * 5);
        NilaiStraight.text = Convert.ToString(total * 3);
        NilaiAKingOf3.text = Convert.ToString(total * 2);
        NilaiPair2.text = Convert.ToString(total);
        NilaiAcePair.text = Convert.ToString(total);
    }

    /// <summary>
    /// A bonus value of 2 gives 1000, 400, 240 and 100.
    /// </summary>
    void Bonus()
    {
        int total = int.Parse(lbABonus);
        NilaiRoyalFlush.text = Convert.ToString(total * 500);
        NilaiAKingOf5.text = Convert.ToString(total * 200);
        NilaiStraightFlush.text = Convert.ToString(total * 120);
        NilaiAKingOf4.text = Convert.ToString(total * 50);
    }

    /// <summary>
    /// Compares text, not numbers, so only the exact string "0" disables a button.
    /// </summary>
    void OnOffCoinInOut()
    {
        TombolCoinIn.interactable = Deposit.text != "0";
        TombolCoinOut.interactable = AngkaCredit.text != "0";
    }

    /// <summary>
    /// Halves the payout label picked by bType "1" to "6" using integer division, so 35 becomes 17.
    /// Any other bType changes nothing.
    /// </summary>
    void PointAsal()
    {
        if (bType == "6")
        {
            int n = int.Parse(NilaiFullHouse.text);
            n = n / 2;
            NilaiFullHouse.text = n.ToString();
        }
        else if (bType == "5")
        {
            int n = int.Parse(NilaiFlush.text);
            n = n / 2;
            NilaiFlush.text = n.ToString();
        }
        else if (bType == "4")
        {
            int n = int.Parse(NilaiStraight.text);
            n = n / 2;
            NilaiStraight.text = n.ToString();
        }
        else if (bType == "3")
        {
            int n = int.Parse(NilaiAKingOf3.text);
            n = n / 2;
            NilaiAKingOf3.text = n.ToString();
        }
        else if (bType == "2")
        {
            int n = int.Parse(NilaiPair2.text);
            n = n / 2;
            NilaiPair2.text = n.ToString();
        }
        else if (bType == "1")
        {
            int n = int.Parse(NilaiAcePair.text);
            n = n / 2;
            NilaiAcePair.text = n.ToString();
        }
    }

    /// <summary>
    /// On a failed request eData keeps its old value and no cards are dealt. Otherwise the
    /// decrypted text replaces eData and, one frame later, AcakKartu reads it.
    /// </summary>
    public IEnumerator step()
    {
        using UnityWebRequest www = UnityWebRequest.Get(DataStatic.Step);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }

        eData = AESEncrypt.Decrypt(www.downloadHandler.text);
        yield return null;

        AcakKartu();
    }

    void AcakKartu()
    {
        // Takes the first fourteen characters as seven two-character codes, so eData must be at
        // least fourteen characters long or Substring throws.
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        bTujuh = eData.Substring(12, 2);

        ptgKartu = eData.Split(' ');

        // Cleared so that the scans start from empty values and not the previous round's.
        Colok1 = ""; Colok2 = ""; Colok3 = ""; TutupColok1 = ""; TutupColok2 = ""; TutupColok3 = "";

        // Exactly four space-separated pieces go to scanKembarAcakKartu; any other count goes to
        // scanFullHouse3.
        if (ptgKartu.Length == 4)
        {
            scanKembarAcakKartu();
        }
        else
        {
            scanFullHouse3();
        }
    }
}
