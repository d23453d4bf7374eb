/*
 * Tests result calculation, HTML views, PDF output and the presentation window against one shared
 * Srv fixture, whose db and ids (stevne1, startLag1, kariResId, ovBane) seed every builder. Each
 * test builds data with CalcResult or CalcPremie, or markup with CreateHtml or SfpView, and then
 * checks exact names, places, sums, prizes or HTML fragments. The PDF test reads its output back
 * through the external pdftotext tool. The window test pumps the WinForms message loop with
 * waitFor until the window's timer writes its temp file. Every builder takes the fixture's db
 * field by ref.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorveRo;
using NorveRo.Result;
using SfpView;
using SfpView.GUI;
using WelveVio;
using Xunit;

namespace ViewTests
{
    /// <summary>
    /// xUnit gives every class in collection "srv" the same fixture instance and does not run those
    /// classes in parallel, so they all see the same database.
    /// </summary>
    [Collection("srv")]
    public class ViewTests
    {
        /// <summary>
        /// Kept as a field so that srv.db can be passed by ref to each builder.
        /// </summary>
        Srv srv;

        /// <summary>
        /// xUnit supplies the collection fixture through this constructor.
        /// </summary>
        public ViewTests(Srv srv) { this.srv = srv; }

        /// <summary>
        /// Shared by the HTML and PDF tests so that both check the same result list; the flag
        /// pattern and the two trailing nulls stay fixed for both.
        /// </summary>
        string results()
        {
            return new CreateHtml(ref srv.db).getResults(srv.stevne1, false, 0, true, false, false, false, false, false, false, true, true, false, null, null);
        }

        [Fact]
        public void ResultInfo_gives_places_ties_classes_and_prizes_per_class()
        {
            // Single fails the test unless these flags yield exactly one ResultInfo.
            ResultInfo info = new CalcResult(ref srv.db).getResultInfo(false, 0, srv.stevne1, true, false, false, false, false, false, false, false).Single();
            // Only the exercise whose definition id is ovBane is checked.
            ResOvelseDef open = info.result.SelectMany(p => p.ovelseResultat).Single(p => p.ovelseDefId == srv.ovBane);
            var a = open.klasseResultat.Single(p => p.navn == "A").resultat;
            Assert.Equal(new[] { "Kari", "Per", "Ola", "Lise" }, a.Select(p => p.fnavn));
            // Per and Ola tie on place 2 and the next shooter gets 4, so a tie uses up the places
            // it covers.
            Assert.Equal(new[] { "1", "2", "2", "4" }, a.Select(p => p.plassering));
            // A null prize text is compared as "", so a shooter without a prize still fits the
            // expected array.
            Assert.Equal(new[] { "80", "20", "20", "" }, a.Select(p => p.infoPremieText ?? ""));
            Assert.Equal(new[] { "A", "A", "A", "B" }, a.Select(p => p.infoOpprFinText));
            var b = open.klasseResultat.Single(p => p.navn == "B").resultat;
            // Joining name, place and text into one string lets a single assert check both the
            // order and all three fields.
            Assert.Equal(new[] { "Anne:1:B", "Nils:2:C" }, b.Select(p => p.fnavn + ":" + p.plassering + ":" + p.infoOpprFinText));
        }

        [Fact]
        public void ResultInfo_team_list_sums_and_ranks_the_teams()
        {
            ResultInfo info = new CalcResult(ref srv.db).getResultInfo(false, 0, srv.stevne1, false, false, false, false, true, false, false, false).Single();
            // Picks the team result that has lag and km set and whose name lacks "Mix".
            ResOvelseDef lag = info.result.SelectMany(p => p.ovelseResultat).Single(p => p.lag && p.km && !p.navn.Contains("Mix"));
            // Teams are ranked by total sum, so 845 comes first and 795 second.
            Assert.Equal(new[] { "Testby 1:845:1", "Nordby 1:795:2" }, lag.klasseResultat.Single().resultat.Select(p => p.lagNavn + ":" + p.totsum + ":" + p.plasseringVal));
            Assert.Equal(6, lag.lagDeltakere.Count);
            // The same builder as results(), but with the flag pattern that the team ResultInfo
            // call above uses.
            string html = new CreateHtml(ref srv.db).getResults(srv.stevne1, false, 0, false, false, false, false, true, false, false, true, true, false, null, null);
            Assert.Contains("<td>Gull</td><td>Testby 1</td>", html);
            Assert.Contains("<td>Sølv</td><td>Nordby 1</td>", html);
            Assert.Contains("<b>845</b>", html);
        }

        [Fact]
        public void PrizeReport_adds_up_a_year_of_two_stevner_per_club_and_shooter()
        {
            // Year 2026 takes in both stevner of the fixture.
            var report = new CalcPremie().calculatePrizeReport(srv.db, 2026);
            Assert.Equal("Testby Skytterlag", report.arrNavn);
            var testby = report.Klubber.Single(p => p.Navn == "Testby Skytterlag");
            Assert.Equal("1234.56.78903", testby.Kontonr);
            // Sorting by name makes the check independent of report order; each figure is the sum
            // of that shooter's prizes across results.
            Assert.Equal(new[] { "Kari Nordmann:80", "Ola Hansen:80" }, testby.Deltakere.OrderBy(p => p.Navn).Select(p => p.Navn + ":" + p.Resultater.Sum(r => r.Premie)));
            var kari = testby.Deltakere.Single(p => p.Navn == "Kari Nordmann").Resultater.Single();
            // The result keeps the full date and time of its stevne.
            Assert.Equal(new DateTime(2026, 5, 2, 10, 0, 0), kari.Dato);
            Assert.Equal("4711", kari.NifId);
            Assert.Equal(new[] { "Anne Moe:60", "Per Berg:20" }, report.Klubber.Single(p => p.Navn == "Nordby Pistolklubb").Deltakere.OrderBy(p => p.Navn)
                .Select(p => p.Navn + ":" + p.Resultater.Sum(r => r.Premie)));
        }

        [Fact]
        public void Html_result_list_holds_names_places_sums_and_prizes()
        {
            string html = results();
            Assert.Contains("<td>1</td><td>Kari Nordmann</td><td>Testby Skytterlag</td>", html);
            Assert.Contains("<td class=\"n\"><b>290</b></td>", html);
            Assert.Contains("<td>2</td><td>Ola Hansen</td>", html);
            Assert.Contains("<td class=\"n\">80</td>", html);
        }

        [Fact]
        public void Html_start_lists_and_cards_hold_the_squad()
        {
            SfpView.SfpView view = new SfpView.SfpView(ref srv.db);
            // These two calls differ only in the 7th and 8th flags; the second lists shooters as
            // "last, first".
            string list = view.getStartLag(srv.stevne1, 0, srv.startLag1, true, true, true, false, false, null);
            Assert.Contains("<tr><td>1</td><td>Kari Nordmann</td><td>Testby Skytterlag</td><td>25m Test</td><td>A</td>", list);
            Assert.Contains("<td>6</td><td>Nils Lie</td>", list);
            string byName = view.getStartLag(srv.stevne1, 0, srv.startLag1, true, true, false, true, false, null);
            // Comparing positions checks that surnames appear in alphabetical order.
            Assert.True(byName.IndexOf("Berg, Per") < byName.IndexOf("Dahl, Lise") && byName.IndexOf("Dahl, Lise") < byName.IndexOf("Hansen, Ola"));
            string kort = view.getStartKort(srv.stevne1, srv.startLag1, true, 6, 1);
            // Splitting on the card header gives one more part than it has hits, so 7 parts mean 6
            // start cards.
            Assert.Equal(6, kort.Split(new[] { "Startkort - Lag 1" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Serie 6", kort);
            string resKort = view.getResultatKort(srv.stevne1, srv.startLag1, true, 6);
            Assert.Contains("resultcardOuter", resKort);
            Assert.Contains("<td>5</td><td>Anne Moe</td>", resKort);
        }

        [Fact]
        public void Html_shootoff_cards_hold_only_the_tied_shooters()
        {
            // Only shooters who are tied get a shoot-off card, which is why Lise must be absent.
            string html = new SfpView.SfpView(ref srv.db).getOmskytingKort(srv.stevne1, true, true, false, false, false);
            Assert.Contains("Omskyting: Luft Test - A", html);
            Assert.Contains("Kari Nordmann", html);
            Assert.Contains("Ola Hansen", html);
            Assert.DoesNotContain("Lise Dahl", html);
        }

        [Fact]
        public void Html_club_list_holds_clubs_and_a_mail_link_to_all()
        {
            string html = new SfpView.SfpView(ref srv.db).getKlubberPerStevne(srv.stevne1);
            Assert.Contains("Vårstevnet: Distribusjonsliste", html);
            Assert.Contains("Nordby Pistolklubb", html);
            // Looks only from 300 characters before "Send E-post" onward, so the semicolon-joined
            // addresses must sit near the link.
            Assert.Contains("post@nordby.example;post@testby.example", html.Substring(html.IndexOf("Send E-post") - 300));
        }

        [Fact]
        public void Html_prize_report_whole_and_per_club()
        {
            SfpView.SfpView view = new SfpView.SfpView(ref srv.db);
            string html = view.createPrizeReport(2026);
            Assert.Contains("Premieoversikt 2026 - Testby Skytterlag", html);
            // Testby's total is Kari's 80 plus Ola's 80, which gives 160.
            Assert.Contains("Totalt Testby Skytterlag</td><td class=\"n\"><b>160</b>", html);
            // The grand total is 160 for Testby plus Nordby's 60 and 20, which gives 240.
            Assert.Contains("<td class=\"n\">240</td>", html);
            var perKlubb = view.createPrizeReportAllKlubbs(2026);
            Assert.Equal(new[] { "Nordby Pistolklubb:post@nordby.example", "Testby Skytterlag:post@testby.example" }, perKlubb.Select(p => p.navn + ":" + p.epost));
            // perKlubb[0] is Nordby, so its page must not list a Testby shooter.
            Assert.DoesNotContain("Kari Nordmann", perKlubb[0].webPage);
        }

        [Fact]
        public void Html_individual_result_holds_series_sums_and_its_target_images()
        {
            string html = new SfpView.SfpView(ref srv.db).createIndResult(srv.kariResId, true, false, true, null);
            Assert.Contains("Kari Nordmann, Testby Skytterlag", html);
            Assert.Contains("<td>Serie 1</td><td colspan=\"2\">OXXXX</td><td class=\"n\">50</td>", html);
            Assert.Contains("<td class=\"n\">290</td>", html);
            // The images are numbered by index; this result has image 2 but not image 3.
            Assert.Contains("mltarget_2.png", html);
            Assert.DoesNotContain("mltarget_3.png", html);
            // The image file is written to disk at the base path with "<index>" replaced.
            Assert.True(File.Exists(Globals.MlTargetFileBaseNamePath.Replace("<index>", "2")));
        }

        [Fact]
        public void Pdf_file_and_stream_hold_the_page_text_and_footer()
        {
            string html = results();
            string file = Path.Combine(Globals.AppPath, "resultat.pdf");
            CreatePdf pdf = new CreatePdf();
            // The version string passed here ends up in the page footer that is checked below.
            Assert.True(pdf.convertHtmlToPdf(html, file, "1.0.0.0"));
            string text = pdfText(file);
            Assert.Contains("Kari Nordmann", text);
            Assert.Contains("290", text);
            Assert.Contains("Side 1 av 1", text);
            Assert.Contains("inrX 1.0.0.0", text);

            // The stream variant returns bytes, which are written to the same file so pdfText can
            // read them.
            Assert.True(pdf.convertHtmlToPdfStream(html, "1.0.0.0", out byte[] data));
            File.WriteAllBytes(file, data);
            Assert.Contains("Nils Lie", pdfText(file));
        }

        [Fact]
        public void Presentation_window_rebuilds_results_and_start_lists_on_its_timer()
        {
            // Anonymous pairs give, for each view type, the temp file it writes and a text it must
            // hold.
            foreach (var view in new[] { new { type = externalViewType.sfpTypeResultat, file = Globals.FileTmpHtmlResultPath, text = "Nordmann, Kari" },
                                         new { type = externalViewType.sfpTypeStartlag, file = Globals.FileTmpHtmlStartlagPath, text = "Startliste" } })
            {
                // Deleting first means the wait only passes once the window has written a new
                // file.
                File.Delete(view.file);
                SfpWebPresentation win = new SfpWebPresentation(ref srv.db, view.type);
                // These settings are static and are set before Show, so the window picks them up;
                // an interval of 1 makes its timer fire quickly.
                SfpWebPresentation.StevneId = srv.stevne1;
                SfpWebPresentation.ShowOpen = true;
                SfpWebPresentation.PageUpdateInterval = 1;
                SfpWebPresentation.PageScrollType = ScrollType.hvDocument;
                win.Show();
                Assert.True(waitFor(() => File.Exists(view.file)));
                Assert.Contains(view.text, File.ReadAllText(view.file));
                // A second delete and wait proves that the timer keeps rewriting the file, and the
                // rewrite carries the scroll script.
                File.Delete(view.file);
                Assert.True(waitFor(() => File.Exists(view.file)));
                Assert.Contains("window.scrollBy", File.ReadAllText(view.file));
                win.Close();
            }
        }

        /// <summary>
        /// Polls done every 50 ms for up to 20 seconds, calling DoEvents so that WinForms timers on
        /// this thread can fire; the last call gives the final state.
        /// </summary>
        static bool waitFor(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done() && sw.ElapsedMilliseconds < 20000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return done();
        }

        static string pdfText(string file)
        {
            // pdftotext writes the layout-kept text to stdout ("-"), decoded as UTF-8 so that
            // letters such as ø and å survive.
            ProcessStartInfo psi = new ProcessStartInfo("pdftotext", "-enc UTF-8 -layout \"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = System.Text.Encoding.UTF8 };
            using (Process p = Process.Start(psi))
            {
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // pipe.
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }
    }
}
