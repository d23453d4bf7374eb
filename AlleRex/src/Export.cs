/*
 * Routes report and data-transfer requests to format writers: each method fetches rows through the
 * WCF proxy, hands them to an InrxXml instance and returns its success, turning any exception into
 * an error message and false. The start-lag view is written and read back against the same sorted
 * reference lists, and a successful read is applied to the database for an arrangement. Club and
 * member views are filtered into keyed dictionaries and written as one binary file, which the
 * import method reads back through Import. Messages from the three format classes are forwarded
 * through this class's own static events.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SyneTro;
using WelveVio;
using NorveRo;
using SfpDbWcfProxy;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Documents;
using System.IO.Packaging;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Util;

namespace AlleRex
{
    public class Export
    {      
        private CsvFormat csvFormat;
        private XmlFormat xmlFormat;
        private InrxXml inrxXml;

        /// <summary>
        /// Proxy received by ref in the constructor; the field keeps the reference it held then,
        /// and the same proxy is given to CalcResult.
        /// </summary>
        private SfpDbWcfProxy.SfpDbWcfProxy dbClient;
        private CalcResult calcRes;
        private CalcCmn calcCmn;

        public static event message sendInfo;
        public static event message sendError;

        public Export(ref SfpDbWcfProxy.SfpDbWcfProxy dbClient)
        {
            this.dbClient = dbClient;

            calcRes = new CalcResult(ref dbClient);
            calcCmn = new CalcCmn();

            csvFormat = new CsvFormat();
            xmlFormat = new XmlFormat();
            inrxXml = new InrxXml();

            // The formatter events are static, so every Export constructed adds another set of
            // these handlers and each message is then relayed once per Export created.
            CsvFormat.sendError += CsvFormat_sendError;
            CsvFormat.sendInfo += CsvFormat_sendInfo;
            XmlFormat.sendError += XmlFormat_sendError;
            XmlFormat.sendInfo += XmlFormat_sendInfo;
            InrxXml.sendError += InrXOpenXml_sendError;
            InrxXml.sendInfo += InrXOpenXml_sendInfo;
        }
        public bool createResultTable(int stevneId, string filepath)
        {
            try
            {
               // Any failure in the fetch or in writing the file surfaces as an exception here and
               // is reported through sendError before returning false.
               return inrxXml.createResultatTable(dbClient.getResultatViewTable(stevneId), filepath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:createResultTable: " + ex.ToString());
                return false;
            }
        }
        public bool createPremieList(int year, string filepath)
        {
            try
            {
                NorveRo.CalcPremie ca = new CalcPremie();
                var data = ca.calculatePrizeReport(dbClient,year);

                // The year feeds both the prize calculation and, as text, the list written to the
                // file.
                return inrxXml.createPremieList(data, year.ToString() , filepath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:createPremieList: " + ex.ToString());
                return false;
            }
        }
        public bool createArrangementStartLagInfo(int arrId, string filepath)
        {
            try
            {
                var data = dbClient.getResultatViewByArrangement(arrId,true);

                return inrxXml.createArrangementStartLagInfo(data,filepath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:createArrangementStartLagInfo: " + ex.ToString());
                return false;
            }
        }

        public bool createNorgesFeltResults(int stevneId, string stevnenr, string filepath)
        {
            try
            {
                var data = dbClient.getResultatViewFsu(stevneId);

                return inrxXml.createNorgesFeltResults(data, stevnenr,  filepath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:getNorgesFeltResults: " + ex.ToString());
                return false;
            }
        }
        public bool createStartLagView(int stevneId,  string filepath)
        {
            try
            {
                var data = dbClient.getResultatViewByStevneIdStartLagSort(stevneId);

                // Exercise definitions are ordered by Id and both class lists by their sort field;
                // readStartLagView builds the same four lists the same way, so a file written here
                // is read against reference data in the same order.
                return inrxXml.createStartLagView(data, dbClient.getOvelseDef().OrderBy(p => p.Id).ToList(), dbClient.getKlasse().OrderBy(p => p.sort).ToList(), dbClient.getMklasse().OrderBy(p => p.sort).ToList(), filepath);
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:getNorgesFeltResults: " + ex.ToString());
                return false;
            }
        }
        public bool readStartLagView(int stevneId, int arrId, string filepath, out string errMsg)
        {
            // Out parameters must be set before any return, including the catch path; the reader
            // below then replaces this value.
            errMsg = String.Empty;
            try
            {
                List<ResultatViewImpUpdate> updateList;
                if (inrxXml.readStartLagView(filepath, out errMsg, out updateList, dbClient.getResultatViewByStevneIdStartLagSort(stevneId), dbClient.getOvelseDef().OrderBy(p => p.Id).ToList(), dbClient.getKlasse().OrderBy(p => p.sort).ToList(), dbClient.getMklasse().OrderBy(p => p.sort).ToList()))
                {
                    // Database rows change only after the file has been read successfully, and the
                    // changes are applied under arrId rather than stevneId.
                    dbClient.updateImpResultat(updateList, arrId);

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:readStartLagView: " + ex.ToString());
                return false;
            }
        }

        // CUST
        public bool exportDbToNifCustFormat(string filename, out string message)
        {
            message = String.Empty;
            try
            {
                Dictionary<string, KlubbViewNif> klubberNif = new Dictionary<string, KlubbViewNif>();
                Dictionary<string, DeltakerViewNif> deltakereNif = new Dictionary<string, DeltakerViewNif>();

                // Clubs with an empty pelnetiaId are dropped and only the first club per pelnetiaId is kept,
                // since the id is the dictionary key.
                foreach (KlubbViewNif kl in dbClient.getKlubbNifView())
                    if (!klubberNif.ContainsKey(kl.pelnetiaId) && !String.IsNullOrEmpty(kl.pelnetiaId))
                        klubberNif.Add(kl.pelnetiaId, kl);
                // Clubs must be collected first: members are kept only if their club's pelnetiaId is
                // among the kept clubs, so members of dropped clubs are left out.
                foreach (DeltakerViewNif dv in dbClient.getDeltakerNifView())
                    if (!deltakereNif.ContainsKey(dv.pelnetiaId) && !String.IsNullOrEmpty(dv.pelnetiaId) && klubberNif.ContainsKey(dv.pelnetiaKlubbId))
                        deltakereNif.Add(dv.pelnetiaId, dv);

                // Clubs first, members second: this array is the whole content of the binary file.
                object[] data = { klubberNif, deltakereNif };

                Filer filer = new Filer(String.Empty);
                filer.writeBinaryData(data, filename);

                // The counts are taken after filtering, so club rows with pelnetiaId values "A",
                // "A" and an empty one give a club count of 1.
                message = "Eksporterte " + klubberNif.Count.ToString() + " klubber og " + deltakereNif.Count.ToString() + " personer.";

                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:exportDbToNifCustFormat: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Reads a file written by exportDbToNifCustFormat into the database, through Import as the
        /// main program's import menu does.
        /// </summary>
        public bool importNifCustFormatToDb(string filename, out string message)
        {
            // When Import fails, the message it set is returned as is; only on success is it
            // replaced by the count summary below.
            message = String.Empty;
            try
            {
                if (!new Import().importNifCustFormatToDb(filename, out message, out int klubbCount, out int deltakerCount))
                    return false;

                message = "Importerte " + klubbCount.ToString() + " klubber og " + deltakerCount.ToString() + " deltakere.";

                return true;
            }
            catch (Exception ex)
            {
                sendErrorMsg("AlleRex.Export:importNifCustFormatToDb: " + ex.ToString());
                return false;
            }
        }


        // Help functions
        private void InrXOpenXml_sendInfo(string msg)
        {
            // The six handlers forward formatter messages to this class's own events, so one
            // subscription to Export.sendInfo or sendError receives messages from all three
            // formatters.
            sendInfoMsg(msg);
        }
        private void InrXOpenXml_sendError(string msg)
        {
            sendErrorMsg(msg);
        }
        private void XmlFormat_sendInfo(string msg)
        {
            sendInfoMsg(msg);
        }
        private void XmlFormat_sendError(string msg)
        {
            sendErrorMsg(msg);
        }
        private void CsvFormat_sendInfo(string msg)
        {
            sendInfoMsg(msg);
        }
        private void CsvFormat_sendError(string msg)
        {
            sendErrorMsg(msg);
        }
        /// <summary>
        /// A handler that throws is reported through sendError with this class and method name
        /// prefixed to the exception text.
        /// </summary>
        private void sendInfoMsg(string s)
        {
            try
            {
                if (sendInfo != null)
                    sendInfo(s);
            }
            catch (Exception ex) { sendError("AlleRex.Export:sendInfoMsg: " + ex.ToString()); }
        }
        private void sendErrorMsg(string s)
        {
            // Error-handler exceptions are reported by invoking sendError directly once more,
            // without the null check above.
            try
            {
                if (sendError != null)
                    sendError(s);
            }
            catch (Exception ex) { sendError("AlleRex.Export:sendErrorMsg: " + ex.ToString()); }
        }
    }
}
