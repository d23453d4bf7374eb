/*
 * Builds the HTML the views show or print as plain strings, from data it fetches through the
 * database proxy or is given by the caller. A whole page is put together in a fixed order:
 * getHtmlHeader writes the head and the CSS classes the pieces use, then the body tag, then
 * getHtmlBody, which opens a table, then the row pieces, then the table end, the footer, the body
 * end and the html end. Row pieces write only tr elements, so a caller joining pieces itself must
 * keep a table open around them. Text from the data passes through enc before it reaches the
 * markup. Public methods that catch exceptions report them through the static sendError event and
 * return an empty result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using WelveVio;
using NorveRo;
using SyneTro;
using NorveRo.Result;
using PrizeReportData = NorveRo.ReportStructure.PrizeReportData;
using KlubbPrizeReport = NorveRo.ReportStructure.KlubbPrizeReport;

namespace SfpView
{
    /// <summary>
    /// Writes the HTML of the views: whole pages (result lists, start lists, prize reports, result
    /// card) and the pieces SfpView puts together. The line pieces are table rows, inside the table
    /// that getHtmlBody or getHtmlTableTag opens; their int argument is the row's column span.
    /// Every method reports errors through sendError and returns an empty string.
    /// </summary>
    public class CreateHtml
    {
        /// <summary>
        /// Proxy used for start lists, the class register and arrangement names; getResults also
        /// hands it to CalcResult by ref.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        /// <summary>
        /// Compares ignoring case (the true argument) under Norwegian culture rules; every name
        /// ordering here uses it.
        /// </summary>
        private StringComparer strCompareNo = StringComparer.Create(new CultureInfo("nb-NO"), true);

        public static event message sendInfo;
        /// <summary>
        /// The event is static, so a handler attached once gets the errors of every CreateHtml
        /// instance.
        /// </summary>
        public static event message sendError;

        /// <summary>
        /// Only the proxy's value is stored, so assigning a new proxy to the caller's variable
        /// later does not change this field.
        /// </summary>
        public CreateHtml(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
        {
            this.dbClient = dbClient;
        }

        #region Page parts

        /// <summary>
        /// Writes the doctype, the opening html tag and the whole head, but not the body tag. The
        /// CSS classes it defines are the ones the row pieces refer to: n for right-aligned
        /// numbers, top and head for header rows, lagdelt for team member rows, card and box for
        /// cards.
        /// </summary>
        public string getHtmlHeader(string title, string extra)
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("<!DOCTYPE html>");
            s.AppendLine("<html lang=\"no\">");
            s.AppendLine("<head>");
            s.AppendLine("<meta charset=\"utf-8\">");
            s.AppendLine("<title>" + enc(title) + "</title>");
            s.AppendLine("<style>");
            s.AppendLine("body{font-family:Arial,Helvetica,sans-serif;font-size:10pt;margin:4px 8px}");
            s.AppendLine("table{border-collapse:collapse;width:100%;margin-bottom:4px}");
            s.AppendLine("th,td{padding:2px 4px;text-align:left;vertical-align:top}");
            s.AppendLine("td.n,th.n{text-align:right}");
            // Top rows get white text on Globals.HtmlTopHeaderColor, the same colour most pieces
            // pass to getHtmlHeaderInfoLine.
            s.AppendLine("tr.top th,tr.top td{background-color:" + Globals.HtmlTopHeaderColor + ";color:#FFFFFF}");
            s.AppendLine("tr.head th,tr.head td{background-color:" + Globals.HtmlHeaderColor + "}");
            s.AppendLine("tr.lagdelt td{font-size:8pt;color:#555555}");
            s.AppendLine(".info{color:" + Globals.HtmlInfoLineColor + "}");
            s.AppendLine(".pagebreak{page-break-before:always}");
            // Each kort div that directly follows another starts a printed page, so every squad of
            // start cards after the first begins on a new page.
            s.AppendLine(".kort+.kort{page-break-before:always}");
            s.AppendLine("table.card{border:1px solid #000000;margin-bottom:8px}");
            s.AppendLine("table.card td.box{border:1px solid #000000;height:22px;min-width:36px}");
            s.AppendLine("table.resultcardOuter td{border-bottom:1px solid #999999}");
            s.AppendLine("img.logo{height:" + Globals.LogoImgHeight + "px;width:" + Globals.LogoImgWidth + "px}");
            // Target images are shown at half the Megalink image size, using integer division: a
            // width of 301 gives 150.
            s.AppendLine("img.target{height:" + Globals.MlImgHeight / 2 + "px;width:" + Globals.MlImgWidth / 2 + "px;margin:2px}");
            s.AppendLine("img.profil{max-height:" + Globals.LogoImgHeight + "px;margin:2px}");
            s.AppendLine(".footer{font-size:7pt;color:#888888}");
            s.AppendLine("</style>");
            // A null or empty extra is left out; getScrollScript returns null when the page does
            // not scroll.
            if (!string.IsNullOrEmpty(extra))
            {
                // Written as it is, without encoding, because it holds a script element.
                s.AppendLine(extra);
            }
            s.AppendLine("</head>");
            return s.ToString();
        }

        public string getHtmlBodyTag() { return "<body>\n"; }

        public string getHtmlBodyTagEnd() { return "</body>\n"; }

        public string getHtmlTagEnd() { return "</html>\n"; }

        /// <summary>
        /// The break only takes effect when printing, through page-break-before.
        /// </summary>
        public string getHtmlPageBreak() { return "<div class=\"pagebreak\"></div>\n"; }

        public string getHtmlTableTag(string cssClass)
        {
            // An empty class gives a bare table tag, which is what getHtmlBody uses.
            return string.IsNullOrEmpty(cssClass) ? "<table>\n" : "<table class=\"" + enc(cssClass) + "\">\n";
        }

        public string getHtmlTableTagEnd() { return "</table>\n"; }

        /// <summary>
        /// Logo, optional stevne information (with participant and start counts when not -1) and
        /// title, then opens the table the following rows go into.
        /// </summary>
        public string getHtmlBody(string title, Klubb klubb, Stevne stevne, bool header, int deltCount, int startCount, string logoPath)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                s.Append(getLogo(logoPath));
                if (header && stevne != null)
                {
                    // The heading starts with pelnetiaId when there is one: pelnetiaId "123" and
                    // navn "N" give "123 - N".
                    s.AppendLine("<h2>" + enc(string.IsNullOrEmpty(stevne.pelnetiaId) ? stevne.navn : stevne.pelnetiaId + " - " + stevne.navn) + "</h2>");
                    s.AppendLine("<table style=\"width:auto\">");
                    // klubb may be null; infoRow drops any row whose value is null or empty, so
                    // the Arrangør row is simply missing.
                    s.Append(infoRow("Arrangør", klubb?.navn));
                    s.Append(infoRow("Dato", stevne.dato.ToString("dd.MM.yyyy")));
                    s.Append(infoRow("Sted", stevne.sted));
                    s.Append(infoRow("Mesterskap", stevne.mesterskapInfo));
                    s.Append(infoRow("Stevneledere", stevne.stevneledere));
                    s.Append(infoRow("Dommere", stevne.dommere));
                    s.Append(infoRow("Jury", stevne.jury));
                    // A count of -1 leaves its row out; the start list and the result lists pass
                    // -1 for both counts.
                    if (deltCount >= 0)
                        s.Append(infoRow("Antall deltakere", deltCount.ToString()));
                    if (startCount >= 0)
                        s.Append(infoRow("Antall starter", startCount.ToString()));
                    s.AppendLine("</table>");
                }
                if (!string.IsNullOrEmpty(title))
                {
                    s.AppendLine("<h3>" + enc(title) + "</h3>");
                }
                // Opens the table that the row pieces go into; the caller must close it with
                // getHtmlTableTagEnd.
                s.Append(getHtmlTableTag(string.Empty));
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getHtmlBody: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// colSpan should equal the number of columns in the open table so the blank row runs
        /// across the whole width.
        /// </summary>
        public string getHtmlEmptyLine(int colSpan)
        {
            return "<tr><td colspan=\"" + colSpan + "\">&nbsp;</td></tr>\n";
        }

        /// <summary>
        /// color goes into the style attribute as given, so it must already be a CSS colour, such
        /// as the Globals colours.
        /// </summary>
        public string getHtmlHeaderInfoLine(string text, int colSpan, string color)
        {
            return "<tr><td colspan=\"" + colSpan + "\" style=\"background-color:" + color + ";color:#FFFFFF;font-weight:bold\">" + enc(text) + "</td></tr>\n";
        }

        public string getHtmlInfoLine(string text, int colSpan, string tag)
        {
            return getHtmlInfoLine(text, colSpan, tag, true);
        }

        /// <summary>encode false writes text as it is (it holds markup, such as a mailto link).</summary>
        public string getHtmlInfoLine(string text, int colSpan, string tag, bool encode)
        {
            // tag names the element that wraps the text: "b" gives a bold cell. It is written as
            // given and is not encoded.
            return "<tr><td colspan=\"" + colSpan + "\"><" + tag + ">" + (encode ? enc(text) : text) + "</" + tag + "></td></tr>\n";
        }

        public string getHtmlFooter(bool showDate)
        {
            // With showDate the footer adds the local time at the moment of writing, as dd.MM.yyyy
            // HH:mm.
            return "<p class=\"footer\">" + enc(Globals.AppTitle) + (showDate ? " - Utskrevet " + DateTime.Now.ToString("dd.MM.yyyy HH:mm") : string.Empty) + "</p>\n";
        }

        #endregion

        #region Cards

        /// <summary>Shoot-off card of one class, perPage shooters to a page.</summary>
        public string getOmskytingKort(List<ResultatViewRang> resultat, bool fNameFirst, int perPage, string ovelse, string klasse)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                // count drives the paging: with perPage 10, rows 0, 10 and 20 each start a new
                // table. Before every table but the first, the previous one is closed and a page
                // break is added. A perPage of 0 makes the modulo throw, which ends up in the
                // catch.
                int count = 0;
                foreach (ResultatViewRang r in resultat)
                {
                    if (count % perPage == 0)
                    {
                        if (count > 0)
                        {
                            s.Append(getHtmlTableTagEnd());
                            s.Append(getHtmlPageBreak());
                        }
                        s.AppendLine("<h3>Omskyting: " + enc(ovelse) + " - " + enc(klasse) + "</h3>");
                        s.AppendLine("<table class=\"card\">");
                        s.AppendLine("<tr class=\"top\"><th>Plass</th><th>Navn</th><th>Klubb</th><th class=\"n\">Sum</th><th class=\"n\">Innertreff</th><th>Omskyting</th><th>Sum omskyting</th></tr>");
                    }
                    // The last two box cells stay empty, so the shoot-off result and its sum can
                    // be written in by hand.
                    s.AppendLine("<tr><td>" + enc(r.plassering) + "</td><td>" + enc(name(r.fnavn, r.enavn, fNameFirst)) + "</td><td>" + enc(r.klubbNavn) + "</td><td class=\"n\">" + r.totsum +
                        "</td><td class=\"n\">" + r.totinnertreff + "</td><td class=\"box\"></td><td class=\"box\"></td></tr>");
                    count++;
                }
                // Closes the table only if one was opened; an empty list gives an empty string.
                if (count > 0)
                {
                    s.Append(getHtmlTableTagEnd());
                }
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getOmskytingKort: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Start cards of one squad, one card per shooter with serier empty series boxes; a squad
        /// starts on a new page, and Globals.MaxDeltPageStartLag cards fill a page.
        /// </summary>
        public string getStartKort(List<ResultatViewStartKort> kortList, bool fNameFirst, int serier, int nr, string time)
        {
            try
            {
                // The whole squad goes into one kort div, so the .kort+.kort rule in getHtmlHeader
                // puts each squad after the first on a new page.
                StringBuilder s = new StringBuilder("<div class=\"kort\">\n");
                int count = 0;
                // Cards are written in target order.
                foreach (ResultatViewStartKort k in kortList.OrderBy(p => p.standplass))
                {
                    // Breaks come before every card that starts a new group of
                    // MaxDeltPageStartLag: with 4 to a page, before the 5th and the 9th.
                    if (count > 0 && count % Globals.MaxDeltPageStartLag == 0)
                    {
                        s.Append(getHtmlPageBreak());
                    }
                    s.AppendLine("<table class=\"card\">");
                    // serier + 1 spans the series columns plus the Sum column.
                    s.AppendLine("<tr class=\"top\"><td colspan=\"" + (serier + 1) + "\">Startkort - Lag " + nr + " - " + enc(time) + " - Skive " + k.standplass +
                        (string.IsNullOrEmpty(k.stevnenr) ? string.Empty : " - Stevnenr " + enc(k.stevnenr)) + "</td></tr>");
                    s.AppendLine("<tr><td colspan=\"" + (serier + 1) + "\"><b>" + enc(name(k.fnavn, k.enavn, fNameFirst)) + "</b>, " + enc(k.klubbNavn) + " - " + enc(k.ovelseNavn) +
                        " - Klasse " + enc(k.klasse) + mKlasser(k.mKlasse1, k.mKlasse2) + skiver(k.skivenrFra, k.skivenrTil) + "</td></tr>");
                    s.Append("<tr class=\"head\">");
                    for (int i = 1; i <= serier; i++)
                        s.Append("<td>Serie " + i + "</td>");
                    s.AppendLine("<td>Sum</td></tr>");
                    s.Append("<tr>");
                    // Runs from 0 to serier inclusive, so it writes serier + 1 boxes, one per
                    // series header and one under Sum; serier 6 gives 7 boxes.
                    for (int i = 0; i <= serier; i++)
                        s.Append("<td class=\"box\"></td>");
                    s.AppendLine("</tr>");
                    s.AppendLine("</table>");
                    count++;
                }
                s.AppendLine("</div>");
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getStartKort: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>Result card rows of one squad (inside the caller's table), with boxes for the result.</summary>
        public string getResultatKort(List<ResultatViewStartKort> kortList, bool fNameFirst)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                // Eight columns; the caller's table must be wide enough for them.
                s.AppendLine("<tr class=\"top\"><th>Skive</th><th>Navn</th><th>Klubb</th><th>Øvelse</th><th>Klasse</th><th>Resultat</th><th>Innertreff</th><th>Signatur</th></tr>");
                foreach (ResultatViewStartKort k in kortList.OrderBy(p => p.standplass))
                {
                    s.AppendLine("<tr><td>" + k.standplass + "</td><td>" + enc(name(k.fnavn, k.enavn, fNameFirst)) + "</td><td>" + enc(k.klubbNavn) + "</td><td>" + enc(k.ovelseNavn) +
                        "</td><td>" + enc(k.klasse) + mKlasser(k.mKlasse1, k.mKlasse2) + "</td><td class=\"box\"></td><td class=\"box\"></td><td class=\"box\"></td></tr>");
                }
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getResultatKort: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// One shooter's result as a whole page: series with shots and sums per part, totals, and
        /// (Megalink results unless exclTargets) the target images TargetImage wrote, one per series.
        /// </summary>
        public string getHtmlResultatKort(NorveRo.IndividualResult.Result res, bool stevneHeader, Klubb klubb, Stevne stevne, int deltCount, int startCount, bool exclTargets, string logoPath)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                s.Append(getHtmlHeader(res.deltakerName + " - " + res.ovelseName, null));
                s.Append(getHtmlBodyTag());
                // An empty title gives no h3; this call also opens the four-column table the
                // following rows use.
                s.Append(getHtmlBody(string.Empty, klubb, stevne, stevneHeader, deltCount, startCount, logoPath));
                s.Append(getHtmlHeaderInfoLine(res.deltakerName + ", " + res.clubname, 4, Globals.HtmlTopHeaderColor));
                // The fourth cell is empty so that every row fills all four columns.
                s.AppendLine("<tr><td>Øvelse: " + enc(res.ovelseName) + "</td><td>Klasse: " + enc(res.deltakerClass) + "</td><td>Skive: " + enc(res.standplass) + "</td><td></td></tr>");
                foreach (NorveRo.IndividualResult.ResultPart part in res.resultParts)
                {
                    s.AppendLine("<tr class=\"head\"><td colspan=\"3\">" + enc(part.name) + "</td><td class=\"n\">" + enc(part.sum) + "</td></tr>");
                    foreach (NorveRo.IndividualResult.Series serie in part.series)
                    {
                        s.AppendLine("<tr><td>Serie " + serie.nr + "</td><td colspan=\"2\">" + enc(serie.shots) + "</td><td class=\"n\">" + enc(serie.sum) + "</td></tr>");
                    }
                }
                s.AppendLine("<tr class=\"top\"><td colspan=\"2\">Totalt</td><td class=\"n\">Innertreff: " + enc(res.ix) + "</td><td class=\"n\">" + enc(res.sum) + "</td></tr>");
                // The table is closed before the target images, so they follow below it and are
                // not inside a cell.
                s.Append(getHtmlTableTagEnd());
                if (res.isMl && !exclTargets)
                {
                    // Counts the series across all parts: parts with 6 and 4 series give 10, so
                    // indexes 1 to 10 are looked up.
                    int nr = res.resultParts.SelectMany(p => p.series).Count();
                    for (int i = 1; i <= nr; i++)
                    {
                        // The file name comes from a path template in which "<index>" is replaced
                        // by the series number. Series whose file is missing get no image and are
                        // skipped without an error.
                        string file = Globals.MlTargetFileBaseNamePath.Replace("<index>", i.ToString());
                        if (File.Exists(file))
                        {
                            s.AppendLine("<img class=\"target\" alt=\"Serie " + i + "\" src=\"" + fileUrl(file) + "\">");
                        }
                    }
                }
                s.Append(getHtmlFooter(true));
                s.Append(getHtmlBodyTagEnd());
                s.Append(getHtmlTagEnd());
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getHtmlResultatKort: " + ex.ToString());
                return string.Empty;
            }
        }

        #endregion

        #region Start lists

        public string getHtmlStartLagHeader()
        {
            return "<tr class=\"head\"><th>Skive</th><th>Navn</th><th>Klubb</th><th>Øvelse</th><th>Klasse</th><th>Mesterskapsklasse</th><th>Lag</th></tr>\n";
        }

        /// <summary>
        /// Rows of one squad in target order, to go under getHtmlStartLagHeader in a seven-column
        /// table.
        /// </summary>
        public string getStartLagCont(List<ResultatViewStartLag> list, bool fNameFirst)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                foreach (ResultatViewStartLag r in list.OrderBy(p => p.standplass))
                {
                    // mKlasser returns each class with a leading ", ", which is trimmed here for a
                    // column of its own: ", Vet" becomes "Vet".
                    s.AppendLine("<tr><td>" + r.standplass + "</td><td>" + enc(name(r.fnavn, r.enavn, fNameFirst)) + "</td><td>" + enc(r.klubbNavn) + "</td><td>" + enc(r.ovelseNavn) +
                        "</td><td>" + enc(r.klasseNavn) + "</td><td>" + enc(mKlasser(r.mKlasseNavn1, r.mKlasseNavn2).TrimStart(',', ' ')) + "</td><td>" + enc(lagNavn(r)) + "</td></tr>");
                }
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getStartLagCont: " + ex.ToString());
                return string.Empty;
            }
        }

        public string getHtmlStartLagByNameHeader(string color)
        {
            return "<tr style=\"background-color:" + color + ";color:#FFFFFF\"><th>Navn</th><th>Klubb</th><th>Øvelse</th><th>Klasse</th><th>Lag</th><th>Tid</th><th>Skive</th></tr>\n";
        }

        /// <summary>All shooters of the stevne in name order, with squad, start time and target.</summary>
        public string getStartLagContByName(List<ResultatViewStartLag> list, bool fNameFirst, int stevneId)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                // Keeps only the rows of stevneId and orders them by surname, then first name,
                // then start time, so a shooter in several squads appears once per squad in start
                // order.
                foreach (ResultatViewStartLag r in list.Where(p => p.stevneId == stevneId).OrderBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ThenBy(p => p.startLagDato))
                {
                    s.AppendLine("<tr><td>" + enc(name(r.fnavn, r.enavn, fNameFirst)) + "</td><td>" + enc(r.klubbNavn) + "</td><td>" + enc(r.ovelseNavn) + "</td><td>" + enc(r.klasseNavn) +
                        "</td><td>" + r.startLagNr + "</td><td>" + r.startLagDato.ToString("dd.MM HH:mm") + "</td><td>" + r.standplass + "</td></tr>");
                }
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getStartLagContByName: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// The start list page of the presentation window: every squad that started less than
        /// startLagAge minutes ago or later (0: all squads), in start order.
        /// </summary>
        public string getStartlag(int stevneId, bool header, bool fNameFirst, bool profImg, HtmlScrollConfig scroll, string logoPath, int startLagAge)
        {
            try
            {
                // One call fetches the stevne, the organising club, the squads and their shooter
                // rows that this page uses.
                CalcStartLagView calc = dbClient.getCalcStartLagParams(stevneId, false, fNameFirst);
                StringBuilder s = new StringBuilder();
                // When the page scrolls, the scroll script is placed in the head through
                // getHtmlHeader's extra argument.
                s.Append(getHtmlHeader(calc.stevne.navn + " - Startliste", getScrollScript(scroll)));
                s.Append(getHtmlBodyTag());
                // Profile images come before the stevne block and only when profImg is set.
                s.Append(getProfilImages(profImg));
                s.Append(getHtmlBody("Startliste", calc.arrKlubb, calc.stevne, header, -1, -1, logoPath));
                // With startLagAge 30, a squad that started 20 minutes ago is kept, one that
                // started 40 minutes ago is dropped, and every later squad is kept. The rest are
                // ordered by start time, then squad number.
                foreach (StartLag startLag in calc.startLagList.Where(p => startLagAge == 0 || p.dato >= DateTime.Now.AddMinutes(-startLagAge)).OrderBy(p => p.dato).ThenBy(p => p.nr))
                {
                    List<ResultatViewStartLag> list = calc.resViewStartLagList.Where(p => p.startLagId == startLag.Id).ToList();
                    // A squad without shooters gets no header and no rows.
                    if (list.Count > 0)
                    {
                        // 7 is the number of columns in getHtmlStartLagHeader.
                        s.Append(getHtmlHeaderInfoLine("Lag " + startLag.nr + " :: " + startLag.dato.ToString("dd.MM.yyyy HH:mm") +
                            (string.IsNullOrEmpty(startLag.stplassleder) ? string.Empty : " (" + startLag.stplassleder + ")"), 7, Globals.HtmlTopHeaderColor));
                        s.Append(getHtmlStartLagHeader());
                        s.Append(getStartLagCont(list, fNameFirst));
                        s.Append(getHtmlEmptyLine(7));
                    }
                }
                // Closes the table getHtmlBody opened, once, after every squad.
                s.Append(getHtmlTableTagEnd());
                s.Append(getHtmlFooter(true));
                s.Append(getHtmlBodyTagEnd());
                s.Append(getHtmlTagEnd());
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getStartlag: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>Every shooter's class register entries, by name.</summary>
        public string getKlasseRegFullView(bool fNameFirst)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                s.Append(getHtmlHeader("Klasseføring", null));
                s.Append(getHtmlBodyTag());
                s.AppendLine("<h2>Klasseføring</h2>");
                s.Append(getHtmlTableTag(string.Empty));
                s.AppendLine("<tr class=\"top\"><th>Navn</th><th>Øvelse</th><th>Klasse</th></tr>");
                // The class register is fetched on every call, then ordered by surname, first name
                // and exercise.
                foreach (KlasseRegView k in dbClient.getKlasseRegView().OrderBy(p => p.enavn, strCompareNo).ThenBy(p => p.fnavn, strCompareNo).ThenBy(p => p.ovelse))
                {
                    s.AppendLine("<tr><td>" + enc(name(k.fnavn, k.enavn, fNameFirst)) + "</td><td>" + enc(k.ovelse) + "</td><td>" + enc(k.klasse) + "</td></tr>");
                }
                s.Append(getHtmlTableTagEnd());
                s.Append(getHtmlFooter(true));
                s.Append(getHtmlBodyTagEnd());
                s.Append(getHtmlTagEnd());
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getKlasseRegFullView: " + ex.ToString());
                return string.Empty;
            }
        }

        #endregion

        #region Club list

        public string getStevneHeader(string color)
        {
            return "<tr style=\"background-color:" + color + ";color:#FFFFFF\"><th>Navn</th><th>Adresse</th><th>Telefon</th><th>E-post</th></tr>\n";
        }

        public string getKretsStevne(Krets krets, string color, string subject)
        {
            return "<tr style=\"background-color:" + color + "\"><td><b>" + enc(krets.navn) + "</b></td><td>" + enc(address(krets.adresse, krets.postnr, krets.sted)) + "</td><td>" +
                enc(krets.telefon) + "</td><td>" + getHtmlMailToTag(new List<string> { krets.epost }, subject, krets.epost) + "</td></tr>\n";
        }

        public string getKlubbStevne(KlubbPerStevneView klubb, string subject)
        {
            return "<tr><td>" + enc(klubb.navn) + "</td><td>" + enc(address(klubb.adresse, klubb.postnr, klubb.sted)) + "</td><td>" + enc(klubb.telefon) + "</td><td>" +
                getHtmlMailToTag(new List<string> { klubb.epost }, subject, klubb.epost) + "</td></tr>\n";
        }

        public string getHtmlMailToTag(List<string> mailList, string subject, string text)
        {
            // Null and empty addresses are dropped. With none left, nothing is written instead of
            // a link with no address.
            List<string> mails = mailList.Where(p => !string.IsNullOrEmpty(p)).ToList();
            if (mails.Count == 0)
                return string.Empty;
            // Addresses are joined with ';' and the subject is percent-encoded, so a space becomes
            // %20. The whole href is then HTML-escaped, which turns the '&' and quote characters
            // into entities.
            return "<a href=\"" + enc("mailto:" + string.Join(";", mails) + "?subject=" + Uri.EscapeDataString(subject ?? string.Empty)) + "\">" + enc(text) + "</a>";
        }

        #endregion

        #region Prize report

        /// <summary>The year's prizes of every club as one page: per shooter the rows and a sum, per club a total.</summary>
        public string getHtmlPrizeReport(int year, PrizeReportData report)
        {
            try
            {
                // The single page covers every club in the report and ends with a grand total over
                // all of them.
                return prizePage(year, report.arrNavn, report.Klubber);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getHtmlPrizeReport: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>One prize page per club, to be saved or mailed to the club.</summary>
        public List<KlubbPrizeReport> getHtmlPrizeReportAllKlubbs(int year, PrizeReportData report)
        {
            try
            {
                // One page per club in name order; each page gets only its own club, so its
                // closing total equals that club's total.
                return report.Klubber.OrderBy(p => p.Navn, strCompareNo).Select(k => new KlubbPrizeReport()
                {
                    navn = k.Navn,
                    epost = k.Epost,
                    arrNavn = report.arrNavn,
                    webPage = prizePage(year, report.arrNavn, new List<NorveRo.ReportStructure.Klubb> { k })
                }).ToList();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getHtmlPrizeReportAllKlubbs: " + ex.ToString());
                // On failure the caller gets an empty list rather than an empty string.
                return new List<KlubbPrizeReport>();
            }
        }

        /// <summary>
        /// Has no catch of its own; an exception goes to the public caller, which reports it.
        /// </summary>
        private string prizePage(int year, string arrNavn, List<NorveRo.ReportStructure.Klubb> klubber)
        {
            StringBuilder s = new StringBuilder();
            // The organiser's name is added after the year only when it is set.
            string title = "Premieoversikt " + year + (string.IsNullOrEmpty(arrNavn) ? string.Empty : " - " + arrNavn);
            s.Append(getHtmlHeader(title, null));
            s.Append(getHtmlBodyTag());
            s.AppendLine("<h2>" + enc(title) + "</h2>");
            s.Append(getHtmlTableTag(string.Empty));
            int total = 0;
            foreach (NorveRo.ReportStructure.Klubb k in klubber.OrderBy(p => p.Navn, strCompareNo))
            {
                // 5 matches the columns of the header row below.
                s.Append(getHtmlHeaderInfoLine(k.Navn + (string.IsNullOrEmpty(k.Kontonr) ? string.Empty : " - Kontonr " + k.Kontonr), 5, Globals.HtmlTopHeaderColor));
                s.AppendLine("<tr class=\"head\"><th>Dato</th><th>Stevnenr</th><th>Sted</th><th>Øvelse</th><th class=\"n\">Premie</th></tr>");
                int klubbSum = 0;
                foreach (NorveRo.ReportStructure.Deltaker d in k.Deltakere.OrderBy(p => p.Navn, strCompareNo))
                {
                    s.AppendLine("<tr><td colspan=\"5\"><b>" + enc(d.Navn) + "</b></td></tr>");
                    foreach (NorveRo.ReportStructure.Resultat r in d.Resultater.OrderBy(p => p.Dato).ThenBy(p => p.Sted).ThenBy(p => p.Ovelse))
                    {
                        // A NifId of "0" is written as an empty cell.
                        s.AppendLine("<tr><td>" + r.Dato.ToString("dd.MM.yyyy") + "</td><td>" + (r.NifId == "0" ? string.Empty : enc(r.NifId)) + "</td><td>" + enc(r.Sted) + "</td><td>" +
                            enc(r.Ovelse) + "</td><td class=\"n\">" + r.Premie + "</td></tr>");
                    }
                    // Each shooter's sum is added to the club sum, and the club sums make up the
                    // grand total: shooters with 150 and 200 give a club total of 350.
                    int sum = d.Resultater.Sum(p => p.Premie);
                    s.AppendLine("<tr><td colspan=\"4\" class=\"n\">Sum " + enc(d.Navn) + "</td><td class=\"n\"><b>" + sum + "</b></td></tr>");
                    klubbSum += sum;
                }
                s.AppendLine("<tr class=\"head\"><td colspan=\"4\">Totalt " + enc(k.Navn) + "</td><td class=\"n\"><b>" + klubbSum + "</b></td></tr>");
                s.Append(getHtmlEmptyLine(5));
                total += klubbSum;
            }
            // Grand total over every club on the page; for a one-club page it repeats that club's
            // total.
            s.AppendLine("<tr class=\"top\"><td colspan=\"4\">Totalt</td><td class=\"n\">" + total + "</td></tr>");
            s.Append(getHtmlTableTagEnd());
            s.Append(getHtmlFooter(true));
            s.Append(getHtmlBodyTagEnd());
            s.Append(getHtmlTagEnd());
            return s.ToString();
        }

        #endregion

        #region Result lists

        /// <summary>
        /// The result list of a stevne, or of every stevne of arrangement arrId when showArr is set.
        /// With a scroll config (the presentation window) the page scrolls itself and reloads.
        /// </summary>
        public string getResults(int stevneId, bool showArr, int arrId, bool apen, bool km, bool dm, bool nm, bool kmlag, bool dmlag, bool nmlag,
            bool header, bool fNameFirst, bool profImg, HtmlScrollConfig scroll, string logoPath)
        {
            try
            {
                // The results are worked out on the same proxy this instance uses.
                CalcResult calc = new CalcResult(ref dbClient);
                // arrId is passed on only when showArr is set, so a single stevne's list takes its
                // title from the stevne name.
                return getResults(calc.getResultInfo(showArr, arrId, stevneId, apen, km, dm, nm, kmlag, dmlag, nmlag, false), showArr ? arrId : 0,
                    header, fNameFirst, profImg, scroll, logoPath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getResults: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>The result list of results already worked out, for print (arrId &gt; 0 names the arrangement).</summary>
        public string getResults(List<ResultInfo> resultInfoList, int arrId, string logoPath)
        {
            // Settings for print: stevne header shown, first name first, no profile images and no
            // scrolling, so there is a page break between stevner.
            return getResults(resultInfoList, arrId, true, true, false, null, logoPath);
        }

        private string getResults(List<ResultInfo> resultInfoList, int arrId, bool header, bool fNameFirst, bool profImg, HtmlScrollConfig scroll, string logoPath)
        {
            try
            {
                StringBuilder s = new StringBuilder();
                // The title is the arrangement's name when arrId > 0, otherwise the first stevne's
                // name; an empty list gives null, which ends up as an empty title.
                string title = arrId > 0 ? dbClient.getArrangementById(arrId).navn : resultInfoList.Select(p => p.stevne.navn).FirstOrDefault();
                s.Append(getHtmlHeader("Resultater - " + title, getScrollScript(scroll)));
                s.Append(getHtmlBodyTag());
                s.Append(getProfilImages(profImg));
                if (arrId > 0)
                {
                    s.AppendLine("<h1>" + enc(title) + "</h1>");
                }
                bool first = true;
                foreach (ResultInfo info in resultInfoList)
                {
                    // Page breaks between stevner only when printing; a scrolling page runs on
                    // without breaks.
                    if (!first && scroll == null)
                    {
                        s.Append(getHtmlPageBreak());
                    }
                    first = false;
                    // With the header on, the stevne block already shows the stevne name, so no
                    // title is passed; without it, the name becomes the h3.
                    s.Append(getHtmlBody(header ? string.Empty : info.stevne.navn, info.klubb, info.stevne, header, -1, -1, logoPath));
                    // Null result lists are treated as empty, and the stevne still gets its opened
                    // table, which is closed below.
                    foreach (ResHovedOvelse hov in info.result ?? new List<ResHovedOvelse>())
                    {
                        foreach (ResOvelseDef ov in hov.ovelseResultat ?? new List<ResOvelseDef>())
                        {
                            s.Append(getOvelseResult(hov, ov, fNameFirst));
                        }
                    }
                    // Closes the table that getHtmlBody opened for this stevne.
                    s.Append(getHtmlTableTagEnd());
                }
                s.Append(getHtmlFooter(true));
                s.Append(getHtmlBodyTagEnd());
                s.Append(getHtmlTagEnd());
                return s.ToString();
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreateHtml:getResults: " + ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// One exercise list: per class a header and one row per shooter (team lists: per team,
        /// with its members below) with place, ranking sums, total, inner tens and the info texts.
        /// </summary>
        private string getOvelseResult(ResHovedOvelse hov, ResOvelseDef ov, bool fNameFirst)
        {
            StringBuilder s = new StringBuilder();
            // The number of ranking sum columns is limited to between 0 and
            // Globals.MaxRangSeriesCount; a negative count gives none.
            int delsum = Math.Max(0, Math.Min(ov.delsumCount, Globals.MaxRangSeriesCount));
            // Seven fixed columns (Pl., Navn, Klubb, Sum, Inn., Info, Omsk.) plus one per ranking
            // sum, plus Premie when prizes are given: 4 sums with prizes give 12.
            int cols = 7 + delsum + (hov.premiering ? 1 : 0);
            s.Append(getHtmlHeaderInfoLine(hov.navn + " - " + ov.navn, cols, Globals.HtmlTopHeaderColor));
            foreach (ResKlasse kl in ov.klasseResultat ?? new List<ResKlasse>())
            {
                s.Append("<tr class=\"head\"><td colspan=\"" + cols + "\"><b>Klasse: " + enc(kl.navn) + "</b></td></tr>\n");
                // Team lists show "Lag" and leave the Klubb header cell empty, so the column count
                // stays the same.
                s.Append("<tr class=\"head\"><th>Pl.</th><th>" + (ov.lag ? "Lag" : "Navn") + "</th><th>" + (ov.lag ? string.Empty : "Klubb") + "</th>");
                for (int i = 1; i <= delsum; i++)
                    s.Append("<th class=\"n\">" + i + "</th>");
                s.Append("<th class=\"n\">Sum</th><th class=\"n\">Inn.</th><th>Info</th><th>Omsk.</th>" + (hov.premiering ? "<th class=\"n\">Premie</th>" : string.Empty) + "</tr>\n");
                foreach (ResultatViewRang r in kl.resultat ?? new List<ResultatViewRang>())
                {
                    s.Append("<tr><td>" + enc(r.plassering) + "</td><td>" + enc(ov.lag ? r.lagNavn : name(r.fnavn, r.enavn, fNameFirst)) + "</td><td>" + enc(ov.lag ? string.Empty : r.klubbNavn) + "</td>");
                    // The first delsum of these sums are written, in the order of the header
                    // numbers.
                    int[] sums = { r.sumr1, r.sumr2, r.sumr3, r.sumr4, r.sumr5, r.sumr6, r.sumr7, r.sumr8, r.sumr9, r.sumr10, r.sumr11, r.sumr12, r.sumr13, r.sumr14, r.sumr15, r.sumr16 };
                    for (int i = 0; i < delsum; i++)
                        s.Append("<td class=\"n\">" + sums[i] + "</td>");
                    s.Append("<td class=\"n\"><b>" + r.totsum + "</b></td><td class=\"n\">" + r.totinnertreff + "</td><td>" + enc(r.infoOpprFinText) + "</td><td>" + enc(r.infoOmskText) + "</td>" +
                        (hov.premiering ? "<td class=\"n\">" + enc(r.infoPremieText) + "</td>" : string.Empty) + "</tr>\n");
                    // Team members are written under their team's row, matched on lagId.
                    if (ov.lag && ov.lagDeltakere != null)
                    {
                        foreach (ResultatViewLag d in ov.lagDeltakere.Where(p => p.lagId == r.lagId))
                        {
                            // Member row: an empty cell, the name across 2 + delsum columns, then
                            // sum, inner tens and a filler cell. The widths add up to cols: with
                            // cols 12 and delsum 4, 1 + 6 + 1 + 1 + 3 = 12.
                            s.Append("<tr class=\"lagdelt\"><td></td><td colspan=\"" + (2 + delsum) + "\">" + enc(name(d.fnavn, d.enavn, fNameFirst)) + " (" + enc(d.klasse) + ")</td><td class=\"n\">" +
                                d.totsum + "</td><td class=\"n\">" + d.totinnertreff + "</td><td colspan=\"" + (cols - 5 - delsum) + "\"></td></tr>\n");
                        }
                    }
                }
            }
            // A blank row separates this exercise from the next one in the same table.
            s.Append(getHtmlEmptyLine(cols));
            return s.ToString();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The presentation page's own scrolling: Page moves a screen (less the overlap) every
        /// scrollInterval seconds, Roll moves a pixel every rollScrollDelay ms. At the end it
        /// reloads, so the file the window rewrites is shown.
        /// </summary>
        private string getScrollScript(HtmlScrollConfig scroll)
        {
            // Returns null so that getHtmlHeader adds nothing to the head.
            if (scroll == null || scroll.scrollType == ScrollType.None)
                return null;
            bool page = scroll.scrollType == ScrollType.Page;
            // Page mode waits scrollInterval seconds (scrollInterval 5 gives 5000 ms), and roll
            // mode waits rollScrollDelay ms; both wait at least 1 unit.
            int interval = page ? Math.Max(1, scroll.scrollInterval) * 1000 : Math.Max(1, scroll.rollScrollDelay);
            // Each tick checks whether the window has reached the bottom, that is innerHeight plus
            // pageYOffset is at least the body height. If it has, the page reloads; otherwise it
            // scrolls down by one step: the window height less scrollOverlap in page mode, or one
            // pixel in roll mode.
            return "<script>\n" +
                "var sfpStep=" + (page ? "function(){return window.innerHeight-" + scroll.scrollOverlap + ";}" : "function(){return 1;}") + ";\n" +
                "setInterval(function(){if(window.innerHeight+window.pageYOffset>=document.body.scrollHeight){location.reload();}else{window.scrollBy(0,sfpStep());}}," + interval + ");\n" +
                "</script>";
        }

        private string getProfilImages(bool profImg)
        {
            // Profile images are read from a folder under the application path every time a page
            // is built.
            string dir = Path.Combine(Globals.AppPath, Globals.DirProfilering);
            if (!profImg || !Directory.Exists(dir))
                return string.Empty;
            StringBuilder s = new StringBuilder("<div>");
            // Only .png and .jpg files, matched without regard to case, in path order.
            foreach (string file in Directory.GetFiles(dir).Where(p => p.EndsWith(".png", StringComparison.OrdinalIgnoreCase) || p.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase)).OrderBy(p => p))
            {
                s.Append("<img class=\"profil\" src=\"" + fileUrl(file) + "\">");
            }
            return s.Append("</div>\n").ToString();
        }

        private string getLogo(string logoPath)
        {
            // An empty path or a missing file gives no logo and no error.
            if (string.IsNullOrEmpty(logoPath) || !File.Exists(logoPath))
                return string.Empty;
            return "<img class=\"logo\" src=\"" + fileUrl(logoPath) + "\">\n";
        }

        private static string fileUrl(string path)
        {
            // Backslashes become slashes and the path is made absolute; Uri then gives a file URI,
            // which is escaped for use inside the src attribute.
            return enc(new Uri(Path.GetFullPath(path.Replace(@"\", "/"))).AbsoluteUri);
        }

        private static string infoRow(string label, string value)
        {
            // An empty or null value leaves out the whole row, label included.
            return string.IsNullOrEmpty(value) ? string.Empty : "<tr><td class=\"info\">" + enc(label) + ":</td><td>" + enc(value) + "</td></tr>\n";
        }

        private static string name(string fnavn, string enavn, bool fNameFirst)
        {
            // First name F and surname E give "F E" when fNameFirst is set, otherwise "E, F".
            return fNameFirst ? fnavn + " " + enavn : enavn + ", " + fnavn;
        }

        private static string mKlasser(string mKlasse1, string mKlasse2)
        {
            string s = string.Empty;
            // Skips empty values and Globals.KlasseNone; each class gets a leading ", " so the
            // result can follow the class name, and it is empty when there are no such classes.
            foreach (string m in new[] { mKlasse1, mKlasse2 }.Where(p => !string.IsNullOrEmpty(p) && p != Globals.KlasseNone))
                s += ", " + m;
            return s;
        }

        private static string skiver(string fra, string til)
        {
            // fra "3" and til "5" give " - Skive 3-5"; an empty til, or one equal to fra, gives "
            // - Skive 3"; an empty fra gives nothing.
            return string.IsNullOrEmpty(fra) ? string.Empty : " - Skive " + fra + (string.IsNullOrEmpty(til) || til == fra ? string.Empty : "-" + til);
        }

        private static string lagNavn(ResultatViewStartLag r)
        {
            // Only teams whose flag is set and whose name is not empty are listed, joined with ",
            // ".
            return string.Join(", ", new[] { r.lag1 ? r.lag1navn : null, r.lag2 ? r.lag2navn : null }.Where(p => !string.IsNullOrEmpty(p)));
        }

        private static string address(string adresse, string postnr, string sted)
        {
            // The post code and place are joined and trimmed, and empty parts are dropped: no
            // address, postnr "1234" and place "X" give "1234 X".
            return string.Join(", ", new[] { adresse, ((postnr ?? string.Empty) + " " + (sted ?? string.Empty)).Trim() }.Where(p => !string.IsNullOrEmpty(p)));
        }

        private static string enc(string s)
        {
            // '&' is replaced first, so the entities that the later replacements add are not
            // escaped a second time. Null gives an empty string. Single quotes stay as they are,
            // so attribute values here are always in double quotes.
            return (s ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        private void sendErrorMsg(string s)
        {
            // With no handler attached, the message is dropped.
            sendError?.Invoke(s);
        }

        #endregion
    }
}
