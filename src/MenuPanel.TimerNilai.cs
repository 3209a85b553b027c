/*
 * Counts a won hand's payout into the credit label one unit at a time, with TimerNilai
 * rescheduling itself through Invoke until the hand's value label reaches zero. Each call reads
 * the labels as integers, lowers one of them by one, adds one to AngkaCredit, and picks the next
 * delay from the hand type and the Room label. The switch on lbKodeJP chooses the non-JP path
 * (hand type from bType) or the JP path (hand type from lbType). A JP countdown that reaches zero
 * sets lbKodeJP to "B" and schedules one more call, so the same hand continues through the non-JP
 * path. The UI labels are the only running total, so every step must write its new value back
 * before the next call reads it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public partial class MenuPanel : MonoBehaviour
{
	/// <summary>
	/// One call is one step of the countdown. The next step exists only if this call schedules it
	/// with Invoke("TimerNilai", ...), and Invoke finds the method by that string, so renaming the
	/// method breaks the loop. A call that schedules nothing ends the countdown.
	/// </summary>
	void TimerNilai()
		{
             // The six codes listed first share the non-JP path. Every other value goes to
             // default, which is the JP path. A null string also goes to default, because it
             // matches no case label.
             switch(lbKodeJP)
             {
                 //Non JP
					
				 case "B":
				 case "RF+4K":
				 case "5K1J":
				 case "5K+4K":
				 case "STRF+4K":
				 case "4K+4K":
				 	
					
					 // bType is parsed again on every call, and int.Parse throws on text that is
					 // not an integer. Types 1 to 10 are handled. Any other number falls through
					 // to the break and does nothing, which leaves the countdown stopped.
					 int ibType = int.Parse(bType);				
					
					 // Types 10, 9, 8 and 7 share one layout and differ only in their labels,
					 // blink timer, reset value and delays. In rooms "10c" and "20c" the hand's
					 // bonus label is drained first, then its main value. Other rooms can also
					 // drain the shared NilaiBonus label.
					 if(ibType == 10)
					 {
						int xbonus_rft = int.Parse(NilaiBonus.text);
							 
						 int nRFTBonus = int.Parse(NilaiBonusRoyalFlush.text);
						 
						 int nRFT = int.Parse(NilaiRoyalFlush.text);
						 
						 // kredit is refreshed from AngkaCredit on each call rather than kept
						 // across calls, so a credit shown in the label before the call is counted
						 // too.
						 kredit = int.Parse(AngkaCredit.text); 
						 
						 int _bet = int.Parse(bPlay);
						 
						 string nRoom = Room.text;
						 
						 // NilaiBet runs on every step, after _bet is parsed and before bet01 to
						 // bet04 are compared with _bet in the other-rooms branch.
						 NilaiBet();
						 
						 if (nRoom == "10c" || nRoom == "20c")
						 {
						 
							// A main value of zero ends the countdown. When bMouse is "7" this
							// branch schedules nothing and changes nothing, so the loop simply
							// stops there.
							if(nRFT == 0)
							{
								if(bMouse != "7")
								{
									// The bonus label is put back to its starting amount here: 400
									// for this hand, 200, 100 and 50 for types 9, 8 and 7.
									NilaiBonusRoyalFlush.text = "400";
									CancelInvoke("TimerRoyalFlush");
									RoyalFlush.text = "R O Y A L  F L U S H";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();

									// lanjutMasukHistori is the last step, after the blink timer
									// is cancelled, the title text is restored, coin-out is
									// enabled and the sound is stopped.
									lanjutMasukHistori();
									
								}
							}else{
								// Example: bonus 2, main 1, credit 100. Call 1 sets the bonus to 1
								// and credit to 101 (delay 0.007). Call 2 sets the bonus to 0 and
								// credit to 102. Call 3 sets main to 0 and credit to 103, using
								// the room delay. Call 4 finds main at 0 and finishes.
								if(nRFTBonus == 0)
								{
									NilaiRoyalFlush.text = System.Convert.ToString(nRFT-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									// bMouse becomes "5" and bet-collect is enabled only on steps
									// that lower the main value, not on bonus steps.
									bMouse = "5";
									TombolBetCollect.interactable = true;
									
										// Only the main value uses a room-dependent delay. The
										// outer test guarantees the room is "10c" or "20c", so one
										// of these two Invoke calls always runs.
										if(nRoom == "10c")
										{
											Invoke("TimerNilai", 0.00514605F);
										}
										else if(nRoom == "20c")
										{
											Invoke("TimerNilai", 0.00205835F);
										}
								}else{
								
								NilaiBonusRoyalFlush.text = System.Convert.ToString(nRFTBonus-1);
								AngkaCredit.text = System.Convert.ToString(kredit+1);
								
								Invoke("TimerNilai", 0.007f);
								
								}
							}
						 }			
						else{
							
							// This is the same finishing block, used for rooms other than "10c"
							// and "20c".
							if(nRFT == 0)
							{
								if(bMouse != "7")
								{
									NilaiBonusRoyalFlush.text = "400";
									CancelInvoke("TimerRoyalFlush");
									RoyalFlush.text = "R O Y A L  F L U S H";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();
	
									lanjutMasukHistori();									
								}
							}else{
								// All four bets must equal the parsed bPlay for the shared
								// NilaiBonus label to take part. If any bet differs, the
								// else-branch drains only the hand's bonus label and then its main
								// value.
								if(bet01==_bet && bet02==_bet && bet03==_bet && bet04==_bet)
								{
									// The order of tests decides what drains. Once NilaiBonus
									// reads zero, each step lowers the main value. While
									// NilaiBonus is above zero, the hand's bonus label is drained
									// first and NilaiBonus after it.
									if(xbonus_rft == 0)
									{
										// NilaiBonus is hidden on main-value steps and shown while
										// it is itself being lowered.
										NilaiBonus.gameObject.SetActive(false);
										NilaiRoyalFlush.text = System.Convert.ToString(nRFT-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										// Main-value steps in these rooms use the shortest delay
										// for this hand: 0.000214375 here, against 0.0014, 0.0047
										// and 0.016 for types 9, 8 and 7.
										Invoke("TimerNilai", 0.000214375F);
										
									}
									else if(nRFTBonus == 0)
									{
										NilaiBonus.gameObject.SetActive(true);
										
										NilaiBonus.text = System.Convert.ToString(xbonus_rft-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.007F);
										
									}else{
										
										NilaiBonusRoyalFlush.text = System.Convert.ToString(nRFTBonus-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.007F);
										
									}
								}else{
									// With unequal bets, NilaiBonus is neither read for the
									// decision nor changed: first the hand's bonus label, then its
									// main value.
									if(nRFTBonus == 0)
									{
										NilaiRoyalFlush.text = System.Convert.ToString(nRFT-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.000214375F);
										
									}else{
										
										NilaiBonusRoyalFlush.text = System.Convert.ToString(nRFTBonus-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.007F);
										
									}

								}
							}
							
						}
					}
				    else if(ibType == 9)
					{
						// Type 9 follows the type 10 layout, using the 5 OF A KIND labels, the
						// TimerLimaofAkind blink timer and a bonus reset of 200.
						int xbonus_5a = int.Parse(NilaiBonus.text);
						 
						 int nBonusA = int.Parse(NilaiBonus5ofAKing.text);
						 
						 int nA = int.Parse(NilaiAKingOf5.text);
						 
						 kredit = int.Parse(AngkaCredit.text); 
						 
						 int _bet = int.Parse(bPlay);
						 
						 string nRoom = Room.text;
						 
						 NilaiBet();
						 
						 if (nRoom == "10c" || nRoom == "20c")
						 {
							if(nA == 0)
							{
								if(bMouse != "7")
								{
									NilaiBonus5ofAKing.text = "200";
										
									CancelInvoke("TimerLimaofAkind");
									AKingOf5.text = "5  O F  A  K I N D";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();
										
									lanjutMasukHistori();							


								}
							}else{
								if(nBonusA == 0)
								{
									NilaiAKingOf5.text = System.Convert.ToString(nA-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									bMouse = "5";
									TombolBetCollect.interactable = true;
									
										if(nRoom == "10c")
										{
											// Room delays for type 9 main steps are 0.013147 for
											// "10c" and 0.0052585 for "20c". Bonus steps use a
											// flat 0.01.
											Invoke("TimerNilai", 0.013147F);
										}
										else if(nRoom == "20c")
										{
											Invoke("TimerNilai", 0.0052585F);
										}
								}else{
								
								NilaiBonus5ofAKing.text = System.Convert.ToString(nBonusA-1);
								AngkaCredit.text = System.Convert.ToString(kredit+1);
								
								Invoke("TimerNilai", 0.01F);
								
								}
							}
						 }			
						else{
							
							if(nA == 0)
							{
								if(bMouse != "7")
								{
									NilaiBonus5ofAKing.text = "200";
									
									CancelInvoke("TimerLimaofAkind");
									AKingOf5.text = "5  O F  A  K I N D";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();
									
									lanjutMasukHistori();
											
								}
							}else{
								if(bet01==_bet && bet02==_bet && bet03==_bet && bet04==_bet)
								{
									if(xbonus_5a == 0)
									{
										NilaiBonus.gameObject.SetActive(false);
										NilaiAKingOf5.text = System.Convert.ToString(nA-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.0014F);
										
									}
									else if(nBonusA == 0)
									{
										NilaiBonus.gameObject.SetActive(true);
										
										NilaiBonus.text = System.Convert.ToString(xbonus_5a-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.01F);
										
									}else{
										
										NilaiBonus5ofAKing.text = System.Convert.ToString(nBonusA-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.01F);
										
									}
								}else{
									if(nBonusA == 0)
									{
										NilaiAKingOf5.text = System.Convert.ToString(nA-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.0014F);
										
									}else{
										
										NilaiBonus5ofAKing.text = System.Convert.ToString(nBonusA-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.01F);
										
									}

								}
							}
							
						}
					}else if(ibType == 8)
					{
						// Type 8 follows the same layout, using the straight flush labels,
						// TimerSTRFlush, a reset of 100, room delays of 0.036914 and 0.014765, and
						// a bonus delay of 0.02.
						int xbonus_stf = int.Parse(NilaiBonus.text);
							 
						 int nSTFBonus = int.Parse(NilaiBonusStraightFlush.text);
						 
						 int nSTF = int.Parse(NilaiStraightFlush.text);
						 
						 kredit = int.Parse(AngkaCredit.text); 
						 
						 int _bet = int.Parse(bPlay);
						 
						 string nRoom = Room.text;
						 
						 NilaiBet();
						 
						 if (nRoom == "10c" || nRoom == "20c")
						 {
						 
							if(nSTF == 0)
							{
								if(bMouse != "7")
								{
									NilaiBonusStraightFlush.text = "100";
									CancelInvoke("TimerSTRFlush");
									StraightFlush.text = "S T R  F L U S H";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();

									lanjutMasukHistori();									
									
								}
							}else{
								if(nSTFBonus == 0)
								{
									NilaiStraightFlush.text = System.Convert.ToString(nSTF-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									bMouse = "5";
									TombolBetCollect.interactable = true;
									
										if(nRoom == "10c")
										{
											Invoke("TimerNilai", 0.036914F);
										}
										else if(nRoom == "20c")
										{
											Invoke("TimerNilai", 0.014765F);
										}
								}else{
								
								NilaiBonusStraightFlush.text = System.Convert.ToString(nSTFBonus-1);
								AngkaCredit.text = System.Convert.ToString(kredit+1);
								
								Invoke("TimerNilai", 0.02F);
								
								}
							}
						 }			
						else{
							
							if(nSTF == 0)
							{
								if(bMouse != "7")
								{
									NilaiBonusStraightFlush.text = "100";
									CancelInvoke("TimerSTRFlush");
									StraightFlush.text = "S T R  F L U S H"; 
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();
										
									lanjutMasukHistori();									
									
								}
							}else{
								if(bet01==_bet && bet02==_bet && bet03==_bet && bet04==_bet)
								{
									if(xbonus_stf == 0)
									{
										NilaiBonus.gameObject.SetActive(false);
										NilaiStraightFlush.text = System.Convert.ToString(nSTF-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.0047F);
										
									}
									else if(nSTFBonus == 0)
									{
										NilaiBonus.gameObject.SetActive(true);
										
										NilaiBonus.text = System.Convert.ToString(xbonus_stf-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
										
									}else{
										
										NilaiBonusStraightFlush.text = System.Convert.ToString(nSTFBonus-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
										
									}
								}else{
									if(nSTFBonus == 0)
									{
										NilaiStraightFlush.text = System.Convert.ToString(nSTF-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.0047F);
										
									}else{
										
										NilaiBonusStraightFlush.text = System.Convert.ToString(nSTFBonus-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
										
									}

								}
							}
							
						}
					}				
					else if (ibType == 7)
					{
						// Type 7 follows the same layout, using the 4 OF A KIND labels,
						// TimerEmpatofAkind, a reset of 50, room delays of 0.087581 and 0.035032,
						// and a bonus delay of 0.02.
						int xbonus_ea = int.Parse(NilaiBonus.text);
						 
						 int nBonus = int.Parse(NilaiBonus4ofAKing.text);
						 
						 int nAKind = int.Parse(NilaiAKingOf4.text);
						 
						 kredit = int.Parse(AngkaCredit.text); 
						 
						 int _bet = int.Parse(bPlay);
						 
						 string nRoom = Room.text;
						 
						 NilaiBet();
						 
						 if (nRoom == "10c" || nRoom == "20c")
						 {
						 
							if(nAKind == 0)
							{
								
								if(bMouse != "7")
								{
									NilaiBonus4ofAKing.text = "50";
										
									CancelInvoke("TimerEmpatofAkind");
									AKingOf4.text = "4  O F  A  K I N D";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();

									lanjutMasukHistori();									
									
								}
							}else{
								if(nBonus == 0)
								{
									NilaiAKingOf4.text = System.Convert.ToString(nAKind-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									bMouse = "5";
									TombolBetCollect.interactable = true;
									
										if(nRoom == "10c")
										{
											Invoke("TimerNilai", 0.087581F);
										}
										else if(nRoom == "20c")
										{
											Invoke("TimerNilai", 0.035032F);
										}
								}else{
								
								NilaiBonus4ofAKing.text = System.Convert.ToString(nBonus-1);
								AngkaCredit.text = System.Convert.ToString(kredit+1);
								
								Invoke("TimerNilai", 0.02F);
								
								}
							}
						 }			
						else{
							
							if(nAKind == 0)
							{
								if(bMouse != "7")
								{
									NilaiBonus4ofAKing.text = "50";
									
									CancelInvoke("TimerEmpatofAkind");
									AKingOf4.text = "4  O F  A  K I N D";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();
										
									lanjutMasukHistori();                 

								}
							}else{
								if(bet01==_bet && bet02==_bet && bet03==_bet && bet04==_bet)
								{
									if(xbonus_ea == 0)
									{
										NilaiBonus.gameObject.SetActive(false);
										NilaiAKingOf4.text = System.Convert.ToString(nAKind-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.016F);
										
									}
									else if(nBonus == 0)
									{
										NilaiBonus.gameObject.SetActive(true);
										
										NilaiBonus.text = System.Convert.ToString(xbonus_ea-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
										
									}else{
										
										NilaiBonus4ofAKing.text = System.Convert.ToString(nBonus-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
										
									}
								}else{
									if(nBonus == 0)
									{
										NilaiAKingOf4.text = System.Convert.ToString(nAKind-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										bMouse = "5";
										TombolBetCollect.interactable = true;
										
										Invoke("TimerNilai", 0.016F);
										
									}else{
										
										NilaiBonus4ofAKing.text = System.Convert.ToString(nBonus-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
										
									}
								}
							}
						}
					}							
					else if (ibType == 6)
					{
						// Full house has its own bonus label and no room-dependent timing. Every
						// step waits 0.02.
						int xbonus_fh = int.Parse(NilaiBonusFullHouse.text);
						 
						 int nFH = int.Parse(NilaiFullHouse.text);
						 
						 kredit = int.Parse(AngkaCredit.text);
						 
						 // Unlike types 7 to 10, finishing here does not reset the bonus label.
						 if(nFH == 0)
						 {
							 if(bMouse != "7")
					        	{																				
									CancelInvoke("TimerFullHouse");
									FullHouse.text = "F U L L H O U S E";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();

									lanjutMasukHistori();
					        	}
						 }else{
							 
							string aFullHouse;
						 	// Colok3 is compared only when Colok3 or TutupColok3 is non-empty.
						 	// When both are empty, only Colok1 and Colok2 can match.
						 	if(Colok3 == "" && TutupColok3 == "")
						 	{
						 		aFullHouse = AngkaFull.text;
						 		// AngkaFull is compared as text after "10" is rewritten as "0".
						 		// For example, AngkaFull "10" matches a Colok1 of "0".
						 		if (aFullHouse == "10")
						 		{
						 			aFullHouse = "0";
						 		}
						 		
								 // On a match the full-house bonus is drained before the main
								 // value. With no match, the bonus label is left as it is and only
								 // the main value counts down.
								 if(aFullHouse == Colok1 || aFullHouse == Colok2)
								 {
									 if(xbonus_fh == 0)
									 {
										 NilaiFullHouse.text = System.Convert.ToString(nFH-1);
										 AngkaCredit.text = System.Convert.ToString(kredit+1);
										 bMouse = "5";
										 TombolBetCollect.interactable = true;
										 
										 Invoke("TimerNilai", 0.02F);
										 
									 }else{
										 
											NilaiBonusFullHouse.text = System.Convert.ToString(xbonus_fh-1);
											AngkaCredit.text = System.Convert.ToString(kredit+1);
														
											Invoke("TimerNilai", 0.02F);
										 
									 }
								 }else{
									 NilaiFullHouse.text = System.Convert.ToString(nFH-1);
									 AngkaCredit.text = System.Convert.ToString(kredit+1);
									 bMouse = "5";
									 TombolBetCollect.interactable = true;
										 
									 Invoke("TimerNilai", 0.02F);
								 }
								 
							}
							else
							{
						 		aFullHouse = AngkaFull.text;
						 		if (aFullHouse == "10")
						 		{
						 			aFullHouse = "0";
						 		}

							 // This is the same logic as above, with Colok3 added as a third
							 // possible match.
							 if(aFullHouse == Colok1 || aFullHouse == Colok2 || aFullHouse == Colok3)
							 {
								 if(xbonus_fh == 0)
								 {
									 NilaiFullHouse.text = System.Convert.ToString(nFH-1);
									 AngkaCredit.text = System.Convert.ToString(kredit+1);
									 bMouse = "5";
									 TombolBetCollect.interactable = true;
									 
									 Invoke("TimerNilai", 0.02F);
									 
								 }else{
									 
										NilaiBonusFullHouse.text = System.Convert.ToString(xbonus_fh-1);
										AngkaCredit.text = System.Convert.ToString(kredit+1);
										
										Invoke("TimerNilai", 0.02F);
									 
								 }
							 }else{
								 NilaiFullHouse.text = System.Convert.ToString(nFH-1);
								 AngkaCredit.text = System.Convert.ToString(kredit+1);
								 bMouse = "5";
								 TombolBetCollect.interactable = true;
								 
								 Invoke("TimerNilai", 0.02F);
							 }
							 
						 }						 
						}
					}
					else if(ibType == 5)
					{
						// Types 5 to 1 have one value each and a fixed 0.02 delay. Example:
						// NilaiFlush 3 and credit 100 take three steps to reach 0 and 103, and a
						// fourth call finishes.
						int nFL = int.Parse(NilaiFlush.text);
						
						kredit = int.Parse(AngkaCredit.text);
							 
							if(nFL == 0)
							{								
								if(bMouse != "7")
								{
									CancelInvoke("TimerFlush");
									Flush.text = "F  L  U  S  H";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();

									lanjutMasukHistori();
									
								}
							}else{
								NilaiFlush.text = System.Convert.ToString(nFL-1);
								AngkaCredit.text = System.Convert.ToString(kredit+1);
								bMouse = "5";
								TombolBetCollect.interactable = true;
									
								Invoke("TimerNilai", 0.02F);
								
							}
					}
					else if (ibType == 4)
					{
						  
						 // Straight works the same way, with the TimerStraight blink timer and its
						 // own title text.
						 int nST = int.Parse(NilaiStraight.text);
						 
						 kredit = int.Parse(AngkaCredit.text);
						 
						 if(nST == 0)
						 {
							 if(bMouse != "7")
					        	{
									CancelInvoke("TimerStraight");
									Straight.text = "S T R A I G H T";
									
									TombolCoinOut.interactable = true;
									
									DataGlobal.instance.MusicWinPlay = false;
										
									DataGlobal.instance.StopSound();

									lanjutMasukHistori();
									
					        	}
						 }else{
							NilaiStraight.text = System.Convert.ToString(nST-1);
							AngkaCredit.text = System.Convert.ToString(kredit+1);
							bMouse = "5";
							
							TombolBetCollect.interactable = true;
							Invoke("TimerNilai", 0.02F);
						 }
					}
					else if(ibType == 3)   
					{ 
						 // 3 of a kind works the same way, with the TimerTigaofAkind blink timer.
						 int nSA = int.Parse(NilaiAKingOf3.text);
						 
						 kredit = int.Parse(AngkaCredit.text);
						 
						 if(nSA == 0)
						 {
				        	if(bMouse != "7")
				        	{
								CancelInvoke("TimerTigaofAkind");
								AKingOf3.text = "3  O F  A  K I N D";
								
								TombolCoinOut.interactable = true;
								
								DataGlobal.instance.MusicWinPlay = false;
										
								DataGlobal.instance.StopSound();

								lanjutMasukHistori();
									
				        	}
						 }else{
							NilaiAKingOf3.text = System.Convert.ToString(nSA-1);
							AngkaCredit.text = System.Convert.ToString(kredit+1);
							bMouse = "5";
							
							TombolBetCollect.interactable = true;
							Invoke("TimerNilai", 0.02F);
						 }
					}					
					else if(ibType == 2)
					{
						
						 // Two pair works the same way, with the TimerDuaPair blink timer.
						 int nDP = int.Parse(NilaiPair2.text);
						 
						 kredit = int.Parse(AngkaCredit.text);
						 
						 if(nDP == 0)
						 {
				        	if(bMouse != "7")
				        	{
								CancelInvoke("TimerDuaPair");
								Pair2.text = "2 PAIR 10";
								
								TombolCoinOut.interactable = true;
								
								DataGlobal.instance.MusicWinPlay = false;
										
								DataGlobal.instance.StopSound();

								lanjutMasukHistori();
									
				        	}
						 }else{
							NilaiPair2.text = System.Convert.ToString(nDP-1);
							AngkaCredit.text = System.Convert.ToString(kredit+1);
							bMouse = "5";
							
							TombolBetCollect.interactable = true;
							Invoke("TimerNilai", 0.02F);

						 }
					}
					else if(ibType == 1)
					{
						
						 // Ace pair works the same way, with the TimerAcePair blink timer.
						 int nACP = int.Parse(NilaiAcePair.text);
						 
						 kredit = int.Parse(AngkaCredit.text);
						 
						 if(nACP == 0)
						 {
				        	if(bMouse != "7")
				        	{
								CancelInvoke("TimerAcePair");
								AcePair.text = "PAIR AS";
								
								TombolCoinOut.interactable = true;
								
								DataGlobal.instance.MusicWinPlay = false;
										
								DataGlobal.instance.StopSound();

								lanjutMasukHistori();
				        	}
						 }else{
							NilaiAcePair.text = System.Convert.ToString(nACP-1);
							AngkaCredit.text = System.Convert.ToString(kredit+1);
							bMouse = "5";
							
							TombolBetCollect.interactable = true;

							Invoke("TimerNilai", 0.02F);
							
						 }
					} 	
					// This break is reached after any hand type, including one that has already
					// scheduled its next call.
					break;
					//End Non JP
				//JP	
				default:
			
					// The JP path counts down only the main value of types 10, 9, 8 and 7. Bonus
					// labels are not touched here.
					string nRoom1 = Room.text;
					
							// The hand type comes from lbType here, not bType, and it is parsed
							// the same way.
							int ibType1 = int.Parse(lbType);
							
							
							if(ibType1 == 10)
							 {
												 
								int	nRFT = int.Parse(NilaiRoyalFlush.text);
								 
								 kredit = int.Parse(AngkaCredit.text);
								 
								 // Reaching zero on the JP path does not check bMouse. It cancels
								 // the JP blink timer, shows the hand's background object, and
								 // hands the countdown on to the non-JP path.
								 if(nRFT == 0)
								 {
									CancelInvoke("TimerRoyalFlushJP");
									
									BackgroundRoyalFlush.SetActive(true);
									
									// Setting lbKodeJP to "B" before the next Invoke makes that
									// call take the non-JP path, where the hand type is then read
									// from bType.
									lbKodeJP = "B";

									Invoke("TimerNilai", 0.007F);
											
								 }else{
															
									NilaiRoyalFlush.text = System.Convert.ToString(nRFT-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									// JP steps set bMouse to "8", whereas non-JP main steps set it
									// to "5".
									bMouse = "8";
									TombolBetCollect.interactable = true;
									// The delays match the non-JP ones for the same hand. "10c"
									// and "20c" use the room delays, and any other room uses the
									// value used there when all bets match.
									if(nRoom1 == "10c")
									{
										Invoke("TimerNilai", 0.00514605F);
									}
									else if(nRoom1 == "20c")
									{
										Invoke("TimerNilai", 0.00205835F);
									}
									else{
										Invoke("TimerNilai", 0.000214375F);
									}
								 }
							 }	
							else if(ibType1 == 9)
							{
								// Type 9 on the JP path, hand-off delay 0.01.
								int nA = int.Parse(NilaiAKingOf5.text);
								 
								 kredit = int.Parse(AngkaCredit.text);
								 
								 if(nA == 0)
								 {
									CancelInvoke("TimerLimaofAkindJP");
									
									Background5ofAKing.SetActive(true);
									
									lbKodeJP = "B";

									Invoke("TimerNilai", 0.01F);
										
								 }else{
														
									NilaiAKingOf5.text = System.Convert.ToString(nA-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									bMouse = "8";
									TombolBetCollect.interactable = true;
									if(nRoom1 == "10c")
									{
										Invoke("TimerNilai", 0.013147F);
									}
									else if(nRoom1 == "20c")
									{
										Invoke("TimerNilai", 0.0052585F);
									}
									else{
										Invoke("TimerNilai", 0.0014F);
									}
								 }
							}
							else if(ibType1 == 8)
							{
								// Type 8 on the JP path, hand-off delay 0.02.
								int	nSTF = int.Parse(NilaiStraightFlush.text);
								 
								 kredit = int.Parse(AngkaCredit.text);
								 
								 if(nSTF == 0)
								 {
									CancelInvoke("TimerSTRFlushJP");
									
									BackgroundSTRFlush.SetActive(true);

									lbKodeJP = "B";

									Invoke("TimerNilai", 0.02F);
										
								 }else{
															
									NilaiStraightFlush.text = System.Convert.ToString(nSTF-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									bMouse = "8";
									TombolBetCollect.interactable = true;
									if(nRoom1 == "10c")
									{
										Invoke("TimerNilai", 0.036914F);
									}
									else if(nRoom1 == "20c")
									{
										Invoke("TimerNilai", 0.014765F);
									}
									else{
										Invoke("TimerNilai", 0.0047F);
									}
								 }
							}
							else if (ibType1 == 7)
							{
								// Type 7 on the JP path, hand-off delay 0.02.
								int nEA = int.Parse(NilaiAKingOf4.text);
								 
								 kredit = int.Parse(AngkaCredit.text);
								 
								 if(nEA == 0)
								 {
									CancelInvoke("TimerEmpatofAkindJP");
									
									Background4ofAKing.SetActive(true);	

									lbKodeJP = "B";

									Invoke("TimerNilai", 0.02F);
										
								 }else{
															
									NilaiAKingOf4.text = System.Convert.ToString(nEA-1);
									AngkaCredit.text = System.Convert.ToString(kredit+1);
									bMouse = "8";
									TombolBetCollect.interactable = true;
									if(nRoom1 == "10c")
									{
										Invoke("TimerNilai", 0.087581F);
									}
									else if(nRoom1 == "20c")
									{
										Invoke("TimerNilai", 0.035032F);
									}
									else{
										Invoke("TimerNilai", 0.016F);
									}
								 }
							}					
	// JP hand types other than 7 to 10 schedule nothing, so the countdown stops.
	break;

             }		
    }
}
