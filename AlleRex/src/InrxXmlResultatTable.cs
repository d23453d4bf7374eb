/*
 * Writes a list of results to a new spreadsheet file as one sheet named Resultater, with a header
 * in row 1 and one row per result below it. createResultatHeader and createResultatRow build the
 * rows from a shared row counter, which also sets the filter range. Any exception is reported
 * through sendErrorMsg and becomes a false return.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GardaBex;
using SyneTro;
using System;
using System.Collections.Generic;

namespace AlleRex
{
    public partial class InrxXml
    {
        public Boolean createResultatTable(List<ResultatViewTable> resultat, String filepath)
        {
            SpreadsheetDocument document;
            WorkbookPart workbookPart;
            WorksheetPart worksheetPart;
            Sheet sheet;
            SheetData sheetData;
            uint row;

            try
            {
                document = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook);

                workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();

                workbookPart.Workbook.Append(new BookViews(new WorkbookView()));

                worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                worksheetPart.Worksheet = new Worksheet();

                // Sheet views go in before SheetData, as the worksheet element order expects.
                worksheetPart.Worksheet.Append(getSheetViews());
                worksheetPart.Worksheet.Append(new SheetData());
                sheet = document.WorkbookPart.Workbook.AppendChild(new Sheets()).
                    AppendChild(new Sheet()
                    {
                        Id = document.WorkbookPart.GetIdOfPart(worksheetPart),
                        SheetId = 1,
                        Name = "Resultater"
                    });

                sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();
                row = 1;
                sheetData.Append(createResultatHeader(row));
                foreach (ResultatViewTable r in resultat)
                {
                    // Pre-increment puts the first result in row 2, so three results fill rows 2
                    // to 4.
                    sheetData.Append(createResultatRow(r, ++row));
                }
                // With three results the range is E1:N4, while an empty list leaves E1:N1,
                // covering only the header.
                worksheetPart.Worksheet.Append(new AutoFilter() { Reference = "E1:N" + row });

                // Close saves the package to filepath before success is reported.
                document.Close();

                return true;
            }
            catch (Exception e)
            {
                sendErrorMsg("AlleRex.InrxXml:createResultatTable: " + e.ToString());
                return false;
            }
        }
    }
}
