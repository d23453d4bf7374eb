/*
 * Exercises the Excel exports, the start-list sheet round trip and the club and person file round
 * trip, each test working on a fresh Srv with one arrangement added. The constructor subscribes an
 * errors list to the static sendError events of Export and Import, and Dispose unsubscribes them
 * before disposing srv, so messages from one test never collect in another test's list. Each test
 * writes to a file under Globals.AppPath, reads it back with Srv.readSheet and joins errors into
 * the assertion message, so a failed export shows what it reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlleRex;
using SyneTro;
using WelveVio;
using Xunit;

namespace ImportExportTests
{
    /// <summary>The Excel exports and the start list round trip, called as 002's SfpSaveFile and SfpMain call them.</summary>
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new ExportTests for every Fact, so each test gets its own srv; the tests
        /// below read two entries through resIds.
        /// </summary>
        Srv srv = new Srv();
        /// <summary>
        /// Collects every message raised through the sendError events, so a failed assertion can
        /// show what the export or import reported.
        /// </summary>
        List<string> errors = new List<string>();

        public ExportTests()
        {
            // The events are static, so the handlers must come off again in Dispose, or lists from
            // earlier tests would keep receiving messages.
            Export.sendError += errors.Add;
            Import.sendError += errors.Add;
            srv.addArrangement();
        }

        public void Dispose()
        {
            Export.sendError -= errors.Add;
            Import.sendError -= errors.Add;
            srv.Dispose();
        }

        /// <summary>
        /// Deleting first means a file left by an earlier run cannot satisfy a later read;
        /// File.Delete does nothing when the file is absent.
        /// </summary>
        string file(string name)
        {
            string f = Path.Combine(Globals.AppPath, name);
            File.Delete(f);
            return f;
        }

        [Fact]
        public void ResultTableHoldsTheCompletedEntries()
        {
            // Gives the two entries the scores 95 and 91, which the row checks below look for.
            srv.complete(95, 91);
            string f = file("resultater.xlsx");
            Assert.True(new Export(ref srv.db).createResultTable(srv.stevneId, f), string.Join("\n", errors));
            List<List<string>> rows = Srv.readSheet(f);
            // One header row plus one row per entry: 1 + 2 = 3.
            Assert.Equal(3, rows.Count);
            Assert.Equal("Dato", rows[0][0]);
            Assert.Contains(rows, r => r.Contains("Kari") && r.Contains("Nordmann") && r.Contains("Testby Skytterlag") && r.Contains("95"));
            Assert.Contains(rows, r => r.Contains("Ola") && r.Contains("91"));
        }

        [Fact]
        public void NorgesFeltResultsHoldTheCompletedEntries()
        {
            srv.complete(95, 91);
            string f = file("norgesfelt.xlsx");
            Assert.True(new Export(ref srv.db).createNorgesFeltResults(srv.stevneId, "900001", f), string.Join("\n", errors));
            List<List<string>> rows = Srv.readSheet(f);
            Assert.Equal(3, rows.Count);
            // Names are matched as a substring of any cell here, while the score must fill a whole
            // cell.
            Assert.Contains(rows, r => r.Any(c => c.Contains("Kari")) && r.Contains("95"));
            Assert.Contains(rows, r => r.Any(c => c.Contains("Ola")) && r.Contains("91"));
        }

        [Fact]
        public void StartRelayInfoListsEveryEntryInSheetOrder()
        {
            string f = file("startlag.xlsx");
            Assert.True(new Export(ref srv.db).createArrangementStartLagInfo(srv.arrId, f), string.Join("\n", errors));
            List<List<string>> rows = Srv.readSheet(f);
            Assert.Equal(3, rows.Count);
            // Column B holds the full name and column D the target, in the order the entries were
            // added: target 1, then target 2.
            Assert.Equal(new[] { "Kari Nordmann", "Ola Hansen" }, rows.Skip(1).Select(r => r[1]));
            Assert.Equal(new[] { "1", "2" }, rows.Skip(1).Select(r => r[3]));
        }

        [Fact]
        public void PrizeListHoldsTheYearsPrizes()
        {
            srv.complete(95, 91);
            // Adds a type A prize with share 100 for the main exercise of the competition's
            // exercise, so createPremieList has a prize to list for the year.
            srv.db.insertPremieringStevne(new PremieringStevne { StevneId = srv.stevneId, HovedOvelseId = srv.db.getOvelseDefById(srv.ovelseDefId).HovedOvelseId, premietype = "A", premieandel = 100 });
            string f = file("premier.xlsx");
            Assert.True(new Export(ref srv.db).createPremieList(2026, f), string.Join("\n", errors));
            List<List<string>> rows = Srv.readSheet(f);
            // Only the entry that scored 95 is expected in the list, with 200 in one of its cells;
            // the entry that scored 91 must be absent.
            Assert.Contains(rows, r => r.Contains("Testby Skytterlag") && r.Contains("Kari Nordmann") && r.Contains("200"));
            Assert.DoesNotContain(rows, r => r.Contains("Ola Hansen"));
        }

        [Fact]
        public void StartListEditedInTheSheetIsStored()
        {
            string f = file("pameldinger.xlsx");
            Export export = new Export(ref srv.db);
            Assert.True(export.createStartLagView(srv.stevneId, f), string.Join("\n", errors));
            List<List<string>> rows = Srv.readSheet(f);
            // Column J (index 9) lists the result ids in the same order as resIds.
            Assert.Equal(srv.resIds.Select(p => p.ToString()), rows.Skip(1).Select(r => r[9]));

            // The user moves Kari from target 1 to target 7 (column E).
            setCell(f, "E2", "7");
            string errMsg;
            Assert.True(export.readStartLagView(srv.stevneId, srv.arrId, f, out errMsg));
            Assert.Equal(string.Empty, errMsg);
            // Only the edited row changes target; the second entry keeps target 2.
            Assert.Equal(7, srv.db.getResultatById(srv.resIds[0]).standplass);
            Assert.Equal(2, srv.db.getResultatById(srv.resIds[1]).standplass);
        }

        [Fact]
        public void StartListRowWithUnknownIdIsRejectedAndNothingElseChanges()
        {
            string f = file("pameldinger.xlsx");
            Export export = new Export(ref srv.db);
            Assert.True(export.createStartLagView(srv.stevneId, f));
            setCell(f, "E2", "7");
            // Writing 99999 into column K of row 3 makes that row invalid: the message names row
            // 3, while row 2's edit is still stored and the second entry keeps its class.
            setCell(f, "K3", "99999");
            string errMsg;
            Assert.True(export.readStartLagView(srv.stevneId, srv.arrId, f, out errMsg));
            Assert.Equal("Rad 3 inneholder ugyldige verdier og ble ikke importert.", errMsg.Trim());
            Assert.Equal(7, srv.db.getResultatById(srv.resIds[0]).standplass);
            Assert.Equal(srv.klasseId, srv.db.getResultatById(srv.resIds[1]).KlasseId);
        }

        /// <summary>
        /// Replaces the value of the first cell with the given reference in any sheet; disposing
        /// the document saves it. First throws if no such cell exists, so the reference must be one
        /// the export wrote.
        /// </summary>
        static void setCell(string file, string reference, string value)
        {
            using (var doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(file, true))
            {
                var cell = doc.WorkbookPart.WorksheetParts.SelectMany(p => p.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>())
                    .First(c => c.CellReference == reference);
                cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(value);
            }
        }

        [Fact]
        public void ClubsAndPersonsFileFillsAnEmptyDatabase()
        {
            string f = file("klubber.inx");
            string message;
            Assert.True(new Export(ref srv.db).exportDbToNifCustFormat(f, out message));
            Assert.Equal("Eksporterte 1 klubber og 2 personer.", message);
            // Clubs without a pelnetiaId are left out. Each club and person becomes one joined
            // string so the lists compare by value, and persons are sorted so their order after
            // import does not matter.
            var klubber = srv.db.getKlubbNifView().Where(p => !string.IsNullOrEmpty(p.pelnetiaId)).Select(p => p.navn + p.pelnetiaId + p.sa2Id + p.sa2KretsId).ToList();
            var personer = srv.db.getDeltakerNifView().Select(p => p.fnavn + p.enavn + p.pelnetiaId + p.sa2Id + p.foedselsaar).OrderBy(p => p).ToList();

            // stop followed by start(true) gives an empty database, which the next line checks
            // before importing.
            srv.stop();
            srv.start(true);
            Assert.Empty(srv.db.getDeltaker());
            string err; int klubbCount, deltCount;
            Assert.True(new Import().importNifCustFormatToDb(f, out err, out klubbCount, out deltCount));
            // Import reports problems through sendError, so the errors list is checked as well as
            // the return value.
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            Assert.Equal(1, klubbCount);
            Assert.Equal(2, deltCount);
            Assert.Equal(klubber, srv.db.getKlubbNifView().Where(p => !string.IsNullOrEmpty(p.pelnetiaId)).Select(p => p.navn + p.pelnetiaId + p.sa2Id + p.sa2KretsId));
            Assert.Equal(personer, srv.db.getDeltakerNifView().Select(p => p.fnavn + p.enavn + p.pelnetiaId + p.sa2Id + p.foedselsaar).OrderBy(p => p));

            // Export's import reads the same file and leaves it as it was.
            byte[] written = File.ReadAllBytes(f);
            srv.stop();
            srv.start(true);
            Assert.True(new Export(ref srv.db).importNifCustFormatToDb(f, out message));
            Assert.Equal("Importerte 1 klubber og 2 deltakere.", message);
            Assert.Equal(personer, srv.db.getDeltakerNifView().Select(p => p.fnavn + p.enavn + p.pelnetiaId + p.sa2Id + p.foedselsaar).OrderBy(p => p));
            // Equal bytes show the import read the file without rewriting it.
            Assert.Equal(written, File.ReadAllBytes(f));
        }
    }
}
