/*
 * Builds whole HTML pages from competition data: shoot-off cards, start cards, result cards, squad
 * lists, a club distribution list, prize reports and single result cards. Each public method reads
 * entities through the shared proxy and appends header, body tag, content blocks from CreateHtml
 * and closing tags to one StringBuilder. The same proxy object also goes to the CalcResult and
 * CalcPremie helpers, so all reads use one client. Errors go through the static sendError event,
 * which every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using WelveVio;
using NorveRo;
using SyneTro;
using SfpDbWcfProxy;
using NorveRo.Result;
using NorveRo.ReportStructure;
using Klubb = SyneTro.Klubb;
using Resultat = SyneTro.Resultat;

using NorveRo.IndividualResult;

namespace SfpView
{
    /// <summary>
    /// Builds complete HTML documents for the competition views from database data. Every public
    /// method catches all exceptions, reports them through sendError, and returns an empty string
    /// or null instead of throwing.
    /// </summary>
    public class SfpView
    {
        #region Attributes

        /// <summary>
        /// Used for every database read in this class, and passed to CalcResult, CalcPremie and the
        /// CreateHtml constructor.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        /// <summary>
        /// Produces every markup fragment. The pieces do not check each other, so each page stays
        /// well formed only if the open and close calls are made in matching order.
        /// </summary>
        private CreateHtml html;
        private CalcCmn calc;

        /// <summary>
        /// The events are static, so handlers attach to the class: a handler added once gets
        /// messages from every SfpView instance.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;

        #endregion // Attributtes

        #region Constructors

        /// <summary>
        /// The proxy is shared with CreateHtml so that both use the same connection.
        /// </summary>
        public SfpView(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
        {
            this.dbClient = dbClient;
            html = new CreateHtml(ref dbClient);
            calc = new CalcCmn();
        }

        #endregion // Constructors

        #region Methodes

        /// <summary>
        /// Shoot-off cards: one card block per class that has at least one result marked omskyting.
        /// The page break goes before every block except the first, so no blank leading page
        /// appears. If no class qualifies, the result is just an empty body.
        /// </summary>
        public string getOmskytingKort(int stevneId,
                                       bool fNameFirst,
                                       bool apen,
                                       bool km,
                                       bool dm,
                                       bool nm)
        {
            try
            {
                // A new CalcResult is made for each call and reads through the same proxy. Its
                // result is a tree of main exercise, exercise and class that the nested loops
                // below walk.
                CalcResult resView = new CalcResult(ref dbClient);
                StringBuilder strBdr = new StringBuilder();
                bool firstPage = true;
                Stevne stevne = dbClient.getStevneById(stevneId);
                Klubb klubb = dbClient.getKlubbById(stevne.KlubbId);

                // pelnetiaId replaces the competition name in the title whenever it is set.
                if (!String.IsNullOrEmpty(stevne.pelnetiaId))
                    strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.pelnetiaId, null));
                else strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.navn, null));
                // The body tag opened here is closed at the end of the try block. If anything in
                // between throws, no partial page is returned.
                strBdr.Append(html.getHtmlBodyTag());

                // The apen, km, dm and nm flags pass straight through to getResult. The four
                // trailing flags are fixed to false for this view.
                foreach (ResHovedOvelse res in resView.getResult(stevneId, apen, km, dm, nm, false, false, false, false))
                {
                    foreach (ResOvelseDef resOvelse in res.ovelseResultat)
                    {
                        foreach (ResKlasse resKlasse in resOvelse.klasseResultat)
                        {
                            // Where keeps the results in their original order within the class.
                            // ToList takes one snapshot, used both for the count and for the card
                            // builder.
                            var omskytListe = resKlasse.resultat.Where(p => p.omskyting).ToList();
                            if (omskytListe.Count > 0)
                            {
                                // Example: class A has two shoot-off results, B has none and C has
                                // one. A is written with no break, B is skipped, and C gets a
                                // break before its block.
                                if (!firstPage)
                                {
                                    strBdr.Append(html.getHtmlPageBreak());
                                }
                                // The page limit from Globals is passed along with the exercise
                                // and class names. One call writes all shoot-off results for the
                                // class.
                                strBdr.Append(html.getOmskytingKort(omskytListe, fNameFirst, Globals.MaxAntOmskytingPage,
                                                                    resOvelse.navn, resKlasse.navn));
                                // The flag is cleared only after a block is actually written, so
                                // skipped classes before the first one do not use up the no-break
                                // slot.
                                firstPage = false;
                            }
                        }
                    }
                }

                // The closing tags mirror the opening ones: body end first, then the html end.
                strBdr.Append(html.getHtmlBodyTagEnd());
                strBdr.Append(html.getHtmlTagEnd());
                return strBdr.ToString();
            }
            catch (Exception ex)
            {
                // The prefix names the class and method so the handler can tell which view failed.
                sendErrorMsg("SfpView.SfpView:getOmskytingKort: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Start cards. When antStartLag &gt; 1, up to that many squads of the same arrangement are
        /// printed, starting at startLagId's number and going in ascending number order. Fewer are
        /// printed if the list runs out.
        /// </summary>
        public string getStartKort(int stevneId,
                                   int startLagId,
                                   bool fNameFirst,
                                   int serier,
                                   int antStartLag)
        {
            try
            {
                Stevne stevne = dbClient.getStevneById(stevneId);
                Klubb klubb = dbClient.getKlubbById(stevne.KlubbId);
                // The chosen squad is fetched even in multi-squad mode. It supplies the header's
                // number, time and leader, and the starting number for the range filter.
                StartLag startLag = dbClient.getStartLagById(startLagId);

                StringBuilder strBdr = new StringBuilder();
                // A null or empty stplassleder is left out of the header.
                if (String.IsNullOrEmpty(startLag.stplassleder))
                {
                    // Header format: club, competition label, then squad number and 24-hour time,
                    // for example "X - N: 5 - 09:30", with " - leader" added in the else branch.
                    if (!String.IsNullOrEmpty(stevne.pelnetiaId))
                        strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.pelnetiaId + ": " + startLag.nr + " - " +
                                                         startLag.dato.ToString("HH:mm"), null));
                    else strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.navn + ": " + startLag.nr + " - " +
                                                          startLag.dato.ToString("HH:mm"), null));
                }
                else
                {
                    if (!String.IsNullOrEmpty(stevne.pelnetiaId))
                        strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.pelnetiaId + ": " + startLag.nr + " - " +
                                                         startLag.dato.ToString("HH:mm") + " - " +
                                                         startLag.stplassleder, null));
                    else strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.navn + ": " + startLag.nr + " - " +
                                                          startLag.dato.ToString("HH:mm") + " - " +
                                                          startLag.stplassleder, null));
                }
                strBdr.Append(html.getHtmlBodyTag());

                // An antStartLag of 0, 1 or below takes the else branch and prints only the given
                // squad.
                if (antStartLag > 1)
                {
                    // Squads are filtered by number, not by Id, so the starting squad itself is
                    // included. For example, nr 3 with antStartLag 2 prints squads 3 and 4.
                    foreach (var regCard in dbClient
                                           .getStartLagByArrId(stevne.ArrangementId)
                                           .Where(p => p.nr >= startLag.nr)
                                           .OrderBy(p => p.nr)
                                           .Take(antStartLag))
                    {
                        // One database call is made for each squad in the range, so printing n
                        // squads costs n row queries.
                        List<ResultatViewStartKort> resViewStKortList = dbClient.getResultatViewStartKortByStartLag(regCard.Id);
                        // The card time comes from ToShortTimeString, which follows the current
                        // culture, while the header uses the fixed "HH:mm" format.
                        strBdr.Append(html.getStartKort(resViewStKortList, fNameFirst, serier, regCard.nr, regCard.dato.ToShortTimeString()));
                    }
                }
                else
                {
                    // Single-squad mode queries by startLagId directly. The header and card then
                    // refer to the same squad.
                    List<ResultatViewStartKort> resViewStKortList = dbClient.getResultatViewStartKortByStartLag(startLagId);
                    strBdr.Append(html.getStartKort(resViewStKortList, fNameFirst, serier, startLag.nr,
                                                                                     startLag.dato.ToShortTimeString()));
                }

                strBdr.Append(html.getHtmlBodyTagEnd());
                strBdr.Append(html.getHtmlTagEnd());
                return strBdr.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:getStartKort: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Result cards for one squad inside one outer table. The header is built the same way as
        /// in getStartKort.
        /// </summary>
        public string getResultatKort(int stevneId, int startLagId, bool fNameFirst, int serier)
        {
            try
            {

                Stevne stevne = dbClient.getStevneById(stevneId);
                Klubb klubb = dbClient.getKlubbById(stevne.KlubbId);
                // If the squad has no rows, the outer table below is still written, just with
                // whatever getResultatKort produces for an empty list.
                StartLag startLag = dbClient.getStartLagById(startLagId);

                StringBuilder strBdr = new StringBuilder();
                if (String.IsNullOrEmpty(startLag.stplassleder))
                {
                    if (!String.IsNullOrEmpty(stevne.pelnetiaId))
                        strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.pelnetiaId + ": " + startLag.nr + " - " +
                                                         startLag.dato.ToString("HH:mm"), null));
                    else strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.navn + ": " + startLag.nr + " - " +
                                                          startLag.dato.ToString("HH:mm"), null));
                }
                else
                {
                    if (!String.IsNullOrEmpty(stevne.pelnetiaId))
                        strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.pelnetiaId + ": " + startLag.nr + " - " +
                                                         startLag.dato.ToString("HH:mm") + " - " +
                                                         startLag.stplassleder, null));
                    else strBdr.Append(html.getHtmlHeader(klubb.navn + " - " + stevne.navn + ": " + startLag.nr + " - " +
                                                          startLag.dato.ToString("HH:mm") + " - " +
                                                          startLag.stplassleder, null));
                }

                strBdr.Append(html.getHtmlBodyTag());

                // All result cards go into one table that is opened here and closed right after.
                // getStartKort instead appends its cards directly into the body.
                strBdr.Append(html.getHtmlTableTag("resultcardOuter"));
                // Unlike getStartKort, there is no multi-squad option here: only startLagId's rows
                // are used.
                strBdr.Append(html.getResultatKort(dbClient.getResultatViewStartKortByStartLag(startLagId), fNameFirst));
                strBdr.Append(html.getHtmlTableTagEnd());
                strBdr.Append(html.getHtmlBodyTagEnd());

                strBdr.Append(html.getHtmlTagEnd());
                return strBdr.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:getResultatKort: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Squad list. sortByName puts all shooters in one name-sorted list and ignores all and
        /// startLagId. Otherwise it shows one section per squad, or only the chosen squad.
        /// </summary>
        public string getStartLag(int stevneId,
                                  int arrId,
                                  int startLagId,
                                  bool all,
                                  bool stevneHeader,
                                  bool fNameFirst,
                                  bool sortByName,
                                  bool incomplete,
                                  string logoPath)
        {
            try
            {
                // One call returns the competition, the arranging club, the squad list and every
                // shooter row. incomplete and fNameFirst are passed to that call, so the rows
                // arrive already filtered and named.
                CalcStartLagView calcStLagView = dbClient.getCalcStartLagParams(stevneId, incomplete, fNameFirst);
                StringBuilder strBdr = new StringBuilder();
                List<ResultatViewStartLag> resViewStStartLagList = new List<ResultatViewStartLag>();

                // The header order here is competition then club, the reverse of the card views,
                // which put the club first.
                if (!String.IsNullOrEmpty(calcStLagView.stevne.pelnetiaId))
                {
                    strBdr.Append(html.getHtmlHeader(calcStLagView.stevne.pelnetiaId + " - " + calcStLagView.arrKlubb.navn, null));
                }
                else
                {
                    strBdr.Append(html.getHtmlHeader(calcStLagView.stevne.navn + " - " + calcStLagView.arrKlubb.navn, null));
                }
                strBdr.Append(html.getHtmlBodyTag());
                // The page intro gets the club, the competition, the stevneHeader flag and the
                // logo path. The same call is used for every layout below.
                strBdr.Append(html.getHtmlBody(string.Empty, calcStLagView.arrKlubb, calcStLagView.stevne, stevneHeader, -1, -1, logoPath));

                if (sortByName)
                {
                    strBdr.Append(html.getHtmlStartLagByNameHeader(WelveVio.Globals.HtmlTopHeaderColor));
                    // Name mode uses the full row list in one call, so squad sections and
                    // empty-squad checks do not apply.
                    strBdr.Append(html.getStartLagContByName(calcStLagView.resViewStartLagList, fNameFirst, stevneId));
                    strBdr.Append(html.getHtmlEmptyLine(12));
                }
                else
                {
                    if (all)
                    {
                        // Squads are printed in the order startLagList arrives from the server; no
                        // sorting is done here.
                        foreach (StartLag startLag in calcStLagView.startLagList)
                        {
                            // The full row list is filtered once per squad, so the work grows with
                            // squads times rows.
                            List<ResultatViewStartLag> resViewStartLagList = calcStLagView.resViewStartLagList.Where(
                                              p => p.startLagId == startLag.Id).ToList();
                            // Label example: squad 3 gives "3 :: date time", with date and time
                            // formatted by the current culture, and then " (leader)" if a leader
                            // is set.
                            String s = startLag.nr.ToString() + " :: " + startLag.dato.ToShortDateString() + " " +
                                        startLag.dato.ToShortTimeString();
                            if (!String.IsNullOrEmpty(startLag.stplassleder))
                            {
                                s += " (" + startLag.stplassleder + ")";
                            }
                            // Squads with no shooters get no header and no section.
                            if (resViewStartLagList.Count > 0)
                            {
                                strBdr.Append(html.getHtmlHeaderInfoLine(s, 12,
                                                                         WelveVio.Globals.HtmlTopHeaderColor));
                                strBdr.Append(html.getHtmlStartLagHeader());
                                strBdr.Append(html.getStartLagCont(resViewStartLagList, fNameFirst));
                                strBdr.Append(html.getHtmlEmptyLine(12));
                            }
                        }
                    }
                    else
                    {
                        // First throws if startLagId is not among the competition's squads, and an
                        // empty string is returned.
                        StartLag startLag = calcStLagView.startLagList.First(p => p.Id == startLagId);

                        // Same filtering and label logic as the loop above, applied to the single
                        // chosen squad.
                        List<ResultatViewStartLag> resViewStartLagList = calcStLagView.resViewStartLagList.Where(
                                          p => p.startLagId == startLag.Id).ToList();
                        String s = startLag.nr.ToString() + " :: " + startLag.dato.ToShortDateString() + " " +
                                    startLag.dato.ToShortTimeString();
                        if (!String.IsNullOrEmpty(startLag.stplassleder))
                        {
                            s += " (" + startLag.stplassleder + ")";
                        }
                        if (resViewStartLagList.Count > 0)
                        {
                            strBdr.Append(html.getHtmlHeaderInfoLine(s, 12, WelveVio.Globals.HtmlTopHeaderColor));
                            strBdr.Append(html.getHtmlStartLagHeader());
                            strBdr.Append(html.getStartLagCont(resViewStartLagList, fNameFirst));
                            strBdr.Append(html.getHtmlEmptyLine(12));
                        }
                    }
                }

                // A closing table tag is appended even though no opening tag is added in this
                // method.
                strBdr.Append(html.getHtmlTableTagEnd());
                // The footer is added after the content blocks and before the body closes, in
                // every layout.
                strBdr.Append(html.getHtmlFooter(true));
                strBdr.Append(html.getHtmlBodyTagEnd());
                strBdr.Append(html.getHtmlTagEnd());

                return strBdr.ToString();
            }
            catch (Exception ex)
            {
                // The message names getResults, not this method.
                sendErrorMsg("SfpView.SfpView:getResults: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Club distribution list grouped by district. District and club addresses are collected
        /// into one mailto link at the end. Entries with an empty address are skipped, but
        /// duplicates are kept.
        /// </summary>
        public string getKlubberPerStevne(int stevneId)
        {
            try
            {
                // rowSpace is passed to every info line and empty line, so the whole list uses one
                // setting.
                int rowSpace = 4;
                Stevne stevne = dbClient.getStevneById(stevneId);
                Klubb klubb = dbClient.getKlubbById(stevne.KlubbId);
                List<KlubbPerStevneView> klubbStevneList = dbClient.getKlubbStevneView(stevneId);
                // All districts are loaded once and matched in memory for each group below.
                List<Krets> kretsList = dbClient.getKrets();
                StringBuilder strBdr = new StringBuilder();
                // innkall is the page title line, email is the text handed to each row and the
                // mailto link, and mailList collects recipient addresses.
                string innkall = string.Empty;
                string email = string.Empty;
                List<string> mailList = new List<string>();

                if (!string.IsNullOrEmpty(stevne.pelnetiaId))
                {
                    strBdr.AppendLine(html.getHtmlHeader(stevne.pelnetiaId + " - " + klubb.navn, null));
                    // Example: pelnetiaId P1 and name N give the title "P1 :: N:
                    // Distribusjonsliste" and the text "Resultater fra P1 :: " followed by
                    // mesterskapInfo.
                    innkall = stevne.pelnetiaId + " :: " + stevne.navn + ": Distribusjonsliste";
                    email = "Resultater fra " + stevne.pelnetiaId + " :: " + stevne.mesterskapInfo;
                }
                else
                {
                    strBdr.AppendLine(html.getHtmlHeader(stevne.navn + " - " + klubb.navn, null));
                    innkall = stevne.navn + ": Distribusjonsliste";
                    email = "Resultater fra " + stevne.mesterskapInfo;
                }

                strBdr.AppendLine(html.getHtmlBodyTag());
                strBdr.Append(html.getHtmlTableTag(string.Empty));
                strBdr.AppendLine(html.getHtmlInfoLine(innkall, rowSpace, "h3"));

                // GroupBy keeps first-appearance order, so sorting by district name first makes
                // the groups come out alphabetically. Clubs are grouped by name, not by district
                // Id.
                foreach (var klubbList in klubbStevneList.OrderBy(p => p.kretsNavn).GroupBy(p => p.kretsNavn))
                {
                    // The district is looked up from the first club in the group. This assumes
                    // every club in a kretsNavn group shares one kretsId, and First throws if the
                    // district is not found.
                    Krets krets = kretsList.First(p => p.Id == klubbList.First().kretsId);
                    // A null epost makes Equals throw, and the whole page then ends with an empty
                    // string.
                    if (!krets.epost.Equals(string.Empty))
                    {
                        // The district address is added before its clubs' addresses, so mailList
                        // follows page order: district, its clubs, then the next district.
                        mailList.Add(krets.epost);
                    }
                    strBdr.AppendLine(html.getStevneHeader(WelveVio.Globals.HtmlTopHeaderColor));
                    strBdr.AppendLine(html.getKretsStevne(krets, WelveVio.Globals.HtmlHeaderColor, email));

                    foreach (var klubbEntry in klubbList.OrderBy(p => p.navn))
                    {
                        // Each club row gets the same email text as the district row above it.
                        strBdr.AppendLine(html.getKlubbStevne(klubbEntry, email));
                        // Like the district check, a null club epost throws here and the page is
                        // dropped.
                        if (!klubbEntry.epost.Equals(string.Empty))
                        {
                            mailList.Add(klubbEntry.epost);
                        }
                    }
                    strBdr.AppendLine(html.getHtmlEmptyLine(rowSpace));
                }
                // The mailto link is built from every collected address and placed last, after all
                // district groups.
                strBdr.AppendLine(html.getHtmlInfoLine(html.getHtmlMailToTag(mailList, email, "Send E-post til alle i listen"), rowSpace, "h4", false));
                strBdr.AppendLine(html.getHtmlTableTagEnd());
                strBdr.AppendLine(html.getHtmlFooter(true));
                strBdr.AppendLine(html.getHtmlBodyTagEnd());
                // This method uses AppendLine throughout, so its output has line breaks between
                // fragments, unlike the card views.
                strBdr.AppendLine(html.getHtmlTagEnd());
                return strBdr.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:getKlubberPerStevne: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Calculates the prize data for the year, then hands it to the overload below. Returns
        /// null on failure.
        /// </summary>
        public List<KlubbPrizeReport> createPrizeReportAllKlubbs(int year)
        {
            try
            {
                CalcPremie calcPremie = new CalcPremie();
                // An exception from calculatePrizeReport is caught here. A failure inside the
                // overload is already reported there and comes back as null, so it is not reported
                // twice.
                return createPrizeReportAllKlubbs(year, calcPremie.calculatePrizeReport(dbClient, year));
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:createPrizeReportAllKlubbs: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// This overload lets a caller compute PrizeReportData once and pass it to both this method
        /// and createPrizeReport.
        /// </summary>
        public List<KlubbPrizeReport> createPrizeReportAllKlubbs(int year, PrizeReportData report)
        {
            try
            {
                return html.getHtmlPrizeReportAllKlubbs(year, report);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:createPrizeReportAllKlubbs: " + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same as the list version but returns one HTML report; returns an empty string on
        /// failure.
        /// </summary>
        public string createPrizeReport(int year)
        {
            try
            {
                CalcPremie calcPremie = new CalcPremie();
                // The flow matches createPrizeReportAllKlubbs: the calculation is caught here and
                // rendering failures are caught in the overload.
                return createPrizeReport(year, calcPremie.calculatePrizeReport(dbClient, year));
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:createPrizeReport: " + ex.ToString());
                return string.Empty;
            }
        }

        public string createPrizeReport(int year, PrizeReportData report)
        {
            try
            {
                // The same PrizeReportData shape feeds both the single report and the per-club
                // list.
                return html.getHtmlPrizeReport(year, report);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:createPrizeReport: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses only the first entry of resInfoList; an empty list throws and gives an empty
        /// string.
        /// </summary>
        public string createIndResult(int resId, bool stevneHeader, bool exclTargets, bool fNameFirst, string logoPath)
        {
            try
            {
                // One call supplies the competition, the arranging club, the view rows and both
                // counts for the result.
                CalcIndResView calcIndResView = dbClient.getCalcIndResParamsByResId(resId);
                // deltCount and startCount pass through unchanged to the card.
                return createIndResult(resId, stevneHeader, calcIndResView.stevne, calcIndResView.arrKlubb,
                                       calcIndResView.resInfoList.First(), calcIndResView.deltCount, calcIndResView.startCount,
                                       exclTargets, fNameFirst, logoPath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:createIndResult: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// This overload does the work when the caller already holds the competition, club and view
        /// row. It still reads the result and exercise definition by Id.
        /// </summary>
        public string createIndResult(int resId, bool stevneHeader, Stevne stevne, Klubb klubb, ResultatViewStartLag resInfo,
                                      int deltCount, int startCount, bool exclTargets, bool fNameFirst, string logoPath)
        {
            try
            {
                ResultConv resConv = new ResultConv();
                Resultat result = dbClient.getResultatById(resId);
                OvelseDef ovelseDef = dbClient.getOvelseDefById(result.OvelseDefId);
                // ResultConv merges the stored result, the view row and the exercise definition
                // into the Result model that the HTML builder takes.
                Result res = resConv.convertResult(result, resInfo, ovelseDef, fNameFirst);
                // Target images are created only for results with mlIsMl set, before the HTML is
                // built, which may refer to them.
                if (result.mlIsMl)
                {
                    TargetImage createTrgtImg = new TargetImage();
                    // The images are made from the stored result, not from the converted model.
                    createTrgtImg.createTargetImages(result);
                }
                // exclTargets and logoPath only affect the HTML. Images are still created when
                // exclTargets is set.
                return html.getHtmlResultatKort(res, stevneHeader, klubb, stevne, deltCount, startCount, exclTargets, logoPath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.SfpView:createIndResult: " + ex.ToString());
                return string.Empty;
            }
        }
        #endregion // Methods

        #region Send message

        private void sendInfoMsg(string s)
        {
            try
            {
                // A handler that is added or removed by another thread between this check and the
                // call could still lead to a null call.
                if (sendInfo != null)
                {
                    sendInfo(s);
                }
            }
            catch (Exception ex)
            {
                // This calls sendError without a null check, so it throws again when no handler is
                // attached.
                sendError("SfpView.SfpView:sendInfoMsg: " + ex.ToString());
            }
        }

        /// <summary>
        /// Every public method's catch block ends here. When no handler is attached, the message is
        /// dropped silently.
        /// </summary>
        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                {
                    sendError(s);
                }
            }
            catch (Exception ex)
            {
                // If a handler throws, the handler is called again with text that wraps the first
                // exception.
                sendError("SfpView.SfpView:sendErrorMsg: " + ex.ToString());
            }
        }

        #endregion // Send message
    }
}
