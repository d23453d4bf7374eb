/*
 * Writes a list of start-relay results to a new spreadsheet file with one sheet named "Startlag",
 * holding a header row followed by one row per result. Rows go into the sheet's SheetData in
 * order, and the row index counter sets both each row's number and the range of the auto-filter
 * placed over the finished data. Any exception is passed to sendErrorMsg and turned into a
 * fallback return value rather than rethrown. A helper also builds blank rows of empty string
 * cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SyneTro;

namespace AlleRex
{
    public partial class InrxXml
    {
        #region Create Empty Rows
        /// <summary>
        /// Builds a row with empty string cells in columns A through I, each referenced by column
        /// letter plus the given row number (for example, index 5 gives A5 to I5). On failure it
        /// reports the error and returns a Row with no index or cells.
        /// </summary>
        private Row createEmptyPremieRow(uint index)
        {
            try
            {
                Row res = new Row() { RowIndex = new UInt32Value(index) };
                res.Append(new Cell() { CellReference = "A" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "B" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "C" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "D" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "E" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "F" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "G" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "H" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                res.Append(new Cell() { CellReference = "I" + index.ToString(), DataType = CellValues.String, CellValue = new CellValue(String.Empty) });
                return res;
            }
            catch (Exception exp)
            {
                sendErrorMsg("AlleRex.InrxXml:createEmptyPremieRow: " + exp.ToString());
                return new Row();
            }
        }
        #endregion
        #region StartLag
        public bool createArrangementStartLagInfo(List<ResultatViewStartLag> resList, string filepath)
        {
            bool res;
            try
            {
                // SpreadsheetDocument.Create makes a new package at filepath.
                SpreadsheetDocument document = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook);
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                workbookPart.Workbook.Append(new BookViews(new WorkbookView()));
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet();
                // Sheet views are appended before SheetData because the worksheet schema puts
                // sheetViews ahead of sheetData.
                worksheetPart.Worksheet.Append(getSheetViews());
                worksheetPart.Worksheet.Append(new SheetData());

                // The Sheets element is added after BookViews, which matches the order the
                // workbook schema requires.
                Sheets sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());

                Sheet res_sheet = new Sheet()
                {
                    Id = document.WorkbookPart.GetIdOfPart(worksheetPart),
                    SheetId = 1,
                    Name = "Startlag"
                };
                sheets.Append(res_sheet);

                SheetData sd = worksheetPart.Worksheet.GetFirstChild<SheetData>();
                // Row 1 is the header, and each result increments index before its row is written,
                // so index always ends on the last row number.
                uint index = 1;

                sd.Append(createArrangementStartLagInfoHeader(index));
                // Rows are sorted in the order of the sheet columns: PELNETIA id, then start
                // relay, then target number.
                foreach (ResultatViewStartLag ev in resList.OrderBy(x => x.pelnetiaId).ThenBy(x => x.startLagNr).ThenBy(x => x.standplass))
                {
                    index++;
                    sd.Append(createArrangementStartLagInfoRow(ev, index));
                }
                // The filter spans columns A to P from the header down to the last row. For three
                // results, index ends at 4, giving A1:P4, and an empty list gives A1:P1.
                worksheetPart.Worksheet.Append(new AutoFilter() { Reference = "A1:" + "P" + index.ToString() });

                // Closing the document saves the package and releases the file.
                document.Close();
                res = true;
            }
            catch (Exception exp)
            {
                sendErrorMsg("AlleRex.InrxXml:createArrangementStartLagInfo: " + exp.ToString());
                // A false return means the workbook was not completed.
                res = false;
            }
            return res;
        }
        #endregion
    }
}
