using System;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;

namespace AlleRex

{
    public partial class InrxXml
    {
        private Row createPremieRow (string klubb, string kontonr, string navn, DateTime dato, string stevnenr, string sted, string ovelse, string premie, uint index)
        {
            try
            {
                // RowIndex must match the number in each CellReference below, because both are
                // built from the same `index`.
                Row premieRow = new Row() { RowIndex = index };

                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(klubb), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "A" + index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(kontonr), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B" + index.ToString() }
                 );
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(navn), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "C" + index.ToString() }
                );
                // The date is stored as text formatted day.month.year, so the spreadsheet shows it
                // as written rather than as a date serial value.
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(dato.ToString("dd.MM.yyyy")), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "D" + index.ToString() }
                );
                // Typed as Number, so the spreadsheet reads the string as a numeric value;
                // stevnenr is expected to hold digits.
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(stevnenr), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "E" + index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(sted), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F" + index.ToString() }
                );
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(ovelse), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G" + index.ToString() }
                );
                // Column H holds the prize as a number, and createPremieRowSumFormula sums exactly
                // this column, so moving it would break the totals.
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(premie), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "H" + index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "I" + index.ToString() }
                );
                return premieRow;
            }
            catch (Exception ex)
            {
                // On failure the caller still gets a Row, but it has no RowIndex and no cells.
                sendErrorMsg("AlleRex.InrxXml:createPremieRow: " + ex.ToString());
                return new Row();
            }
        }

        private Row createPremieRowSumFormula(uint indexStart, uint indexStop, uint index, string textA, string textB)
        {
            try
            {
                Row premieRow = new Row() { RowIndex = index };

                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(textA), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "A"+index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(textB), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "B"+index.ToString() }
                 );
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "C"+index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "D"+index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "E"+index.ToString() }
                );
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "F"+index.ToString() }
                );
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "G"+index.ToString() }
                );
                premieRow.Append(
                    new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue(string.Empty), DataType = new EnumValue<CellValues>(CellValues.String), CellReference = "H"+index.ToString() }
                );
                // The CellValue "0" is the cached result stored alongside the formula; the
                // spreadsheet replaces it when it recalculates.
                premieRow.Append(
                     new DocumentFormat.OpenXml.Spreadsheet.Cell() { CellValue = new CellValue("0"), CellFormula = new CellFormula("SUM(H"+indexStart.ToString()+":H"+indexStop.ToString()+")"), DataType = new EnumValue<CellValues>(CellValues.Number), CellReference = "I"+index.ToString() }
                );
                return premieRow;
            }
            catch (Exception ex)
            {
                // Same error path as createPremieRow: the error is reported and an empty Row is
                // returned.
                sendErrorMsg("AlleRex.InrxXml:createPremieRowSumFormula: " + ex.ToString());
                return new Row();
            }
        }
    }
}
