/*
 * Builds one spreadsheet row of fifty cells, columns A to AX, from a single
 * SyneTro.ResultatViewTable record for an Open XML workbook built elsewhere in the partial InrxXml
 * class. The method reads the record's fields, turns each into text, and marks every cell as
 * String or Number. Each cell also gets a reference such as "C7", whose row number always comes
 * from the same index as the row's RowIndex. Some cells are derived rather than copied: the third
 * dot-separated piece of fdato, "Ok" for true flags, blanks for non-positive pair values, and
 * blanks for the update columns when oppdatert is DateTime.MinValue. If anything throws, the
 * exception is reported through sendErrorMsg and an empty Row is returned in place of the partly
 * built one.
 */
using System;
using System.Linq;

namespace AlleRex
{
    public partial class InrxXml
    {
        /// <summary>
        /// The index parameter becomes both RowIndex and the row part of every CellReference, so
        /// the two cannot disagree. SpreadsheetML numbers rows from 1, so index should be at least
        /// 1. The method does not attach the row to any sheet; it only returns it. Cells are
        /// appended in strict column order A, B, … AX because SpreadsheetML expects a row's cells
        /// in ascending column order. Adding a column in the middle therefore means renaming the
        /// hand-written letters of every later cell.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Row createResultatRow(
            SyneTro.ResultatViewTable res, uint index)
        {
            // The whole body, including the date split, is inside the try, so an exception from
            // any field read or conversion ends in the catch below rather than leaving this
            // method.
            try
            {
                // This stays empty unless fdato splits into exactly three pieces, and it feeds
                // column G either way.
                string numString = string.Empty;
                // Equals is called on fdato itself, so a null fdato throws a
                // NullReferenceException here and the caller gets the empty fallback row from the
                // catch.
                if (!res.fdato.Equals(string.Empty))
                {
                    // Only '.' separates the pieces; a value written with '/' or '-' does not
                    // split and leaves numString empty.
                    char[] separator = { '.' };
                    // RemoveEmptyEntries drops empty pieces, so "01..1990" yields two pieces, not
                    // three, and is ignored by the length test below.
                    string[] datoParts = res.fdato.Split(
                        separator, StringSplitOptions.RemoveEmptyEntries);
                    // An exact count is required: a single piece such as "1990", or four pieces,
                    // leaves numString empty.
                    if (datoParts.Length == 3)
                    {
                        // The third piece is copied as is, for example "1990" from "01.02.1990".
                        // It is not checked to be numeric, even though column G is typed Number.
                        numString = datoParts[2];
                    }
                }
                // The row is created before any cell so each Append below adds to the same element
                // in column order.
                DocumentFormat.OpenXml.Spreadsheet.Row newRow = new DocumentFormat.OpenXml.Spreadsheet.Row()
                {
                    RowIndex = index
                };
                // Column A formats dato as day.month.year text with the String type rather than as
                // a date serial, so the sheet sorts and compares it as text. For example,
                // "05.01.2024" sorts before "12.03.2023".
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.dato.ToString("dd.MM.yyyy")),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "A" + index.ToString()
                    });
                // Column B copies arrangorklubb unchanged as text.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.arrangorklubb),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "B" + index.ToString()
                    });
                // Column C is the only one of the plain copied fields that is typed Number rather
                // than String.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.stevnenr),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "C" + index.ToString()
                    });
                // Columns D, E and F copy sted, fnavn and enavn unchanged as String cells.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.sted),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "D" + index.ToString()
                    });

                // fnavn and enavn stay in separate columns E and F and are not joined into one
                // name.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.fnavn),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "E" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.enavn),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "F" + index.ToString()
                    });

                // Column G gets the third piece of fdato worked out above. When the split failed,
                // it is an empty cell that is still typed Number.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            numString),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "G" + index.ToString()
                    });

                // Column H copies klubbNavn, separate from the organising club in column B.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.klubbNavn),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "H" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ovelse),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "I" + index.ToString()
                    });
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.klasse),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "J" + index.ToString()
                    });
                // mKlasse1 and mKlasse2 get their own columns K and L, so a blank value there is
                // still a blank cell, not a missing one.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.mKlasse1),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "K" + index.ToString()
                    });
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.mKlasse2),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "L" + index.ToString()
                    });

                // A true godkjVpn shows the text "Ok" and a false one shows an empty string, so
                // the sheet cannot tell false from not set.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.godkjVpn ? "Ok" : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "M" + index.ToString()
                    });

                // Column N renders betalt with the same "Ok"-or-blank rule as column M.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.betalt ? "Ok" : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "N" + index.ToString()
                    });

                // Columns O to AT hold sixteen pairs, s1/ix1 through s16/ix16, with pair n at
                // sheet columns 13+2n and 14+2n. Each value is written only when it is greater
                // than zero, so s1 = 95 shows "95" while 0 or a negative value shows a blank. The
                // cell stays typed Number even when blank.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s1 > 0 ? res.s1.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "O" + index.ToString()
                    });

                // Each ix value is tested on its own, apart from its s partner, so a pair can show
                // an s value with a blank ix or the reverse.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix1 > 0 ? res.ix1.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "P" + index.ToString()
                    });

                // Pair 2 follows in Q and R: 13+2·2 = 17 is Q and 18 is R.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s2 > 0 ? res.s2.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "Q" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix2 > 0 ? res.ix2.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "R" + index.ToString()
                    });

                // Pair 3 takes S and T, columns 19 and 20.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s3 > 0 ? res.s3.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "S" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix3 > 0 ? res.ix3.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "T" + index.ToString()
                    });

                // Pair 4 takes U and V, columns 21 and 22.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s4 > 0 ? res.s4.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "U" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix4 > 0 ? res.ix4.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "V" + index.ToString()
                    });

                // Pair 5 takes W (column 23) and X (column 24).
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s5 > 0 ? res.s5.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "W" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix5 > 0 ? res.ix5.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "X" + index.ToString()
                    });

                // Pair 6 takes Y and Z. Z is column 26, the last single-letter reference.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s6 > 0 ? res.s6.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "Y" + index.ToString()
                    });

                // After Z the references continue with two letters. Each letter string is typed by
                // hand and must match its position in the append order.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix6 > 0 ? res.ix6.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "Z" + index.ToString()
                    });

                // AA is column 27 = 13+2·7, so s7 opens the two-letter columns.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s7 > 0 ? res.s7.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AA" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix7 > 0 ? res.ix7.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AB" + index.ToString()
                    });

                // Pair 8 takes AC and AD, columns 29 and 30.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s8 > 0 ? res.s8.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AC" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix8 > 0 ? res.ix8.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AD" + index.ToString()
                    });

                // Pair 9 takes AE and AF, columns 31 and 32.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s9 > 0 ? res.s9.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AE" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix9 > 0 ? res.ix9.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AF" + index.ToString()
                    });

                // Pair 10 takes AG and AH, columns 33 and 34.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s10 > 0 ? res.s10.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AG" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix10 > 0 ? res.ix10.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AH" + index.ToString()
                    });

                // Pair 11 takes AI and AJ, columns 35 and 36.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s11 > 0 ? res.s11.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AI" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix11 > 0 ? res.ix11.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AJ" + index.ToString()
                    });

                // Pair 12 takes AK and AL, columns 37 and 38.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s12 > 0 ? res.s12.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AK" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix12 > 0 ? res.ix12.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AL" + index.ToString()
                    });

                // Pair 13 takes AM and AN, columns 39 and 40.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s13 > 0 ? res.s13.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AM" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix13 > 0 ? res.ix13.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AN" + index.ToString()
                    });

                // Pair 14 takes AO and AP, columns 41 and 42.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s14 > 0 ? res.s14.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AO" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix14 > 0 ? res.ix14.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AP" + index.ToString()
                    });

                // Pair 15 takes AQ and AR, columns 43 and 44.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s15 > 0 ? res.s15.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AQ" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix15 > 0 ? res.ix15.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AR" + index.ToString()
                    });

                // Pair 16 takes AS (column 45) and AT (column 46), so the pairs fill exactly
                // thirty-two columns from O on.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.s16 > 0 ? res.s16.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AS" + index.ToString()
                    });

                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.ix16 > 0 ? res.ix16.ToString() : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AT" + index.ToString()
                    });

                // Column AU has no greater-than-zero test, unlike the pairs, so a zero innertreff
                // is written out rather than shown as a blank.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.innertreff.ToString()),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AU" + index.ToString()
                    });

                // Column AV writes totsum the same way as AU, with a zero shown as a value.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.totsum.ToString()),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.Number,
                        CellReference = "AV" + index.ToString()
                    });
                // DateTime.MinValue marks an oppdatert that was never set, and such a row gets a
                // blank cell instead of the minimum date. Otherwise the time comes before the
                // date, in the pattern HH:mm:ss dd.MM.yyyy, stored as text.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.oppdatert != DateTime.MinValue ?
                            res.oppdatert.ToString("HH:mm:ss dd.MM.yyyy") : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "AW" + index.ToString()
                    });

                // oppdatertAv is shown only when the test in column AW passes, so a name never
                // appears without a timestamp. A set timestamp can still come with a blank name.
                newRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell()
                    {
                        CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(
                            res.oppdatert != DateTime.MinValue ?
                            res.oppdatertAv : string.Empty),
                        DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String,
                        CellReference = "AX" + index.ToString()
                    });

                // This return is reached only after all fifty cells, A to AX, have been appended.
                return newRow;
            }
            catch (Exception e)
            {
                // The message starts with the namespace, class and method name, followed by
                // e.ToString(), which includes the exception type, message and stack trace.
                sendErrorMsg("AlleRex.InrxXml:createResultatRow: " + e.ToString());
                // The partly built newRow is thrown away. The fallback has no RowIndex and no
                // cells, so the caller gets an empty row element instead of a half-filled one.
                return new DocumentFormat.OpenXml.Spreadsheet.Row();
            }
        }       
    }
}
