using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using WelveVio;
using SyneTro;

namespace NorveRo
{
    /// <summary>
    /// Prize type "A: Premietabell". The table (Globals.FilePremieTabImport under AppPath) has one
    /// line per number of participants in a class, "antall;andel plass 1;andel plass 2;...", with
    /// the prize of each place in shares of the class's premieandel. The yearly prize report adds
    /// up the prizes of every stevne in a year per club and shooter.
    /// </summary>
    public class CalcPremie
    {
        public static event message sendError;

        static Dictionary<int, List<double>> premieFtDict;

        /// <summary>
        /// Reads the prize table into memory. Lines that do not start with a number (the header)
        /// are skipped. Returns false when the table cannot be read; prizes are then empty.
        /// </summary>
        public static bool instantiatePremieFtDict()
        {
            Dictionary<int, List<double>> dict = new Dictionary<int, List<double>>();
            try
            {
                CultureInfo nbNO = new CultureInfo("nb-NO");
                int antall;
                foreach (string line in File.ReadAllLines(Path.Combine(Globals.AppPath, Globals.FilePremieTabImport)))
                {
                    string[] cols = line.Split(';');
                    if (int.TryParse(cols[0], out antall))
                    {
                        dict[antall] = cols.Skip(1).Where(p => p.Trim().Length > 0).Select(p => double.Parse(p, nbNO)).ToList();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcPremie:instantiatePremieFtDict: " + ex.ToString());
                return false;
            }
            finally
            {
                premieFtDict = dict;
            }
        }

        /// <summary>
        /// Prize amounts for places 1..k of a class with rowCount participants, never more than
        /// rowCount. Above Globals.MaxPremieDeltPerKlasse the table's last line applies.
        /// </summary>
        public static List<int> getPremier(int rowCount, int premieAndel)
        {
            try
            {
                if (premieFtDict == null)
                {
                    instantiatePremieFtDict();
                }
                List<double> andeler;
                if (!premieFtDict.TryGetValue(Math.Min(rowCount, Globals.MaxPremieDeltPerKlasse), out andeler))
                {
                    return new List<int>();
                }
                return andeler.Select(p => (int)Math.Round(p * premieAndel, MidpointRounding.AwayFromZero)).ToList();
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcPremie:getPremier: " + ex.ToString());
                return new List<int>();
            }
        }

        /// <summary>
        /// Prizes of every stevne dated in year, for main exercises with prize type "A", worked out
        /// as the result lists do it: the owner-decided prize over the exercise, the table prize per
        /// class (NM: per championship class). A row's prize is premie plus bestemPremie, and only
        /// rows with a premie are reported.
        /// </summary>
        public ReportStructure.PrizeReportData calculatePrizeReport(SfpDbWcfProxy.SfpDbWcfProxy db, int year)
        {
            ReportStructure.PrizeReportData report = new ReportStructure.PrizeReportData();
            try
            {
                CalcCmn calc = new CalcCmn();
                foreach (Stevne stevne in db.getStevne().Where(p => p.dato.Year == year).OrderBy(p => p.dato))
                {
                    CalcPrizeReportView param = db.getCalcPrizeReportParams(stevne.Id, stevne.KlubbId, stevne.mestNm);
                    if (!string.IsNullOrEmpty(param.arrKlubbNavn))
                    {
                        report.arrNavn = param.arrKlubbNavn;
                    }
                    foreach (HovedOvelse hoOvelse in param.hovedOvelser)
                    {
                        PremieringStevne premieConf = param.premieConf.FirstOrDefault(p => p.HovedOvelseId == hoOvelse.Id);
                        if (premieConf == null || !premieConf.premietype.Equals("A"))
                        {
                            continue;
                        }
                        foreach (OvelseDef ov in param.ovelseDef.Where(p => p.HovedOvelseId == hoOvelse.Id))
                        {
                            List<ResultatViewRang> resultatIn = param.resultatAll.Where(p => p.ovelseDefId == ov.Id && p.klassepremiering).ToList();
                            calc.calculateBestemPrize(calc.sortRes(resultatIn, hoOvelse.RangeringId, false), premieConf.premiebestem);
                            foreach (var klasse in resultatIn.GroupBy(p => stevne.mestNm ? p.mKlasseId : p.klasseId))
                            {
                                if (stevne.mestNm)
                                    calc.calculatePrizeNm(klasse.ToList(), premieConf.premieandel, hoOvelse.RangeringId);
                                else
                                    calc.calculatePrize(calc.sortRes(klasse.ToList(), hoOvelse.RangeringId, false), premieConf.premieandel);
                            }
                            foreach (ResultatViewRang res in resultatIn.Where(p => p.premie > 0))
                            {
                                addPrize(report, param.klubber.FirstOrDefault(p => p.Id == res.klubbId), res, stevne);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sendErrorMsg("NorveRo.CalcPremie:calculatePrizeReport: " + ex.ToString());
            }
            return report;
        }

        private void addPrize(ReportStructure.PrizeReportData report, KlubbPerStevneView klubbView, ResultatViewRang res, Stevne stevne)
        {
            string klubbNavn = klubbView != null ? klubbView.navn : res.klubbNavn;
            ReportStructure.Klubb klubb = report.Klubber.FirstOrDefault(p => p.Navn == klubbNavn);
            if (klubb == null)
            {
                klubb = new ReportStructure.Klubb() { Navn = klubbNavn, Kontonr = klubbView?.kontonr ?? string.Empty, Epost = klubbView?.epost ?? string.Empty };
                report.Klubber.Add(klubb);
            }
            string navn = res.fnavn + " " + res.enavn;
            ReportStructure.Deltaker deltaker = klubb.Deltakere.FirstOrDefault(p => p.Navn == navn);
            if (deltaker == null)
            {
                deltaker = new ReportStructure.Deltaker() { Navn = navn };
                klubb.Deltakere.Add(deltaker);
            }
            deltaker.Resultater.Add(new ReportStructure.Resultat()
            {
                Dato = stevne.dato,
                NifId = stevne.nifId.ToString(),
                Sted = stevne.sted,
                Ovelse = res.ovelsenavn,
                Premie = res.premie + res.bestemPremie
            });
        }

        private static void sendErrorMsg(string s)
        {
            sendError?.Invoke(s);
        }
    }
}
