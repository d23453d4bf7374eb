/*
 * Builds the worksheet rows for an OpenXML spreadsheet export that lists start-lag view entries,
 * one header row plus one content row per entry. The header method writes thirteen fixed text
 * labels into columns A to M, and the content method fills the same thirteen columns from one
 * StartLagViewExp and one ResultatViewExp. Both methods must keep the same column order so each
 * label sits above its value. Each row carries the caller's row index both as RowIndex and inside
 * every cell reference, so the caller has to pass matching, increasing indexes.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SyneTro;
using System;
using System.Windows;

namespace AlleRex
{
    public partial class InrxXml
    {
         /// <summary>
         /// Returns a header row whose cells all use the String data type. Column D gets an empty
         /// label, which matches the empty column D in the content rows.
         /// </summary>
         private Row createStartLagViewHeader(uint index)
        {
            // Any exception is passed to sendErrorMsg with the method name prefixed, and the
            // method then returns a new Row with no RowIndex and no cells, so the caller always
            // gets a Row object.
            try
            {
                // The same index goes into RowIndex and into every CellReference, so for index 1
                // the cells are A1 through M1.
                Row row1 = new Row() { RowIndex = index };
                row1.Append(
                    new Cell() { CellValue = new CellValue("Sl-Nr"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "A" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Sl-Dato"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Sl-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "C" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "D" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Skive"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "E" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Navn"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Klubb"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Øvelse"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "H" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Øvelse-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "I" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "J" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-Klasse-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "K" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-KmNmKlasse-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "L" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue("Pm-DmKlasse-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "M" + index.ToString() }
                );
                return row1;
            }
            catch (Exception ex) { sendErrorMsg("AlleRex.InrxXml:createStartLagViewHeader: " + ex.ToString()); return new Row(); }
        }
        /// <summary>
        /// Fills one content row: columns A to C come from the start-lag entry sl, column D stays
        /// empty, and columns E to M come from the result entry res. Numeric fields are written as
        /// their ToString text with the Number data type, and names as strings.
        /// </summary>
        private Row createStartLagViewContRow(SyneTro.StartLagViewExp sl, SyneTro.ResultatViewExp res, uint index)
        {
            // On any failure, such as a null sl or res, the error is reported through sendErrorMsg
            // and an empty Row without RowIndex is returned.
            try
            {
                // The empty column D is kept so the content columns line up with the header, where
                // column D is also blank.
                string empty = string.Empty;
                Row row1 = new Row() { RowIndex = index };
                row1.Append(
                    new Cell() { CellValue = new CellValue(sl.nr.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "A" + index.ToString() }
                );
                // The date is stored as formatted text in day.month.year order with 24-hour hours
                // and minutes, not as a spreadsheet date number, so it stays text in the sheet.
                row1.Append(
                    new Cell() { CellValue = new CellValue(sl.dato.ToString("dd.MM.yyyy HH:mm")), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(sl.Id.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "C" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "D" + index.ToString() }
                );
                // Column E, labelled Pm-Skive in the header, takes res.standplass.
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.standplass.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "E" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.navn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.klubbNavn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.ovelseNavn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "H" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.ovelseId.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "I" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.Id.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "J" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.klasseId.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "K" + index.ToString() }
                );
                // mKlasseId1 goes under the Pm-KmNmKlasse-Id label and mKlasseId2 under
                // Pm-DmKlasse-Id, so swapping these two lines would put each value under the other
                // label.
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.mKlasseId1.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "L" + index.ToString() }
                );
                row1.Append(
                    new Cell() { CellValue = new CellValue(res.mKlasseId2.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "M" + index.ToString() }
                );
                // The row is returned but not attached to any sheet, so the caller must append it
                // to the sheet data itself.
                return row1;
            }
            catch (Exception ex) { sendErrorMsg("AlleRex.InrxXml:createStartLagViewContRow: " + ex.ToString()); return new Row(); }
        }
    }
}
