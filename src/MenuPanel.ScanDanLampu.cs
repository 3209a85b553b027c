/*
 * Drives the timed light and label effects of a poker-style machine panel and turns a scanned hand
 * code into the game's state. Every timer method runs under Unity Invoke or InvokeRepeating. On
 * each call it parses a counter kept as a string (lbTimer or bTimer), writes the counter back plus
 * one, and shows or hides one element based on the parsed value. TimerDetectJP walks a highlight
 * across the jackpot backgrounds; when its pass count and lbKodeJP agree, it stops itself and
 * hands lbTimer to a per-hand blink timer. The scan methods pick a code out of eData and fall
 * through from high hands to low ones. TimerRefresh puts every counter, label and button back to
 * the idle state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public partial class MenuPanel : MonoBehaviour
{
    #region JPYangKejepit
    /// <summary>
    /// Each call is one step of a ten-step cycle. Steps 0 to 8 turn off the previous jackpot
    /// background and turn on the next one, and step 9 clears the last one and resets lbTimer to
    /// "0". The counter is the string lbTimer, so it must hold a parsable integer; TimerRefresh and
    /// the match branches below reset it to "0".
    /// </summary>
    private void TimerDetectJP()
    {
        // Parse first, then store the incremented value. The branches below test the pre-increment
        // value: a call that reads "3" leaves "4" for the next call and runs the gantian7 == 3
        // step.
        gantian7 = int.Parse(lbTimer);
        lbTimer = Convert.ToString(gantian7 + 1);

        // This value is read before step 0 increments lbJPnya. Later steps in the same pass
        // therefore see the already incremented count: starting from "0", the first pass sees 1 at
        // steps 5 to 8 and the second pass sees 2.
        int JPkejepit = int.Parse(lbJPnya);

        // Step 0 is the only place the pass counter lbJPnya grows. TimerRefresh sets it back to
        // "0".
        if (gantian7 == 0)
        {
            lbJPnya = Convert.ToString(JPkejepit + 1);
            Background2Pairs.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 1)
        {
            Background2Pairs.SetActive(false);
            Background3ofAKing.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 2)
        {
            Background3ofAKing.SetActive(false);
            BackgroundStraight.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 3)
        {
            BackgroundStraight.SetActive(false);
            BackgroundFlush.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 4)
        {
            BackgroundFlush.SetActive(false);
            BackgroundFullHouse.SetActive(true);
            DataGlobal.instance.SoundJpTing();
        }
        else if (gantian7 == 5)
        {
            BackgroundFullHouse.SetActive(false);
            Background4ofAKing.SetActive(true);

            // A jackpot stop can only fire on the pass where the count equals 2, which is the
            // second full cycle after a reset. On any other pass, or when lbKodeJP is a different
            // code, this step only plays the ting like the lower steps.
            if (JPkejepit == 2)
            {
                if (lbKodeJP == "J4K")
                {
                    // Cancelling first stops further cycle steps. Resetting lbTimer to "0"
                    // afterwards lets the blink timer started below begin at its show step, with
                    // Background4ofAKing left on.
                    CancelInvoke(nameof(TimerDetectJP));
                    masukKartu();
                    lbType = "7";
                    lbTimer = "0";
                    DataGlobal.instance.MusicWinPlay = true;

                    // The playing sound is stopped before a win tune starts only when the running
                    // text names one of these three hands.
                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }

                    // Picks a random entry of Music123, and that entry's value (1, 2 or 3) chooses
                    // the tune. Any other stored value plays no win tune here.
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

                    // TimerEmpatofAkindJP shares lbTimer with this method, so it blinks the 4 of a
                    // kind background on and off every two 0.25 s ticks until something cancels
                    // it.
                    InvokeRepeating(nameof(TimerEmpatofAkindJP), 0f, 0.25f);
                    TombolBetCollect.interactable = false;
                    TombolDeal.interactable = false;
                    // TimerNilai runs once after a short delay. This branch uses 0.02 s, and the
                    // higher hands below use 0.01 s and 0.007 s.
                    Invoke(nameof(TimerNilai), 0.02f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 6)
        {
            Background4ofAKing.SetActive(false);
            BackgroundSTRFlush.SetActive(true);

            // Same stop rule as step 5, keyed on "JSTRF". It sets lbType to "8" and hands off to
            // TimerSTRFlushJP.
            if (JPkejepit == 2)
            {
                if (lbKodeJP == "JSTRF")
                {
                    CancelInvoke(nameof(TimerDetectJP));
                    masukKartu();
                    lbType = "8";
                    lbTimer = "0";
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

                    InvokeRepeating(nameof(TimerSTRFlushJP), 0f, 0.25f);
                    TombolBetCollect.interactable = false;
                    TombolDeal.interactable = false;
                    Invoke(nameof(TimerNilai), 0.02f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 7)
        {
            BackgroundSTRFlush.SetActive(false);
            Background5ofAKing.SetActive(true);

            // Same stop rule keyed on "J5K". It sets lbType to "9", blinks through
            // TimerLimaofAkindJP and uses a 0.01 s TimerNilai delay.
            if (JPkejepit == 2)
            {
                if (lbKodeJP == "J5K")
                {
                    CancelInvoke(nameof(TimerDetectJP));
                    masukKartu();
                    lbType = "9";
                    lbTimer = "0";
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

                    InvokeRepeating(nameof(TimerLimaofAkindJP), 0f, 0.25f);
                    TombolBetCollect.interactable = false;
                    TombolDeal.interactable = false;
                    Invoke(nameof(TimerNilai), 0.01f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 8)
        {
            Background5ofAKing.SetActive(false);
            BackgroundRoyalFlush.SetActive(true);

            if (JPkejepit == 2)
            {
                // Same stop rule keyed on "JRF" with lbType "10". Unlike the steps above, it
                // always plays SoundWinRf instead of a random pick, and it uses a 0.007 s
                // TimerNilai delay.
                if (lbKodeJP == "JRF")
                {
                    CancelInvoke(nameof(TimerDetectJP));
                    masukKartu();
                    lbType = "10";
                    lbTimer = "0";
                    DataGlobal.instance.MusicWinPlay = true;

                    if (TextBerjalan.text.Contains("Royal Flush") || TextBerjalan.text.Contains("5 of a Kind") || TextBerjalan.text.Contains("Straight Flush"))
                    {
                        DataGlobal.instance.StopSound();
                    }

                    DataGlobal.instance.SoundWinRf();
                    InvokeRepeating(nameof(TimerRoyalFlushJP), 0f, 0.25f);
                    TombolBetCollect.interactable = false;
                    TombolDeal.interactable = false;
                    Invoke(nameof(TimerNilai), 0.007f);
                }
                else
                {
                    DataGlobal.instance.SoundJpTing();
                }
            }
            else
            {
                DataGlobal.instance.SoundJpTing();
            }
        }
        else if (gantian7 == 9)
        {
            // Step 9 lights nothing, which gives a blank tick before step 0 starts the next pass.
            // The increment above had already written "10", so this reset is what makes the next
            // read 0.
            BackgroundRoyalFlush.SetActive(false);

            lbTimer = "0";
        }
    }

    /// <summary>
    /// Two-tick blink on the shared lbTimer: a read of 0 shows the background, and a read of 1
    /// hides it and resets to "0". Under the 0.25 s repeat set by TimerDetectJP, that is 0.25 s on
    /// and 0.25 s off.
    /// </summary>
    private void TimerRoyalFlushJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = Convert.ToString(gantian6 + 1);

        if (gantian6 == 0)
        {
            BackgroundRoyalFlush.SetActive(true);
        }
        else if (gantian6 == 1)
        {
            BackgroundRoyalFlush.SetActive(false);

            lbTimer = "0";
        }
    }

    /// <summary>
    /// Same two-tick blink on lbTimer for the 5 of a kind background.
    /// </summary>
    private void TimerLimaofAkindJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = Convert.ToString(gantian6 + 1);

        if (gantian6 == 0)
        {
            Background5ofAKing.SetActive(true);
        }
        else if (gantian6 == 1)
        {
            Background5ofAKing.SetActive(false);

            lbTimer = "0";
        }
    }

    /// <summary>
    /// Same two-tick blink on lbTimer for the straight flush background.
    /// </summary>
    private void TimerSTRFlushJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = Convert.ToString(gantian6 + 1);

        if (gantian6 == 0)
        {
            BackgroundSTRFlush.SetActive(true);
        }
        else if (gantian6 == 1)
        {
            BackgroundSTRFlush.SetActive(false);

            lbTimer = "0";
        }
    }

    /// <summary>
    /// Same two-tick blink on lbTimer for the 4 of a kind background.
    /// </summary>
    private void TimerEmpatofAkindJP()
    {
        gantian6 = int.Parse(lbTimer);
        lbTimer = Convert.ToString(gantian6 + 1);

        if (gantian6 == 0)
        {
            Background4ofAKing.SetActive(true);
        }
        else if (gantian6 == 1)
        {
            Background4ofAKing.SetActive(false);

            lbTimer = "0";
        }
    }
    #endregion

    #region Nilai7secActive
    /// <summary>
    /// The label blinkers below all share bTimer and gantian5. A read of 0 writes the spaced
    /// caption, and a read of 1 blanks it and resets bTimer to "0". Only one of them should run at
    /// a time, or they advance each other's counter.
    /// </summary>
    private void TimerRoyalFlush()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            // This caption must stay identical to the one TimerRefresh restores, or the label
            // changes after a reset.
            RoyalFlush.text = "R O Y A L  F L U S H";
        }
        else if (gantian5 == 1)
        {
            RoyalFlush.text = "";

            bTimer = "0";
        }
    }

    private void TimerLimaofAkind()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            AKingOf5.text = "5  O F  A  K I N D";
        }
        else if (gantian5 == 1)
        {
            AKingOf5.text = "";

            bTimer = "0";
        }
    }

    private void TimerSTRFlush()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            StraightFlush.text = "S T R  F L U S H";
        }
        else if (gantian5 == 1)
        {
            StraightFlush.text = "";

            bTimer = "0";
        }
    }

    private void TimerEmpatofAkind()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            AKingOf4.text = "4  O F  A  K I N D";
        }
        else if (gantian5 == 1)
        {
            AKingOf4.text = "";

            bTimer = "0";
        }
    }

    private void TimerFullHouse()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            FullHouse.text = "F U L L H O U S E";
        }
        else if (gantian5 == 1)
        {
            FullHouse.text = "";

            bTimer = "0";
        }
    }

    private void TimerFlush()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            Flush.text = "F  L  U  S  H";
        }
        else if (gantian5 == 1)
        {
            Flush.text = "";

            bTimer = "0";
        }
    }

    private void TimerStraight()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            Straight.text = "S T R A I G H T";
        }
        else if (gantian5 == 1)
        {
            Straight.text = "";

            bTimer = "0";
        }
    }

    private void TimerTigaofAkind()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            AKingOf3.text = "3  O F  A  K I N D";
        }
        else if (gantian5 == 1)
        {
            AKingOf3.text = "";

            bTimer = "0";
        }
    }

    private void TimerDuaPair()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            // The pair captions differ in format from the spaced hand captions, and TimerRefresh
            // restores these exact strings too.
            Pair2.text = "2 PAIR 10";
        }
        else if (gantian5 == 1)
        {
            Pair2.text = "";

            bTimer = "0";
        }
    }

    private void TimerAcePair()
    {
        gantian5 = int.Parse(bTimer);
        bTimer = Convert.ToString(gantian5 + 1);

        if (gantian5 == 0)
        {
            AcePair.text = "PAIR AS";
        }
        else if (gantian5 == 1)
        {
            AcePair.text = "";

            bTimer = "0";
        }
    }
    #endregion

    #region ScanAReadKartu
    /// <summary>
    /// Entry point of the hand scan. It reads the code token from eData and, for a matching
    /// high-hand code, acts only when eScan is "1". A matching code with any other eScan value does
    /// nothing, while an unknown code falls through to scanFullHouse3.
    /// </summary>
    private void scanRoyalFlush3()
    {
        // Splits on single spaces. With 3 tokens the code is the middle one (for example "a RF b"
        // gives "RF"), and with 4 tokens it is the third. Any other count leaves gantiAngka null,
        // which matches no branch and falls through.
        ptgKartu = eData.Split(' ');

        string gantiAngka = null;

        if (ptgKartu.Length == 3)
        {
            gantiAngka = ptgKartu[1];
        }
        else if (ptgKartu.Length == 4)
        {
            gantiAngka = ptgKartu[2];
        }

        // The comparisons are exact string equality, so "RF4K" never enters the "RF" branch, and
        // the order of these branches does not change the result.
        if (gantiAngka == "RFNJ")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "10";

                // eStatus does not always copy the code: "RFNJ" becomes "RFM", "STRFNJ" becomes
                // "STRM" and "4KNJ" becomes "4KM". The other codes are stored as read, except the
                // STRF family, which uses "STR".
                eStatus = "RFM";

                // The credit and deposit texts are captured as the starting values before kecil
                // runs. The same three-line pattern repeats in every winning branch.
                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "RF4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "10";

                eStatus = "RF4K";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "RF")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "10";

                eStatus = "RF";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "5K4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "9";

                eStatus = "5K4K";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "5K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "9";

                eStatus = "5K";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "STRFNJ")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "8";

                eStatus = "STRM";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "STRF4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "8";

                eStatus = "STR4K";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "STRF")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "8";

                eStatus = "STR";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "4KNJ")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "7";

                eStatus = "4KM";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "4K4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "7";

                eStatus = "4K4K";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "4K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "7";

                eStatus = "4K";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else
        {
            // Codes that are not high hands go on to the full house check, which in turn hands the
            // lower hands to scanFlush3.
            scanFullHouse3();
        }
    }

    /// <summary>
    /// Handles the "FH" code and the path where eScan is not "1". In that path, a full house
    /// compares AngkaFull against the Colok values and either starts step, retries once when
    /// lbGantiColok is "YA", or schedules TimerRefresh.
    /// </summary>
    private void scanFullHouse3()
    {
        ptgKartu = eData.Split(' ');

        string gantiAngka = null;

        if (ptgKartu.Length == 3)
        {
            gantiAngka = ptgKartu[1];
        }
        else if (ptgKartu.Length == 4)
        {
            gantiAngka = ptgKartu[2];
        }

        if (gantiAngka == "FH")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "6";
                // For the lower hands, lbTimer is seeded with bType minus one (full house 5, flush
                // 4, straight 3, 3 of a kind 2, two pair 1, pair 0).
                lbTimer = "5";

                eStatus = "FullHouse";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
            else
            {
                // A shown value of "10" is compared as "0" so that it can match a single-character
                // Colok value.
                string TampilNilaiFull = AngkaFull.text;
                if (TampilNilaiFull == "10")
                {
                    TampilNilaiFull = "0";
                }

                // When Colok3 and TutupColok3 are both empty, only Colok1 and Colok2 count. If
                // either of them holds text, Colok3 is tested as well.
                if (Colok3 == "" && TutupColok3 == "")
                {
                    if (TampilNilaiFull == Colok1 || TampilNilaiFull == Colok2)
                    {
                        StartCoroutine(step());
                    }
                    else
                    {
                        if (lbGantiColok == "YA")
                        {
                            // Ganti colok kalo tidak cocok
                            eScan = "1";
                            lbGantiColok = "TDK";

                            masukKartu();

                            timer = 0;
                        }
                        else
                        {
                            // With no match and no retry left, the board is reset 0.25 s later
                            // instead of at once.
                            Invoke(nameof(TimerRefresh), 0.25f);
                        }
                    }
                }
                else
                {
                    if (TampilNilaiFull == Colok1 || TampilNilaiFull == Colok2 || TampilNilaiFull == Colok3)
                    {
                        StartCoroutine(step());
                    }
                    else
                    {
                        if (lbGantiColok == "YA")
                        {
                            // Ganti colok kalo tidak cocok
                            eScan = "1";
                            lbGantiColok = "TDK";

                            masukKartu();

                            timer = 0;
                        }
                        else
                        {
                            Invoke(nameof(TimerRefresh), 0.25f);
                        }
                    }
                }
            }
        }
        else
        {
            // A non-full-house code continues to the lower hands only when eScan is "1". Otherwise
            // the same retry-or-refresh rule as a full house mismatch applies, without checking
            // the code.
            if (eScan == "1")
            {
                scanFlush3();
            }
            else
            {
                if (lbGantiColok == "YA")
                {
                    // Ganti colok kalo tidak cocok
                    eScan = "1";
                    lbGantiColok = "TDK";

                    masukKartu();

                    timer = 0;
                }
                else
                {
                    Invoke(nameof(TimerRefresh), 0.25f);
                }
            }
        }
    }

    /// <summary>
    /// Resolves the lowest hands, or ends the round as a losing hand. When reached from
    /// scanFullHouse3, eScan is always "1".
    /// </summary>
    private void scanFlush3()
    {
        ptgKartu = eData.Split(' ');

        string gantiAngka = null;

        if (ptgKartu.Length == 3)
        {
            gantiAngka = ptgKartu[1];
        }
        else if (ptgKartu.Length == 4)
        {
            gantiAngka = ptgKartu[2];
        }

        if (gantiAngka == "F")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "5";
                // lbTimer follows the same bType minus one seeding as the full house branch.
                lbTimer = "4";

                eStatus = "Flush";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "S")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "4";
                lbTimer = "3";

                eStatus = "Straight";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "3K")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "3";
                lbTimer = "2";

                eStatus = "3ofAkind";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "2P")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "2";
                lbTimer = "1";

                eStatus = "2Pair";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else if (gantiAngka == "1P")
        {
            if (eScan == "1")
            {
                masukKartu();
                bType = "1";
                lbTimer = "0";

                eStatus = "AcePair";

                lbCreditAwal = AngkaCredit.text;
                lbDepositAwal = Deposit.text;
                kecil();
            }
        }
        else
        {
            // No known code at all: the losing-card sound plays, and KartuMati follows 0.5 s
            // later.
            if (eScan == "1")
            {
                MusicManager.instance.SoundKartuMati();

                Invoke(nameof(KartuMati), 0.5f);
            }
        }
    }

    /// <summary>
    /// Captures credit and deposit as the starting values in the same way as a win, then continues
    /// to lanjutMasukHistori.
    /// </summary>
    private void KartuMati()
    {
        lbCreditAwal = AngkaCredit.text;
        lbDepositAwal = Deposit.text;
        lanjutMasukHistori();
    }
    #endregion

    #region LampuKartu
    /// <summary>
    /// Each call advances PosisiKartuFlash and fills one card slot of row posisiBerapa, seven slots
    /// per row starting at offset 1. For example, posisiBerapa 2 fills Kartu[15] through Kartu[21]
    /// over seven calls. The eighth call clears everything through ResetFlash, so the counter must
    /// start at 0.
    /// </summary>
    private void KartuFlash()
    {
        PosisiKartuFlash++;

        if (PosisiKartuFlash == 1)
        {
            BackgroundAktif();
            // Sprite arrays are indexed per mode: joker holds two entries per mode, tutup one and
            // each suit thirteen. With modeBerapa 1, this picks joker[3], and step 3 picks
            // joker[2].
            Kartu[posisiBerapa * 7 + 1].sprite = joker[modeBerapa * 2 + 1];
        }
        else if (PosisiKartuFlash == 2)
        {
            Kartu[posisiBerapa * 7 + 2].sprite = tutup[modeBerapa];
        }
        else if (PosisiKartuFlash == 3)
        {
            Kartu[posisiBerapa * 7 + 3].sprite = joker[modeBerapa * 2];
        }
        else if (PosisiKartuFlash == 4)
        {
            Kartu[posisiBerapa * 7 + 4].sprite = tutup[modeBerapa];
        }
        else if (PosisiKartuFlash == 5)
        {
            // Steps 5 to 7 use the same offset 12 within the mode's thirteen entries of each suit.
            // With modeBerapa 1, that is heart[25], spade[25] and diamond[25].
            Kartu[posisiBerapa * 7 + 5].sprite = heart[modeBerapa * 13 + 12];
        }
        else if (PosisiKartuFlash == 6)
        {
            Kartu[posisiBerapa * 7 + 6].sprite = spade[modeBerapa * 13 + 12];
        }
        else if (PosisiKartuFlash == 7)
        {
            Kartu[posisiBerapa * 7 + 7].sprite = diamond[modeBerapa * 13 + 12];
        }
        else if (PosisiKartuFlash == 8)
        {
            // The eighth step clears the row and resets the counter, so repeated calls loop the
            // animation.
            ResetFlash();
        }
    }
    #endregion

    /// <summary>
    /// Returning PosisiKartuFlash to 0 is what makes the next KartuFlash call start again at step
    /// 1.
    /// </summary>
    private void ResetFlash()
    {
        HapusKartu();
        BackgroundNonAktif();

        PosisiKartuFlash = 0;
    }

    /// <summary>
    /// Returns the machine to idle after a round: it clears values, restores captions, resets
    /// counters and cards, sets the buttons, re-arms scanning and schedules MulaiLagi when credit
    /// remains.
    /// </summary>
    private void TimerRefresh()
    {
        lbCreditAwal = "0";
        lbDepositAwal = "0";

        // This must run before bType is reset below, because it is the only place the ace pair
        // case brings back the two pair value over the ace pair value.
        if (bType == "1")
        {
            NilaiPair2.gameObject.SetActive(true);
            NilaiAcePair.gameObject.SetActive(false);
        }

        bType = "0";
        lbType = "0";
        lbJPnya = "0";
        lbABonus = "0";

        lbTimer = "0";
        bTimer = "0";

        // Only TimerWinOrNot is cancelled here. Any other InvokeRepeating that is still running
        // keeps ticking on the reset lbTimer and bTimer counters.
        CancelInvoke(nameof(TimerWinOrNot));

        BackgroundLogoJP.gameObject.SetActive(false);
        BackgroundLogoJP.sprite = BackgroundLogoJPSprites[1];

        NilaiBonusFullHouse.gameObject.SetActive(false);
        NilaiBonusFullHouse.text = "0";

        BetSatu.text = "0";

        BetDua.gameObject.SetActive(false);
        BetDua.text = "0";

        BetTiga.gameObject.SetActive(false);
        BetTiga.text = "0";

        BetEmpat.gameObject.SetActive(false);
        BetEmpat.text = "0";
        BackgroundRoyalFlush.SetActive(false);
        Background5ofAKing.SetActive(false);
        BackgroundSTRFlush.SetActive(false);
        Background4ofAKing.SetActive(false);

        // These captions restore any label that a blink timer left blank mid-cycle. They match the
        // strings the Nilai7secActive timers write.
        RoyalFlush.text = "R O Y A L  F L U S H";
        NilaiRoyalFlush.text = "0";

        AKingOf5.text = "5  O F  A  K I N D";
        NilaiAKingOf5.text = "0";

        StraightFlush.text = "S T R  F L U S H";
        NilaiStraightFlush.text = "0";

        AKingOf4.text = "4  O F  A  K I N D";
        NilaiAKingOf4.text = "0";

        FullHouse.text = "F U L L H O U S E";
        NilaiFullHouse.text = "0";

        Flush.text = "F  L  U  S  H";
        NilaiFlush.text = "0";

        Straight.text = "S T R A I G H T";
        NilaiStraight.text = "0";

        AKingOf3.text = "3  O F  A  K I N D";
        NilaiAKingOf3.text = "0";

        Pair2.text = "2 PAIR 10";
        NilaiPair2.text = "0";

        AcePair.text = "PAIR AS";
        NilaiAcePair.text = "0";

        HapusKartu();

        // Every card gets its tint reset to white, whatever color it had been given.
        foreach (SpriteRenderer kartuNya in Kartu)
        {
            kartuNya.color = Color.white;
        }

        BackgroundNonAktif();

        if (Deposit.text == "0")
        {
            TombolCoinIn.interactable = false;
        }

        // Credit is compared as text, so only an exact "0" takes this branch.
        if (AngkaCredit.text == "0")
        {
            TombolCoinOut.interactable = false;
            TombolExit.interactable = true;
            TombolGantung.interactable = false;
            TombolBetCollect.interactable = false;

            Mati();
        }

        // These lines run after the zero-credit block, so TombolGantung ends up interactable in
        // either case.
        TombolGantung.interactable = true;
        TombolGames.interactable = true;
        TombolPilihan.interactable = true;
        TombolDeal.interactable = false;

        BackgroundLogoPlay.gameObject.SetActive(true);

        lbGantiColok = "TDK";

        // Setting eScan to "1" makes the next scan record results, and lbGantiColok "TDK" leaves
        // no retry pending.
        eScan = "1";
        bKlik = "0";
        bMouse = "0";
        masukKartu();
        timer = 0f;

        // The bet button only comes back one second later, and only when credit is not exactly
        // "0".
        if (AngkaCredit.text != "0")
        {
            Invoke(nameof(MulaiLagi), 1f);
        }
    }

    /// <summary>
    /// Invoked one second after TimerRefresh when credit remains, and it re-enables betting.
    /// </summary>
    private void MulaiLagi()
    {
        TombolBetCollect.interactable = true;
    }
}
