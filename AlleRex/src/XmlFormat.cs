/*
 * Builds an Excel XML Spreadsheet (SpreadsheetML) workbook as a string from a list of results.
 * getNorgesFeltResults appends the workbook header, the style table, the worksheet opening, a
 * column header row, one row per result and the closing tags. It then parses the whole text with
 * XmlDocument and returns the serialized document. Each private builder returns an empty string
 * when it throws, which normally leaves the text malformed, so the parse fails and the public
 * method also returns an empty string. Errors go out through the static sendError event.
 */
using WelveVio;
using SyneTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace AlleRex
{
   public class XmlFormat
	{
      public static event message sendInfo;
      public static event message sendError;

      public XmlFormat()
      {
         
      }

      public string getNorgesFeltResults(List<ResultatViewFsu> fsuRes, string stevnenr)
      {
         try
         {
            StringBuilder sb = new StringBuilder();
            sb.Append(getXmlHeader());
            sb.Append(getXmlStyles());
            sb.Append(getXmlSheetHeader(stevnenr));
            sb.Append(getXmlNorgesFeltResultHeader());
            // Rows are grouped by fsuid in ascending order. Within a group the highest totsum
            // comes first, and ties go to the higher innertreff; for example, rows scoring 95/3
            // and 95/5 list the 95/5 row first.
            foreach (ResultatViewFsu o in fsuRes.OrderBy(p => p.fsuid).ThenByDescending(p => p.totsum).ThenByDescending(p => p.innertreff))
            {
               sb.Append(getXmlNorgesFeltResult(o));
            }
            sb.Append(getXmlSheetEnd());
            sb.Append(getXmlEnd());

            // Parsing checks that the concatenated text is well formed, so a bad fragment throws
            // here and the caller gets an empty string instead. Whitespace from AppendLine is not
            // kept in the returned OuterXml.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sb.ToString());

            return doc.OuterXml;
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getNorgesFeltResults: " + ex.ToString());
            return string.Empty;
         }
      }

      private string getXmlNorgesFeltResultHeader()
      {
         try
         {
            StringBuilder sb = new StringBuilder();

            // These eight header cells, in bold style 1, must stay in the same order as the cells
            // written by getXmlNorgesFeltResult.
            sb.AppendLine("<Row ss:StyleID=\"1\">");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Dato</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Stevnenummer</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Ovelse</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Navn</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Forening</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Poeng</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Innertreff</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">Merknad</Data></Cell>");
            sb.AppendLine("</Row>");

            return sb.ToString();
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlNorgesFeltResultHeader: " + ex.ToString());
            return string.Empty;
         }
      }

      /// <summary>
      /// A null value gives an empty cell. Other values are turned to text, and any &lt;, &gt;,
      /// &amp;, quote or apostrophe is replaced by an entity so the value parses as text.
      /// </summary>
      private static string escapeXml(object o)
      {
         return o == null ? string.Empty : SecurityElement.Escape(o.ToString());
      }

      /// <summary>
      /// One data row per result. The text field values are XML-escaped before they are
      /// concatenated into the row.
      /// </summary>
      private string getXmlNorgesFeltResult(ResultatViewFsu fsu)
      {
         try
         {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Row ss:StyleID=\"2\">");
            // SpreadsheetML DateTime cells use ISO form, so only the date part is written,
            // followed by a fixed midnight time. Style s22 displays the value as day and short
            // month.
            sb.AppendLine("<Cell ss:StyleID=\"s22\"><Data ss:Type=\"DateTime\">" + fsu.dato.ToString("yyyy-MM-dd") + "T00:00:00.000" + "</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">" + escapeXml(fsu.stevnenr) + "</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">" + escapeXml(fsu.fsuid) + "</Data></Cell>");
            // First and last names are escaped separately and joined by one space, so a missing
            // part leaves a leading or trailing space.
            sb.AppendLine("<Cell><Data ss:Type=\"String\">" + escapeXml(fsu.fnavn) + " " + escapeXml(fsu.enavn) + "</Data></Cell>");
            sb.AppendLine("<Cell><Data ss:Type=\"String\">" + escapeXml(fsu.klubbNavn) + "</Data></Cell>");
            // Both totals are Number cells in style s23, whose format 0 shows whole numbers.
            sb.AppendLine("<Cell ss:StyleID=\"s23\"><Data ss:Type=\"Number\">" + fsu.totsum.ToString() + "</Data></Cell>");
            sb.AppendLine("<Cell ss:StyleID=\"s23\"><Data ss:Type=\"Number\">" + fsu.innertreff.ToString() + "</Data></Cell>");
            // The Merknad column is always written empty.
            sb.AppendLine("<Cell><Data ss:Type=\"String\"></Data></Cell>");
            sb.AppendLine("</Row>");

            return sb.ToString();
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlNorgesFeltResult: " + ex.ToString());
            return string.Empty;
         }
      }

      private string getXmlHeader()
      {
         try
         {
            StringBuilder sb = new StringBuilder();

            // The mso-application instruction makes Excel open the file as a spreadsheet. The
            // default namespace and the ss prefix both map to the spreadsheet namespace, so the
            // ss:ID and ss:StyleID attributes resolve.
            sb.Append("<?xml version=\"1.0\"?>\n");
            sb.Append("<?mso-application progid=\"Excel.Sheet\"?>\n");
            sb.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
            sb.Append("xmlns:o=\"urn:schemas-microsoft-com:office:office\" ");
            sb.Append("xmlns:x=\"urn:schemas-microsoft-com:office:excel\" ");
            sb.Append("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\" ");
            sb.Append("xmlns:html=\"http://www.w3.org/TR/REC-html40\">\n");
            sb.Append("<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">");
            sb.Append("</DocumentProperties>");
            sb.Append("<ExcelWorkbook xmlns=\"urn:schemas-microsoft-com:office:excel\">\n");
            sb.Append("<ProtectStructure>False</ProtectStructure>\n");
            sb.Append("<ProtectWindows>False</ProtectWindows>\n");
            sb.Append("</ExcelWorkbook>\n");
            return sb.ToString();
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlHeader: " + ex.ToString());
            return string.Empty;
         }
      }

      private string getXmlStyles()
      {
         try
         {
            StringBuilder sb = new StringBuilder();

            // These IDs are the ones the rows refer to: 1 for the header row, 2 for data rows, s22
            // for the date cell and s23 for the two number cells.
            sb.AppendLine("<Styles>");

            sb.AppendLine("<Style ss:ID=\"1\">");
            sb.AppendLine("<Font ss:Bold=\"1\" ss:Size=\"9\"/>");
            sb.AppendLine("</Style>");

            sb.AppendLine("<Style ss:ID=\"2\">");
            sb.AppendLine("<Font ss:Size=\"9\"/>");
            sb.AppendLine("</Style>");

            sb.AppendLine("<Style ss:ID=\"s22\">");
            sb.AppendLine("<NumberFormat ss:Format=\"d.mmm\"/>");
            sb.AppendLine("</Style>");

            sb.AppendLine("<Style ss:ID=\"s23\">");
            sb.AppendLine("<NumberFormat ss:Format=\"0\"/>");
            sb.AppendLine("</Style>");

            sb.AppendLine("</Styles>");

            return sb.ToString();
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlStyles: " + ex.ToString());
            return string.Empty;
         }
      }

      private string getXmlEnd()
      {
         try
         {
            return "</Workbook>";
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlEnd: " + ex.ToString());
            return string.Empty;
         }
      }

      private string getXmlSheetHeader(string name)
      {
         try
         {
            // An empty name falls back to Stevne. A null name throws in Equals, so this method
            // returns an empty string and the final parse fails.
            if (name.Equals(string.Empty))
            {
               name = "Stevne";
            }
            StringBuilder sb = new StringBuilder();
            // The name goes into the attribute as is, so it must not contain a double quote, < or
            // &; otherwise the workbook will not parse.
            sb.AppendLine("<Worksheet ss:Name=\"" + name + "\">");
            sb.AppendLine("<Table>");
            return sb.ToString();
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlSheetHeader: " + ex.ToString());
            return string.Empty;
         }
      }

      private string getXmlSheetEnd()
      {
         try
         {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("</Table>");
            sb.AppendLine("</Worksheet>");
            return sb.ToString();
         }
         catch (Exception ex)
         {
            sendErrorMsg("AlleRex.XmlFormat:getXmlSheetEnd: " + ex.ToString());
            return string.Empty;
         }
      }

      private void sendInfoMsg(string s)
      {
         try
         {
            // An exception from an info handler is forwarded to sendError.
            if (sendInfo != null)
            {
               sendInfo(s);
            }
         }
         catch (Exception ex)
         {
            sendError("AlleRex.XmlFormat:sendInfoMsg: " + ex.ToString());
         }
      }

      private void sendErrorMsg(string s)
      {
         // If an error handler throws, the catch raises sendError again with that exception's
         // text.
         try
         {
            if (sendError != null)
            {
               sendError(s);
            }
         }
         catch (Exception ex)
         {
            sendError("AlleRex.XmlFormat:sendErrorMsg: " + ex.ToString());
         }
      }
	}
}
