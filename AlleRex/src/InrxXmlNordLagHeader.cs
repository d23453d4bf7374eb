/*
 * Builds worksheet header rows with the Open XML SDK for the InrxXml partial class. Each of the
 * two methods returns one row that fills columns A through K at the given row index. The supplied
 * text goes in column A in one method and in column B in the other, and every remaining cell holds
 * an empty string. Each cell reference is built from the same index as the row's RowIndex, so a
 * row and its cells always agree. If an exception occurs, the method passes a message naming
 * itself to sendErrorMsg and returns a bare Row.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Xml.Serialization;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using X = DocumentFormat.OpenXml.Spreadsheet;



namespace AlleRex
{
    public partial class InrxXml
    {
        /// <summary>
        /// Puts the content in column A and leaves B to K empty, so the text sits one column to the
        /// left of the text from createNordLagResultatHeader. For example, index 7 yields cells A7
        /// to K7 with the content in A7.
        /// </summary>
        private Row createNordLagResultatKlasseHeader(string content, UInt32 index)
        {
            try
            {
                // The row index and each cell reference below must use the same number, because
                // spreadsheet readers expect a cell's reference to lie inside its own row.
                Row workRow = new Row { RowIndex = index };

                // Every cell is typed as CellValues.String, so the text is stored inline in the
                // cell rather than as a numeric value.
                workRow.Append(new Cell
                {
                    CellValue = new CellValue(content),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "A" + index.ToString(),
                });

                // Columns B to K get explicit empty string cells instead of being left out, so
                // each header row has eleven cells, one per column.
                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "B" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "C" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "D" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "E" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "F" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "G" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "H" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "I" + index.ToString(),
                });
                // Column J follows on directly from I. Cells are appended in column order A to K,
                // and that order is kept because spreadsheet readers expect the cells in a row to
                // be sorted by column.
                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "J" + index.ToString(),
                });

                // K is the last column this row covers. Any change to the column span has to be
                // repeated in createNordLagResultatHeader to keep the two header styles the same
                // width.
                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "K" + index.ToString(),
                });
                // Returns the complete eleven-cell row with RowIndex set to the caller's index.
                return workRow;
            }
            catch (Exception e)
            {
                // The message starts with the class and method name so the failing builder can be
                // told apart in the error text.
                sendErrorMsg("AlleRex.InrxXml:createNordLagResultatKlasseHeader: " + e.ToString());
                // The fallback row has no RowIndex and no cells, so a caller gets an empty row
                // rather than an exception.
                return new Row();
            }
        }

        /// <summary>
        /// Builds the same eleven-cell layout as createNordLagResultatKlasseHeader, except that the
        /// content goes in column B and column A is left empty. For example, index 3 puts the text
        /// in B3, leaving A3 and C3 to K3 as empty strings.
        /// </summary>
        private Row createNordLagResultatHeader(string content, UInt32 index)
        {
            try
            {
                Row workRow = new Row { RowIndex = index };

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "A" + index.ToString(),
                });

                // This is the only cell that differs from the other header builder. Placing the
                // content in B indents it by one column under a text placed in column A.
                workRow.Append(new Cell
                {
                    CellValue = new CellValue(content),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "B" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "C" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "D" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "E" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "F" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "G" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "H" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "I" + index.ToString(),
                });
                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "J" + index.ToString(),
                });

                workRow.Append(new Cell
                {
                    CellValue = new CellValue(string.Empty),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "K" + index.ToString(),
                });
                // Returns the row with cells A to K for the given index.
                return workRow;
            }
            catch (Exception e)
            {
                // The prefix names this method so its errors can be told apart from those of
                // createNordLagResultatKlasseHeader.
                sendErrorMsg("AlleRex.InrxXml:createNordLagResultatHeader: " + e.ToString());
                // As in the other builder, the failure result is a Row without an index or cells.
                return new Row();
            }
        }

    }
}
