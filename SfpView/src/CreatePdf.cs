/*
 * Turns an HTML string into an A4 PDF with HiQPdf's HtmlToPdf converter, either writing it to a
 * file or returning it as bytes. Both public methods get a configured converter from
 * setPdfDocProperties, with fixed margins of 5 top, 5 bottom, 10 left and 10 right, portrait pages
 * and a footer, and then run the conversion. setFooter draws a thin grey rule and three grey
 * texts: a version label, a fixed site text and page numbering. Errors are not thrown to the
 * caller; they are reported through the static sendError event and the method returns false.
 */
using System;
using System.Drawing;
using System.Linq;

using WelveVio;

using HiQPdf;

namespace SfpView
{
    public class CreatePdf
    {

        #region events

        /// <summary>
        /// These events are static, so each handler receives messages raised by every CreatePdf
        /// instance.
        /// </summary>
        public static event message sendInfo;
        public static event message sendError;

        #endregion

        #region Metoder

        #region Public

        /// <summary>
        /// Returns true once the file is written; null is passed as the converter's base URL
        /// argument.
        /// </summary>
        public bool convertHtmlToPdf(string htmlText, string filename, string version)
        {
            try
            {
                setPdfDocProperties(htmlText, 5, 5, 10, 10, true, true, version)
                     .ConvertHtmlToFile(htmlText, null, filename);
                return true;
            }
            catch (System.IO.IOException ex)
            {
                // An in-use target file, such as a PDF already open in a viewer, returns false
                // without reporting anything; other IO errors are reported. The test matches
                // English message text inside ex.ToString().
                if (!ex.ToString().Contains("The process cannot access the file")) // need to catch this. Occurs when file is already open.
                {
                    sendErrorMsg("SfpView.CreatePdf:convertHtmlToPdf: " + ex.ToString());
                }
                return false;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreatePdf:convertHtmlToPdf: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// data is set to null first, so it stays null whenever the method returns false.
        /// </summary>
        public bool convertHtmlToPdfStream(string htmlText, string version, out byte[] data)
        {
            data = null;
            try
            {
                data = setPdfDocProperties(htmlText, 5, 5, 10, 10, true, true, version)
                     .ConvertHtmlToMemory(htmlText, null);
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreatePdf:convertHtmlToPdfStream: " + ex.ToString());
                return false;
            }
        }

        #endregion // Public

        #region Private

        /// <summary>
        /// If setup throws, the error is reported and a default HtmlToPdf with no serial, margins
        /// or footer is returned, so the caller still converts with library defaults.
        /// </summary>
        public HtmlToPdf setPdfDocProperties(string htmlText, int top, int bottom, int left, int right,
                                             bool portrait, bool footer, string version)
        {
            try
            {
                HtmlToPdf htmlToPdfConv = new HtmlToPdf();
                htmlToPdfConv.SerialNumber = Globals.HiQPdfSerial;

                htmlToPdfConv.Document.PageSize = PdfPageSize.A4;
                htmlToPdfConv.Document.Margins.Top = top;
                htmlToPdfConv.Document.Margins.Bottom = bottom;
                htmlToPdfConv.Document.Margins.Left = left;
                htmlToPdfConv.Document.Margins.Right = right;
                htmlToPdfConv.Document.ConvertHttpLinks = true;
                htmlToPdfConv.Document.HighResolutionGraphics = true;

                // Orientation must be set before setFooter runs, because setFooter reads
                // PageOrientation to choose the page width.
                if (portrait) htmlToPdfConv.Document.PageOrientation = PdfPageOrientation.Portrait;
                else htmlToPdfConv.Document.PageOrientation = PdfPageOrientation.Landscape;

                if (footer)
                {
                    setFooter(htmlToPdfConv.Document, version);
                }
                return htmlToPdfConv;
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreatePdf:setPdfDocProperties: " + ex.ToString());
                return new HtmlToPdf();
            }
        }

        private void setFooter(PdfDocumentControl pdfDoc, string version)
        {
            try
            {
                // set the HTML footer
                pdfDoc.Footer.Enabled = true;
                float footerHeight = 20;
                pdfDoc.Footer.Height = footerHeight;
                // In landscape the page's Height is its horizontal extent. For a page 595 points
                // wide in portrait, the usable width is 595 - 10 - 10 = 575.
                float pdfDocWidth = pdfDoc.PageOrientation == PdfPageOrientation.Portrait ? pdfDoc.PageSize.Width : pdfDoc.PageSize.Height;
                float pdfPageWidth = pdfDocWidth - pdfDoc.Margins.Left - pdfDoc.Margins.Right;
                float pdfPageHeight = pdfDoc.Footer.Height;

                // add the two fonts used (one for the version text and one for the other footer texts)
                var font1 = new Font(new FontFamily("Arial"), 5, GraphicsUnit.Point);
                var font2 = new Font(new FontFamily("Arial"), 6, GraphicsUnit.Point);

                // create the footer left text element
                string fn = "inrX " + version;
                // Placed 4 points in from the left, matching the start of the rule drawn below.
                PdfText footerLeftText = new PdfText(4, 5, fn, font1);
                footerLeftText.HorizontalAlign = PdfTextHAlign.Left;
                footerLeftText.EmbedSystemFont = true;
                footerLeftText.ForeColor = Color.LightGray;

                // create the footer center text element
                var footerOrgText = $"www.resultserver.example";
                // x is 0 because center alignment positions this text across the footer width.
                PdfText footerDateTimeText = new PdfText(0, 5, footerOrgText, font2);
                footerDateTimeText.HorizontalAlign = PdfTextHAlign.Center;
                footerDateTimeText.EmbedSystemFont = true;
                footerDateTimeText.ForeColor = Color.LightGray;

                // the Page Control place holder {CrtPage} will be replaced with the current page number at pdf generation time and {PageCount} with the page count
                string result = "Side {CrtPage} av {PageCount}   ";
                // The trailing spaces in result keep the right-aligned page numbers off the right
                // edge.
                PdfText docFooterText = new PdfText(0, 5, result, font2);
                docFooterText.HorizontalAlign = PdfTextHAlign.Right;
                docFooterText.EmbedSystemFont = true;
                docFooterText.ForeColor = Color.LightGray;

                // add the three footer text elements and the line to the Pdf Footer
                pdfDoc.Footer.Layout(footerLeftText);
                pdfDoc.Footer.Layout(footerDateTimeText);
                pdfDoc.Footer.Layout(docFooterText);
                // The rule sits at the top of the footer (y 0) and runs from 4 to pdfPageWidth -
                // 4. With a usable width of 575, that is 4 to 571.
                PdfLine line = new PdfLine(new PointF(4, 0), new PointF(pdfPageWidth - 4, 0));
                line.LineStyle.LineWidth = 0.5f;
                line.ForeColor = Color.LightGray;
                pdfDoc.Footer.Layout(line);
            }
            catch (Exception ex)
            {
                sendErrorMsg("SfpView.CreatePdf:setFooter: " + ex.ToString());
            }
        }

        #endregion // Private

        #region Send message

        private void sendInfoMsg(string s)
        {
            try
            {
                // The null check skips the call when no handler is subscribed, since invoking an
                // empty event throws.
                if (sendInfo != null)
                {
                    sendInfo(s);
                }
            }
            catch (Exception ex)
            {
                sendError("SfpView.CreatePdf:sendInfoMsg: " + ex.ToString());
            }
        }

        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                {
                    sendError(s);
                }
            }
            catch (Exception ex)
            {
                sendError("SfpView.CreatePdf:sendErrorMsg: " + ex.ToString());
            }
        }

        #endregion // Send message

        #endregion // Metoder
    }
}
