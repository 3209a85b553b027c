/*
 * Part of the MenuPanel behaviour that rebuilds a table after its seven card strings bSatu to
 * bTujuh are read again. scanKembarlanjutBacaKartuLagi first hands off to the step coroutine if
 * any two card strings are identical. Otherwise it records up to three disjoint pairs in the
 * shared Colok and TutupColok fields and passes control to lanjutBacaKartuLagi2, which slices
 * eBet, sets button states and reveals cards according to the bKlik and bMouse state strings.
 * UbahColok cycles the AngkaFull label, posts the new value through UpdateColok and rescans for a
 * full house. The remaining methods toggle panel visibility and button interactivity, and handle
 * hold-to-repeat coin input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using DG.Tweening;
public partial class MenuPanel : MonoBehaviour
{
	/// <summary>
	/// Works in two stages, and only one of them runs. The first checks all 21 position pairs for
	/// an exact duplicate; the second pairs cards by the character at index 1 of each string. Only
	/// the second stage goes on to lanjutBacaKartuLagi2, so a duplicate card leaves Colok and
	/// TutupColok untouched and the table is not restored here.
	/// </summary>
	private void scanKembarlanjutBacaKartuLagi()
	{
		// Every branch of this chain does the same thing, so the order only decides which
		// comparison matches first, not the outcome. For example, bDua equal to bEnam matches on
		// the tenth test and starts step().
		if (bSatu == bDua)
		{
			StartCoroutine (step ());
		}
		else if (bSatu == bTiga)
		{
			StartCoroutine (step ());
		}
		else if (bSatu == bEmpat)
		{
			StartCoroutine (step ());
		}
		else if (bSatu == bLima)
		{
			StartCoroutine (step ());
		}
		else if (bSatu == bEnam)
		{
			StartCoroutine (step ());
		}
		else if (bSatu == bTujuh)
		{
			StartCoroutine (step ());
		}
		else if (bDua == bTiga)
		{
			StartCoroutine (step ());
		}
		else if (bDua == bEmpat)
		{
			StartCoroutine (step ());
		}
		else if (bDua == bLima)
		{
			StartCoroutine (step ());
		}
		else if (bDua == bEnam)
		{
			StartCoroutine (step ());
		}
		else if (bDua == bTujuh)
		{
			StartCoroutine (step ());
		}
		else if (bTiga == bEmpat)
		{
			StartCoroutine (step ());
		}
		else if (bTiga == bLima)
		{
			StartCoroutine (step ());
		}
		else if (bTiga == bEnam)
		{
			StartCoroutine (step ());
		}
		else if (bTiga == bTujuh)
		{
			StartCoroutine (step ());
		}
		else if (bEmpat == bLima)
		{
			StartCoroutine (step ());
		}
		else if (bEmpat == bEnam)
		{
			StartCoroutine (step ());
		}
		else if (bEmpat == bTujuh)
		{
			StartCoroutine (step ());
		}
		else if (bLima == bEnam)
		{
			StartCoroutine (step ());
		}
		else if (bLima == bTujuh)
		{
			StartCoroutine (step ());
		}
		else if (bEnam == bTujuh)
		{
			StartCoroutine (step ());
		}
		else
		{
			// One flag per position, KartuPasang1 to KartuPasang7. A position joins at most one pair,
			// so every recorded pair is disjoint.
			bool KartuPasang1 = false;
			bool KartuPasang2 = false;
			bool KartuPasang3 = false;
			bool KartuPasang4 = false;
			bool KartuPasang5 = false;
			bool KartuPasang6 = false;
			bool KartuPasang7 = false;

			// Pairs are tried in fixed order 1-2, 1-3 … 6-7, and the first free partner wins. With
			// equal ranks on positions 1, 2 and 3, only "12" is stored, because 1-3 and 2-3 are
			// blocked by KartuPasang1 and KartuPasang2. With equal ranks on 1, 2, 3 and 4, "12" and
			// "34" are stored with the same rank. Substring(1, 1) throws if any card string is
			// shorter than two characters.
			if (bSatu.Substring(1, 1) == bDua.Substring(1, 1) && KartuPasang1 == false && KartuPasang2 == false)
			{
				// Colok1 to Colok3 are filled first-empty-first with the matched character, and
				// this method never clears them. Values already present before the call keep their
				// slots, and a pair found when all three are taken is dropped while its positions
				// are still marked as used.
				if (Colok1 == "")
				{
					Colok1 = bSatu.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bSatu.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bSatu.Substring(1, 1);
				}

				// TutupColok slots are chosen by their own emptiness test, separate from the Colok
				// test, so the two sets stay aligned only if they were empty together. The stored
				// text holds the two 1-based positions of the pair.
				if (TutupColok1 == "")
				{
					TutupColok1 = "12";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "12";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "12";
				}
				// Marking both positions here blocks every later comparison that involves either
				// of them.
				KartuPasang1 = true;
				KartuPasang2 = true;
			}

			// Can only fire when 1-2 did not match, because a 1-2 pair has already set
			// KartuPasang1.
			if (bSatu.Substring(1, 1) == bTiga.Substring(1, 1) && KartuPasang1 == false && KartuPasang3 == false)
			{
				
				if (Colok1 == "")
				{
					Colok1 = bSatu.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bSatu.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bSatu.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "13";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "13";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "13";
				}
				KartuPasang1 = true;
				KartuPasang3 = true;
			}

			if (bSatu.Substring(1, 1) == bEmpat.Substring(1, 1) && KartuPasang1 == false && KartuPasang4 == false)
			{
				
				if (Colok1 == "")
				{
					Colok1 = bSatu.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bSatu.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bSatu.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "14";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "14";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "14";
				}
				KartuPasang1 = true;
				KartuPasang4 = true;
			}

			if (bSatu.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang1 == false && KartuPasang5 == false)
			{
				
				if (Colok1 == "")
				{
					Colok1 = bSatu.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bSatu.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bSatu.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "15";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "15";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "15";
				}
				KartuPasang1 = true;
				KartuPasang5 = true;
			}

			if (bSatu.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang1 == false && KartuPasang6 == false)
			{
				
				if (Colok1 == "")
				{
					Colok1 = bSatu.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bSatu.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bSatu.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "16";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "16";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "16";
				}
				KartuPasang1 = true;
				KartuPasang6 = true;
			}

			if (bSatu.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang1 == false && KartuPasang7 == false)
			{
				
				if (Colok1 == "")
				{
					Colok1 = bSatu.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bSatu.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bSatu.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "17";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "17";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "17";
				}

				KartuPasang1 = true;
				KartuPasang7 = true;
			}

			// The first comparison that does not involve position 1; it is skipped if position 2
			// or 3 was already paired with position 1 above.
			if (bDua.Substring(1, 1) == bTiga.Substring(1, 1) && KartuPasang2 == false && KartuPasang3 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bDua.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bDua.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bDua.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "23";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "23";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "23";
				}
				KartuPasang2 = true;
				KartuPasang3 = true;
			}

			if (bDua.Substring(1, 1) == bEmpat.Substring(1, 1) && KartuPasang2 == false && KartuPasang4 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bDua.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bDua.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bDua.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "24";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "24";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "24";
				}
				KartuPasang2 = true;
				KartuPasang4 = true;
			}

			if (bDua.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang2 == false && KartuPasang5 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bDua.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bDua.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bDua.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "25";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "25";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "25";
				}
				KartuPasang2 = true;
				KartuPasang5 = true;
			}

			if (bDua.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang2 == false && KartuPasang6 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bDua.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bDua.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bDua.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "26";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "26";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "26";
				}
				KartuPasang2 = true;
				KartuPasang6 = true;
			}

			if (bDua.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang2 == false && KartuPasang7 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bDua.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bDua.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bDua.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "27";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "27";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "27";
				}
				KartuPasang2 = true;
				KartuPasang7 = true;
			}

			if (bTiga.Substring(1, 1) == bEmpat.Substring(1, 1) && KartuPasang3 == false && KartuPasang4 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bTiga.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bTiga.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bTiga.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "34";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "34";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "34";
				}
				KartuPasang3 = true;
				KartuPasang4 = true;
			}

			if (bTiga.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang3 == false && KartuPasang5 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bTiga.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bTiga.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bTiga.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "35";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "35";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "35";
				}
				KartuPasang3 = true;
				KartuPasang5 = true;
			}

			if (bTiga.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang3 == false && KartuPasang6 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bTiga.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bTiga.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bTiga.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "36";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "36";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "36";
				}
				KartuPasang3 = true;
				KartuPasang6 = true;
			}

			if (bTiga.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang3 == false && KartuPasang7 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bTiga.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bTiga.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bTiga.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "37";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "37";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "37";
				}
				KartuPasang3 = true;
				KartuPasang7 = true;
			}

			if (bEmpat.Substring(1, 1) == bLima.Substring(1, 1) && KartuPasang4 == false && KartuPasang5 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bEmpat.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bEmpat.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bEmpat.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "45";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "45";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "45";
				}
				KartuPasang4 = true;
				KartuPasang5 = true;
			}

			if (bEmpat.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang4 == false && KartuPasang6 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bEmpat.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bEmpat.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bEmpat.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "46";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "46";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "46";
				}
				KartuPasang4 = true;
				KartuPasang6 = true;
			}

			if (bEmpat.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang4 == false && KartuPasang7 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bEmpat.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bEmpat.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bEmpat.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "47";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "47";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "47";
				}
				KartuPasang4 = true;
				KartuPasang7 = true;
			}

			if (bLima.Substring(1, 1) == bEnam.Substring(1, 1) && KartuPasang5 == false && KartuPasang6 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bLima.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bLima.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bLima.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "56";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "56";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "56";
				}
				KartuPasang5 = true;
				KartuPasang6 = true;
			}

			if (bLima.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang5 == false && KartuPasang7 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bLima.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bLima.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bLima.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "57";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "57";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "57";
				}
				KartuPasang5 = true;
				KartuPasang7 = true;
			}

			// The flags are tested in the order 7 then 6 here, which gives the same result; this
			// is the last of the 21 pair tests.
			if (bEnam.Substring(1, 1) == bTujuh.Substring(1, 1) && KartuPasang7 == false && KartuPasang6 == false)
			{

				if (Colok1 == "")
				{
					Colok1 = bEnam.Substring(1, 1);
				}
				else if (Colok2 == "")
				{
					Colok2 = bEnam.Substring(1, 1);
				}
				else if (Colok3 == "")
				{
					Colok3 = bEnam.Substring(1, 1);
				}

				if (TutupColok1 == "")
				{
					TutupColok1 = "67";
				}
				else if (TutupColok2 == "")
				{
					TutupColok2 = "67";
				}
				else if (TutupColok3 == "")
				{
					TutupColok3 = "67";
				}
				KartuPasang7 = true;
				KartuPasang6 = true;
			}

			// Called whether or not any pair was found, so every non-duplicate hand reaches the
			// table restore.
			lanjutBacaKartuLagi2();
		}
	}






	/// <summary>
	/// Restores the table view from shared state strings. It slices eBet, refreshes bet values and
	/// coin buttons, then picks which bet fields and cards to show from the bKlik and bMouse
	/// combination. Combinations not handled below reveal no cards, but StartCekPesan at the end
	/// still runs.
	/// </summary>
	private void lanjutBacaKartuLagi2()
	{
		// eBet is read as seven two-character fields at offsets 0, 2 … 12, so it must hold at
		// least 14 characters. Otherwise Substring throws ArgumentOutOfRangeException before any
		// UI is touched.
		lSatu = eBet.Substring(0, 2);
		lDua = eBet.Substring(2, 2);
		lTiga = eBet.Substring(4, 2);
		lEmpat = eBet.Substring(6, 2);
		lLima = eBet.Substring(8, 2);
		lEnam = eBet.Substring(10, 2);
		lTujuh = eBet.Substring(12, 2);

		// The scan state becomes "1" here; UbahColok sets it back to "0" before its own rescan.
		eScan = "1";

		// bPlay must be an integer string, or int.Parse throws. l is the threshold that bet01 to
		// bet04 are compared against below.
		int l = int.Parse(bPlay);

		NilaiBet();

		// These checks can only disable the coin buttons; nothing in this method enables them.
		if (Deposit.text == "0")
		{
			TombolCoinIn.interactable = false;
		}

		if (AngkaCredit.text == "0")
		{
			TombolCoinOut.interactable = false;
		}

		if (bKlik == "0")
		{
			if (bMouse == "0")
			{
				// Mati is chosen only when the credit and all four bet labels read exactly "0".
				// Any other text, including an empty label, goes to Hidup.
				if (AngkaCredit.text == "0" && BetSatu.text == "0" && BetDua.text == "0" && BetTiga.text == "0" && BetEmpat.text == "0")
				{
					Mati();
				}
				else
				{
					Hidup();
				}
				// These run after either Mati or Hidup, so the logo is shown and Deal is locked in
				// both cases.
				BackgroundLogoPlay.gameObject.SetActive(true);
				TombolDeal.interactable = false;
			}
			else if (bMouse == "1")
			{
				// This branch tests bet01 >= l, while the later ones test bet0N < l. With l = 5,
				// bet01 = 5 reveals the cards and bet01 = 4 changes nothing, since there is no
				// else.
				if (bet01 >= l)
				{
					SetHistoriMejaGantung();
					Merah();
					NilaiBonusFullHouse.gameObject.SetActive(true);
					TampilKartu(1, bSatu);
					// Kartu holds seven sprites per position, so the block for posisiBerapa starts
					// at posisiBerapa * 7. With posisiBerapa = 2, this sets index 16 to the
					// face-down sprite tutup[modeBerapa].
					Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
					TampilKartu(3, bTiga);
				}
			}
			else if (bMouse == "2")
			{
				// When bet02 is below l, only the first reveal level is shown. Otherwise BetDua
				// appears and a face-down sprite plus card 5 are added, one step further in the
				// same sequence.
				if (bet02 < l)
				{
					SetHistoriMejaGantung();
					Merah();
					NilaiBonusFullHouse.gameObject.SetActive(true);
					TampilKartu(1, bSatu);
					Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
					TampilKartu(3, bTiga);
				}
				else
				{
					SetHistoriMejaGantung();
					BetDua.gameObject.SetActive(true);
					Merah();
					NilaiBonusFullHouse.gameObject.SetActive(true);
					TampilKartu(1, bSatu);
					Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
					TampilKartu(3, bTiga);
					Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
					TampilKartu(5, bLima);
				}
			}
			else if (bMouse == "3")
			{
				// Same split as for bMouse "2", one level higher. Below l gives the full bMouse
				// "2" reveal plus BetTiga and card 6; at or above l is handled in the else.
				if (bet03 < l)
				{
					SetHistoriMejaGantung();
					BetDua.gameObject.SetActive(true);
					Merah();
					NilaiBonusFullHouse.gameObject.SetActive(true);
					TampilKartu(1, bSatu);
					Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
					TampilKartu(3, bTiga);
					Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
					TampilKartu(5, bLima);
				}
				else
				{
					// The fullest level for bMouse "3" under bKlik "0": BetDua and BetTiga are
					// shown, and card 6 is revealed along with cards 1, 3 and 5.
					SetHistoriMejaGantung();
					BetDua.gameObject.SetActive(true);
					BetTiga.gameObject.SetActive(true);
					Merah();
					NilaiBonusFullHouse.gameObject.SetActive(true);
					TampilKartu(1, bSatu);
					Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
					TampilKartu(3, bTiga);
					Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
					TampilKartu(5, bLima);
					TampilKartu(6, bEnam);
				}
			}
			else if (bMouse == "4")
			{
				// Only the bet04 < l case is handled; when bet04 reaches l, nothing in this block
				// changes.
				if (bet04 < l)
				{
					SetHistoriMejaGantung();
					BetDua.gameObject.SetActive(true);
					BetTiga.gameObject.SetActive(true);
					Merah();
					NilaiBonusFullHouse.gameObject.SetActive(true);
					TampilKartu(1, bSatu);
					Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
					TampilKartu(3, bTiga);
					Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
					TampilKartu(5, bLima);
					TampilKartu(6, bEnam);
				}
			}
		}
		else if (bKlik == "9")
		{
			// With bKlik "9", the reveal level follows bMouse directly, with no comparison against
			// l; other bMouse values reveal nothing.
			if (bMouse == "1")
			{
				SetHistoriMejaGantung();
				Merah();
				NilaiBonusFullHouse.gameObject.SetActive(true);
				TampilKartu(1, bSatu);
				Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
				TampilKartu(3, bTiga);
			}
			else if (bMouse == "2")
			{
				SetHistoriMejaGantung();
				BetDua.gameObject.SetActive(true);
				Merah();
				NilaiBonusFullHouse.gameObject.SetActive(true);
				TampilKartu(1, bSatu);
				Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
				TampilKartu(3, bTiga);
				Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
				TampilKartu(5, bLima);
			}
			else if (bMouse == "3")
			{
				SetHistoriMejaGantung();
				BetDua.gameObject.SetActive(true);
				BetTiga.gameObject.SetActive(true);
				Merah();
				NilaiBonusFullHouse.gameObject.SetActive(true);
				TampilKartu(1, bSatu);
				Kartu[(posisiBerapa * 7) + 2].sprite = tutup[modeBerapa];
				TampilKartu(3, bTiga);
				Kartu[(posisiBerapa * 7) + 4].sprite = tutup[modeBerapa];
				TampilKartu(5, bLima);
				TampilKartu(6, bEnam);
			}
		}
		else if (bKlik == "1")
		{
			// With bKlik "1", all seven cards are shown face up, and scanRoyalFlush3 is called
			// only after every TampilKartu call in this branch has run.
			if (bMouse == "7" || bMouse == "9" || bMouse == "1" || bMouse == "2" || bMouse == "3")
			{
				SetHistoriMejaGantung();
				BetDua.gameObject.SetActive(true);
				BetTiga.gameObject.SetActive(true);
				BetEmpat.gameObject.SetActive(true);
				Merah();
				NilaiBonusFullHouse.gameObject.SetActive(true);
				TampilKartu(1, bSatu);
				TampilKartu(2, bDua);
				TampilKartu(3, bTiga);
				TampilKartu(4, bEmpat);
				TampilKartu(5, bLima);
				TampilKartu(6, bEnam);
				TampilKartu(7, bTujuh);
				scanRoyalFlush3();
			}
		}

		// Runs for every bKlik and bMouse combination, including those that matched no branch
		// above.
		StartCekPesan();
	}


	/// <summary>
	/// Sets the button layout used while a table is being resumed. These assignments come after
	/// OnOffCoinInOut, so they overwrite any change that call makes to the same buttons.
	/// </summary>
	private void SetHistoriMejaGantung()
	{
		OnOffCoinInOut();

		TombolGames.interactable = false;
		TombolBank.interactable = true;
		TombolChat.interactable = true;
		TombolPilihan.interactable = false;

		TombolGantung.interactable = true;
		TombolBetCollect.interactable = true;
		TombolDeal.interactable = true;
	}


	/// <summary>
	/// Only activates objects: the table, the credit and bet labels, the bonus values and the
	/// payout table with its values. It then locks Exit and BigSmall, and hides nothing.
	/// </summary>
	private void showing()
	{

		Meja.gameObject.SetActive(true);
		GarisMiring.gameObject.SetActive(true);

		Room.gameObject.SetActive(true);
		Full.gameObject.SetActive(true);
		AngkaFull.gameObject.SetActive(true);
		Credit.gameObject.SetActive(true);
		AngkaCredit.gameObject.SetActive(true);
		Bet.gameObject.SetActive(true);
		BetRoom.gameObject.SetActive(true);
		BetSatu.gameObject.SetActive(true);
		NilaiBonusRoyalFlush.gameObject.SetActive(true);
		NilaiBonus5ofAKing.gameObject.SetActive(true);
		NilaiBonusStraightFlush.gameObject.SetActive(true);
		NilaiBonus4ofAKing.gameObject.SetActive(true);

		eN.gameObject.SetActive(true);
		Je.gameObject.SetActive(true);
		eX.gameObject.SetActive(true);
		Dua.gameObject.SetActive(true);
		RoyalFlush.gameObject.SetActive(true);
		AKingOf5.gameObject.SetActive(true);
		StraightFlush.gameObject.SetActive(true);
		AKingOf4.gameObject.SetActive(true);
		FullHouse.gameObject.SetActive(true);
		Flush.gameObject.SetActive(true);
		Straight.gameObject.SetActive(true);
		AKingOf3.gameObject.SetActive(true);
		Pair2.gameObject.SetActive(true);

		GarisMiring2P.gameObject.SetActive(true);
		AcePair.gameObject.SetActive(true);

		NilaiRoyalFlush.gameObject.SetActive(true);
		NilaiAKingOf5.gameObject.SetActive(true);
		NilaiStraightFlush.gameObject.SetActive(true);
		NilaiAKingOf4.gameObject.SetActive(true);
		NilaiFullHouse.gameObject.SetActive(true);
		NilaiFlush.gameObject.SetActive(true);
		NilaiStraight.gameObject.SetActive(true);
		NilaiAKingOf3.gameObject.SetActive(true);
		NilaiPair2.gameObject.SetActive(true);

		TombolExit.interactable = false;
		TombolBigSmall.interactable = false;

	}

	/// <summary>
	/// Locks all six coin and betting buttons before showing the first message panel and starting
	/// its coroutine, then begins message checking.
	/// </summary>
	private void AwalKartu()
	{
		TombolCoinIn.interactable = false;
		TombolCoinOut.interactable = false;
		TombolGantung.interactable = false;
		TombolBigSmall.interactable = false;
		TombolBetCollect.interactable = false;
		TombolDeal.interactable = false;

		PesanPertamaCanvas.SetActive(true);
		StartCoroutine(ShowPesanPertama());

		StartCekPesan();
	}

	/// <summary>
	/// Int32.Parse throws FormatException if bKlik or bMouse is not numeric, before any label
	/// changes. The colok cycle runs only when both parse to 0.
	/// </summary>
	public void UbahColok()
	{
		int k = Int32.Parse(bKlik);
		int m = Int32.Parse(bMouse);


		if (k == 0 && m == 0)
		{
			// Steps AngkaFull through A, 2 … 10, J, Q, K and back to A; for example, K becomes A.
			// Text outside this list is left unchanged, but the update and rescan below still run.
			if (AngkaFull.text == "A")
			{
				AngkaFull.text = "2";
			}
			else if (AngkaFull.text == "2")
			{
				AngkaFull.text = "3";
			}
			else if (AngkaFull.text == "3")
			{
				AngkaFull.text = "4";
			}
			else if (AngkaFull.text == "4")
			{
				AngkaFull.text = "5";
			}
			else if (AngkaFull.text == "5")
			{
				AngkaFull.text = "6";
			}
			else if (AngkaFull.text == "6")
			{
				AngkaFull.text = "7";
			}
			else if (AngkaFull.text == "7")
			{
				AngkaFull.text = "8";
			}
			else if (AngkaFull.text == "8")
			{
				AngkaFull.text = "9";
			}
			else if (AngkaFull.text == "9")
			{
				AngkaFull.text = "10";
			}
			else if (AngkaFull.text == "10")
			{
				AngkaFull.text = "J";
			}
			else if (AngkaFull.text == "J")
			{
				AngkaFull.text = "Q";
			}
			else if (AngkaFull.text == "Q")
			{
				AngkaFull.text = "K";
			}
			else if (AngkaFull.text == "K")
			{
				AngkaFull.text = "A";
			}

			// StartCoroutine runs UpdateColok up to its first yield, so the request is already
			// sent when scanFullHouse3 runs, but its response has not been awaited.
			StartCoroutine(UpdateColok());

			// lbGantiColok is set to "YA" each time the cycle runs, and nothing in this method
			// resets it.
			lbGantiColok = "YA";

			eScan = "0";

			scanFullHouse3();
		}
	}

	/// <summary>
	/// Posts the table number, user name and current AngkaFull text, each passed through
	/// AESEncrypt.Encrypt, to DataStatic.UbahColok. The response is never read, and the using
	/// declaration disposes the request when the coroutine ends.
	/// </summary>
	IEnumerator UpdateColok()
	{
		WWWForm form = new WWWForm();
		// Meja.text is parsed and reformatted, so "007" is sent as "7". A non-numeric table label
		// throws here, and no request is sent.
		form.AddField("meja", AESEncrypt.Encrypt(Convert.ToString(Int32.Parse(Meja.text))));
		form.AddField("user", AESEncrypt.Encrypt(Username.text));

		form.AddField("colok", AESEncrypt.Encrypt(AngkaFull.text));
		using UnityWebRequest www = UnityWebRequest.Post(DataStatic.UbahColok, form);
		yield return www.SendWebRequest();
	}

	public void CoinInPressed()
	{
		// Calls coinIn at once and then every 0.1 seconds, ten times a second, until
		// CoinInUnPressed cancels it.
		InvokeRepeating("coinIn", 0.0f, 0.1f);
	}

	public void CoinInUnPressed()
	{
		// CancelInvoke by method name stops every pending coinIn repetition on this behaviour,
		// including extra ones started by repeated presses.
		CancelInvoke("coinIn");
	}
}
