/*
 * Checks a seven-card deal before it is shown. step2 downloads an encrypted deal from
 * DataStatic.Step2, decrypts it into the shared field eData and passes it to acakFile2. acakFile2
 * cuts eData into seven two-character card fields (bSatu to bTujuh), clears the three Colok and
 * three TutupColok slots and, when the reply has four space-separated parts, runs
 * scanKembaracakFile2. Both scan methods start the step coroutine and stop if any two card fields
 * are identical; otherwise they record up to three disjoint pairs of cards whose second characters
 * match. scanKembarAcakKartu then calls scanFullHouse3, while scanKembaracakFile2 and the other
 * branch of acakFile2 start the repeating Kartu123 invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Quaternion = UnityEngine.Quaternion;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;

public partial class MenuPanel : MonoBehaviour
{
/// <summary>
/// Checks the seven card fields already set on this component. If any two fields are identical, it
/// starts step and returns, so nothing else runs for that deal. If all seven are distinct, it
/// records the pairs that share a second character and then calls scanFullHouse3. Unlike the
/// acakFile2 path, it does not clear Colok1 to Colok3 or TutupColok1 to TutupColok3 first. Pairs
/// therefore land only in slots that are still empty when it is called.
/// </summary>
void scanKembarAcakKartu()
    {
        // The 21 checks below compare every unordered pair of the seven positions once
        // (6+5+4+3+2+1). They use ordinal whole-string equality, so both characters must agree.
        // Evaluation stops at the first match.
        if (bSatu == bDua)
        {
            // step runs as a coroutine on this component. This method only hands control to it and
            // does not wait for it.
            StartCoroutine(step());
            // Returning here keeps the pair scan and scanFullHouse3 from running on a deal that
            // holds a repeated card.
            return;
        }
        if (bSatu == bTiga)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bEmpat)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //dua
        if (bDua == bTiga)
        {
            // Card two is not compared with card one again here, because that pair was already
            // checked at the top.
            StartCoroutine(step());
            return;
        }
        if (bDua == bEmpat)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //tiga
        if (bTiga == bEmpat)
        {
            // From card three on, each card is compared only with later positions, which keeps
            // each pair checked exactly once.
            StartCoroutine(step());
            return;
        }
        if (bTiga == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bTiga == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bTiga == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //empat
        if (bEmpat == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bEmpat == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bEmpat == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //lima
        if (bLima == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bLima == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //enam
        if (bEnam == bTujuh)
        {
            // This is the last of the 21 checks. Getting past it means all seven card fields are
            // distinct strings.
            StartCoroutine(step());
            return;
        }
        // These flags mark cards already used in a recorded pair, so no card is in two pairs.
        bool KartuPasang1 = false;
        bool KartuPasang2 = false;
        bool KartuPasang3 = false;
        bool KartuPasang4 = false;
        bool KartuPasang5 = false;
        bool KartuPasang6 = false;
        bool KartuPasang7 = false;
        // Pairs are matched on the second character alone (index 1). For example, hypothetical
        // fields "a7" and "b7" both yield "7" and count as a pair. Substring(1, 1) needs each
        // field to hold at least two characters, which acakFile2 provides by cutting two-character
        // slices.
        if (bSatu.Substring(1, 1) == bDua.Substring(1, 1))
        {
            // This flag test always passes for the first comparison. Later comparisons rely on it:
            // once a card sits in a recorded pair, any further match involving that card is
            // ignored.
            if (!KartuPasang1 && !KartuPasang2)
            {
                // The matched character goes into the first empty Colok slot. Three slots are
                // enough, because seven cards with each card in at most one pair form at most
                // three pairs. If a slot was already filled before this call, a later pair can
                // find no empty slot and is not stored.
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                // The TutupColok code holds the two position digits of the pair, here "12" for
                // cards one and two. Colok and TutupColok are filled in the same order, so the
                // n-th Colok value belongs to the n-th TutupColok code, as long as both sets were
                // equally filled on entry.
                if(TutupColok1 == "")
                    TutupColok1 = "12";
                else if(TutupColok2 == "")
                    TutupColok2 = "12";
                else if(TutupColok3 == "")
                    TutupColok3 = "12";
                // Both cards are marked together. This is what stops three or more matching cards
                // from being split into overlapping pairs.
                KartuPasang1 = true;
                KartuPasang2 = true;
            }
        }
        // Trace for three cards sharing a second character at positions 1, 2 and 3. "12" is
        // recorded first. This check then fails the flag test because card one is taken, and the
        // later 2–3 check fails because card two is taken. The three cards yield only one pair.
        if (bSatu.Substring(1, 1) == bTiga.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang3)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "13";
                else if(TutupColok2 == "")
                    TutupColok2 = "13";
                else if(TutupColok3 == "")
                    TutupColok3 = "13";
                KartuPasang1 = true;
                KartuPasang3 = true;
            }
        }
        // Trace for four matching cards at positions 1 to 4. "12" is recorded above, this check is
        // skipped, and "34" is recorded later. The result is two slots holding the same Colok
        // character.
        if (bSatu.Substring(1, 1) == bEmpat.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang4)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "14";
                else if(TutupColok2 == "")
                    TutupColok2 = "14";
                else if(TutupColok3 == "")
                    TutupColok3 = "14";
                KartuPasang1 = true;
                KartuPasang4 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "15";
                else if(TutupColok2 == "")
                    TutupColok2 = "15";
                else if(TutupColok3 == "")
                    TutupColok3 = "15";
                KartuPasang1 = true;
                KartuPasang5 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "16";
                else if(TutupColok2 == "")
                    TutupColok2 = "16";
                else if(TutupColok3 == "")
                    TutupColok3 = "16";
                KartuPasang1 = true;
                KartuPasang6 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "17";
                else if(TutupColok2 == "")
                    TutupColok2 = "17";
                else if(TutupColok3 == "")
                    TutupColok3 = "17";
                KartuPasang1 = true;
                KartuPasang7 = true;
            }
        }
        // From here on, card one is no longer involved. Card two is compared only with later
        // positions and is skipped if it was already paired with card one.
        if (bDua.Substring(1, 1) == bTiga.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang3)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "23";
                else if(TutupColok2 == "")
                    TutupColok2 = "23";
                else if(TutupColok3 == "")
                    TutupColok3 = "23";
                KartuPasang2 = true;
                KartuPasang3 = true;
            }
        }
        if (bDua.Substring(1, 1) == bEmpat.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang4)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "24";
                else if(TutupColok2 == "")
                    TutupColok2 = "24";
                else if(TutupColok3 == "")
                    TutupColok3 = "24";
                KartuPasang2 = true;
                KartuPasang4 = true;
            }
        }
        if (bDua.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "25";
                else if(TutupColok2 == "")
                    TutupColok2 = "25";
                else if(TutupColok3 == "")
                    TutupColok3 = "25";
                KartuPasang2 = true;
                KartuPasang5 = true;
            }
        }
        if (bDua.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "26";
                else if(TutupColok2 == "")
                    TutupColok2 = "26";
                else if(TutupColok3 == "")
                    TutupColok3 = "26";
                KartuPasang2 = true;
                KartuPasang6 = true;
            }
        }
        if (bDua.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "27";
                else if(TutupColok2 == "")
                    TutupColok2 = "27";
                else if(TutupColok3 == "")
                    TutupColok3 = "27";
                KartuPasang2 = true;
                KartuPasang7 = true;
            }
        }
        // Card three may already be taken by a pair with card one or card two, in which case every
        // check in this group is skipped.
        if (bTiga.Substring(1, 1) == bEmpat.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang4)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "34";
                else if(TutupColok2 == "")
                    TutupColok2 = "34";
                else if(TutupColok3 == "")
                    TutupColok3 = "34";
                KartuPasang3 = true;
                KartuPasang4 = true;
            }
        }
        if (bTiga.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "35";
                else if(TutupColok2 == "")
                    TutupColok2 = "35";
                else if(TutupColok3 == "")
                    TutupColok3 = "35";
                KartuPasang3 = true;
                KartuPasang5 = true;
            }
        }
        if (bTiga.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "36";
                else if(TutupColok2 == "")
                    TutupColok2 = "36";
                else if(TutupColok3 == "")
                    TutupColok3 = "36";
                KartuPasang3 = true;
                KartuPasang6 = true;
            }
        }
        if (bTiga.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "37";
                else if(TutupColok2 == "")
                    TutupColok2 = "37";
                else if(TutupColok3 == "")
                    TutupColok3 = "37";
                KartuPasang3 = true;
                KartuPasang7 = true;
            }
        }
        // Card four follows the same greedy order: in the sequence 12, 13, …, 67, the earliest
        // matching pair claims each card.
        if (bEmpat.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang4 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "45";
                else if(TutupColok2 == "")
                    TutupColok2 = "45";
                else if(TutupColok3 == "")
                    TutupColok3 = "45";
                KartuPasang4 = true;
                KartuPasang5 = true;
            }
        }
        if (bEmpat.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang4 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "46";
                else if(TutupColok2 == "")
                    TutupColok2 = "46";
                else if(TutupColok3 == "")
                    TutupColok3 = "46";
                KartuPasang4 = true;
                KartuPasang6 = true;
            }
        }
        if (bEmpat.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang4 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "47";
                else if(TutupColok2 == "")
                    TutupColok2 = "47";
                else if(TutupColok3 == "")
                    TutupColok3 = "47";
                KartuPasang4 = true;
                KartuPasang7 = true;
            }
        }
        // Trace for cards 1, 2 and 3 sharing one character and cards 4 and 5 sharing another.
        // Earlier checks recorded "12" and "45", so by this point two slots are filled.
        if (bLima.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang5 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bLima.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bLima.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bLima.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "56";
                else if(TutupColok2 == "")
                    TutupColok2 = "56";
                else if(TutupColok3 == "")
                    TutupColok3 = "56";
                KartuPasang5 = true;
                KartuPasang6 = true;
            }
        }
        if (bLima.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang5 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bLima.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bLima.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bLima.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "57";
                else if(TutupColok2 == "")
                    TutupColok2 = "57";
                else if(TutupColok3 == "")
                    TutupColok3 = "57";
                KartuPasang5 = true;
                KartuPasang7 = true;
            }
        }
        // Trace for all seven cards sharing a second character. "12", "34" and "56" are recorded,
        // and this check fails because card six is taken, so card seven stays unpaired.
        if (bEnam.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang6 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bEnam.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEnam.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEnam.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "67";
                else if(TutupColok2 == "")
                    TutupColok2 = "67";
                else if(TutupColok3 == "")
                    TutupColok3 = "67";
                KartuPasang6 = true;
                KartuPasang7 = true;
            }
            
        }
        // scanFullHouse3 is called every time execution reaches this point, including when no pair
        // was found. The slots are in whatever state the scan above left them.
        scanFullHouse3();
    }
    
    /// <summary>
    /// Fetches the encrypted deal, decrypts it into eData and parses it. A failed request ends it
    /// here, before the reply text reaches AESEncrypt.Decrypt.
    /// </summary>
    public IEnumerator step2()
    {
        using UnityWebRequest www = UnityWebRequest.Get(DataStatic.Step2);
        // Suspends the coroutine until the request finishes. The using declaration disposes the
        // request when the coroutine runs to its end, including through the yield break below.
        yield return www.SendWebRequest();
        // Any result other than Success (a connection, protocol or data processing error) stops
        // the coroutine here, leaving eData, the card fields and the slots as they were.
        if (www.result != UnityWebRequest.Result.Success)
        {
            yield break;
        }
        // The decrypted text replaces eData, the shared field that acakFile2 slices next.
        eData = AESEncrypt.Decrypt(www.downloadHandler.text);
        // Suspends for one frame, so parsing happens on the frame after the reply arrived.
        yield return null;
        // acakFile2 is a plain call, not a coroutine, so slicing and any scan finish within this
        // frame.
        acakFile2();
    }
    /// <summary>
    /// Splits the deal in eData into the seven card fields. It then chooses between the scan path
    /// and starting Kartu123 straight away, based on how many space-separated parts eData has.
    /// </summary>
    void acakFile2()
    {
        // Card n is read from offset 2 × (n − 1) with length 2, so the seven cards occupy
        // characters 0 to 13. If eData is shorter than 14 characters, Substring throws
        // ArgumentOutOfRangeException. The slices come from the raw string, so a space inside the
        // first 14 characters becomes part of a card field.
        bSatu = eData.Substring(0, 2);
        bDua = eData.Substring(2, 2);
        bTiga = eData.Substring(4, 2);
        bEmpat = eData.Substring(6, 2);
        bLima = eData.Substring(8, 2);
        bEnam = eData.Substring(10, 2);
        // Card seven covers offsets 12 and 13, the last of the fixed slices.
        bTujuh = eData.Substring(12, 2);

        // Splitting on a single space keeps empty parts, so two spaces in a row add an empty entry
        // and change the count tested below.
        ptgKartu = eData.Split(' ');
        // All six slots are cleared before any scan, because the pair scan writes only into empty
        // slots. Without this reset, values left from a previous deal would block new pairs.
        Colok1 = "";
        Colok2 = "";
        Colok3 = "";
        TutupColok1 = "";
        TutupColok2 = "";
        TutupColok3 = "";
        // Exactly four parts, meaning three spaces, sends the deal through scanKembaracakFile2.
        // Any other count skips the duplicate check and the pair scan and starts Kartu123 at once
        // with all six slots empty.
        if (ptgKartu.Length == 4)
        {
            // The slots were cleared just above, so the scan starts with all three pair slots
            // free.
            scanKembaracakFile2();
        }else
            InvokeRepeating("Kartu123", 0f, KecepatanBukaanKartu);
    }

    /// <summary>
    /// Runs the same duplicate check and pair scan as scanKembarAcakKartu and relies on acakFile2
    /// having just cleared the slots. A repeated card starts step and returns before Kartu123 is
    /// scheduled. Otherwise the recorded pairs are followed by InvokeRepeating instead of
    /// scanFullHouse3.
    /// </summary>
    void scanKembaracakFile2()
    {
        // Whole-string equality again, so two fields match only when both characters agree. The
        // first match among the 21 checks starts step.
        if (bSatu == bDua)
        {
            StartCoroutine(step());
            // Returning here means Kartu123 is not started for this deal; what follows is up to
            // step.
            return;
        }
        if (bSatu == bTiga)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bEmpat)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bSatu == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //dua
        if (bDua == bTiga)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bEmpat)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bDua == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //tiga
        if (bTiga == bEmpat)
        {
            StartCoroutine(step());
            return;
        }
        if (bTiga == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bTiga == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bTiga == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //empat
        if (bEmpat == bLima)
        {
            StartCoroutine(step());
            return;
        }
        if (bEmpat == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bEmpat == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //lima
        if (bLima == bEnam)
        {
            StartCoroutine(step());
            return;
        }
        if (bLima == bTujuh)
        {
            StartCoroutine(step());
            return;
        }
        //enam
        if (bEnam == bTujuh)
        {
            StartCoroutine(step());
            // Past this check all seven card fields are distinct, and only second-character pairs
            // remain to be found.
            return;
        }
        // Per-card "already paired" flags, local to this call.
        bool KartuPasang1 = false;
        bool KartuPasang2 = false;
        bool KartuPasang3 = false;
        bool KartuPasang4 = false;
        bool KartuPasang5 = false;
        bool KartuPasang6 = false;
        bool KartuPasang7 = false;
        // Because the fields are known to be distinct here, a second-character match means the
        // first characters differ.
        if (bSatu.Substring(1, 1) == bDua.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang2)
            {
                // The shared character goes into the first free Colok slot. acakFile2 cleared all
                // three, so the at most three disjoint pairs of seven cards always find a slot.
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                // The two digits name the paired positions, so "12" means cards one and two. Codes
                // are written in check order, not sorted by card value.
                if(TutupColok1 == "")
                    TutupColok1 = "12";
                else if(TutupColok2 == "")
                    TutupColok2 = "12";
                else if(TutupColok3 == "")
                    TutupColok3 = "12";
                // Both flags are set together, so a card counted here cannot appear in any later
                // pair code.
                KartuPasang1 = true;
                KartuPasang2 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bTiga.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang3)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "13";
                else if(TutupColok2 == "")
                    TutupColok2 = "13";
                else if(TutupColok3 == "")
                    TutupColok3 = "13";
                KartuPasang1 = true;
                KartuPasang3 = true;
            }
        }
        // If card one already paired with card two or three above, this check is skipped even when
        // the characters match.
        if (bSatu.Substring(1, 1) == bEmpat.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang4)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "14";
                else if(TutupColok2 == "")
                    TutupColok2 = "14";
                else if(TutupColok3 == "")
                    TutupColok3 = "14";
                KartuPasang1 = true;
                KartuPasang4 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "15";
                else if(TutupColok2 == "")
                    TutupColok2 = "15";
                else if(TutupColok3 == "")
                    TutupColok3 = "15";
                KartuPasang1 = true;
                KartuPasang5 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "16";
                else if(TutupColok2 == "")
                    TutupColok2 = "16";
                else if(TutupColok3 == "")
                    TutupColok3 = "16";
                KartuPasang1 = true;
                KartuPasang6 = true;
            }
        }
        if (bSatu.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang1 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bSatu.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bSatu.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bSatu.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "17";
                else if(TutupColok2 == "")
                    TutupColok2 = "17";
                else if(TutupColok3 == "")
                    TutupColok3 = "17";
                KartuPasang1 = true;
                KartuPasang7 = true;
            }
        }
        // Card two's comparisons record a pair only if card two was not already paired with card
        // one.
        if (bDua.Substring(1, 1) == bTiga.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang3)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "23";
                else if(TutupColok2 == "")
                    TutupColok2 = "23";
                else if(TutupColok3 == "")
                    TutupColok3 = "23";
                KartuPasang2 = true;
                KartuPasang3 = true;
            }
        }
        if (bDua.Substring(1, 1) == bEmpat.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang4)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "24";
                else if(TutupColok2 == "")
                    TutupColok2 = "24";
                else if(TutupColok3 == "")
                    TutupColok3 = "24";
                KartuPasang2 = true;
                KartuPasang4 = true;
            }
        }
        if (bDua.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "25";
                else if(TutupColok2 == "")
                    TutupColok2 = "25";
                else if(TutupColok3 == "")
                    TutupColok3 = "25";
                KartuPasang2 = true;
                KartuPasang5 = true;
            }
        }
        // Trace for cards 2 and 6 matching while card 2 is already paired with card 3: no "26"
        // code is written, and card 6 stays free for a later pair.
        if (bDua.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "26";
                else if(TutupColok2 == "")
                    TutupColok2 = "26";
                else if(TutupColok3 == "")
                    TutupColok3 = "26";
                KartuPasang2 = true;
                KartuPasang6 = true;
            }
        }
        if (bDua.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang2 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bDua.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bDua.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bDua.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "27";
                else if(TutupColok2 == "")
                    TutupColok2 = "27";
                else if(TutupColok3 == "")
                    TutupColok3 = "27";
                KartuPasang2 = true;
                KartuPasang7 = true;
            }
        }
        // Card three pairs only with cards four to seven at this stage, and only if it is still
        // free.
        if (bTiga.Substring(1, 1) == bEmpat.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang4)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "34";
                else if(TutupColok2 == "")
                    TutupColok2 = "34";
                else if(TutupColok3 == "")
                    TutupColok3 = "34";
                KartuPasang3 = true;
                KartuPasang4 = true;
            }
        }
        if (bTiga.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "35";
                else if(TutupColok2 == "")
                    TutupColok2 = "35";
                else if(TutupColok3 == "")
                    TutupColok3 = "35";
                KartuPasang3 = true;
                KartuPasang5 = true;
            }
        }
        if (bTiga.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "36";
                else if(TutupColok2 == "")
                    TutupColok2 = "36";
                else if(TutupColok3 == "")
                    TutupColok3 = "36";
                KartuPasang3 = true;
                KartuPasang6 = true;
            }
        }
        if (bTiga.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang3 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bTiga.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bTiga.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bTiga.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "37";
                else if(TutupColok2 == "")
                    TutupColok2 = "37";
                else if(TutupColok3 == "")
                    TutupColok3 = "37";
                KartuPasang3 = true;
                KartuPasang7 = true;
            }
        }
        // Card four's group. Cards one to three may already hold up to two slots here, leaving at
        // least one for later pairs.
        if (bEmpat.Substring(1, 1) == bLima.Substring(1, 1))
        {
            if (!KartuPasang4 && !KartuPasang5)
            {
                if(Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "45";
                else if(TutupColok2 == "")
                    TutupColok2 = "45";
                else if(TutupColok3 == "")
                    TutupColok3 = "45";
                KartuPasang4 = true;
                KartuPasang5 = true;
            }
        }
        if (bEmpat.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang4 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "46";
                else if(TutupColok2 == "")
                    TutupColok2 = "46";
                else if(TutupColok3 == "")
                    TutupColok3 = "46";
                KartuPasang4 = true;
                KartuPasang6 = true;
            }
        }
        if (bEmpat.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang4 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bEmpat.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEmpat.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEmpat.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "47";
                else if(TutupColok2 == "")
                    TutupColok2 = "47";
                else if(TutupColok3 == "")
                    TutupColok3 = "47";
                KartuPasang4 = true;
                KartuPasang7 = true;
            }
        }
        // Card five can still pair with card six or seven only if it was not claimed by an earlier
        // card.
        if (bLima.Substring(1, 1) == bEnam.Substring(1, 1))
        {
            if (!KartuPasang5 && !KartuPasang6)
            {
                if(Colok1 == "")
                    Colok1 = bLima.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bLima.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bLima.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "56";
                else if(TutupColok2 == "")
                    TutupColok2 = "56";
                else if(TutupColok3 == "")
                    TutupColok3 = "56";
                KartuPasang5 = true;
                KartuPasang6 = true;
            }
        }
        if (bLima.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang5 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bLima.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bLima.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bLima.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "57";
                else if(TutupColok2 == "")
                    TutupColok2 = "57";
                else if(TutupColok3 == "")
                    TutupColok3 = "57";
                KartuPasang5 = true;
                KartuPasang7 = true;
            }
        }
        // This is the final comparison. If cards six and seven match but either is already paired,
        // no pair is recorded for them.
        if (bEnam.Substring(1, 1) == bTujuh.Substring(1, 1))
        {
            if (!KartuPasang6 && !KartuPasang7)
            {
                if(Colok1 == "")
                    Colok1 = bEnam.Substring(1, 1);
                else if(Colok2 == "")
                    Colok2 = bEnam.Substring(1, 1);
                else if(Colok3 == "")
                    Colok3 = bEnam.Substring(1, 1);
                if(TutupColok1 == "")
                    TutupColok1 = "67";
                else if(TutupColok2 == "")
                    TutupColok2 = "67";
                else if(TutupColok3 == "")
                    TutupColok3 = "67";
                KartuPasang6 = true;
                KartuPasang7 = true;
            }
            
        }
        // Starts Kartu123 by name with no delay and calls it again every KecepatanBukaanKartu
        // seconds, until it is cancelled with CancelInvoke or the object is destroyed. The name
        // must match a method on this MonoBehaviour for anything to run.
        InvokeRepeating("Kartu123", 0f, KecepatanBukaanKartu);
    }
}
