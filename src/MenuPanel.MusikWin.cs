/*
 * Handles the end of a winning hand in the card-game panel. MusikMain branches on the hand-rank
 * code in bType (1 to 10). For each rank it starts a repeating highlight timer for that paytable
 * row, and may play win audio or compute a bonus. It then either schedules the payout countdown
 * (TimerNilai), opens the big/small and collect buttons, or, when lbKodeJP is not "B", plays the
 * jackpot sound and calls GetWinOrNot three seconds later. GetWinOrNot flashes the jackpot logo
 * and hands the jackpot code to lanjuthasil, which starts TimerDetectJP. Nilaicepat and
 * NilaicepatJP pay a row's value straight into the credit text, and all of these share the
 * string-coded state fields below.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;

public partial class MenuPanel : MonoBehaviour
{

#region statusPapan
    /// <summary>
    /// These state values are kept as text but several are read with int.Parse or compared to fixed
    /// codes, so they must hold integer text where parsed; with the initial bType of "0", MusikMain
    /// falls through to its default and does nothing.
    /// </summary>
    private string eStatus = "B", bTimer = "0", bType = "0", bKlik = "0", bMouse = "0", lbType = "0", eStatusJP = "JP B", lbTimerJP = "0", lbKodeJP = "B";
    /// <summary>
    /// Values compared against the full-house number text in MusikMain case 6; Colok3 and
    /// TutupColok3 decide whether two or three values are checked.
    /// </summary>
    private string Colok1, Colok2, Colok3, TutupColok3;
    /// <summary>
    /// Single shared generator used only to pick one of the three win tracks.
    /// </summary>
    private System.Random random = new System.Random();
    /// <summary>
    /// Pool of win-track ids; random.Next(3) returns an index 0 to 2, so index 1 picks track 2 and
    /// SoundWin2 plays.
    /// </summary>
    private int[] Music123 = { 1, 2, 3 };
    #endregion //statusPapan

#region MusikWin
    /// <summary>
    /// Runs the win sequence for the rank in bType. Ranks 7 to 10 always play win music and compute
    /// a bonus. Ranks 1 to 6 play music only on the jackpot path, or on a matched full house.
    /// </summary>
    private void MusikMain()
    {
        // int.Parse throws on non-numeric bType; any parsed value outside 1 to 10, including 0,
        // reaches the default case and returns with nothing started.
        switch (int.Parse(bType))
        {
            // Rank 10 uses its own royal-flush track instead of the random pick used for ranks 7
            // to 9.
            case 10:
                DataGlobal.instance.MusicWinPlay = true;
                // Current audio is stopped only when the running text mentions one of the three
                // top hands, so the new win sound does not overlap it.
                if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                {
                    DataGlobal.instance.StopSound();
                }
                DataGlobal.instance.SoundWinRf();
                TombolGantung.interactable = false;
                // With eStatus "RFM" or "RF4K" the royal-flush row value is doubled before payout,
                // e.g. "500" becomes "1000"; a non-numeric row text throws here.
                if (eStatus == "RFM" || eStatus == "RF4K")
                {
                    NilaiRoyalFlush.text = Convert.ToString(int.Parse(NilaiRoyalFlush.text) * 2);
                }
                // Repeats every 0.25 s from now until cancelled by name; Nilaicepat cancels this
                // same timer when the win is collected.
                InvokeRepeating("TimerRoyalFlush", 0.00f, 0.25f);
                // Disables bet/collect and deal and schedules TimerNilai, so the hold button is
                // already disabled on the line before.
                BonusRoyal();
            break;
            case 9:
                DataGlobal.instance.MusicWinPlay = true;
                if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                {
                    DataGlobal.instance.StopSound();
                }
                // Picks one of the three win tracks at random for ranks 7 to 9.
                AcakMusic = random.Next(Music123.Length);
                Music = Music123[AcakMusic];

                if (Music == 1)
                {
                    DataGlobal.instance.SoundWin1();
                }
                else if (Music == 2)
                {
                    DataGlobal.instance.SoundWin2();
                }
                else if (Music == 3)
                {
                    DataGlobal.instance.SoundWin3();
                }

                TombolGantung.interactable = false;
                // For five of a kind only the single status "5K4K" doubles the row value.
                if (eStatus == "5K4K")
                {
                    NilaiAKingOf5.text = Convert.ToString(int.Parse(NilaiAKingOf5.text) * 2);
                }
                InvokeRepeating("TimerLimaofAkind", 0, 0.25f);
                Bonus5();
            break;
            case 8:
                DataGlobal.instance.MusicWinPlay = true;
                if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                {
                    DataGlobal.instance.StopSound();
                }
                AcakMusic = random.Next(Music123.Length);
                Music = Music123[AcakMusic];

                if (Music == 1)
                {
                    DataGlobal.instance.SoundWin1();
                }
                else if (Music == 2)
                {
                    DataGlobal.instance.SoundWin2();
                }
                else if (Music == 3)
                {
                    DataGlobal.instance.SoundWin3();
                }

                TombolGantung.interactable = false;
                // Straight flush doubles on either "STRM" or "STR4K".
                if (eStatus == "STRM" || eStatus == "STR4K")
                {
                    NilaiStraightFlush.text = Convert.ToString(int.Parse(NilaiStraightFlush.text) * 2);
                }
                InvokeRepeating("TimerSTRFlush", 0.00f, 0.25f);
                BonusSTR();
            break;
            case 7:
                DataGlobal.instance.MusicWinPlay = true;
                if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                {
                    DataGlobal.instance.StopSound();
                }
                AcakMusic = random.Next(Music123.Length);
                Music = Music123[AcakMusic];

                if (Music == 1)
                {
                    DataGlobal.instance.SoundWin1();
                }
                else if (Music == 2)
                {
                    DataGlobal.instance.SoundWin2();
                }
                else if (Music == 3)
                {
                    DataGlobal.instance.SoundWin3();
                }
                TombolGantung.interactable = false;
                // Four of a kind doubles on either "4KM" or "4K4K".
                if (eStatus == "4KM" || eStatus == "4K4K")
                {
                    NilaiAKingOf4.text = Convert.ToString(int.Parse(NilaiAKingOf4.text) * 2);
                }
                InvokeRepeating("TimerEmpatofAkind", 0.00f, 0.25f);
                Bonus4();
            break;
            // Full house checks the shown number against two values when Colok3 and TutupColok3
            // are both empty, otherwise against three; the two branches are identical apart from
            // that test.
            case 6:
                if(Colok3 == "" && TutupColok3 == "")
                {
                    // A copy is edited so the mapping below does not change the displayed
                    // AngkaFull text.
                    string NilFull = AngkaFull.text;

                    if (NilFull == "10")//diganti karena data CSV menyimpan Angka 10 awalnya 0 
                    {
                        NilFull = "0";
                    }

                    // A match is paid out at once through TimerNilai with win music; a miss still
                    // highlights the row but opens the big/small option instead of paying.
                    if (NilFull == Colok1 || NilFull == Colok2)
                    {
                        TombolGantung.interactable = false;
                        InvokeRepeating("TimerFullHouse", 0.00f, 0.25f);
                        // "B" is the ordinary, non-jackpot code; any other code takes the jackpot
                        // path whether or not the number matched.
                        if (lbKodeJP == "B")
                        {
                            DataGlobal.instance.MusicWinPlay = true;
                            if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                            {
                                DataGlobal.instance.StopSound();
                            }
                            DataGlobal.instance.SoundWinHarian();
                            TombolBetCollect.interactable = false;
                            TombolDeal.interactable = false;
                            // TimerNilai starts 0.02 s later, after bet/collect and deal are
                            // disabled so the countdown cannot be interrupted.
                            Invoke("TimerNilai", 0.02f);
                        }
                        else
                        {
                            DataGlobal.instance.MusicWinPlay = true;
                            if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                            {
                                DataGlobal.instance.StopSound();
                            }
                            DataGlobal.instance.SoundJp();
                            // The three-second delay lets the jackpot sound play before the logo
                            // flashing and jackpot detection begin.
                            Invoke("GetWinOrNot", 3f);
                        }
                    }
                    else
                    {
                        TombolGantung.interactable = false;
                        InvokeRepeating("TimerFullHouse", 0.00f, 0.25f);
                        if (lbKodeJP == "B")
                        {
                            // Instead of paying, this enables big/small and collect, sets bKlik to
                            // "1" and bMouse to "9", and resets timer to 0, without scheduling
                            // TimerNilai.
                            TombolBigSmall.interactable = true;
                            bKlik = "1";
                            bMouse = "9";
                            TombolBetCollect.interactable = true;
                            timer = 0;
                        }
                        else
                        {
                            DataGlobal.instance.MusicWinPlay = true;
                            if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                            {
                                DataGlobal.instance.StopSound();
                            }
                            DataGlobal.instance.SoundJp();
                            Invoke("GetWinOrNot", 3f);
                        }
                    }
                }
                else
                {
                    string NilFull = AngkaFull.text;

                    if (NilFull == "10")//diganti karena data CSV menyimpan Angka 10 awalnya 0 
                    {
                        NilFull = "0";
                    }

                    // Same decision as the two-value branch, with Colok3 added as a third accepted
                    // value.
                    if (NilFull == Colok1 || NilFull == Colok2 || NilFull == Colok3)
                    {
                        TombolGantung.interactable = false;
                        InvokeRepeating("TimerFullHouse", 0.00f, 0.25f);
                        if (lbKodeJP == "B")
                        {
                            DataGlobal.instance.MusicWinPlay = true;
                            if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                            {
                                DataGlobal.instance.StopSound();
                            }
                            DataGlobal.instance.SoundWinHarian();
                            TombolBetCollect.interactable = false;
                            TombolDeal.interactable = false;
                            Invoke("TimerNilai", 0.02f);
                        }
                        else
                        {
                            DataGlobal.instance.MusicWinPlay = true;
                            if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                            {
                                DataGlobal.instance.StopSound();
                            }
                            DataGlobal.instance.SoundJp();
                            Invoke("GetWinOrNot", 3f);
                        }
                    }
                    else
                    {
                        TombolGantung.interactable = false;
                        InvokeRepeating("TimerFullHouse", 0.00f, 0.25f);
                        if (lbKodeJP == "B")
                        {
                            TombolBigSmall.interactable = true;
                            bKlik = "1";
                            bMouse = "9";
                            TombolBetCollect.interactable = true;
                            timer = 0;
                        }
                        else
                        {
                            DataGlobal.instance.MusicWinPlay = true;
                            if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                            {
                                DataGlobal.instance.StopSound();
                            }
                            DataGlobal.instance.SoundJp();
                            Invoke("GetWinOrNot", 3f);
                        }
                    }
                }
            break;
            // Ranks 1 to 5 play no win music on the ordinary path; they only highlight the row and
            // offer big/small or collect.
            case 5:
                TombolGantung.interactable = false;
                InvokeRepeating("TimerFlush", 0.00f, 0.25f);
                if (lbKodeJP == "B")
                {
                    TombolBigSmall.interactable = true;
                    bKlik = "1";
                    bMouse = "9";
                    TombolBetCollect.interactable = true;
                    timer = 0;
                }
                else
                {
                    DataGlobal.instance.MusicWinPlay = true;
                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }
                    DataGlobal.instance.SoundJp();
                    Invoke("GetWinOrNot", 3f);
                }
            break;
            case 4:
                TombolGantung.interactable = false;
                InvokeRepeating("TimerStraight", 0.00f, 0.25f);
                if (lbKodeJP == "B")
                {
                    TombolBigSmall.interactable = true;
                    bKlik = "1";
                    bMouse = "9";
                    TombolBetCollect.interactable = true;
                    timer = 0;
                }
                else
                {
                    DataGlobal.instance.MusicWinPlay = true;
                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }
                    DataGlobal.instance.SoundJp();
                    Invoke("GetWinOrNot", 3f);
                }
            break;
            case 3:
                TombolGantung.interactable = false;
                InvokeRepeating("TimerTigaofAkind", 0.00f, 0.25f);
                if (lbKodeJP == "B")
                {
                    TombolBigSmall.interactable = true;
                    bKlik = "1";
                    bMouse = "9";
                    TombolBetCollect.interactable = true;
                    timer = 0;
                }
                else
                {
                    DataGlobal.instance.MusicWinPlay = true;
                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }
                    DataGlobal.instance.SoundJp();
                    Invoke("GetWinOrNot", 3f);
                }
            break;
            case 2:
                TombolGantung.interactable = false;
                InvokeRepeating("TimerDuaPair", 0.00f, 0.25f);
                if (lbKodeJP == "B")
                {
                    TombolBigSmall.interactable = true;
                    bKlik = "1";
                    bMouse = "9";
                    TombolBetCollect.interactable = true;
                    timer = 0;
                }
                else
                {
                    DataGlobal.instance.MusicWinPlay = true;
                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }
                    DataGlobal.instance.SoundJp();
                    Invoke("GetWinOrNot", 3f);
                }
            break;
            case 1:
                TombolGantung.interactable = false;
                InvokeRepeating("TimerAcePair", 0.00f, 0.25f);
                // Ace pair swaps the visible value text from the two-pair figure to the ace-pair
                // figure before highlighting.
                NilaiPair2.gameObject.SetActive(false);
                NilaiAcePair.gameObject.SetActive(true);
                if (lbKodeJP == "B")
                {
                    TombolBigSmall.interactable = true;
                    bKlik = "1";
                    bMouse = "9";
                    TombolBetCollect.interactable = true;
                    timer = 0;
                }
                else
                {
                    DataGlobal.instance.MusicWinPlay = true;
                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }
                    DataGlobal.instance.SoundJp();
                    Invoke("GetWinOrNot", 3f);
                }
            break;
            // Unknown ranks start no timer and leave every button as it was.
            default:
                return;
        }
    }
#endregion //MusikWin
#region CepatBolak-Balik
    /// <summary>
    /// Pays a jackpot row straight into credit, keyed by lbType and not by bType. Only "7" to "10"
    /// are handled, and any other value changes nothing. Unlike Nilaicepat, it cancels no timer and
    /// stops no sound.
    /// </summary>
    private void NilaicepatJP()
    {
        int NilaiAkhir;
        switch (lbType)
        {
            case "10":
                // Worked case: row "1000" and credit "250" give credit "1250" and the row reset to
                // "0"; both texts must parse as int.
                NilaiAkhir = int.Parse(NilaiRoyalFlush.text);
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiRoyalFlush.text = "0";
            break;
            case "9":
                NilaiAkhir = int.Parse(NilaiAKingOf5.text);
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiAKingOf5.text = "0";
            break;
            case "8":
                NilaiAkhir = int.Parse(NilaiStraightFlush.text);
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiStraightFlush.text = "0";
            break;
            case "7":
                NilaiAkhir = int.Parse(NilaiAKingOf4.text);
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiAKingOf4.text = "0";
            break;
        }
    }
    /// <summary>
    /// Collects the current win at once instead of waiting for the countdown. It cancels the row's
    /// highlight timer, restores the row label, adds the row value to credit and zeroes the row. It
    /// then always stops win audio and calls lanjutMasukHistori, even when bType matches no case.
    /// </summary>
    private void Nilaicepat()
    {
        int NilaiAkhir;
        switch (bType)
        {
            case "10":
                // The timer is cancelled first, so the fixed label set on the next line is not
                // changed by a later tick.
                CancelInvoke("TimerRoyalFlush");
                RoyalFlush.text = "R O Y A L  F L U S H";
                NilaiAkhir = int.Parse(NilaiRoyalFlush.text);
                NilaiRoyalFlush.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                // The top four rows reset their bonus displays to fixed amounts: 400, 200, 100 and
                // 50 for ranks 10 down to 7.
                NilaiBonusRoyalFlush.text = "400";
                TombolCoinOut.interactable = true;
            break;
            case "9":
                CancelInvoke("TimerLimaofAkind");
                AKingOf5.text = "5  O F  A  K I N D";
                NilaiAkhir = int.Parse(NilaiAKingOf5.text);
                NilaiAKingOf5.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiBonus5ofAKing.text = "200";
                TombolCoinOut.interactable = true;
            break;
            case "8":
                CancelInvoke("TimerSTRFlush");
                StraightFlush.text = "S T R  F L U S H";
                NilaiAkhir = int.Parse(NilaiStraightFlush.text);
                NilaiStraightFlush.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiBonusStraightFlush.text = "100";
                TombolCoinOut.interactable = true;
            break;
            case "7":
                CancelInvoke("TimerEmpatofAkind");
                AKingOf4.text = "4  O F  A  K I N D";
                NilaiAkhir = int.Parse(NilaiAKingOf4.text);
                NilaiAKingOf4.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                NilaiBonus4ofAKing.text = "50";
                TombolCoinOut.interactable = true;
            break;
            case "6":
                CancelInvoke("TimerFullHouse");
                FullHouse.text = "F U L L H O U S E";
                NilaiAkhir = int.Parse(NilaiFullHouse.text);
                NilaiFullHouse.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                // Ranks 2 to 6 pay no bonus, so only the row value moves to credit.
                TombolCoinOut.interactable = true;
            break;
            case "5":
                CancelInvoke("TimerFlush");
                Flush.text = "F  L  U  S  H";
                NilaiAkhir = int.Parse(NilaiFlush.text);
                NilaiFlush.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                TombolCoinOut.interactable = true;
            break;
            case "4":
                CancelInvoke("TimerStraight");
                Straight.text = "S T R A I G H T";
                NilaiAkhir = int.Parse(NilaiStraight.text);
                NilaiStraight.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                TombolCoinOut.interactable = true;
            break;
            case "3":
                CancelInvoke("TimerTigaofAkind");
                AKingOf3.text = "3  O F  A  K I N D";
                NilaiAkhir = int.Parse(NilaiAKingOf3.text);
                NilaiAKingOf3.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                TombolCoinOut.interactable = true;
            break;
            case "2":
                CancelInvoke("TimerDuaPair");
                Pair2.text = "2 PAIR 10";
                NilaiAkhir = int.Parse(NilaiPair2.text);
                NilaiPair2.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
                TombolCoinOut.interactable = true;
            break;
            // Ace pair is the one case that does not enable the coin-out button.
            case "1":
                CancelInvoke("TimerAcePair");
                AcePair.text = "PAIR AS";
                NilaiAkhir = int.Parse(NilaiAcePair.text);
                NilaiAcePair.text = "0";
                kredit = int.Parse(AngkaCredit.text);
                AngkaCredit.text = Convert.ToString(NilaiAkhir + kredit);
            break;
        }
        // Runs after every case, so a collect always ends win music and moves on to the history
        // step.
        DataGlobal.instance.MusicWinPlay = false;
        DataGlobal.instance.StopSound();
        lanjutMasukHistori();
    }
#endregion //CepatBolak-Balik
#region Bonus
    /// <summary>
    /// Bonus is the sum of the four bet fields times a rank multiplier, here 50: bets 10, 20, 0 and
    /// 5 give 35 × 50 = 1750. NilaiBet runs before the sum is read.
    /// </summary>
    private void BonusRoyal()
    {
        NilaiBet();
        int bBonus = (bet01+bet02+bet03+bet04)*50;
        NilaiBonus.text = bBonus.ToString();
        TombolBetCollect.interactable = false;
        TombolDeal.interactable = false;
        // Higher ranks start TimerNilai sooner: 0.007 s here, 0.01 s for five of a kind and 0.02 s
        // for the two lower ranks.
        Invoke("TimerNilai", 0.007f);
    }

    /// <summary>
    /// Same as BonusRoyal with multiplier 20: bets summing to 35 give 700.
    /// </summary>
    private void Bonus5()
    {
        NilaiBet();
        int bBonus = (bet01+bet02+bet03+bet04)*20;
        NilaiBonus.text = bBonus.ToString();
        TombolBetCollect.interactable = false;
        TombolDeal.interactable = false;
        Invoke("TimerNilai", 0.01f);
    }

    /// <summary>
    /// Same pattern with multiplier 10: bets summing to 35 give 350.
    /// </summary>
    private void BonusSTR()
    {
        NilaiBet();
        int bBonus = (bet01+bet02+bet03+bet04)*10;
        NilaiBonus.text = bBonus.ToString();
        TombolBetCollect.interactable = false;
        TombolDeal.interactable = false;
        Invoke("TimerNilai", 0.02f);
    }

    /// <summary>
    /// Same pattern with multiplier 5: bets summing to 35 give 175.
    /// </summary>
    private void Bonus4()
    {
        NilaiBet();
        int bBonus = (bet01+bet02+bet03+bet04)*5;
        NilaiBonus.text = bBonus.ToString();
        TombolBetCollect.interactable = false;
        TombolDeal.interactable = false;
        Invoke("TimerNilai", 0.02f);
    }
#endregion //Bonus
#region AngkaFullJP
    /// <summary>
    /// Entered three seconds after a jackpot sound. It shows the jackpot logo, starts flashing it
    /// every 0.5 s, then starts jackpot detection through lanjuthasil in the same call.
    /// </summary>
    private void GetWinOrNot()
    {
        BackgroundLogoJP.gameObject.SetActive(true);
        InvokeRepeating("TimerWinOrNot", 0f, 0.50f);
        lanjuthasil();
    }

    private void TimerWinOrNot()
    {
        // lbTimerJP is a two-step counter: "0" shows sprite 1 and becomes "1"; "1" shows sprite 0
        // and is reset to "0", so the logo alternates each half second.
        gantian8 = int.Parse(lbTimerJP);
        lbTimerJP = Convert.ToString(gantian8 + 1);
        if (gantian8 == 0)
        {
            // BackgroundLogoJPSprites needs at least two entries, since indexes 0 and 1 are both
            // used.
            BackgroundLogoJP.sprite = BackgroundLogoJPSprites[1];   
        }
        else if (gantian8 == 1)
        {
            BackgroundLogoJP.sprite = BackgroundLogoJPSprites[0];
            lbTimerJP = "0";
        }
    }

    /// <summary>
    /// Maps the jackpot code to a jackpot status: J4K to JP4K, JSTRF to JPSTR, J5K to JP5K and JRF
    /// to JPRF. It resets bTimer to "0" and starts TimerDetectJP after 1 s, repeating every 0.25 s.
    /// Any other code, including "B", starts nothing.
    /// </summary>
    private void lanjuthasil()
    {
        if (lbKodeJP == "J4K")
        {
            bTimer = "0";
            eStatusJP = "JP4K";
            InvokeRepeating("TimerDetectJP", 1f, 0.25f);
        }
        else if (lbKodeJP == "JSTRF")
        {
            bTimer = "0";
            eStatusJP = "JPSTR";
            InvokeRepeating("TimerDetectJP", 1f, 0.25f);
        }
        else if (lbKodeJP == "J5K")
        {
            bTimer = "0";
            eStatusJP = "JP5K";
            InvokeRepeating("TimerDetectJP", 1f, 0.25f);
        }
        else if (lbKodeJP == "JRF")
        {
            bTimer = "0";
            eStatusJP = "JPRF";
            InvokeRepeating("TimerDetectJP", 1f, 0.25f);
        }
    }
#endregion AngkaFullJP
}
