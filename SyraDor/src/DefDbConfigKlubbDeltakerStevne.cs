/*
 * Seeds the database with sample clubs, participants and events. initKlubber fills the in-memory
 * klubber list of club names, insertKlubb stores the same 30 clubs under their Krets rows, and
 * insertDeltaker picks random club names from klubber to attach participants, so all three must
 * run in that order. The Stevne methods look up clubs by short name and venues by BaneLok name, so
 * those rows must already be stored. Each method opens its own Ctx, saves, and reports any
 * exception through sendErrorMsg instead of rethrowing.
 */
using SyneTro;
using Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyraDor {
	public partial class DefDbConfig {
		/// <summary>
		/// Collects element 0 of each klubbN array, the value insertKlubb stores as navn, in the
		/// order klubb1 to klubb30, so index k in klubber is klubb(k+1).
		/// </summary>
		private void initKlubber() {
			try {
				// A fresh list on every call means repeated calls never duplicate names; if a
				// later Add throws, the list keeps only the names added before the failure.
				klubber = new List<string>();
				klubber.Add(klubb1[0]);
				klubber.Add(klubb2[0]);
				klubber.Add(klubb3[0]);
				klubber.Add(klubb4[0]);
				klubber.Add(klubb5[0]);
				klubber.Add(klubb6[0]);
				klubber.Add(klubb7[0]);
				klubber.Add(klubb8[0]);
				klubber.Add(klubb9[0]);
				klubber.Add(klubb10[0]);
				klubber.Add(klubb11[0]);
				klubber.Add(klubb12[0]);
				klubber.Add(klubb13[0]);
				klubber.Add(klubb14[0]);
				klubber.Add(klubb15[0]);
				klubber.Add(klubb16[0]);
				klubber.Add(klubb17[0]);
				klubber.Add(klubb18[0]);
				klubber.Add(klubb19[0]);
				klubber.Add(klubb20[0]);
				klubber.Add(klubb21[0]);
				klubber.Add(klubb22[0]);
				klubber.Add(klubb23[0]);
				klubber.Add(klubb24[0]);
				klubber.Add(klubb25[0]);
				klubber.Add(klubb26[0]);
				klubber.Add(klubb27[0]);
				klubber.Add(klubb28[0]);
				klubber.Add(klubb29[0]);
				klubber.Add(klubb30[0]);
			} catch (Exception e) {
				// A failure is only reported, so callers continue with a partial klubber list.
				sendErrorMsg("SyraDor.DefDbConfig:initKlubber: " + e.ToString());
			}
		}

		/// <summary>
		/// Adds one Klubb per klubbN array, with navn from index 0 and kortnavn from index 1, and
		/// KretsId taken from the Krets row whose lid equals the given krid value; clubs are
		/// grouped in runs, for example klubb1 to klubb3 all go under krid1.
		/// </summary>
		private void insertKlubb() {
			try {
				using (Ctx context = new Ctx()) {
					// Each line runs its own Krets query; First throws InvalidOperationException
					// when no row has that lid, which jumps to the catch before SaveChanges.
					context.Klubb.Add(new Klubb { navn = klubb1[0], kortnavn = klubb1[1], KretsId = (context.Krets.Where(p => (p.lid == krid1)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb2[0], kortnavn = klubb2[1], KretsId = (context.Krets.Where(p => (p.lid == krid1)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb3[0], kortnavn = klubb3[1], KretsId = (context.Krets.Where(p => (p.lid == krid1)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb4[0], kortnavn = klubb4[1], KretsId = (context.Krets.Where(p => (p.lid == krid2)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb5[0], kortnavn = klubb5[1], KretsId = (context.Krets.Where(p => (p.lid == krid2)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb6[0], kortnavn = klubb6[1], KretsId = (context.Krets.Where(p => (p.lid == krid2)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb7[0], kortnavn = klubb7[1], KretsId = (context.Krets.Where(p => (p.lid == krid3)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb8[0], kortnavn = klubb8[1], KretsId = (context.Krets.Where(p => (p.lid == krid3)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb9[0], kortnavn = klubb9[1], KretsId = (context.Krets.Where(p => (p.lid == krid3)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb10[0], kortnavn = klubb10[1], KretsId = (context.Krets.Where(p => (p.lid == krid5)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb11[0], kortnavn = klubb11[1], KretsId = (context.Krets.Where(p => (p.lid == krid5)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb12[0], kortnavn = klubb12[1], KretsId = (context.Krets.Where(p => (p.lid == krid5)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb13[0], kortnavn = klubb13[1], KretsId = (context.Krets.Where(p => (p.lid == krid6)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb14[0], kortnavn = klubb14[1], KretsId = (context.Krets.Where(p => (p.lid == krid6)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb15[0], kortnavn = klubb15[1], KretsId = (context.Krets.Where(p => (p.lid == krid6)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb16[0], kortnavn = klubb16[1], KretsId = (context.Krets.Where(p => (p.lid == krid7)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb17[0], kortnavn = klubb17[1], KretsId = (context.Krets.Where(p => (p.lid == krid7)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb18[0], kortnavn = klubb18[1], KretsId = (context.Krets.Where(p => (p.lid == krid7)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb19[0], kortnavn = klubb19[1], KretsId = (context.Krets.Where(p => (p.lid == krid8)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb20[0], kortnavn = klubb20[1], KretsId = (context.Krets.Where(p => (p.lid == krid8)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb21[0], kortnavn = klubb21[1], KretsId = (context.Krets.Where(p => (p.lid == krid8)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb22[0], kortnavn = klubb22[1], KretsId = (context.Krets.Where(p => (p.lid == krid9)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb23[0], kortnavn = klubb23[1], KretsId = (context.Krets.Where(p => (p.lid == krid9)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb24[0], kortnavn = klubb24[1], KretsId = (context.Krets.Where(p => (p.lid == krid10)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb25[0], kortnavn = klubb25[1], KretsId = (context.Krets.Where(p => (p.lid == krid11)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb26[0], kortnavn = klubb26[1], KretsId = (context.Krets.Where(p => (p.lid == krid11)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb27[0], kortnavn = klubb27[1], KretsId = (context.Krets.Where(p => (p.lid == krid12)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb28[0], kortnavn = klubb28[1], KretsId = (context.Krets.Where(p => (p.lid == krid12)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb29[0], kortnavn = klubb29[1], KretsId = (context.Krets.Where(p => (p.lid == krid13)).First()).Id });
					context.Klubb.Add(new Klubb { navn = klubb30[0], kortnavn = klubb30[1], KretsId = (context.Krets.Where(p => (p.lid == krid13)).First()).Id });

					// One SaveChanges writes all 30 clubs together, so a failed lookup above
					// leaves none of them stored, since the disposed context drops the pending
					// adds.
					context.SaveChanges();
				}
			} catch(Exception e) {
				sendErrorMsg("SyraDor.DefDbConfig:insertKlubb: " + e.ToString());
			}
		}

		/// <summary>
		/// Creates nrOfDeltakere participants, each with a random first name, last name and club.
		/// The indices start at -1 so the error message shows which picks had not yet happened when
		/// a failure occurred.
		/// </summary>
		private void insertDeltaker() {
			int navnInd1 = -1;
			int navnInd2 = -1;
			int klubbTmp = -1;
			try {
				// The seed is the millisecond part of the current time, 0 to 999, so two runs
				// started in the same millisecond produce the same names and clubs.
				var now = new DateTime();
                now = DateTime.Now;
                Random rnd = new Random(now.Millisecond);
				// If either file yields an empty list, rnd.Next(0) returns 0 and ElementAt(0)
				// throws, which is caught and logged with the indices.
				List<string> fNavn = CsvParse.parseFile("Fornavn.csv", true);
				List<string> eNavn = CsvParse.parseFile("Etternavn.csv", true);
				using (Ctx context = new Ctx()) {
					for (int ii = 0; ii < nrOfDeltakere; ii++) {
						// navnInd2 indexes the first-name list and navnInd1 the last-name list;
						// Next(n) returns 0 to n-1, so both stay in range for non-empty lists.
						navnInd2 = rnd.Next(fNavn.Count());
						navnInd1 = rnd.Next(eNavn.Count());
						klubbTmp = rnd.Next(klubber.Count());
						// The club is found by matching the chosen name against Klubb.navn, so it
						// relies on insertKlubb having stored exactly the names in klubber; when
						// two clubs share a name, First takes the first match, and a missing one
						// throws.
						context.Deltaker.Add(new Deltaker { fnavn = fNavn.ElementAt(navnInd2), enavn = eNavn.ElementAt(navnInd1), KlubbId = (context.Klubb.Where(p => (p.navn == klubber.ElementAt(klubbTmp)))).First().Id });
					}
					// All participants are written in one save, so any failure above leaves none
					// stored.
					context.SaveChanges();
				}
			} catch (Exception e) {
				// The log names each index with the field it chose, so fnavn shows navnInd2 and
				// enavn shows navnInd1.
				sendErrorMsg("SyraDor.DefDbConfig:insertDeltaker: " + e.ToString() + "\r\nfnavn: " + navnInd2.ToString() + "\r\nenavn: " + navnInd1.ToString() + "\r\nklubbTmp: " + klubbTmp.ToString());
			}
		}

		/// <summary>
		/// Stores an Arrangement first and saves it so that aobj.Id holds its stored key before the
		/// Stevne refers to it. The two saves are separate, so if the Stevne lookup or save fails,
		/// the Arrangement stays in the database without its Stevne.
		/// </summary>
		private void insertStevne1() {
			try {
				using (Ctx context = new Ctx()) {
					Arrangement aobj = new Arrangement();
					aobj.navn = stevne1;
					context.Arrangement.Add(aobj);
					context.SaveChanges();

					// The organising club is found by short name "Ap" and the venue by the name in
					// baneLok2; First throws if either is missing, and the catch logs it.
					context.Stevne.Add(new Stevne {
						stevnenr = "1610001",
						navn = stevne1,
						KlubbId = (context.Klubb.Where(p => p.kortnavn == "Ap")).First().Id,
						BaneLokId = (context.BaneLok.Where(p => p.navn == baneLok2)).First().Id,
						sted = "Flåklypa",
						stevneledere = "Ola Nordmann, Kari Eksempel",
						dommere = "Ola Nordmann, Kari Eksempel",
						jury = "Anne Testesen, Per Nordmann, Nils Prøvesen",
						mesterskapInfo = "DM-KM Aust-Agder",
						mestDm = true,
						mestKm = true,
						mestNm = false,
						mestrang = false,
						dato = date1,
						ArrangementId = aobj.Id
					});
					// Second save commits only the Stevne; the Arrangement was committed above.
					context.SaveChanges();
				}
			} catch (Exception e) {
				sendErrorMsg("SyraDor.DefDbConfig:insertStevne1: " + e.ToString());
			}
		}

		/// <summary>
		/// Same two-step pattern as insertStevne1, but the club is looked up by short name "ØPK",
		/// only mestNm is set, and maxpoengfelt and maxpoengfelt2 are given as 120 and 90.
		/// </summary>
		private void insertStevne2() {
			try {
				using (Ctx context = new Ctx()) {
					Arrangement aobj = new Arrangement();
					aobj.navn = stevne2;
					context.Arrangement.Add(aobj);
					context.SaveChanges();

					context.Stevne.Add(new Stevne {
						stevnenr = "1610002",
						navn = stevne2,
						KlubbId = (context.Klubb.Where(p => p.kortnavn == "ØPK")).First().Id,
						BaneLokId = (context.BaneLok.Where(p => p.navn == baneLok2)).First().Id, 
						sted = "Oppdal",
						stevneledere = "Ola Nordmann, Kari Eksempel",
						dommere = "Ola Nordmann, Kari Eksempel",
						jury = "Anne Testesen, Per Nordmann, Nils Prøvesen",
						mesterskapInfo = "Felt-NM 2020",
						mestDm = false,
						mestKm = false,
						mestNm = true,
						mestrang = false,
						maxpoengfelt = 120,
						maxpoengfelt2 = 90,
						dato = date2,
						ArrangementId = aobj.Id
					});
					context.SaveChanges();
				}
			} catch (Exception e) {
				sendErrorMsg("SyraDor.DefDbConfig:insertStevne2: " + e.ToString());
			}
		}

		/// <summary>
		/// Same pattern again, with the venue taken from baneLok1 instead of baneLok2, the DM and
		/// KM flags set, and both maxpoengfelt values given as 0.
		/// </summary>
		private void insertStevne3() {
			try {
				using (Ctx context = new Ctx()) {
					Arrangement aobj = new Arrangement();
					aobj.navn = stevne3;
					context.Arrangement.Add(aobj);
					context.SaveChanges();

					context.Stevne.Add(new Stevne {
						stevnenr = "1610003",
						navn = stevne3,
						KlubbId = (context.Klubb.Where(p => p.kortnavn == "Ap")).First().Id,
						BaneLokId = (context.BaneLok.Where(p => p.navn == baneLok1)).First().Id, 
						sted = "Flåklypa",
						stevneledere = "Ola Nordmann, Kari Eksempel",
						dommere = "Ola Nordmann, Kari Eksempel",
						jury = "Anne Testesen, Per Nordmann, Nils Prøvesen",
						mesterskapInfo = "DM-KM Aust-Agder",
						mestDm = true,
						mestKm = true,
						mestNm = false,
						mestrang = false,
						maxpoengfelt = 0,
						maxpoengfelt2 = 0,
						dato = date3,
						ArrangementId = aobj.Id
					});
					context.SaveChanges();
				}
			} catch (Exception e) {
				sendErrorMsg("SyraDor.DefDbConfig:insertStevne3: " + e.ToString());
			}
		}

		/// <summary>
		/// Same pattern, with club "Ap", venue baneLok2 and only the NM flag set.
		/// </summary>
		private void insertStevne4() {
			try {
				using (Ctx context = new Ctx()) {
					Arrangement aobj = new Arrangement();
					aobj.navn = stevne4;
					context.Arrangement.Add(aobj);
					context.SaveChanges();

					context.Stevne.Add(new Stevne {
						stevnenr = "1610004",
						navn = stevne4,
						KlubbId = (context.Klubb.Where(p => p.kortnavn == "Ap")).First().Id,
						BaneLokId = (context.BaneLok.Where(p => p.navn == baneLok2)).First().Id, 
						sted = "Flåklypa",
						stevneledere = "Ola Nordmann, Kari Eksempel",
						dommere = "Ola Nordmann, Kari Eksempel",
						jury = "Anne Testesen, Per Nordmann, Nils Prøvesen",
						mesterskapInfo = "NM Aust-Agder",
						mestDm = false,
						mestKm = false,
						mestNm = true,
						mestrang = false,
						maxpoengfelt = 0,
						maxpoengfelt2 = 0,
						dato = date4,
						ArrangementId = aobj.Id
					});
					context.SaveChanges();
				}
			} catch (Exception e) {
				sendErrorMsg("SyraDor.DefDbConfig:insertStevne4: " + e.ToString());
			}
		}

		/// <summary>
		/// Same pattern, but the Arrangement takes its name from naisArrangement rather than from
		/// stevne5, the stevnenr is 1610011, mesterskapInfo is empty and all four championship
		/// flags are false.
		/// </summary>
		private void insertStevne5() {
			try {
				using (Ctx context = new Ctx()) {
					Arrangement aobj = new Arrangement();
					aobj.navn = naisArrangement;
					context.Arrangement.Add(aobj);
					// Saved before the Stevne so that aobj.Id can be used as its ArrangementId.
					context.SaveChanges();

					context.Stevne.Add(new Stevne {
						stevnenr = "1610011",
						navn = stevne5,
						KlubbId = (context.Klubb.Where(p => p.kortnavn == "Ap")).First().Id,
						BaneLokId = (context.BaneLok.Where(p => p.navn == baneLok2)).First().Id, 
						sted = "Flåklypa",
						stevneledere = "Ola Nordmann, Kari Eksempel",
						dommere = "Ola Nordmann, Kari Eksempel",
						jury = "Anne Testesen, Per Nordmann, Nils Prøvesen",
						mesterskapInfo = string.Empty,
						mestDm = false,
						mestKm = false,
						mestNm = false,
						mestrang = false,
						maxpoengfelt = 0,
						maxpoengfelt2 = 0,
						dato = date5,
						ArrangementId = aobj.Id
					});
					// A failure here leaves the naisArrangement row stored without this Stevne.
					context.SaveChanges();
				}
			} catch (Exception e) {
				sendErrorMsg("SyraDor.DefDbConfig:insertStevne5: " + e.ToString());
			}
		}
	}
}
