/*
 * Builds Excel workbooks with the Open XML SDK from competition result records.
 * createArrangementStartLagInfoRow turns one start-lag record into a sixteen-cell row, columns A
 * to P. createNorgesFeltResults creates a one-sheet workbook at a given path. It writes a header
 * row at index 1, then one content row per record, sorted by fsuid, then totsum descending, then
 * innertreff descending. Both methods catch every exception, pass it to sendErrorMsg and return a
 * fallback (an empty Row or false) instead of throwing.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NorveRo;
using SyneTro;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Security;

namespace AlleRex {
    public partial class InrxXml {



        ///<summary>Create Row in arrangementStartLag-sheet for result</summary> 
        private Row createArrangementStartLagInfoRow(ResultatViewStartLag res, uint index) {
            try {
                // The row index is 1-based and is reused in every CellReference, so index 5 yields
                // cells A5 to P5. The references must agree with RowIndex for the cells to land in
                // this row.
                Row contentRow = new Row() { RowIndex = index };

                // Cells typed Number carry the value as text, so their content must read as a
                // number for a spreadsheet to treat it as one.
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.pelnetiaId), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "A" + index.ToString() }
                );
                // fnavn and enavn are joined with one space, so two empty parts still leave a
                // single space in the cell.
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.fnavn + " " + res.enavn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.startLagNr.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "C" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.standplass.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "D" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.klubbNavn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "E" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.ovelseNavn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.klasseNavn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.mKlasseNavn1), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "H" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.mKlasseNavn2), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "I" + index.ToString() }
                );
                // The flags become "Ok" or an empty string. A false flag still produces a string
                // cell, just a blank-looking one, so the row keeps all sixteen columns.
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.godkjVpn ? "Ok" : ""), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "J" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.betstartkont ? "Ok" : ""), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "K" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.adresse), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "L" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.postkode), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "M" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.sted), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "N" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.epost), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "O" + index.ToString() }
                );
                contentRow.Append(
                new Cell() { CellValue = new CellValue(res.telefon), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "P" + index.ToString() }
                );

                return contentRow;
            } catch (Exception e) {
                // On failure the caller gets a Row with no index and no cells rather than an
                // exception.
                sendErrorMsg("AlleRex.InrxXml:createArrangementStartLagInfoRow: " + e.ToString());
                return new Row();
            }
        }


        public bool createNorgesFeltResults(List<ResultatViewFsu> fsuRes, string stevnenr, string filepath) {
            try {
                // stevnenr becomes the sheet name, so a blank value falls back to "Sheet1".
                if (string.IsNullOrWhiteSpace(stevnenr)) {
                    stevnenr = "Sheet1";
                }
                SpreadsheetDocument spreadSheet = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook); // first step create the fil
                WorkbookPart workbookpart = spreadSheet.AddWorkbookPart();     // second step - create workbookpart
                workbookpart.Workbook = new Workbook();

                // BookViews is appended before Sheets, which keeps the workbook children in the
                // order the spreadsheet schema expects.
                workbookpart.Workbook.Append(new BookViews(new WorkbookView()));        // third step - add WorkbookView

                WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>(); // forth step - add wordsheetpart
                worksheetPart.Worksheet = new Worksheet(new SheetData());

                Sheets sheets = spreadSheet.WorkbookPart.Workbook.AppendChild<Sheets>(new Sheets());
                // Id ties the sheet entry to the worksheet part's relationship. SheetId is 1
                // because the workbook holds only this sheet.
                Sheet sheet = new Sheet() { Id = spreadSheet.WorkbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = stevnenr };

                sheets.Append(new OpenXmlElement[] { sheet });      // fifth step - add Sheets


                SheetData sheetData = worksheetPart.Worksheet.GetFirstChild<SheetData>();
                // Row 1 is the header. idx is incremented before each record, so three records
                // land in rows 2, 3 and 4.
                uint idx = 1;

                sheetData.Append(new OpenXmlElement[] { createNfHeader(idx) });

                // Records with equal fsuid are ranked by higher totsum first. Remaining ties go to
                // higher innertreff. A null list throws here and ends in the catch below.
                foreach (ResultatViewFsu res in fsuRes.OrderBy(p => p.fsuid).ThenByDescending(p=>p.totsum).ThenByDescending(p=>p.innertreff)) {
                    idx++;
                    sheetData.Append(new OpenXmlElement[] { createNfContRow(res, idx) });
                }


                // Closing the document writes the parts to the file; until then the file on disk
                // is not complete.
                spreadSheet.Close();
                return true;
            }catch (Exception e) {
                // Any failure, including a bad path or a failure inside the row builders, is
                // reported and signalled to the caller only by false.
                sendErrorMsg("AlleRex.InrxXml:createNorgesFeltResults: " + e.ToString());
                return false;
            }
        }

    }
}
