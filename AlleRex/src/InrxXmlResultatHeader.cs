/*
 * Builds the header row of an Open XML spreadsheet of results, giving a fixed list of 50 column
 * titles from A through AX. createResultatHeader takes the target row number and stamps it both on
 * the Row and on every cell reference, so the row can go straight into sheet data at that
 * position. Errors are reported through sendErrorMsg, and an empty Row is returned instead of an
 * exception.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System;

namespace AlleRex
{
    public partial class InrxXml 
    {

        /// <summary>
        /// Returns one Row whose cells hold only header text. The index is the spreadsheet row
        /// number, which counts from 1, and is used unchanged in RowIndex and in each cell
        /// reference. For example, index 1 gives references "A1", "B1" through "AX1".
        /// </summary>
        private Row createResultatHeader(uint index)
        {
            // Any exception while the row is built is caught below, so the caller always gets a
            // Row object back.
            try
            {
                // RowIndex and the numbers in the cell references come from the same index, which
                // keeps the row number and its cells' positions in agreement.
                Row row = new Row() { RowIndex = index };
                // Cells are appended in ascending column order, which spreadsheet rows require.
                // The titles fall into three runs: 14 descriptive titles in A to N, 32 alternating
                // "S"/"I" titles numbered 1 to 16 in O to AT, and 4 trailing titles in AU to AX.
                // As a check on the letters, O is column 15 and AT is column 46, which gives the
                // 32 columns of the second run. Each text is stored directly in its cell with the
                // String data type rather than through a shared string table. Adding, removing or
                // reordering a title shifts every later letter, so the references after it must be
                // changed to match.
                row.Append(
                new Cell { CellValue = new CellValue("Dato"), DataType = CellValues.String, CellReference = "A" + index },
                new Cell { CellValue = new CellValue("Arrangør"), DataType = CellValues.String, CellReference = "B" + index },
                new Cell { CellValue = new CellValue("StevneNr"), DataType = CellValues.String, CellReference = "C" + index },
                new Cell { CellValue = new CellValue("Sted"), DataType = CellValues.String, CellReference = "D" + index },
                new Cell { CellValue = new CellValue("F.Navn"), DataType = CellValues.String, CellReference = "E" + index },
                new Cell { CellValue = new CellValue("E.Navn"), DataType = CellValues.String, CellReference = "F" + index },
                new Cell { CellValue = new CellValue("F.År"), DataType = CellValues.String, CellReference = "G" + index },
                new Cell { CellValue = new CellValue("Klubb"), DataType = CellValues.String, CellReference = "H" + index },
                new Cell { CellValue = new CellValue("Øvelse"), DataType = CellValues.String, CellReference = "I" + index},
                new Cell { CellValue = new CellValue("Åpen"), DataType = CellValues.String, CellReference = "J" + index},
                new Cell { CellValue = new CellValue("KM/NM"), DataType = CellValues.String, CellReference = "K" + index},
                new Cell { CellValue = new CellValue("DM"), DataType = CellValues.String, CellReference = "L" + index},
                new Cell { CellValue = new CellValue("Godkj."), DataType = CellValues.String, CellReference = "M" + index},
                new Cell { CellValue = new CellValue("Bet."), DataType = CellValues.String, CellReference = "N" + index},
                new Cell { CellValue = new CellValue("S1"), DataType = CellValues.String, CellReference = "O" + index},
                new Cell { CellValue = new CellValue("I1"), DataType = CellValues.String, CellReference = "P" + index},
                new Cell { CellValue = new CellValue("S2"), DataType = CellValues.String, CellReference = "Q" + index},
                new Cell { CellValue = new CellValue("I2"), DataType = CellValues.String, CellReference = "R" + index},
                new Cell { CellValue = new CellValue("S3"), DataType = CellValues.String, CellReference = "S" + index},
                new Cell { CellValue = new CellValue("I3"), DataType = CellValues.String, CellReference = "T" + index},
                new Cell { CellValue = new CellValue("S4"), DataType = CellValues.String, CellReference = "U" + index},
                new Cell { CellValue = new CellValue("I4"), DataType = CellValues.String, CellReference = "V" + index},
                new Cell { CellValue = new CellValue("S5"), DataType = CellValues.String, CellReference = "W" + index},
                new Cell { CellValue = new CellValue("I5"), DataType = CellValues.String, CellReference = "X" + index},
                new Cell { CellValue = new CellValue("S6"), DataType = CellValues.String, CellReference = "Y" + index},
                new Cell { CellValue = new CellValue("I6"), DataType = CellValues.String, CellReference = "Z" + index},
                new Cell { CellValue = new CellValue("S7"), DataType = CellValues.String, CellReference = "AA" + index},
                new Cell { CellValue = new CellValue("I7"), DataType = CellValues.String, CellReference = "AB" + index},
                new Cell { CellValue = new CellValue("S8"), DataType = CellValues.String, CellReference = "AC" + index},
                new Cell { CellValue = new CellValue("I8"), DataType = CellValues.String, CellReference = "AD" + index},
                new Cell { CellValue = new CellValue("S9"), DataType = CellValues.String, CellReference = "AE" + index},
                new Cell { CellValue = new CellValue("I9"), DataType = CellValues.String, CellReference = "AF" + index},
                new Cell { CellValue = new CellValue("S10"), DataType = CellValues.String, CellReference = "AG" + index},
                new Cell { CellValue = new CellValue("I10"), DataType = CellValues.String, CellReference = "AH" + index},
                new Cell { CellValue = new CellValue("S11"), DataType = CellValues.String, CellReference = "AI" + index},
                new Cell { CellValue = new CellValue("I11"), DataType = CellValues.String, CellReference = "AJ" + index},
                new Cell { CellValue = new CellValue("S12"), DataType = CellValues.String, CellReference = "AK" + index},
                new Cell { CellValue = new CellValue("I12"), DataType = CellValues.String, CellReference = "AL" + index},
                new Cell { CellValue = new CellValue("S13"), DataType = CellValues.String, CellReference = "AM" + index},
                new Cell { CellValue = new CellValue("I13"), DataType = CellValues.String, CellReference = "AN" + index},
                new Cell { CellValue = new CellValue("S14"), DataType = CellValues.String, CellReference = "AO" + index},
                new Cell { CellValue = new CellValue("I14"), DataType = CellValues.String, CellReference = "AP" + index},
                new Cell { CellValue = new CellValue("S15"), DataType = CellValues.String, CellReference = "AQ" + index},
                new Cell { CellValue = new CellValue("I15"), DataType = CellValues.String, CellReference = "AR" + index},
                new Cell { CellValue = new CellValue("S16"), DataType = CellValues.String, CellReference = "AS" + index},
                new Cell { CellValue = new CellValue("I16"), DataType = CellValues.String, CellReference = "AT" + index},
                new Cell { CellValue = new CellValue("Innertreff"), DataType = CellValues.String, CellReference = "AU" + index},
                new Cell { CellValue = new CellValue("Totalsum"), DataType = CellValues.String, CellReference = "AV" + index},
                new Cell { CellValue = new CellValue("Oppdatert"), DataType = CellValues.String, CellReference = "AW" + index},
                new Cell { CellValue = new CellValue("Klient"), DataType = CellValues.String, CellReference = "AX" + index});
                // On success the row has all 50 cells and has not been attached to any sheet; the
                // caller must append it.
                return row;
            }
            catch (System.Exception ex)
            {
                // The message starts with the namespace, class and method, followed by the full
                // exception text with its stack trace.
                sendErrorMsg("AlleRex.InrxXml:createResultatHeader: " + ex.ToString());
                // The fallback Row has no RowIndex and no cells, so callers that need a real
                // header row cannot tell this case apart except by checking for those.
                return new Row();
            }
        }
    }
}
