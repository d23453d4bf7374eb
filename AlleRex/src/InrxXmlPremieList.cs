/*
 * Writes a one-sheet xlsx prize list with the Open XML SDK. createPremieList creates the package,
 * the workbook and a single worksheet, then fills SheetData with the header row from
 * createPremieHeader, one row per result grouped by club and participant, a row from
 * createPremieRowSumFormula after each participant, and a final total row. A running counter gives
 * each appended row its RowIndex, so the order of appends must stay in step with the counter
 * increments. Failures are passed to sendErrorMsg, and the methods return false or an empty Row
 * instead of throwing.
 */
using DocumentFormat.OpenXml;
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Drawing = DocumentFormat.OpenXml.Drawing;
using D3 = DocumentFormat.OpenXml.Office2010.Drawing;

namespace AlleRex
{
    public partial class InrxXml
    {
        //in - /out building blocks for premie xlsx list
        public bool createPremieList(NorveRo.ReportStructure.PrizeReportData report, string year, string filepath)
        {
            try
            {
                //set default sheetname
                if (String.IsNullOrWhiteSpace(year))
                {
                    // The year becomes the sheet name, so a blank year falls back to "Sheet1"
                    // rather than leaving the sheet unnamed.
                    year = "Sheet1";
                }

                // Create a spreadsheet document by supplying the filepath.
                // By default, AutoSave = true, Editable = true, and Type = xlsx.
                SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook);

                // Add a WorkbookPart to the document.
                WorkbookPart workbookpart = spreadsheetDocument.AddWorkbookPart();
                workbookpart.Workbook = new Workbook();

                // BookViews is appended before Sheets because the workbook schema places bookViews
                // ahead of sheets.
                workbookpart.Workbook.Append(new BookViews(new WorkbookView()));

                // Add a WorksheetPart to the WorkbookPart.
                WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet();

                //Sett opp printoppsett - grid og overskrifter synlig som default
                worksheetPart.Worksheet.Append(getSheetViews());

                // SheetData goes after the sheet views because the worksheet schema fixes that
                // order. The AutoFilter is appended last because it must follow SheetData.
                worksheetPart.Worksheet.Append(new SheetData());

                // Add Sheets to the Workbook.
                Sheets sheets = spreadsheetDocument.WorkbookPart.Workbook.AppendChild<Sheets>(new Sheets());
                // Append a new worksheet and associate it with the workbook.
                Sheet sheet = new Sheet() { Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = year };
                // The sheet's Id is the relationship id of worksheetPart, which is what ties the
                // named sheet to its data.
                sheets.Append(sheet);

                // Get the sheetData cell table.
                SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();
                // counter holds the RowIndex of the last row appended, so the header takes row 1
                // and every later builder pre-increments it.
                uint counter = 1;
                // count is the number of result rows written for the current participant. The sum
                // row needs it to find where that participant's block starts.
                uint count = 0;

                // Add Header Row
                sheetData.Append(createPremieHeader(counter));

                // Add rows
                foreach (NorveRo.ReportStructure.Klubb k in report.Klubber.OrderBy(k => k.Navn))
                {
                    foreach (NorveRo.ReportStructure.Deltaker d in k.Deltakere.OrderBy(d => d.Navn))
                    {
                        foreach (NorveRo.ReportStructure.Resultat r in d.Resultater.OrderBy(r => r.Dato).ThenBy(r => r.Sted).ThenBy(r => r.Ovelse))
                        {
                            count = count + 1;
                            // The arguments follow the header's column order A–H. A NifId of "0"
                            // is written as an empty StevneNr cell.
                            sheetData.Append(createPremieRow(k.Navn, k.Kontonr, d.Navn, r.Dato, !r.NifId.Equals("0") ? r.NifId : String.Empty, r.Sted, r.Ovelse, r.Premie.ToString(), ++counter));
                        }
                        // The range runs from the participant's first result row to the last one.
                        // For example, with the header on row 1 and three results on rows 2–4,
                        // counter is 4 and count is 3, so the range is 4-3+1=2 to 4 and the sum
                        // row is placed on row 5.
                        sheetData.Append(createPremieRowSumFormula((counter - count + 1), counter, ++counter, k.Navn, k.Kontonr));
                        // count is reset so the next participant's range starts after this block.
                        count = 0;
                        sheetData.Append(createEmptyPremieRow(++counter));
                    }
                }

                //Total sum
                sheetData.Append(createEmptyPremieRow(++counter));
                // The total's range starts at row 2, the first row under the header, and ends at
                // the blank row just appended. The total row itself takes the next index.
                sheetData.Append(createPremieRowSumFormula(1 + 1, counter, ++counter, "Total", String.Empty));

                //AutoFilter
                worksheetPart.Worksheet.Append(new AutoFilter() { Reference = "A1:I" + counter });

                // Close the document.
                spreadsheetDocument.Close();

                // Close runs before returning true because it saves the package. The AutoFilter
                // reference A1:I{counter} above spans from the header to the total row.
                return true;
            }
            catch (Exception ex)
            {
                // The method name is prefixed so the reported message shows where the failure
                // happened.
                sendErrorMsg("AlleRex.InrxXml:createPremieList: " + ex.ToString());
                return false;
            }
        }

        private Row createPremieHeader(uint index)
        {
            Row row;
            try
            {
                row = new Row() { RowIndex = index };
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Klubb"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "A" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("KontoNr"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "B" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Navn"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "C" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Dato"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "D" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("StevneNr"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "E" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Sted"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "F" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Øvelse"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "G" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Premie"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "H" + index.ToString()
                });
                row.Append(new Cell()
                {
                    CellValue = new CellValue("Sum"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "I" + index.ToString()
                });
                return row;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.InrxXml:createPremieHeader: " + ex.ToString());
                // On failure an empty Row with no index or cells is returned, so the caller still
                // has something to append.
                return new Row();
            }
        }
    }
}
