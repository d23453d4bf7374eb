/*
 * Builds one header row for a result spreadsheet with the Open XML SDK: twenty string cells in
 * columns A through T, each holding a fixed label. The method belongs to a partial class. It takes
 * the target row number and writes it into the Row and into every cell reference, so the caller
 * must place the returned row at that same position in the sheet data. Column B holds an empty
 * string. Any exception is reported through sendErrorMsg, and the method then returns a bare Row
 * instead of rethrowing.
 */
using System;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;


namespace AlleRex
{
    public partial class InrxXml
    {
        /// <summary>
        /// Returns a new Row whose cells carry explicit references built from index, so index 5
        /// yields cells A5 through T5. Spreadsheet rows are numbered from 1, so callers are
        /// expected to pass an index of at least 1.
        /// </summary>
        private Row createNordResultatHeader(uint index)
        {
            try
            {
                // RowIndex and the digits in every CellReference below must agree. With index 3,
                // the row is 3 and its cells are A3 to T3, and the sheet reads the row at that
                // position.
                Row row = new Row() { RowIndex = index };
                // Cells are appended in column order, A first. Spreadsheet readers expect cells
                // within a row sorted by reference, so a column inserted here means shifting the
                // letter of every later cell.
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Navn"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "A" + index.ToString()
                    });
                // Column B gets a cell with an empty string rather than no cell. The row therefore
                // has one cell per column, with no gap between A and C.
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue(string.Empty),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "B" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Nasjon"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "C" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Klasse"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "D" + index.ToString()
                    });
                // From E onward the labels come in pairs, an "-ix" column followed by its plain
                // counterpart: Fin-ix/Fin at E/F and Grov-ix/Grov at G/H. The same pattern returns
                // at the end of the row with Sum-ix/Sum.
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Fin-ix"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "E" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Fin"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "F" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Grov-ix"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "G" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Grov"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "H" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S1"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "I" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S2"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "J" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S3"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "K" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S4"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "L" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S5"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "M" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S6"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "N" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S7"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "O" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S8"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "P" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S9"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "Q" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("S10"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "R" + index.ToString()
                    });
                // Sum-ix at S and Sum at T close the row, bringing the total to twenty cells.
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Sum-ix"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "S" + index.ToString()
                    });
                row.Append(
                    new Cell()
                    {
                        CellValue = new CellValue("Sum"),
                        DataType = new EnumValue<CellValues>(CellValues.String),
                        CellReference = "T" + index.ToString()
                    });
                // The caller receives the row detached from any sheet and must append it to
                // SheetData for the labels to appear.
                return row;
            }
            catch (Exception e)
            {
                // ToString on the exception includes its type, message and stack trace, so the
                // report carries more than the message alone.
                sendErrorMsg("AlleRex.InrxXml:createNordResultatHeader: " + e.ToString());
                // The fallback Row has no RowIndex and no cells. The caller gets no exception, so
                // an empty row is the only sign here that building the header failed.
                return new Row();
            }
        }
    }
}
