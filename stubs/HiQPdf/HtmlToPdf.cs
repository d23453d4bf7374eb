// Replaces the HiQPdf library (HtmlToPdf and its document, footer and element classes), which is
// commercial, Windows-only and not served. Only the members SfpView.CreatePdf calls are here. The
// page is printed by Debian's chromium in headless mode (--print-to-pdf); page size, orientation,
// margins and the footer elements become a CSS @page rule with margin boxes. The serial number is
// kept and not checked.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace HiQPdf
{
    public enum PdfPageOrientation { Portrait, Landscape }

    public enum PdfTextHAlign { Left, Center, Right }

    /// <summary>A page size in points (1/72 inch).</summary>
    public class PdfPageSize
    {
        public float Width { get; set; }
        public float Height { get; set; }

        public PdfPageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public static PdfPageSize A4 { get { return new PdfPageSize(595, 842); } }
    }

    /// <summary>Page margins in points.</summary>
    public class PdfMargins
    {
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
    }

    public abstract class PdfPageElement
    {
        public Color ForeColor { get; set; }
    }

    /// <summary>A footer text; {CrtPage} and {PageCount} become the page number and page count.</summary>
    public class PdfText : PdfPageElement
    {
        public float X { get; set; }
        public float Y { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
        public PdfTextHAlign HorizontalAlign { get; set; }
        public bool EmbedSystemFont { get; set; }

        public PdfText(float x, float y, string text, Font font)
        {
            X = x;
            Y = y;
            Text = text;
            Font = font;
            ForeColor = Color.Black;
        }
    }

    public class PdfLineStyle
    {
        public float LineWidth { get; set; }
    }

    /// <summary>A footer line; drawn as the top border of the footer.</summary>
    public class PdfLine : PdfPageElement
    {
        public PointF Start { get; set; }
        public PointF End { get; set; }
        public PdfLineStyle LineStyle { get; set; }

        public PdfLine(PointF start, PointF end)
        {
            Start = start;
            End = end;
            LineStyle = new PdfLineStyle() { LineWidth = 1 };
            ForeColor = Color.Black;
        }
    }

    public class PdfDocumentFooter
    {
        public bool Enabled { get; set; }
        public float Height { get; set; }
        internal List<PdfPageElement> Elements { get; } = new List<PdfPageElement>();

        public void Layout(PdfPageElement element)
        {
            Elements.Add(element);
        }
    }

    public class PdfDocumentControl
    {
        public PdfPageSize PageSize { get; set; } = PdfPageSize.A4;
        public PdfMargins Margins { get; } = new PdfMargins();
        public PdfPageOrientation PageOrientation { get; set; }
        /// <summary>
        /// Both flags are stored and never read here, whereas HiQPdf applies them to the
        /// conversion.
        /// </summary>
        public bool ConvertHttpLinks { get; set; }
        public bool HighResolutionGraphics { get; set; }
        public PdfDocumentFooter Footer { get; } = new PdfDocumentFooter();
    }

    public class HtmlToPdf
    {
        /// <summary>The program that prints: Debian's chromium.</summary>
        const string BrowserPath = "chromium";

        public string SerialNumber { get; set; }
        public PdfDocumentControl Document { get; } = new PdfDocumentControl();

        /// <summary>
        /// baseUrl is not used: the page is written to a temporary folder and opened from there, so
        /// relative links, images and style sheets resolve against that folder, whereas HiQPdf
        /// resolves them against baseUrl.
        /// </summary>
        public void ConvertHtmlToFile(string html, string baseUrl, string pdfFile)
        {
            File.WriteAllBytes(pdfFile, ConvertHtmlToMemory(html, baseUrl));
        }

        public byte[] ConvertHtmlToMemory(string html, string baseUrl)
        {
            string dir = Path.Combine(Path.GetTempPath(), "hiqpdf-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string htmlFile = Path.Combine(dir, "page.html");
                string pdfFile = Path.Combine(dir, "page.pdf");
                File.WriteAllText(htmlFile, withPageStyle(html), new UTF8Encoding(false));
                string args = "--headless --no-sandbox --disable-gpu --no-first-run --disable-background-networking --disable-component-update"
                    + " --disable-sync --no-pdf-header-footer --user-data-dir=\"" + Path.Combine(dir, "profile") + "\" --print-to-pdf=\""
                    + pdfFile + "\" \"" + new Uri(htmlFile).AbsoluteUri + "\"";
                ProcessStartInfo psi = new ProcessStartInfo(BrowserPath, args)
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                };
                using (Process p = Process.Start(psi))
                {
                    var stderr = p.StandardError.ReadToEndAsync();
                    p.StandardOutput.ReadToEnd();
                    if (!p.WaitForExit(120000))
                    {
                        p.Kill();
                        throw new TimeoutException("HiQPdf: " + BrowserPath + " did not finish within 120 s");
                    }
                    if (p.ExitCode != 0 || !File.Exists(pdfFile))
                    {
                        throw new InvalidOperationException("HiQPdf: " + BrowserPath + " exited with " + p.ExitCode + ": " + stderr.Result);
                    }
                }
                return File.ReadAllBytes(pdfFile);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>Puts the page set-up in front of the page's own styles, as a CSS @page rule.</summary>
        string withPageStyle(string html)
        {
            PdfDocumentControl d = Document;
            float bottom = d.Margins.Bottom + (d.Footer.Enabled ? d.Footer.Height : 0);
            // The size is always A4 and PageSize is not read, whereas HiQPdf lays the page out at
            // the PageSize given.
            StringBuilder css = new StringBuilder("<style>@page{size:A4 ");
            css.Append(d.PageOrientation == PdfPageOrientation.Landscape ? "landscape" : "portrait");
            css.AppendFormat(CultureInfo.InvariantCulture, ";margin:{0}pt {1}pt {2}pt {3}pt;", d.Margins.Top, d.Margins.Right, bottom, d.Margins.Left);
            if (d.Footer.Enabled)
            {
                // Only the first line is kept, and its Start and End are not read: it becomes the
                // top border of each text box rather than a line drawn at its own coordinates.
                PdfLine line = d.Footer.Elements.OfType<PdfLine>().FirstOrDefault();
                string border = line == null ? string.Empty : string.Format(CultureInfo.InvariantCulture, "border-top:{0}pt solid {1};", line.LineStyle.LineWidth, cssColor(line.ForeColor));
                foreach (PdfText t in d.Footer.Elements.OfType<PdfText>())
                {
                    // X, Y and EmbedSystemFont are not used: each text goes to the bottom margin
                    // box for its alignment, and of several texts with the same alignment only the
                    // last is shown, whereas HiQPdf draws every element at its own X and Y in the
                    // footer.
                    string box = t.HorizontalAlign == PdfTextHAlign.Left ? "left" : t.HorizontalAlign == PdfTextHAlign.Center ? "center" : "right";
                    css.AppendFormat(CultureInfo.InvariantCulture, "@bottom-{0}{{content:{1};font-family:'{2}';font-size:{3}pt;color:{4};{5}}}",
                        box, cssContent(t.Text), t.Font.FontFamily.Name, t.Font.SizeInPoints, cssColor(t.ForeColor), border);
                }
            }
            css.Append("}</style>");
            int head = html.IndexOf("<head>", StringComparison.OrdinalIgnoreCase);
            return head >= 0 ? html.Insert(head + 6, css.ToString()) : css + html;
        }

        static string cssContent(string text)
        {
            string q = "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            return q.Replace("{CrtPage}", "\" counter(page) \"").Replace("{PageCount}", "\" counter(pages) \"");
        }

        static string cssColor(Color c)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }
    }
}
