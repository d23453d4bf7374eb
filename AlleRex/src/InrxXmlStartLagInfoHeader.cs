/*
 * Builds the header row for a spreadsheet sheet of arrangement startlag info, using the OpenXML
 * SDK. The method creates one Row at the given index holding sixteen string cells in columns A
 * through P. Each cell reference joins the column letter with the row index. If anything throws,
 * the error is reported through sendErrorMsg and an empty Row is returned instead of rethrowing.
 */
using AutoMapper;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace AlleRex
{
    public partial class InrxXml
    {
        #region Arrangement startlag info
        #region
        /// <summary>
        /// index is the spreadsheet row number, so index 1 gives cells A1 through P1. The row is
        /// only returned, and the caller must append it to the sheet data.
        /// </summary>
        private Row createArrangementStartLagInfoHeader(UInt32 index)
        {
            try
            {
                // RowIndex and every CellReference are built from the same index, so the row
                // number and the cell addresses stay consistent.
                Row row = new Row() { RowIndex = index };
                // Cells are appended in ascending column order from A to P, which spreadsheet rows
                // require. DataType String stores each header text directly in CellValue rather
                // than as a shared-string index.
                row.Append(
                    new Cell() { CellValue = new CellValue("Stevne PELNETIA-Id"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "A" + index.ToString() },

                    new Cell() { CellValue = new CellValue("Navn"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() },
                    new Cell() { CellValue = new CellValue("StartLag"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "C" + index.ToString() },
                    new Cell() { CellValue = new CellValue("SkiveNr"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "D" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Klubb"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "E" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Øvelse"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Klasse"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G" + index.ToString() },
                    new Cell() { CellValue = new CellValue("KM/NM Klasse"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "H" + index.ToString() },
                    new Cell() { CellValue = new CellValue("DM Klasse"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "I" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Godkj våpen"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "J" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Betalt"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "K" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Adresse"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "L" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Postnr"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "M" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Sted"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "N" + index.ToString() },
                    new Cell() { CellValue = new CellValue("E-post"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "O" + index.ToString() },
                    new Cell() { CellValue = new CellValue("Telefon"), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "P" + index.ToString() }
                    );
                return row;
            }
            catch (Exception e)
            {
                // e.ToString() includes the stack trace, and the class and method prefix shows
                // where the failure came from.
                sendErrorMsg("AlleRex.InrxXml:createArrangementStartLagInfoHeader: " + e.ToString());
                // This fallback Row has no RowIndex and no cells, so a caller gets an empty row
                // instead of the header.
                return new Row();
            }
        }
        #endregion
        #endregion

    }
}
