/*
 * Builds Excel workbooks with the OpenXml SDK by assembling Row objects cell by cell, where each
 * cell reference pairs a column letter with the row index. createNfHeader and createNfContRow
 * produce matching eight-column rows (A to H): a fixed header and one data row per
 * ResultatViewFsu. createStartLagView writes a two-sheet workbook to a file path. The first sheet
 * holds one row per result of each start entry, and the second holds three side-by-side lookup
 * tables of names and ids. Any exception is passed to sendErrorMsg, and the method then returns an
 * empty Row or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using SyneTro;


namespace AlleRex
{
    public partial class InrxXml
    {
        /// <summary>
        /// Builds the header row at the given index as eight string cells, with references made
        /// from the column letter plus the index, so index 1 gives "A1" through "H1" and matches
        /// the RowIndex.
        /// </summary>
        private Row createNfHeader(uint index)
        {
            try
            {
                Row result = new Row { RowIndex = index };
                result.Append(new Cell
                {
                    CellValue = new CellValue("Dato"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "A" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Stevnenummer"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "B" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Ovelse"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "C" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Navn"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "D" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Forening"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "E" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Poeng"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "F" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Innertreff"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "G" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue("Merknad"),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "H" + index.ToString()
                });
                return result;
            }
            catch (Exception e)
            {
                // On failure the error text, tagged with the method name, is reported, and an
                // empty Row with no index or cells is returned so the caller still gets a value.
                sendErrorMsg("AlleRex.InrxXml:createNfHeader: " + e.ToString());
                return new Row();
            }
        }

        /// <summary>
        /// Builds one data row in the same column order as createNfHeader, reading every value from
        /// the given ResultatViewFsu.
        /// </summary>
        private Row createNfContRow(ResultatViewFsu fsu, uint index)
        {
            try
            {
                Row result = new Row { RowIndex = index };
                // The date is written as text formatted dd.MM.yyyy, so the spreadsheet shows it as
                // a string and not as a date serial.
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.dato.ToString("dd.MM.yyyy")),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "A" + index.ToString()
                });
                // The meet number is marked as Number, so the spreadsheet treats the stored value
                // as numeric.
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.stevnenr),
                    DataType = new EnumValue<CellValues>(CellValues.Number),
                    CellReference = "B" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.fsuid),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "C" + index.ToString()
                });
                // Column D joins first name and last name with a single space.
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.fnavn + " " + fsu.enavn),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "D" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.klubbNavn),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "E" + index.ToString()
                });
                // Score and inner hits are converted with ToString() and typed as Number, so they
                // can be summed or sorted in the sheet.
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.totsum.ToString()),
                    DataType = new EnumValue<CellValues>(CellValues.Number),
                    CellReference = "F" + index.ToString()
                });
                result.Append(new Cell
                {
                    CellValue = new CellValue(fsu.innertreff.ToString()),
                    DataType = new EnumValue<CellValues>(CellValues.Number),
                    CellReference = "G" + index.ToString()
                });
                // Column H gets an empty string, so every data row carries all eight cells, like
                // the header.
                result.Append(new Cell
                {
                    CellValue = new CellValue(""),
                    DataType = new EnumValue<CellValues>(CellValues.String),
                    CellReference = "H" + index.ToString()
                });
                return result;
            }
            catch (Exception e)
            {
                // On failure the error is reported with the method name and an empty Row is
                // returned.
                sendErrorMsg("AlleRex.InrxXml:createNfContRow: " + e.ToString());
                return new Row();
            }
        }

        /// <summary>
        /// Returns true once the workbook is written and closed, and false if any step throws.
        /// </summary>
        public bool createStartLagView(List<StartLagViewExp> slList, List<OvelseDef> ovDefList, List<Klasse> klasseList, List<Mklasse> mKlasseList, string filepath)
        {
            try
            {
                using (SpreadsheetDocument document = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook))
                {
                    WorkbookPart workbookPart = document.AddWorkbookPart();
                    workbookPart.Workbook = new Workbook();
                    // The workbook gets one BookViews element holding a single default
                    // WorkbookView.
                    workbookPart.Workbook.Append(new BookViews(new WorkbookView()));

                    // Every worksheet part must be registered in this Sheets list, using the
                    // relationship id from GetIdOfPart, or it is not listed as a sheet.
                    Sheets sheets = document.WorkbookPart.Workbook.AppendChild(new Sheets());

                    WorksheetPart PaameldingerWorksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    PaameldingerWorksheetPart.Worksheet = new Worksheet(new SheetData());
                    
                    Sheet Paameldinger = new Sheet { Id = document.WorkbookPart.GetIdOfPart(PaameldingerWorksheetPart), SheetId = 1, Name = "Påmeldinger" };
                    sheets.Append(Paameldinger);

                    SheetData SekretariatSheetData = PaameldingerWorksheetPart.Worksheet.GetFirstChild<SheetData>();

                    // slCounter holds the current row index. The header sits at row 1 and the
                    // counter is raised before each data row, so data starts at row 2. For
                    // example, an entry with three results followed by one with none fills rows
                    // 2–4 and then row 5.
                    uint slCounter = 1;
                    SekretariatSheetData.Append(createStartLagViewHeader(slCounter));
                    foreach (StartLagViewExp sl in slList)
                    {
                        // An entry with no results still gets one row, built with a fresh
                        // ResultatViewExp, so every entry in slList appears in the sheet.
                        if (sl.resultater.Count > 0)
                        {
                            foreach (ResultatViewExp resultat in sl.resultater)
                            {
                                slCounter++;
                                SekretariatSheetData.Append(createStartLagViewContRow(sl, resultat, slCounter));
                            }
                        }
                        else
                        {
                            slCounter++;
                            SekretariatSheetData.Append(createStartLagViewContRow(sl, new ResultatViewExp(), slCounter));
                        }

                    }
                    // The first sheet's XML is saved before the second worksheet part is built.
                    PaameldingerWorksheetPart.Worksheet.Save();

                    WorksheetPart IdInfoWorksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    IdInfoWorksheetPart.Worksheet = new Worksheet(new SheetData());
                    
                    // The second sheet gets SheetId 2 and follows "Påmeldinger" in the sheet list.
                    Sheet IdInfo = new Sheet { Id = document.WorkbookPart.GetIdOfPart(IdInfoWorksheetPart), SheetId = 2, Name = "ID Info" };
                    sheets.Append(IdInfo);

                    SheetData IdInfoSheetData = IdInfoWorksheetPart.Worksheet.GetFirstChild<SheetData>();
                    uint idInfoCounter = 1;

                    // Three lookup tables sit side by side: exercise names and ids in A–B, classes
                    // in D–E and Mklasse entries in G–H, with C and F left empty. Each table has
                    // its header in row 1.
                    createIdInfoRow(IdInfoSheetData, idInfoCounter, "Øvelse", "Id", "A", "B", CellValues.String, CellValues.String);
                    idInfoCounter++;
                    foreach (OvelseDef ov in ovDefList)
                    {
                        // Names are written as strings and ids as numbers. The list order gives
                        // the rows, so the first OvelseDef goes to row 2.
                        createIdInfoRow(IdInfoSheetData, idInfoCounter, ov.navn, ov.Id.ToString(), "A", "B", CellValues.String, CellValues.Number);
                        idInfoCounter++;
                    }

                    // The counter is reset so the next table starts at row 1 again, passing the
                    // same row numbers with different column letters.
                    idInfoCounter = 1;

                    createIdInfoRow(IdInfoSheetData, idInfoCounter, "Klasse", "Id", "D", "E", CellValues.String, CellValues.String);
                    idInfoCounter++;
                    foreach (Klasse kl in klasseList)
                    {
                        createIdInfoRow(IdInfoSheetData, idInfoCounter, kl.navn, kl.Id.ToString(), "D", "E", CellValues.String, CellValues.Number);
                        idInfoCounter++;
                    }

                    // Reset again for the third table, which also begins at row 1.
                    idInfoCounter = 1;

                    createIdInfoRow(IdInfoSheetData, idInfoCounter, "Mest.Klasse", "Id", "G", "H", CellValues.String, CellValues.String);
                    idInfoCounter++;
                    foreach (Mklasse kl in mKlasseList)
                    {
                        createIdInfoRow(IdInfoSheetData, idInfoCounter, kl.navn, kl.Id.ToString(), "G", "H", CellValues.String, CellValues.Number);
                        idInfoCounter++;
                    }

                    IdInfoWorksheetPart.Worksheet.Save();
                    // Closing the package writes it to filepath before success is reported.
                    document.Close();

                    return true;
                }
            }
            catch (Exception e)
            {
                // The exception text is reported with the method name, and false tells the caller
                // the file was not produced.
                sendErrorMsg("AlleRex.InrxXml:createStartLagView: " + e.ToString());
                return false;
            }
        }

    }
}
