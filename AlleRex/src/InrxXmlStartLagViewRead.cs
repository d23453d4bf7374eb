/*
 * Imports rows from a spreadsheet and builds spreadsheet content for the partial InrxXml class
 * through the Open XML SDK. On import, readStartLagView opens the workbook, takes the sheet whose
 * SheetId is 1, and skips its first row. It reads seven columns per row through
 * readCellValueFromRow, parses them as integers and checks each id against the caller's lists.
 * Valid rows become update records, and every rejected row adds a line to the error text. On
 * export, createIdInfoRow and addCell place cells in rows, and getSheetViews freezes the top row.
 * Each method catches its own exceptions and reports them through sendErrorMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using DocumentFormat.OpenXml.Spreadsheet;
using TelleBex;
using NorveRo;
using NorveRo.NordicResult;
using NorveRo.ReportStructure;
using SyneTro;
using System.Text;
using System.Xml.Linq;

namespace AlleRex
{
	public partial class InrxXml
	{
		private void createIdInfoRow(SheetData sheetData, uint rowId, string col1, string col2, string col1ref, string col2ref, CellValues dt1, CellValues dt2)
		{
			try
			{
				// An existing Row with this index is reused, so a second call for the same rowId
				// adds cells to it rather than creating a duplicate Row element.
				if (sheetData.Elements<Row>().Any(p => (uint)p.RowIndex == rowId))
				{
					Row row = sheetData.Elements<Row>().First(p => (uint)p.RowIndex == rowId);
					addCell(row, rowId, col1, col1ref, dt1);
					addCell(row, rowId, col2, col2ref, dt2);
				}
				else
				{
					// A new row is appended after every existing row, so the sheet's row order
					// follows the order of the calls.
					Row row = new Row
					{
						RowIndex = (rowId)
					};
					addCell(row, rowId, col1, col1ref, dt1);
					addCell(row, rowId, col2, col2ref, dt2);
					sheetData.Append(row);
				}
			}
			catch (Exception e)
			{
				sendErrorMsg("AlleRex.InrxXml:createIdInfoRow: " + e.ToString());
			}
		}

		private void addCell(Row row, uint rowId, string val, string colRef, CellValues dt)
		{
			try
			{
				// The reference is the column letters plus the row number, for example "B" and 3
				// giving "B3". Cells are appended in call order, so col1 always precedes col2.
				row.Append(
					new Cell
					{
						CellReference = colRef + rowId,
						CellValue = new CellValue(val),
						DataType = new EnumValue<CellValues>(dt),
					}
				);
			}
			catch (Exception e)
			{
				sendErrorMsg("AlleRex.InrxXml:addCell: " + e.ToString());
			}
		}
		public bool readStartLagView(string filepath, out string errMsg, out List<ResultatViewImpUpdate> resUpdList, List<StartLagViewExp> slList, List<OvelseDef> ovDefList, List<Klasse> klasseList, List<Mklasse> mKlasseList)
		{
			errMsg = string.Empty;
			resUpdList = new List<ResultatViewImpUpdate>();
			try
			{
				using (SpreadsheetDocument document = SpreadsheetDocument.Open(filepath, false))
				{
					WorkbookPart wbPart = document.WorkbookPart;
					// If no sheet has SheetId 1, sheet is null, the next line throws, and the
					// catch makes the method return false.
					Sheet sheet = wbPart.Workbook.Descendants<Sheet>().Where(p => (uint)p.SheetId == 1).FirstOrDefault();
					var rowData = ((WorksheetPart)wbPart.GetPartById(sheet.Id))
						.Worksheet.GetFirstChild<SheetData>().Descendants<Row>();
					string resId = string.Empty;
					string starLagId = string.Empty;
					string OvelseDefId = string.Empty;
					string SkiveNr = string.Empty;
					string KlasseId = string.Empty;
					string mKlasseId1 = string.Empty;
					string mKlasseId2 = string.Empty;
					StringBuilder sbErr1 = new StringBuilder();

					// Skip(1) drops the first Row element as a header, whatever its RowIndex is.
					foreach (Row r in rowData.Skip(1))
					{
						resId = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "J");
						starLagId = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "C");
						OvelseDefId = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "I");
						SkiveNr = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "E");
						KlasseId = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "K");
						mKlasseId1 = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "L");
						mKlasseId2 = readCellValueFromRow(wbPart, r, (uint)r.RowIndex, "M");
						// A row is accepted only if all seven columns (J, C, I, E, K, L, M) are
						// non-blank.
						if (!string.IsNullOrWhiteSpace(resId) && !string.IsNullOrWhiteSpace(starLagId) && !string.IsNullOrWhiteSpace(OvelseDefId) && !string.IsNullOrWhiteSpace(SkiveNr) && !string.IsNullOrWhiteSpace(KlasseId) && !string.IsNullOrWhiteSpace(mKlasseId1) && !string.IsNullOrWhiteSpace(mKlasseId2))
						{
							if (int.TryParse(resId, out int Pm_Id_intVal) && int.TryParse(starLagId, out int Sl_Id_intVal) && int.TryParse(SkiveNr, out int skiveNr) && int.TryParse(OvelseDefId, out int Pm_Ovelse_Id_intVal) && int.TryParse(KlasseId, out int Pm_Klasse_Id_intVal) && int.TryParse(mKlasseId1, out int Pm_mKlasse1_Id_intVal) && int.TryParse(mKlasseId2, out int Pm_mKlasse2_Id_intVal))
							{
								//verifiser og tilordne endringsmuligheter
								if (slList.Any(p=> p.resultater.Any(l=>l.Id== Pm_Id_intVal)) && slList.Any(p => p.Id == Sl_Id_intVal) && ovDefList.Any(p => p.Id == Pm_Ovelse_Id_intVal) && klasseList.Any(p => p.Id == Pm_Klasse_Id_intVal) && mKlasseList.Any(p => p.Id == Pm_mKlasse1_Id_intVal) && mKlasseList.Any(p => p.Id == Pm_mKlasse2_Id_intVal))
								{
									// This is reached only when the result id occurs in some start
									// lag's resultater, the start lag id exists, and the ovelse,
									// klasse and both mKlasse ids exist. The two mKlasse ids may
									// be the same value.
									resUpdList.Add(new ResultatViewImpUpdate
									{
										Id = Pm_Id_intVal,
										startLag = Sl_Id_intVal,
										skiveNr = skiveNr,
										ovelseDef = Pm_Ovelse_Id_intVal,
										klasse = Pm_Klasse_Id_intVal,
										mKlasse1 = Pm_mKlasse1_Id_intVal,
										mKlasse2 = Pm_mKlasse2_Id_intVal,
									});
								}
								else
								{
									// All three rejection branches write the same text, so the
									// message gives the row but not which check failed.
									sbErr1.AppendLine("Rad " + r.RowIndex.ToString() + " inneholder ugyldige verdier og ble ikke importert.");
								}
							}
							else
							{
								sbErr1.AppendLine("Rad " + r.RowIndex.ToString() + " inneholder ugyldige verdier og ble ikke importert.");
							}
						}
						else
						{
							sbErr1.AppendLine("Rad " + r.RowIndex.ToString() + " inneholder ugyldige verdier og ble ikke importert.");
						}
					}
					// errMsg stays empty only when every data row was accepted. Rejected rows
					// still leave the return value true.
					errMsg = sbErr1.ToString();
				}
				return true;
			}
			catch (Exception e)
			{
				// The method returns false only when opening or walking the file throws. This
				// message is labelled readCellValue, not readStartLagView.
				sendErrorMsg("AlleRex.InrxXml:readCellValue: " + e.ToString());
				return false;
			}
		}

		private string readCellValueFromRow(WorkbookPart wbPart, Row row, uint rowId, string colRef)
		{
			try
			{
				// Cells are matched by exact reference, so column "J" in row 5 must be stored as
				// "J5".
				Cell cell = row.Descendants<Cell>().Where(p => p.CellReference.Equals((colRef + rowId))).FirstOrDefault();
				if (cell == null)
					return string.Empty;
				string val = "";
				// A cell without a DataType is returned as its raw inner text.
				if (cell.DataType == null)
					val = cell.InnerText;
				else
				{
					switch (cell.DataType.Value)
					{
						case CellValues.SharedString:
							// A shared-string cell stores an index into the shared string table,
							// so a value of "3" returns the text of the fourth item.
							val = wbPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(int.Parse(cell.CellValue.InnerText)).Text.Text;
							break;
						case CellValues.Boolean:
							// Boolean cells store "0" or "1". Any value other than "0" becomes
							// "true".
							val = cell.CellValue.InnerText == "0" ? "false" : "true"; ;
							break;
						default:
							val = cell.CellValue.InnerText;
							break;
					}
				}
				return val;
			}
			catch (Exception e)
			{
				sendErrorMsg("AlleRex.InrxXml:readCellValueFromRow: " + e.ToString());
				return string.Empty;
			}
		}
		/// <summary>
		/// This searches the whole worksheet and returns the raw inner text with no shared-string
		/// lookup, so a shared-string cell yields its index rather than its text.
		/// </summary>
		private string readCellValueFromWsPart(WorksheetPart wsPart, uint rowId, string colRef)
		{
			try
			{
				Cell cell = wsPart.Worksheet.Descendants<Cell>().Where(p => p.CellReference.Equals((colRef + rowId))).FirstOrDefault();
				if (cell == null)
					return string.Empty;
				return cell.InnerText;
			}
			catch (Exception e)
			{
				sendErrorMsg("AlleRex.InrxXml:readCellValueFromWsPart: " + e.ToString());
				return string.Empty;
			}
		}
		// Returns Sheet Views for Sheets data.
		private SheetViews getSheetViews()
		{
			try
			{
				SheetViews sheetViews = new SheetViews();
				SheetView sheetView = new SheetView()
				{
					TabSelected = true,
					WorkbookViewId = 0
				};
				// Open XML maps VerticalSplit to ySplit, so a value of 1 with TopLeftCell A2
				// freezes row 1 above a scrolling bottom pane.
				Pane pane = new Pane()
				{
					VerticalSplit = 1,
					TopLeftCell = "A2",
					ActivePane = PaneValues.BottomLeft,
					State = PaneStateValues.Frozen
				};

				sheetView.Append(pane);
				sheetViews.Append(sheetView);
				return sheetViews;
			}
			catch(Exception e)
			{
				sendErrorMsg("AlleRex.InrxXml:getSheetViews: " + e.ToString());
				// On failure an empty SheetViews is returned, so the caller still receives an
				// element it can append.
				return new SheetViews();
			}
		}
		/// <summary>
		/// Under the spreadsheet standard, ids below 164 are built-in number formats and ids from
		/// 164 upward are in the custom-format range.
		/// </summary>
		enum Formats
		{
			General = 0,
			Number = 1,
			Decimal = 2,
			Currency = 164,
			Accounting = 44,
			DateShort = 14,
			DateLong = 165,
			Time = 166,
			Percentage = 10,
			Fraction = 12,
			Scientific = 11,
			Text = 49,
		};
		void sendInfoMsg(string s)
		{
			try
			{
				// When no sendInfo handler is attached, the message is silently dropped.
				sendInfo?.Invoke(s);
			}
			catch (Exception e)
			{
				sendError("AlleRex.InrxXml:sendInfoMsg: " + e.ToString());
			}
		}
		void sendErrorMsg(string s)
		{
			try
			{
				sendError?.Invoke(s);
			}
			catch (Exception e)
			{
				sendError("AlleRex.InrxXml:sendErrorMsg: " + e.ToString());
			}
		}
	}
}
