/*
 * Saves text to disk: a WPF FlowDocument as RTF or plain text through a TextRange, or a string as
 * UTF-8 with or without a byte-order mark through Filer. Every save first probes the target with
 * fileInUse, which tells the user with a message box and skips the write when the file is held
 * open elsewhere. Exceptions are turned into messages on the static sendError event and a false
 * return.
 */
using System;

using WelveVio;

using System.Windows;
using System.Windows.Documents;
using System.IO;
using Util;

namespace AlleRex
{
    public class Format
    {
        public static event message sendInfo;
        public static event message sendError;

        public bool saveFlowDocToRtf(FlowDocument doc, string filename)
        {
            try
            {
                // A locked file returns false without raising sendError; the user has already seen
                // the message box from fileInUse.
                if (fileInUse(filename))
                    return false;

                // Open a file stream and create a TextRange around the document to send data
                using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    TextRange textRange = new TextRange(doc.ContentStart, doc.ContentEnd);
                    // FileMode.Create has already created or truncated the file, so if RTF cannot
                    // be saved the file is left empty and true is still returned.
                    if (textRange.CanSave(DataFormats.Rtf))
                    {
                        textRange.Save(fileStream, DataFormats.Rtf);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                sendErrorMsg("AlleRex.Format:saveFlowDocToRtf: " + e.ToString());
                return false;
            }
        }
        public bool saveFlowDocToText(FlowDocument doc, string filename)
        {
            try
            {
                if (fileInUse(filename))
                    return false;

                // Open a file stream and create a TextRange around the document to send data
                using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    TextRange textRange = new TextRange(doc.ContentStart, doc.ContentEnd);
                    if (textRange.CanSave(DataFormats.Text))
                    {
                        textRange.Save(fileStream, DataFormats.Text);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Format:saveFlowDocToText: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Differs from saveToUtf8BomText only in which Filer writer it calls.
        /// </summary>
        public bool saveToUtf8Text(string fileText, string filename)
        {
            try
            {
                if (fileInUse(filename))
                    return false;

                Filer f = new Filer("");
                f.writeTextUTF8(fileText, filename);
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Format:saveToUtf8Text: " + ex.ToString());
                return false;
            }
        }
        public bool saveToUtf8BomText(string fileText, string filename)
        {
            try
            {
                if (fileInUse(filename))
                    return false;

                Filer f = new Filer("");
                f.writeTextUTF8BOM(fileText, filename);
                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Format:saveToUtf8BomText: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Tries to open an existing file with FileShare.None; a missing file counts as free, so
        /// new filenames pass straight through to the write.
        /// </summary>
        private bool fileInUse(string filename)
        {
            try
            {
                if (!File.Exists(filename))
                    return false;

                FileStream fs = null;
                System.IO.FileInfo Cfile = new System.IO.FileInfo(filename);
                try
                {
                    // Exclusive access fails with IOException while any other handle is open on
                    // the file, whether for reading or writing.
                    fs = Cfile.Open(System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                }
                catch (IOException)
                {
                    System.Windows.Forms.MessageBox.Show("Kan ikke skrive til " + filename + ". Filen er åpen.\r\nLukk filen og prøv på nytt, eller bruk et annet filnavn.");
                    return true;
                }
                finally
                {
                    // Closing the probe stream matters: left open, it would itself block the write
                    // that follows.
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Other failures, such as denied access, are reported and yield false, so the
                // caller goes on to attempt the write.
                sendErrorMsg("AlleRex.Format:fileInUse: " + ex.ToString());
                return false;
            }
        }
        private void sendInfoMsg(string s)
        {
            try
            {
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception ex) { sendError("AlleRex.Format:sendInfoMsg: " + ex.ToString()); }
        }
        /// <summary>
        /// If an error handler throws, the catch invokes sendError directly once more with this
        /// method's name prefixed.
        /// </summary>
        private void sendErrorMsg(string s)
        {
            try
            {
                if (sendError != null)
                    sendError(s);
            }
            catch (Exception ex) { sendError("AlleRex.Format:sendErrorMsg: " + ex.ToString()); }
        }
    }
}
