/*
 * Plays out one round of card reveals. play reads the bet stage from bKlik and bMouse, moves the
 * bet into the next Bet label, adds it to lbABonus and the full-house bonus, and starts a reveal
 * method by name with InvokeRepeating every KecepatanBukaanKartu seconds. Each reveal method does
 * one step per tick, counted by the shared PosisiKartu, then cancels itself, resets the counter to
 * 0 and either reopens the buttons at the next stage or, once all seven cards are up, calls
 * scanRoyalFlush3. TampilKartu draws a card from its code, masukKartu posts the round to the
 * server and masukExt ends the session.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using TMPro;
using System;

public partial class MenuPanel : MonoBehaviour
{
   /// <summary>
   /// Every path parses bPlay, the Bet labels and lbABonus with int.Parse, so each must hold a
   /// whole number; non-numeric text throws before any reveal starts.
   /// </summary>
   private void play()
	{
		// bKlik "0" bets the amount in bPlay, bKlik "9" repeats the previous stage's bet out of
		// the credit, and any other bKlik does nothing.
		if (bKlik == "0")
		{
			// bMouse holds the stage already played: "0" before any reveal, then "1", "2" or "3"
			// after each partial reveal.
			if (bMouse == "0")
			{
				NilaiBonusFullHouse.gameObject.SetActive(true);
				Kurang();
				int nilaiPlay = int.Parse(bPlay);
				int aBonus = int.Parse(lbABonus);
				BetSatu.text = nilaiPlay.ToString();
				Tambah1();
				int betBaru = int.Parse(BetSatu.text);
				// The amount added to lbABonus is read back from BetSatu after Tambah1 runs, not
				// taken from bPlay directly.
				lbABonus = Convert.ToString(aBonus + betBaru);
				Bonus();
				// The full-house bonus starts at ten times the first bet: a bPlay of 50 gives 500.
				NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10);
				// When lbGantiColok is "YA", the first stage goes through the step2 coroutine
				// instead of the Kartu123 reveal.
				if (lbGantiColok == "YA")
				{
					StartCoroutine(step2());
				}
				else
				{
					InvokeRepeating("Kartu123", 0f, KecepatanBukaanKartu);
				}
			}
			else if (bMouse == "1")
			{
				int betLama = int.Parse(BetSatu.text);
				int nilaiPlay = int.Parse(bPlay);
				// An equal bet advances to the next stage; a different bPlay instead replaces the
				// current stage's bet through KurangTambah and replays that stage's reveal.
				if (betLama == nilaiPlay)
				{
					Kurang();
					int bonusFullHouse = int.Parse(NilaiBonusFullHouse.text);
					int aBonus = int.Parse(lbABonus);
					BetDua.gameObject.SetActive(true);
					BetDua.text = nilaiPlay.ToString();
					Tambah1();
					int betBaru = int.Parse(BetDua.text);
					lbABonus = Convert.ToString(aBonus + betBaru);
					Bonus();
					// Each further stage adds ten times its bet to the bonus: 50 at the second
					// stage turns 500 into 1000.
					NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10 + bonusFullHouse);
					InvokeRepeating("Kartu45", 0f, KecepatanBukaanKartu);
				}
				else
				{
					// Replacing the first bet reruns Kartu123 (or step2), so cards 1 to 3 are
					// drawn again with the new amount.
					KurangTambah(betLama);
					BetSatu.text = nilaiPlay.ToString();
					Tambah1();
					NilaiBet();
					// The bonus is reset to ten times bet01 only when bet01 equals the new bet;
					// otherwise it keeps its earlier value.
					if (bet01 == nilaiPlay)
					{
						NilaiBonusFullHouse.text = Convert.ToString(bet01 * 10);
					}
					if (lbGantiColok == "YA")
					{
						StartCoroutine(step2());
					}
					else
					{
						InvokeRepeating("Kartu123", 0f, KecepatanBukaanKartu);
					}
				}
			}
			else if (bMouse == "2")
			{
				int betLama = int.Parse(BetDua.text);
				int nilaiPlay = int.Parse(bPlay);
				if (betLama == nilaiPlay)
				{
					Kurang();
					int bonusFullHouse = int.Parse(NilaiBonusFullHouse.text);
					int aBonus = int.Parse(lbABonus);
					BetTiga.gameObject.SetActive(true);
					BetTiga.text = nilaiPlay.ToString();
					Tambah1();
					int betBaru = int.Parse(BetTiga.text);
					lbABonus = Convert.ToString(aBonus + betBaru);
					Bonus();
					NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10 + bonusFullHouse);
					InvokeRepeating("Kartu6", 0f, KecepatanBukaanKartu);
				}
				else
				{
					KurangTambah(betLama);
					BetDua.gameObject.SetActive(true);
					BetDua.text = nilaiPlay.ToString();
					Tambah1();
					NilaiBet();
					if (bet02 == nilaiPlay)
					{
						// The reset uses the sum of the bets so far: bet01 and bet02 of 20 each
						// give 400.
						NilaiBonusFullHouse.text = Convert.ToString((bet01 + bet02) * 10);
					}
					InvokeRepeating("Kartu45", 0f, KecepatanBukaanKartu);
				}
			}
			else if (bMouse == "3")
			{
				int betLama = int.Parse(BetTiga.text);
				int nilaiPlay = int.Parse(bPlay);
				if (betLama == nilaiPlay)
				{
					Kurang();
					int bonusFullHouse = int.Parse(NilaiBonusFullHouse.text);
					int aBonus = int.Parse(lbABonus);
					BetEmpat.gameObject.SetActive(true);
					BetEmpat.text = nilaiPlay.ToString();
					Tambah1();
					int betBaru = int.Parse(BetEmpat.text);
					lbABonus = Convert.ToString(aBonus + betBaru);
					Bonus();
					NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10 + bonusFullHouse);
					InvokeRepeating("Kartu7", 0f, KecepatanBukaanKartu);
				}
				else
				{
					KurangTambah(betLama);
					BetTiga.gameObject.SetActive(true);
					BetTiga.text = nilaiPlay.ToString();
					Tambah1();
					NilaiBet();
					if (bet03 == nilaiPlay)
					{
						NilaiBonusFullHouse.text = Convert.ToString((bet01 + bet02 + bet03) * 10);
					}
					InvokeRepeating("Kartu6", 0f, KecepatanBukaanKartu);
				}
			}
			else if (bMouse == "4")
			{
				// Stage "4" only ever replaces BetEmpat with bPlay and replays Kartu7; there is no
				// later stage to advance to.
				int betLama = int.Parse(BetEmpat.text);
				int nilaiPlay = int.Parse(bPlay);
				KurangTambah(betLama);
				BetEmpat.gameObject.SetActive(true);
				BetEmpat.text = nilaiPlay.ToString();
				Tambah1();
				NilaiBet();
				if (bet04 == nilaiPlay)
				{
					NilaiBonusFullHouse.text = Convert.ToString((bet01 + bet02 + bet03 + bet04) * 10);
				}
				InvokeRepeating("Kartu7", 0f, KecepatanBukaanKartu);
			}
		}
		else if (bKlik == "9")
		{
			// bKlik "9" bets the previous stage's amount again rather than bPlay; from stage "1"
			// it copies BetSatu into BetDua and reveals with Kartu45.
			if (bMouse == "1")
			{
				int nilaiPlay = int.Parse(bPlay);
				kredit = int.Parse(AngkaCredit.text);
				int betLama = int.Parse(BetSatu.text);
				int bonusFullHouse = int.Parse(NilaiBonusFullHouse.text);
				int aBonus = int.Parse(lbABonus);
				Kali = int.Parse(lbKali);
				BetDua.gameObject.SetActive(true);
				// When credit is short, the whole credit is bet and both coin-out and bet-collect
				// are locked: credit 30 against a previous bet of 50 bets 30 and shows credit 0,
				// while credit 100 bets 50 and leaves 50.
				if (kredit < betLama)
				{
					BetDua.text = kredit.ToString();
					AngkaCredit.text = "0";
					TombolCoinOut.interactable = false;
					TombolBetCollect.interactable = false;
				}
				else
				{
					BetDua.text = betLama.ToString();
					AngkaCredit.text = Convert.ToString(kredit - betLama);
				}
				Tambah1();
				int betBaru = int.Parse(BetDua.text);
				lbABonus = Convert.ToString(aBonus + betBaru);
				Bonus();
				// The bonus grows by ten times bPlay, as in the bKlik "0" stages.
				NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10 + bonusFullHouse);
				InvokeRepeating("Kartu45", 0f, KecepatanBukaanKartu);
			}
			else if (bMouse == "2")
			{
				// The same as stage "1", one step later: BetDua is copied into BetTiga, capped by
				// the credit, and Kartu6 reveals card 6.
				int nilaiPlay = int.Parse(bPlay);
				kredit = int.Parse(AngkaCredit.text);
				int betLama = int.Parse(BetDua.text);
				int bonusFullHouse = int.Parse(NilaiBonusFullHouse.text);
				int aBonus = int.Parse(lbABonus);
				Kali = int.Parse(lbKali);
				BetTiga.gameObject.SetActive(true);
				if (kredit < betLama)
				{
					BetTiga.text = kredit.ToString();
					AngkaCredit.text = "0";
					TombolCoinOut.interactable = false;
					TombolBetCollect.interactable = false;
				}
				else
				{
					BetTiga.text = betLama.ToString();
					AngkaCredit.text = Convert.ToString(kredit - betLama);
				}
				Tambah1();
				int betBaru = int.Parse(BetTiga.text);
				lbABonus = Convert.ToString(aBonus + betBaru);
				Bonus();
				NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10 + bonusFullHouse);
				InvokeRepeating("Kartu6", 0f, KecepatanBukaanKartu);
			}
			else if (bMouse == "3")
			{
				// Stage "3" copies BetTiga into BetEmpat and ends with Kartu7, which reveals the
				// rest of the hand.
				int nilaiPlay = int.Parse(bPlay);
				kredit = int.Parse(AngkaCredit.text);
				int betLama = int.Parse(BetTiga.text);
				int bonusFullHouse = int.Parse(NilaiBonusFullHouse.text);
				int aBonus = int.Parse(lbABonus);
				Kali = int.Parse(lbKali);
				BetEmpat.gameObject.SetActive(true);
				if (kredit < betLama)
				{
					BetEmpat.text = kredit.ToString();
					AngkaCredit.text = "0";
					TombolCoinOut.interactable = false;
					TombolBetCollect.interactable = false;
				}
				else
				{
					BetEmpat.text = betLama.ToString();
					AngkaCredit.text = Convert.ToString(kredit - betLama);
				}
				Tambah1();
				int betBaru = int.Parse(BetEmpat.text);
				lbABonus = Convert.ToString(aBonus + betBaru);
				Bonus();
				NilaiBonusFullHouse.text = Convert.ToString(nilaiPlay * 10 + bonusFullHouse);
				InvokeRepeating("Kartu7", 0f, KecepatanBukaanKartu);
			}
		}
	}
    /// <summary>
    /// Draws the card named by a two-character code into slot posisiBerapa * 7 + Nomer, with Nomer
    /// from 1 to 7, so slot 0 of each group of seven is never written here. The first character
    /// picks a suit array (c, d, h, s) or the jokers (j); a code with any other first character
    /// leaves the slot unchanged.
    /// </summary>
    private void TampilKartu(int Nomer, string Data)
    {
        string jenis = Data.Substring(0, 1);
        string angka = Data.Substring(1, 1);
        if (jenis == "c")
        {
            if (angka == "A")
            {
                // Within a suit the sprite index is modeBerapa * 13 plus the rank: A is 1, J 10, Q
                // 11, K 12, and a digit is its own value, so "d7" with modeBerapa 0 draws
                // diamond[7].
                Kartu[posisiBerapa * 7 + Nomer].sprite = club[modeBerapa * 13 + 1];
                return;
            }
            if (angka == "J")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = club[modeBerapa * 13 + 10];
                return;
            }
            if (angka == "Q")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = club[modeBerapa * 13 + 11];
                return;
            }
            if (angka == "K")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = club[modeBerapa * 13 + 12];
                return;
            }
            // A rank other than A, J, Q, K or a digit makes int.Parse throw; the reveal methods
            // catch it.
            Kartu[posisiBerapa * 7 + Nomer].sprite = club[modeBerapa * 13 + int.Parse(angka)];
        }
        else if (jenis == "d")
        {
            if (angka == "A")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = diamond[modeBerapa * 13 + 1];
                return;
            }
            if (angka == "J")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = diamond[modeBerapa * 13 + 10];
                return;
            }
            if (angka == "Q")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = diamond[modeBerapa * 13 + 11];
                return;
            }
            if (angka == "K")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = diamond[modeBerapa * 13 + 12];
                return;
            }
            Kartu[posisiBerapa * 7 + Nomer].sprite = diamond[modeBerapa * 13 + int.Parse(angka)];
        }
        else if (jenis == "h")
        {
            if (angka == "A")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = heart[modeBerapa * 13 + 1];
                return;
            }
            if (angka == "J")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = heart[modeBerapa * 13 + 10];
                return;
            }
            if (angka == "Q")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = heart[modeBerapa * 13 + 11];
                return;
            }
            if (angka == "K")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = heart[modeBerapa * 13 + 12];
                return;
            }
            Kartu[posisiBerapa * 7 + Nomer].sprite = heart[modeBerapa * 13 + int.Parse(angka)];
        }
        else if (jenis == "s")
        {
            if (angka == "A")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = spade[modeBerapa * 13 + 1];
                return;
            }
            if (angka == "J")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = spade[modeBerapa * 13 + 10];
                return;
            }
            if (angka == "Q")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = spade[modeBerapa * 13 + 11];
                return;
            }
            if (angka == "K")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = spade[modeBerapa * 13 + 12];
                return;
            }
            Kartu[posisiBerapa * 7 + Nomer].sprite = spade[modeBerapa * 13 + int.Parse(angka)];
        }
        else if (jenis == "j")
        {
            // Jokers use two sprites per mode: "jB" draws joker[modeBerapa * 2] and "jR" the one
            // after it; any other second character draws nothing.
            if (angka == "B")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = joker[modeBerapa * 2];
                return;
            }
            if (angka == "R")
            {
                Kartu[posisiBerapa * 7 + Nomer].sprite = joker[modeBerapa * 2 + 1];
            }
        }
    }
    /// <summary>
    /// First reveal, started by play through InvokeRepeating; every tick raises PosisiKartu and
    /// runs one step, so the counter must be 0 when it starts. The six steps lock the game and
    /// choice buttons, show card 1, set card 2 to the tutup sprite, show card 3, record stage "1"
    /// and post through masukKartu, and finally stop and reopen the buttons.
    /// </summary>
    private void Kartu123()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                TombolGames.interactable = false;
                TombolPilihan.interactable = false;
                BackgroundAktif();
                return;
            }
            catch (Exception)
            {
                // The catch assigns the value PosisiKartu already holds, so a step that throws is
                // not retried and the next tick goes on to the following step; every step below
                // catches the same way.
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(1, bSatu);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
                return;
            }
        }
        if (PosisiKartu == 3)
        {
            try
            {
                Kartu[posisiBerapa * 7 + 2].sprite = tutup[modeBerapa];
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 3;
                return;
            }
        }
        if (PosisiKartu == 4)
        {
            try
            {
                TampilKartu(3, bTiga);
                MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 4;
                return;
            }
        }
        if (PosisiKartu == 5)
        {
            try
            {
                // bMouse becomes "1" before masukKartu, so the posted mouse value marks the first
                // stage unless all four Bet labels are "0".
                bMouse = "1";
                masukKartu();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 5;
                return;
            }
        }
        if (PosisiKartu == 6)
        {
            try
            {
                // Cancelling by name stops the repeating call; timer is reset to 0 here, as at the
                // end of every partial reveal.
                CancelInvoke("Kartu123");
                timer = 0f;
                // Bet-collect reopens only while the credit is not "0"; deal always reopens.
                if (AngkaCredit.text != "0")
                {
                    TombolBetCollect.interactable = true;
                }

                TombolDeal.interactable = true;
                // PosisiKartu goes back to 0 so the next reveal method, which also counts from 1,
                // starts at its first step.
                PosisiKartu = 0;
            }
            catch (Exception)
            {
                PosisiKartu = 6;
            }
        }
    }

    /// <summary>
    /// Second stage: card 4 gets the tutup sprite, card 5 is shown from bLima, then the stage
    /// becomes "2" and the buttons reopen as in Kartu123.
    /// </summary>
    private void Kartu45()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                Kartu[posisiBerapa * 7 + 4].sprite = tutup[modeBerapa];
                MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(5, bLima);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
                return;
            }
        }
        if (PosisiKartu == 3)
        {
            try
            {
                CancelInvoke("Kartu45");
                bMouse = "2";
                timer = 0f;
                if (AngkaCredit.text != "0")
                {
                    TombolBetCollect.interactable = true;
                }
                TombolDeal.interactable = true;
                PosisiKartu = 0;
            }
            catch (Exception)
            {
                PosisiKartu = 3;
            }
        }
    }

    /// <summary>
    /// Third stage: card 6 is shown from bEnam, then the stage becomes "3" and the buttons reopen.
    /// </summary>
    private void Kartu6()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                TampilKartu(6, bEnam);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
	            CancelInvoke("Kartu6");
                bMouse = "3";
                timer = 0f;
                if (AngkaCredit.text != "0")
                {
                    TombolBetCollect.interactable = true;
                }
                TombolDeal.interactable = true;
                PosisiKartu = 0;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
            }
        }
    }

    /// <summary>
    /// Last stage: shows card 7, then cards 2 and 4, which the earlier stages left with the tutup
    /// sprite, so all seven slots hold their cards before the scan.
    /// </summary>
    private void Kartu7()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                TampilKartu(7, bTujuh);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(2, bDua);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
                return;
            }
        }
        if (PosisiKartu == 3)
        {
            try
            {
                TampilKartu(4, bEmpat);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 3;
                return;
            }
        }
        if (PosisiKartu == 4)
        {
            try
            {
	            CancelInvoke("Kartu7");
	            // bKlik becomes "1", bMouse "7" and eScan "1", and PosisiKartu is already 0 when
	            // scanRoyalFlush3 runs.
	            bKlik = "1";
                bMouse = "7";
                eScan = "1";
                PosisiKartu = 0;
                scanRoyalFlush3();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 4;
            }
        }
    }

    /// <summary>
    /// Reveals every card still unshown after the first stage in a single run: card 4 gets the
    /// tutup sprite, then cards 5, 6, 7, 2 and 4 are shown, card 4 last, before the same hand-over
    /// to scanRoyalFlush3.
    /// </summary>
    private void KartuKanan56724()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                Kartu[posisiBerapa * 7 + 4].sprite = tutup[modeBerapa];
                MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(5, bLima);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
                return;
            }
        }
        if (PosisiKartu == 3)
        {
            try
            {
                TampilKartu(6, bEnam);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 3;
                return;
            }
        }
        if (PosisiKartu == 4)
        {
            try
            {
                TampilKartu(7, bTujuh);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 4;
                return;
            }
        }
        if (PosisiKartu == 5)
        {
            try
            {
                TampilKartu(2, bDua);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 5;
                return;
            }
        }
        if (PosisiKartu == 6)
        {
            try
            {
                TampilKartu(4, bEmpat);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 6;
                return;
            }
        }
        if (PosisiKartu == 7)
        {
            try
            {
	            CancelInvoke("KartuKanan56724");
	            bKlik = "1";
                // Unlike Kartu7, bMouse ends at "1", the stage this run began after;
                // KartuKanan6724 and KartuKanan724 likewise end with "2" and "3".
                bMouse = "1";
                eScan = "1";
                PosisiKartu = 0;
                scanRoyalFlush3();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 7;
            }
        }
    }

    /// <summary>
    /// The same run from the second stage: cards 6, 7, 2 and 4 in that order, then the scan.
    /// </summary>
    private void KartuKanan6724()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                TampilKartu(6, bEnam);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(7, bTujuh);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
                return;
            }
        }
        if (PosisiKartu == 3)
        {
            try
            {
                TampilKartu(2, bDua);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 3;
                return;
            }
        }
        if (PosisiKartu == 4)
        {
            try
            {
                TampilKartu(4, bEmpat);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 4;
                return;
            }
        }
        if (PosisiKartu == 5)
        {
            try
            {
	            CancelInvoke("KartuKanan6724");
	            bKlik = "1";
                bMouse = "2";
                eScan = "1";
                PosisiKartu = 0;
                scanRoyalFlush3();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 5;
            }
        }
    }

    /// <summary>
    /// The same run from the third stage: cards 7, 2 and 4, then the scan.
    /// </summary>
    private void KartuKanan724()
    {
        PosisiKartu++;
        if (PosisiKartu == 1)
        {
            try
            {
                TampilKartu(7, bTujuh);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 1;
                return;
            }
        }
        if (PosisiKartu == 2)
        {
            try
            {
                TampilKartu(2, bDua);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 2;
                return;
            }
        }
        if (PosisiKartu == 3)
        {
            try
            {
                TampilKartu(4, bEmpat);
	            MusicManager.instance.SoundKartuBuka();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 3;
                return;
            }
        }
        if (PosisiKartu == 4)
        {
            try
            {
	            CancelInvoke("KartuKanan724");
	            bKlik = "1";
                bMouse = "3";
                eScan = "1";
                PosisiKartu = 0;
                scanRoyalFlush3();
                return;
            }
            catch (Exception)
            {
                PosisiKartu = 4;
            }
        }
    }

    /// <summary>
    /// Copies the stage in bMouse ("1" to "3") into lbKecil, or an empty string for any other
    /// stage, and then darkens cards through KartuTutup.
    /// </summary>
    void kecil()
    {
        if (bMouse == "1")
        {
            lbKecil = "1";
        }
        else if (bMouse == "2")
        {
            lbKecil = "2";
        }
        else if (bMouse == "3")
        {
            lbKecil = "3";
        }
        else lbKecil = "";

        KartuTutup();
    }

    /// <summary>
    /// Reads the last part of eData split on spaces (the third of three parts or the fourth of
    /// four), whose first digit and remaining text each name a card slot from 1 to 7 to darken.
    /// </summary>
    private void TutupKartu()
    {
        ptgKartu = eData.Split(' ');
        var ts = "";
        // eData must split into three or four parts; otherwise ts stays empty and Substring(0, 1)
        // throws.
        if (ptgKartu.Length == 3)
            ts = ptgKartu[2];
        else if (ptgKartu.Length == 4)
            ts = ptgKartu[3];
        // The first digit picks one slot: for ts "36", card 3 and then card 6 are tinted
        // warnaGelap.
        if (ts.Substring(0, 1) == "1")
        {
            Kartu[posisiBerapa * 7 + 1].color = warnaGelap;
        }
        else if (ts.Substring(0, 1) == "2")
        {
            Kartu[posisiBerapa * 7 + 2].color = warnaGelap;
        }
        else if (ts.Substring(0, 1) == "3")
        {
            Kartu[posisiBerapa * 7 + 3].color = warnaGelap;
        }
        else if (ts.Substring(0, 1) == "4")
        {
            Kartu[posisiBerapa * 7 + 4].color = warnaGelap;
        }
        else if (ts.Substring(0, 1) == "5")
        {
            Kartu[posisiBerapa * 7 + 5].color = warnaGelap;
        }
        else if (ts.Substring(0, 1) == "6")
        {
            Kartu[posisiBerapa * 7 + 6].color = warnaGelap;
        }
        else if (ts.Substring(0, 1) == "7")
        {
            Kartu[posisiBerapa * 7 + 7].color = warnaGelap;
        }

        // The rest is compared as a whole, so it marks a second slot only when it is exactly one
        // digit from 1 to 7; a one-character ts marks only one card.
        if (ts.Substring(1) == "1")
        {
            Kartu[posisiBerapa * 7 + 1].color = warnaGelap;
        }
        else if (ts.Substring(1) == "2")
        {
            Kartu[posisiBerapa * 7 + 2].color = warnaGelap;
        }
        else if (ts.Substring(1) == "3")
        {
            Kartu[posisiBerapa * 7 + 3].color = warnaGelap;
        }
        else if (ts.Substring(1) == "4")
        {
            Kartu[posisiBerapa * 7 + 4].color = warnaGelap;
        }
        else if (ts.Substring(1) == "5")
        {
            Kartu[posisiBerapa * 7 + 5].color = warnaGelap;
        }
        else if (ts.Substring(1) == "6")
        {
            Kartu[posisiBerapa * 7 + 6].color = warnaGelap;
        }
        else if (ts.Substring(1) == "7")
        {
            Kartu[posisiBerapa * 7 + 7].color = warnaGelap;
        }
    }

    /// <summary>
    /// Darkens the cards first, plays the sound, then calls MusikMain by name one second later.
    /// </summary>
    void KartuTutup()
    {
        TutupKartu();
	    MusicManager.instance.SoundKartuHidup();
	    Invoke(nameof(MusikMain), 1f);
    }

    /// <summary>
    /// Decides the stage and jackpot values that masukKartuCoroutine posts, then starts it.
    /// </summary>
    void masukKartu()
    {
        // lbKodeJP is sent only when it is one of the listed codes; any other value is sent as
        // "B".
        string jpWin = lbKodeJP;
        if (jpWin == "J4K" || jpWin == "JSTRF" || jpWin == "J5K" || jpWin == "JRF" || jpWin == "RF+4K" || jpWin == "STRF+4K" || jpWin == "4K+4K")
        {
            jpWin = lbKodeJP;
        }
        else jpWin = "B";
        
        string MouseClick;
        string MouseJumpLagi;
        
        // With all four Bet labels at "0", the mouse and klik values are sent as "0" instead of
        // bMouse and bKlik.
        if (BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0")
        {
            MouseClick = "0";
            MouseJumpLagi = "0";
        }
        else
        {
            MouseClick = bMouse;
            MouseJumpLagi = bKlik;
        }

        StartCoroutine(masukKartuCoroutine(MouseClick, MouseJumpLagi, jpWin));
    }

    /// <summary>
    /// Every value is passed through AESEncrypt.Encrypt before it is added to the form.
    /// </summary>
    IEnumerator masukKartuCoroutine(string Mouse, string Klik, string Jp)
    {
        var form = new WWWForm();
        // Meja is parsed as an integer and turned back into text, so a leading zero is dropped
        // ("07" is sent as "7") and non-numeric text throws.
        form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(int.Parse(Meja.text))));
        form.AddField("user", AESEncrypt.Encrypt(Username.text));
        form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
        form.AddField("credit", AESEncrypt.Encrypt(AngkaCredit.text));
        form.AddField("bet1", AESEncrypt.Encrypt(BetSatu.text));
        form.AddField("bet2", AESEncrypt.Encrypt(BetDua.text));
        form.AddField("bet3", AESEncrypt.Encrypt(BetTiga.text));
        form.AddField("bet4", AESEncrypt.Encrypt(BetEmpat.text));
        form.AddField("bnsroyal", AESEncrypt.Encrypt(NilaiBonusRoyalFlush.text));
        form.AddField("bns5", AESEncrypt.Encrypt(NilaiBonus5ofAKing.text));
        form.AddField("bnsstr", AESEncrypt.Encrypt(NilaiBonusStraightFlush.text));
        form.AddField("bns4", AESEncrypt.Encrypt(NilaiBonus4ofAKing.text));
        form.AddField("bnsfull", AESEncrypt.Encrypt(NilaiBonusFullHouse.text));
        form.AddField("royalflush", AESEncrypt.Encrypt(NilaiRoyalFlush.text));
        form.AddField("akindof5", AESEncrypt.Encrypt(NilaiAKingOf5.text));
        form.AddField("strflush", AESEncrypt.Encrypt(NilaiStraightFlush.text));
        form.AddField("akindof4", AESEncrypt.Encrypt(NilaiAKingOf4.text));
        form.AddField("fullhouse", AESEncrypt.Encrypt(NilaiFullHouse.text));
        form.AddField("flush", AESEncrypt.Encrypt(NilaiFlush.text));
        form.AddField("straight", AESEncrypt.Encrypt(NilaiStraight.text));
        form.AddField("akindof3", AESEncrypt.Encrypt(NilaiAKingOf3.text));
        form.AddField("pair2", AESEncrypt.Encrypt(NilaiPair2.text));
        form.AddField("acepair", AESEncrypt.Encrypt(NilaiAcePair.text));
        form.AddField("deposit", AESEncrypt.Encrypt(Deposit.text));
        form.AddField("play", AESEncrypt.Encrypt(Room.text));
        form.AddField("data", AESEncrypt.Encrypt(eData));
        form.AddField("mouse", AESEncrypt.Encrypt(Mouse));
        form.AddField("klik", AESEncrypt.Encrypt(Klik));
        form.AddField("coin", AESEncrypt.Encrypt(bPlay));
        form.AddField("playcoin", AESEncrypt.Encrypt(bPlay1));
        form.AddField("kali", AESEncrypt.Encrypt(lbKali));
        // The seven values are joined with no separator into the single bet field.
        form.AddField("bet", AESEncrypt.Encrypt(lSatu + lDua + lTiga + lEmpat + lLima + lEnam + lTujuh));
        form.AddField("jp", AESEncrypt.Encrypt(Jp));

        using UnityWebRequest www = UnityWebRequest.Post(DataStatic.MasukKartu, form);
        // Only the sending is awaited; the reply is not read here, and the using declaration
        // disposes the request when the coroutine ends.
        yield return www.SendWebRequest();
    }

    /// <summary>
    /// Stops the card flashing and shows the same popup either way; with no credit left it logs
    /// out, otherwise it sends a rounded amount through KeluarCoroutine.
    /// </summary>
    void masukExt()
    {
        if (AngkaCredit.text == "0")
        {
            KartuFlashStop();
            
            PeringatanPlay.instance.PopupText("2 JAM TELAH BERLALU\nGAME DITUTUP OTOMATIS\nSILAHKAN LOGIN ULANG");

            StartCoroutine(LogoutCoroutine());
        }
        else
        {
            KartuFlashStop();

            PeringatanPlay.instance.PopupText("2 JAM TELAH BERLALU\nGAME DITUTUP OTOMATIS\nSILAHKAN LOGIN ULANG");
            
            kredit = int.Parse(AngkaCredit.text);
            Kali = int.Parse(lbKali);
            var hasilKali = kredit*Kali;
            // Credit times lbKali is rounded down to a whole hundred: credit 37 with Kali 50 gives
            // 1850, and 1800 is passed to KeluarCoroutine.
            hasil = hasilKali - hasilKali%100;
            StartCoroutine(KeluarCoroutine(hasil));
        }
    }
}
