using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Linq;

namespace AlleRex
{
    using A=DocumentFormat.OpenXml.Drawing;
    using D=DocumentFormat.OpenXml.Drawing.Spreadsheet;

    public partial class InrxXml
    {
        /// <summary>
        /// Creates single call value row for NordLagResultat.
        /// </summary>
        /// <param name="navn">Placeringsnavn.</param>
        /// <param name="finIx">Finovn IX.</param>
        /// <param name="fin">Finovn.</param>
        /// <param name="grovIx">Grovovn IX.</param>
        /// <param name="grov">Grovovn.</param>
        /// <param name="sumIx">Info Ix.</param>
        /// <param name="sum">Info.</param>
        /// <param name="index"></param>
        /// <returns>A call row.</returns>
        private Row createNordLagResultatRow(string navn, int finIx, int fin, int grovIx, int grov, int sumIx, int sum, uint index)
        {
            // A failure anywhere while building the row is caught below instead of reaching the
            // caller.
            try
            {
                // RowIndex and every CellReference below must share the same index, or the sheet's
                // row and cell addresses will disagree.
                Row row = new Row() { RowIndex = index };
                // Each reference is the column letter joined to the index, so index 7 gives A7
                // through K7. Numbers are written as their decimal text with Number type, so finIx
                // 12 becomes "12". The empty string cells fill the spacer columns so every column
                // from A to K has a cell.
                row.Append(new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "A" + index.ToString() },
                    new Cell() { CellValue = new CellValue(navn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "C" + index.ToString() },
                    new Cell() { CellValue = new CellValue(finIx.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "D" + index.ToString() },
                    new Cell() { CellValue = new CellValue(fin.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "E" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() },
                    new Cell() { CellValue = new CellValue(grovIx.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "G" + index.ToString() },
                    new Cell() { CellValue = new CellValue(grov.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "H" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "I" + index.ToString() }, 
                    new Cell() { CellValue = new CellValue(sumIx.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "J" + index.ToString() },
                    new Cell() { CellValue = new CellValue(sum.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "K" + index.ToString() });
                // The row is returned unattached; the caller must add it to the sheet data.
                return row;
            }
            catch (Exception e)
            {
                // The method name is prefixed to the exception text so the message shows which row
                // builder failed.
                sendErrorMsg("AlleRex.InrxXml:createNordLagResultatRow: " + e.ToString());
                // The fallback Row has no RowIndex and no cells, and the caller cannot tell it
                // apart from a real row by the return value alone.
                return new Row();
            }
        }
        /// <summary>
        /// Creates single call value row for NordLagResultatSum.
        /// </summary>
        /// <param name="sumIx">Info Ix.</param>
        /// <param name="sum">Info.</param>
        /// <param name="index"></param>
        /// <returns>A call row.</returns>
        private Row createNordLagResultatSumRow(int sumIx, int sum, uint index)
        {
            // This uses the same catch-and-return pattern as the detail row builder.
            try
            {
                // As in the detail row, this index is reused in every CellReference below.
                Row row = new Row() { RowIndex = index };
                row.Append(new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "A" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "C" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "D" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "E" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "H" + index.ToString() },
                    new Cell() { CellValue = new CellValue(String.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "I" + index.ToString() },
                    new Cell() { CellValue = new CellValue(sumIx.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "J" + index.ToString() },
                    new Cell() { CellValue = new CellValue(sum.ToString()), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "K" + index.ToString() });
                // As with the detail row, the caller is responsible for adding this row to the
                // sheet.
                return row;
            }
            catch (Exception e)
            {
                // The prefix names this method, which separates its failures from those of the
                // detail row builder.
                sendErrorMsg("AlleRex.InrxXml:createNordLagResultatSumRow: " + e.ToString());
                // The caller gets an empty Row with no index, the same fallback the detail builder
                // uses.
                return new Row();
            }
        }
    }
}
