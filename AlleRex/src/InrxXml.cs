/*
 * Writes Nordic results to a new spreadsheet workbook at a given path, using the Open XML SDK. The
 * workbook has two sheets. One sheet lists individual results in a fixed sort order under a header
 * row and an auto-filter. The other lists team results grouped by class, with a sum row under each
 * team. The row builders it calls are expected to stamp each row with the row number passed to
 * them, and this method keeps those numbers running in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using WelveVio;
using SyneTro;
using GardaBex;
using NorveRo;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NordicResult = NorveRo.NordicResult;

using x = DocumentFormat.OpenXml.Spreadsheet;

namespace AlleRex
{
    public partial class InrxXml
    {
        #region crateNordResultatTable

        public static event WelveVio.message sendInfo;
        public static event WelveVio.message sendError;

        /// <summary>
        /// Returns true once the document has been closed. Any exception from building or writing
        /// returns false, after its text is passed to sendErrorMsg, so callers only see the flag.
        /// </summary>
        public bool createNordResultatTable(List<ResultatViewNordiskFelt> resultat,
                                            List<NordicResult.NordicLag> lagList,
                                            string filepath)
        {
            try
            {
                SpreadsheetDocument document = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook);
                WorkbookPart workbookPart = document.AddWorkbookPart();
                // The sheet list is created with the workbook and filled as each worksheet part is
                // added, so sheet order follows the Append calls below.
                workbookPart.Workbook = new Workbook(new BookViews(new WorkbookView()));
                Sheets sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());

                #region NordResultat  

                // Lägg till en WorksheetPart till WorkbookPart.
                WorksheetPart nordResultatPart = workbookPart.AddNewPart<WorksheetPart>();
                nordResultatPart.Worksheet = new Worksheet(getSheetViews(), new SheetData());
                
                // Lägg till den nya worksheet till Workbook.
                Sheet sheet = new Sheet()
                {
                    Id = document.WorkbookPart.GetIdOfPart(nordResultatPart),
                    SheetId = 1,
                    Name = "Nordisk"
                };
                // The Sheet entry links to its worksheet part through the relationship id from
                // GetIdOfPart. Without it the part would exist but no tab would show.
                sheets.Append(sheet);

                var sheetData = nordResultatPart.Worksheet.GetFirstChild<SheetData>();

                // Row 1 is the header, and data rows take ++rowNumber. With three results they
                // fill rows 2 to 4, and rowNumber ends at 4.
                UInt32 rowNumber = 1;

                #region Nord resultatlista
                //Tabell med den nordiska resultatlistan
                sheetData.Append(createNordResultatHeader(rowNumber));
                // Sorts by first name, then by the two part sums and the ten series sums, all
                // descending, with last name and club as tie-breakers.
                foreach (ResultatViewNordiskFelt rad in resultat.OrderBy(r => r.fnavn).ThenByDescending(f => f.delsum1Ix)
                                                                          .ThenByDescending(f => f.delsum2Ix)
                                                                          .ThenByDescending(f => f.sumr1)
                                                                          .ThenByDescending(f => f.sumr2)
                                                                          .ThenByDescending(f => f.sumr3)
                                                                          .ThenByDescending(f => f.sumr4)
                                                                          .ThenByDescending(f => f.sumr5)
                                                                          .ThenByDescending(f => f.sumr6)
                                                                          .ThenByDescending(f => f.sumr7)
                                                                          .ThenByDescending(f => f.sumr8)
                                                                          .ThenByDescending(f => f.sumr9)
                                                                          .ThenByDescending(f => f.sumr10)
                                                                          .ThenBy(f => f.enavn)
                                                                          .ThenBy(f => f.klubbNavn))
                {
                    // Each row is given twenty values, as many as the columns A to T covered by
                    // the auto-filter below.
                    sheetData.Append(createNordResultatRow(rad.fnavn, rad.enavn, rad.klubbNavn, rad.klasseNavn, rad.delsum1Ix,
                                                            rad.delsum1, rad.delsum2Ix, rad.delsum2, rad.sumr1, rad.sumr2, rad.sumr3,
                                                            rad.sumr4, rad.sumr5, rad.sumr6, rad.sumr7, rad.sumr8, rad.sumr9, rad.sumr10,
                                                            rad.totinnertreff, rad.totsum, ++rowNumber));
                }
                // Following the trace above, the filter range is "A1:T4". With an empty result
                // list it is "A1:T1", just the header. Appending after SheetData matches the
                // schema order, where autoFilter follows sheetData.
                nordResultatPart.Worksheet.Append(new AutoFilter() { Reference = "A1:T" + rowNumber.ToString() });


                #endregion

                #endregion

                #region NordLag  

                // Lägg till den WorksheetPart till WorkbookPart.
                WorksheetPart nordLagPart = workbookPart.AddNewPart<WorksheetPart>();
                // Unlike the first sheet, this one gets no sheet views, only empty SheetData.
                nordLagPart.Worksheet = new Worksheet(new SheetData());

                // Lägg till den nya worksheet till Workbook.
                Sheet nordLagSheet = new Sheet()
                {
                    Id = document.WorkbookPart.GetIdOfPart(nordLagPart),
                    SheetId = 2,
                    Name = "Lag"
                };
                sheets.Append(nordLagSheet);

                var nordLagsheetData = nordLagPart.Worksheet.GetFirstChild<SheetData>();

                // Starts at 0 because every row here uses pre-increment, so the first class header
                // lands on row 1.
                UInt32 nordLagRowNumber = 0;
                #region Lagresultat
                List<List<NordicResult.NordicLag>> klasserMedResultat = new List<List<NordicResult.NordicLag>>();

                // GroupBy keeps classes in the order their first team appears in lagList, and
                // every group has at least one team. That makes First() below safe.
                klasserMedResultat = lagList.GroupBy(x => x.klasseNavn).Select(klass => klass.ToList()).ToList();
                foreach (List<NordicResult.NordicLag> klasser in klasserMedResultat)
                {
                    nordLagsheetData.Append(createNordLagResultatKlasseHeader(klasser.First().klasseNavn, ++nordLagRowNumber));
                    // Teams inside a class are ranked by delsum1Ix, then delsum2Ix, both
                    // descending. Members within a team keep the order of resultList.
                    foreach (NordicResult.NordicLag lag in klasser.OrderByDescending(l => l.delsum1Ix).ThenByDescending(l => l.delsum2Ix))
                    {
                        nordLagsheetData.Append(createNordLagResultatHeader(lag.klubbNavn, ++nordLagRowNumber));
                        foreach (NordicResult.NordicLagResult lagres in lag.resultList)
                        {
                            nordLagsheetData.Append(createNordLagResultatRow(lagres.navn, lagres.delsum1Ix, lagres.delsum1,
                                                    lagres.delsum2Ix, lagres.delsum2, lagres.totinnertreff, lagres.totsum, ++nordLagRowNumber));
                        }
                        // One class with one two-member team gives: row 1 class header, row 2 team
                        // header, rows 3 and 4 members, row 5 this sum row, row 6 the separator
                        // below.
                        nordLagsheetData.Append(createNordLagResultatSumRow(lag.totinnertreff, lag.totsum, ++nordLagRowNumber));
                    }
                    // A team header with an empty name serves as a separator row after each class.
                    nordLagsheetData.Append(createNordLagResultatHeader(string.Empty, ++nordLagRowNumber));
                }
                #endregion

                #endregion


                // Closing saves the package to filepath. Returning before this line would leave
                // the file unwritten.
                document.Close();
                return true;
                
            }
            catch (Exception ex)
            {
                // The prefix names the class and method, so the reported text shows where the
                // failure came from.
                sendErrorMsg("AlleRex.InrxXml:createNordResultatTable: " + ex.ToString());
                return false;
            }
        }
        #endregion
    }
}
