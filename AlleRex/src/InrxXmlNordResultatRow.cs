/*
 * Builds one worksheet row of twenty cells, columns A through T, from a competitor's name, nation,
 * class and a series of integer scores, using the Open XML SDK spreadsheet types. Each value
 * becomes a Cell whose reference joins a column letter to the supplied row index, so the row and
 * its cells agree on position. Any exception while building is reported through sendErrorMsg and
 * replaced by an empty Row, so callers always receive a Row object rather than an exception.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace AlleRex
{
    public partial class InrxXml
    {

        private Row createNordResultatRow(string fnavn, string enavn, string nasjon, string klasse, int finIx, int fin,
            int grovIx, int grov, int s1, int s2, int s3, int s4, int s5, int s6, int s7, int s8, int s9, int s10,
            int sumIx, int sum, uint index)
        {
            try
            {
                // RowIndex must equal the number used in every CellReference below; for index 7
                // the row is 7 and its cells are A7 through T7.
                var r = new Row() { RowIndex = index };
                // First and last name are joined by one space; a null part concatenates as empty,
                // so if both are null only the space remains.
                r.Append(
                    new Cell {
                        CellValue = new CellValue(fnavn + " " + enavn),
                        DataType = CellValues.String,
                        CellReference = "A" + index.ToString(),
                    }
                );
                // Takes the first character of nasjon and upper-cases it with the current culture,
                // so "abc" gives "A". An empty or null nasjon throws here, which sends control to
                // the catch and discards every cell built so far.
                r.Append(
                    new Cell {
                        CellValue = new CellValue(nasjon.Substring(0, 1).ToUpper()),
                        DataType = CellValues.String,
                        CellReference = "B" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(nasjon),
                        DataType = CellValues.String,
                        CellReference = "C" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(klasse),
                        DataType = CellValues.String,
                        CellReference = "D" + index.ToString(),
                    }
                );
                // Integers are written as text through ToString and flagged as Number, so
                // spreadsheet programs treat the cell as numeric.
                r.Append(
                    new Cell {
                        CellValue = new CellValue(finIx.ToString()),
                        DataType = CellValues.Number,
                        CellReference = "E" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(fin.ToString()),
                        DataType = CellValues.Number,
                        CellReference = "F" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(grovIx.ToString()),
                        DataType = CellValues.Number,
                        CellReference = "G" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(grov.ToString()),
                        DataType = CellValues.Number,
                        CellReference = "H" + index.ToString(),
                    }
                );
                // For s1 to s10, a value of zero or below is written as empty text instead of
                // digits, so 0 and -3 both leave the cell without a number while 12 writes "12".
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s1 > 0 ? s1.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "I" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s2 > 0 ? s2.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "J" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s3 > 0 ? s3.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "K" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s4 > 0 ? s4.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "L" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s5 > 0 ? s5.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "M" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s6 > 0 ? s6.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "N" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s7 > 0 ? s7.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "O" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s8 > 0 ? s8.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "P" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s9 > 0 ? s9.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "Q" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell {
                        CellValue = new CellValue(s10 > 0 ? s10.ToString() : string.Empty),
                        DataType = CellValues.Number,
                        CellReference = "R" + index.ToString(),
                    }
                );
                // Cells are appended in ascending column order from A to T. Keep that order when
                // adding or moving a column, because spreadsheet readers expect the cells within a
                // row to be sorted by reference.
                r.Append(
                    new Cell
                    {
                        CellValue = new CellValue(sumIx.ToString()),
                        DataType = CellValues.Number,
                        CellReference = "S" + index.ToString(),
                    }
                );
                r.Append(
                    new Cell
                    {
                        CellValue = new CellValue(sum.ToString()),
                        DataType = CellValues.Number,
                        CellReference = "T" + index.ToString(),
                    }
                );
                return r;
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, is prefixed with the class
                // and method name before it is passed on.
                sendErrorMsg("AlleRex.InrxXml:createNordResultatRow: " + e.ToString());
                // The fallback Row has no RowIndex and no cells, so the caller gets a row without
                // content in place of the failed one.
                return new Row();
            }
        }

    }
}
