/*
 * Builds club and participant records from two kinds of input and writes them on. One path reads a
 * file of two serialized dictionaries (clubs and participants), restricting which types may be
 * rebuilt, and adds the records to the Ctx database. Clubs are saved before participants are read.
 * The other path parses semicolon-separated .dat files for kretser, clubs and shooters, links them
 * by their app ids, and writes the linked records as a binary file through Filer. Every failure is
 * reported as text through the static sendError event.
 */
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Util;
using WelveVio;
using SyneTro;

namespace AlleRex
{
    public class Import
    {
        /// <summary>
        /// Static, so one subscriber list is shared by all Import instances. Each handler gets
        /// "AlleRex.Import:&lt;method&gt;: " followed by the full exception text.
        /// </summary>
        public static event message sendError;
        public Import() { }
        /// <summary>
        /// Returns true only when the file deserializes into two non-null dictionaries and both
        /// insert steps return. The counts are the numbers of newly added clubs and participants.
        /// On the format checks, errorMsg gets a user message. When an exception escapes, such as a
        /// failed cast, errorMsg stays empty and only sendError sees the detail.
        /// </summary>
        public bool importNifCustFormatToDb(string filename, out string errorMsg, out int klubbCount, out int deltakerCount)
        {
            errorMsg = string.Empty;
            klubbCount = 0;
            deltakerCount = 0;
            try
            {
                // The caller allocates two null slots, so a missing or unreadable file leaves both
                // null and falls into the format error below.
                object[] list = new object[2];
                readBinaryData(filename, ref list);
                if (list[0] == null || list[1] == null)
                {
                    errorMsg = "Import feilet. Feil filformat.";
                    return false;
                }
                Dictionary<string, KlubbViewNif> klubbDict = (Dictionary<string, KlubbViewNif>)list[0];
                Dictionary<string, DeltakerViewNif> deltakerDict = (Dictionary<string, DeltakerViewNif>)list[1];
                if (klubbDict == null || deltakerDict == null)
                {
                    errorMsg = "Import feilet. Feil filformat.";
                    return false;
                }
                using (Ctx db = new Ctx())
                {
                    // SaveChanges runs between the two steps. insertDeltaker looks clubs up with
                    // database queries, and EF Core queries do not see added but unsaved entities,
                    // so new clubs must be committed before participants can find them and their
                    // Id.
                    insertKlubb(db, klubbDict, out klubbCount);
                    db.SaveChanges();
                    insertDeltaker(db, deltakerDict, out deltakerCount);
                    db.SaveChanges();
                }
                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("AlleRex.Import:importNifCustFormatToDb: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Walks every krets with a non-empty sa2Id and takes the imported clubs whose sa2KretsId
        /// equals it. Clubs whose sa2KretsId matches no such krets are never visited. A club is
        /// matched on pelnetiaId. A new one is added with all fields and KretsId set to the krets's
        /// Id. An existing one only gets its name refreshed. klubbCount counts additions only.
        /// </summary>
        private void insertKlubb(Ctx db, Dictionary<string, KlubbViewNif> klubbDict, out int klubbCount)
        {
            klubbCount = 0;
            try
            {
                foreach (SyneTro.Krets krets in db.Krets.Where(p => !string.IsNullOrEmpty(p.sa2Id)))
                {
                    foreach (KeyValuePair<string, KlubbViewNif> klubb in klubbDict.Where(p => p.Value.sa2KretsId.Equals(krets.sa2Id)))
                    {
                        // This Any queries the database. A club added earlier in the same loop is
                        // not yet saved, so this check does not see it.
                        if (!db.Klubb.Any(p => p.pelnetiaId.Equals(klubb.Value.pelnetiaId)))
                        {
                            SyneTro.Klubb k = new SyneTro.Klubb();
                            k.navn = klubb.Value.navn;
                            k.pelnetiaId = klubb.Value.pelnetiaId;
                            k.sa2Id = klubb.Value.sa2Id;
                            k.KretsId = krets.Id;
                            k.nifId = klubb.Value.nifId;
                            k.hjemmeside = klubb.Value.hjemmeside;
                            k.adresse = klubb.Value.adresse;
                            k.epost = klubb.Value.epost;
                            k.kontakt = klubb.Value.kontakt;
                            k.kontonr = klubb.Value.kontonr;
                            k.kortnavn = klubb.Value.kortnavn;
                            k.land = klubb.Value.land;
                            k.postnr = klubb.Value.postnr;
                            k.sted = klubb.Value.sted;
                            k.telefon = klubb.Value.telefon;
                            k.oppdatert = klubb.Value.oppdatert;
                            k.inrxId = klubb.Value.inrxId;
                            db.Klubb.Add(k);
                            klubbCount++;
                        }
                        else
                        {
                            SyneTro.Klubb k = db.Klubb.First(p => p.pelnetiaId.Equals(klubb.Value.pelnetiaId));
                            k.navn = klubb.Value.navn;
                            // Attach followed by the Modified state marks every column of the row
                            // for update on the caller's SaveChanges, not just navn.
                            db.Klubb.Attach(k);
                            db.Entry(k).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("AlleRex.Import:insertKlubb: " + ex.ToString());
            }
        }

        /// <summary>
        /// Adds participants whose pelnetiaKlubbId names a club already in the database.
        /// Participants that already exist are left unchanged, with no update branch. The existence
        /// check uses the dictionary key, while the new row's pelnetiaId is taken from the value. A
        /// participant with no matching club is skipped silently.
        /// </summary>
        private void insertDeltaker(Ctx db, Dictionary<string, DeltakerViewNif> deltakerDict, out int deltakerCount)
        {
            deltakerCount = 0;
            try
            {
                foreach (KeyValuePair<string, DeltakerViewNif> deltaker in deltakerDict)
                {
                    if (db.Klubb.Any(p => p.pelnetiaId.Equals(deltaker.Value.pelnetiaKlubbId)))
                    {
                        if (!db.Deltaker.Any(p => p.pelnetiaId.Equals(deltaker.Key)))
                        {
                            Deltaker d = new Deltaker();
                            d.fnavn = deltaker.Value.fnavn;
                            d.enavn = deltaker.Value.enavn;
                            d.nifId = deltaker.Value.nifId;
                            d.sa2Id = deltaker.Value.sa2Id;
                            d.pelnetiaId = deltaker.Value.pelnetiaId;
                            d.foedselsaar = deltaker.Value.foedselsaar;
                            // Resolves the club's database Id by the same pelnetiaKlubbId that
                            // passed the Any check above, so First finds a row here.
                            d.KlubbId = db.Klubb.First(p => p.pelnetiaId.Equals(deltaker.Value.pelnetiaKlubbId)).Id;
                            d.addresse = deltaker.Value.addresse;
                            d.epost = deltaker.Value.epost;
                            d.gender = deltaker.Value.gender;
                            d.land = deltaker.Value.land;
                            d.postkode = deltaker.Value.postkode;
                            d.sted = deltaker.Value.sted;
                            d.telefon = deltaker.Value.telefon;
                            d.oppdatert = deltaker.Value.oppdatert;
                            d.utenlStatsb = deltaker.Value.utenlStatsb;
                            d.inrxId = deltaker.Value.inrxId;
                            db.Deltaker.Add(d);
                            deltakerCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sendError?.Invoke("AlleRex.Import:insertDeltaker: " + ex.ToString());
            }
        }

        /// <summary>
        /// Replaces list with the deserialized object[] only when the file exists and
        /// deserialization succeeds. Otherwise list keeps the caller's array and the error goes to
        /// sendError. A rejected type from ImportBinder surfaces here as a SerializationException.
        /// </summary>
        public void readBinaryData(string filename, ref object[] list)
        {
            try
            {
                if (File.Exists(filename))
                {
                    FileStream reader = File.OpenRead(filename);
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Binder = new ImportBinder();
                    list = (object[])bf.Deserialize(reader);
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:readBinaryData: " + ex.ToString());
            }
        }
        /// <summary>
        /// Each type named in the stream passes through BindToType before BinaryFormatter creates
        /// it. BindToType throws for any type outside the allowed set below, which aborts the whole
        /// Deserialize call.
        /// </summary>
        private sealed class ImportBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the assembly-qualified name without throwing. A type that cannot be
                // found gives null and is rejected the same way as a disallowed type.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !isAllowed(type))
                    throw new SerializationException("Type not permitted: " + typeName);
                return type;
            }
            /// <summary>
            /// Arrays are judged by their element type. Generic types must use Dictionary,
            /// KeyValuePair, Nullable or an equality-comparer definition, and every type argument
            /// must itself pass. For example, Dictionary&lt;string, KlubbViewNif&gt; passes because
            /// both string and KlubbViewNif pass, but List&lt;string&gt; fails because List&lt;&gt;
            /// is not in the set.
            /// </summary>
            private static bool isAllowed(Type type)
            {
                if (type.IsArray)
                    return isAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type def = type.GetGenericTypeDefinition();
                    if (def != typeof(Dictionary<,>) && def != typeof(KeyValuePair<,>) && def != typeof(Nullable<>) && !isComparer(def))
                        return false;
                    return type.GetGenericArguments().All(isAllowed);
                }
                return type.IsPrimitive || type.IsEnum || type == typeof(object) || type == typeof(string) ||
                    type == typeof(DateTime) || type == typeof(decimal) || type == typeof(Guid) || type == typeof(TimeSpan) ||
                    type == typeof(KlubbViewNif) || type == typeof(DeltakerViewNif) || isComparer(type);
            }
            /// <summary>
            /// Matches comparer types by namespace and name, such as GenericEqualityComparer`1. A
            /// serialized Dictionary carries its comparer, so the comparer type must be allowed.
            /// </summary>
            private static bool isComparer(Type type)
            {
                return type.Namespace == "System.Collections.Generic" && type.Name.Contains("EqualityComparer");
            }
        }
        /// <summary>
        /// Scans only the top level of path for files with a .dat extension in any case. Names are
        /// then compared case-sensitively, so "KRETS.DAT" passes the extension filter but is parsed
        /// by none of the branches. The parse results are ignored. A file that fails midway
        /// contributes the lines it read before the error.
        /// </summary>
        public bool importDatFiles(string path, out string message)
        {
            message = string.Empty;
            try
            {
                List<Krets> krets = new List<Krets>();
                List<Klubb> klubb = new List<Klubb>();
                List<Skytter> skytter = new List<Skytter>();
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                foreach (FileInfo f in dirInfo.GetFiles().Where(p => p.Extension.ToLower() == ".dat"))
                {
                    if (f.Name.Equals("krets.dat"))
                        parseKretsFile(f, krets);
                    else if (f.Name.Equals("klubber.dat"))
                        parseKlubbFile(f, klubb);
                    else if (f.Name.Equals("skytter.dat"))
                        parseSkytterFile(f, skytter);

                }
                return convertDatImport(path, krets, klubb, skytter, out message);
            } 
            catch (Exception ex)
            {
                sendError?.Invoke("AlleRex.Import:importDatFiles: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Links the parsed rows into club and participant dictionaries keyed by nifId. Only rows
        /// with nifId above 99 are kept, and for a repeated nifId the first one wins. Example: a
        /// shooter with nifId 500 and klubbAppId 7 maps to the club with appId 7, say nifId 1200.
        /// If that club is in klubbDict with nifKretsId 30, the participant is stored with
        /// nifKlubbId 1200 and nifKretsId 30.
        /// </summary>
        private bool convertDatImport(string path, List<Krets> appKretser, List<Klubb> appKlubber, List<Skytter> appSkyttere, out string message)
        {
            message = string.Empty;
            try
            {
                Dictionary<int, KlubbViewNif> klubbDict = new Dictionary<int, KlubbViewNif>();
                Dictionary<int, DeltakerViewNif> deltakerDict = new Dictionary<int, DeltakerViewNif>();

                // transfer klubb to dictionary
                foreach (Klubb appKlubb in appKlubber.Where(p => p.nifId > 99))
                {
                    if (appKretser.Any(p => p.appId == appKlubb.kretsAppId))
                    {
                        KlubbViewNif klubb = new KlubbViewNif();
                        klubb.navn = appKlubb.navn;
                        klubb.nifId = appKlubb.nifId;
                        // Takes the first krets with that appId, so duplicate appIds in krets.dat
                        // resolve to the earliest line.
                        klubb.nifKretsId = appKretser.First(p => p.appId == appKlubb.kretsAppId).nifId;
                        if (!klubbDict.ContainsKey(klubb.nifId) && klubb.nifId > 0)
                            klubbDict.Add(klubb.nifId, klubb);
                    }
                }
                foreach (Skytter appSkytter in appSkyttere.Where(p => p.nifId > 99))
                {
                    if (appKlubber.Any(p => p.appId == appSkytter.klubbAppId))
                    {
                        DeltakerViewNif deltaker = new DeltakerViewNif();
                        deltaker.fnavn = appSkytter.fnavn;
                        deltaker.enavn = appSkytter.enavn;
                        deltaker.nifId = appSkytter.nifId;
                        deltaker.nifKlubbId = appKlubber.First(p => p.appId == appSkytter.klubbAppId).nifId;
                        deltaker.foedselsaar = appSkytter.fdato;
                        // nifKretsId is copied only from a club already accepted into klubbDict.
                        // Otherwise it stays at its default, and the nifKretsId > 0 test below
                        // then drops the participant.
                        if (klubbDict.Values.Any(p => p.nifId == deltaker.nifKlubbId))
                            deltaker.nifKretsId = klubbDict.Values.First(p => p.nifId == deltaker.nifKlubbId).nifKretsId;
                        if (!deltakerDict.ContainsKey(deltaker.nifId) &&
                            deltaker.nifId > 0 &&
                            deltaker.nifKretsId > 0 &&
                            klubbDict.ContainsKey(deltaker.nifKlubbId))
                        {
                            deltakerDict.Add(deltaker.nifId, deltaker);
                        }
                    }
                }

                // Writes the file only when at least one dictionary has entries, but returns true
                // either way. The message tells the user which case happened.
                if (klubbDict.Count > 0 || deltakerDict.Count > 0)
                {
                    object[] list = { klubbDict, deltakerDict };
                    // Adds a trailing backslash so the file name is appended as a child of path,
                    // not glued onto the folder name.
                    if (!path.EndsWith("\\")) path += "\\";
                    Filer filer = new Filer(string.Empty);
                    filer.writeBinaryData(list, path + Globals.SandnesConversionFileName);
                    message = "Lagret:\r\n  " + klubbDict.Count.ToString() + " klubber\r\n  " + deltakerDict.Count.ToString() + " deltakere\r\n\r\nSti:  " + path + Globals.SandnesConversionFileName;
                }
                else
                    message = "Ingen klubber eller deltakere ble eksportert.";

                return true;
            }
            catch (Exception ex)
            {
                sendError?.Invoke("AlleRex.Import:convertDatImport: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Adds one Krets per line, read as ISO-8859-1, including entries with default values for
        /// lines that do not split into the expected fields.
        /// </summary>
        private bool parseKretsFile(FileInfo f, List<Krets> krets)
        {
            try
            {
                StreamReader reader = new StreamReader(f.FullName, Encoding.GetEncoding("iso-8859-1"));
                string str;
                while ((str = reader.ReadLine()) != null)
                {
                    krets.Add(parseKrets(str));
                }
                reader.Close();
                return true;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:parseKretsFile: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Same line-by-line reading as parseKretsFile, producing one Klubb per line.
        /// </summary>
        private bool parseKlubbFile(FileInfo f, List<Klubb> klubb)
        {
            try
            {
                StreamReader reader = new StreamReader(f.FullName, Encoding.GetEncoding("iso-8859-1"));
                string str;
                while ((str = reader.ReadLine()) != null)
                {
                    klubb.Add(parseKlubb(str));
                }
                reader.Close();
                return true;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:parseKlubbFile: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Same line-by-line reading, producing one Skytter per line.
        /// </summary>
        private bool parseSkytterFile(FileInfo f, List<Skytter> skytter)
        {
            try
            {
                StreamReader reader = new StreamReader(f.FullName, Encoding.GetEncoding("iso-8859-1"));
                string str;
                while ((str = reader.ReadLine()) != null)
                {
                    skytter.Add(parseSkytter(str));
                }
                reader.Close();
                return true;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:parseSkytterFile: " + ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Expects exactly three ';'-separated fields, with quotes removed. For example,
        /// 1;"Oslo";42 gives appId 1, navn Oslo and nifId 42. Any other field count, including a
        /// name containing ';', returns a Krets with appId 0, an empty name and nifId 0. A
        /// non-numeric id field leaves that id at 0.
        /// </summary>
        private Krets parseKrets(string kretsStr)
        {
            try
            {
                Krets krets = new Krets();
                char[] separators = { ';' };
                string[] entityList = kretsStr.Split(separators);
                if (entityList.Count() == 3)
                {
                    if (int.TryParse(entityList[0].Replace("\"", string.Empty).Trim(), out int appid))
                        krets.appId = appid;
                    krets.navn = entityList[1].Replace("\"", string.Empty).Trim();
                    if (int.TryParse(entityList[2].Replace("\"", string.Empty).Trim(), out int nifid))
                        krets.nifId = nifid;
                }
                return krets;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:parseKrets: " + ex.ToString());
                return new Krets();
            }
        }
        /// <summary>
        /// Expects exactly 12 fields. It reads appId from field 0, navn from field 1, kretsAppId
        /// from field 6 and nifId from the last field. A line with another count keeps the default
        /// appId -1 and nifId 0, so convertDatImport's nifId &gt; 99 filter drops it.
        /// </summary>
        private Klubb parseKlubb(string klubbStr)
        {
            try
            {
                Klubb klubb = new Klubb();
                char[] separators = { ';' };
                string[] entityList = klubbStr.Split(separators);
                if (entityList.Count() == 12)
                {
                    if (int.TryParse(entityList[0].Replace("\"", string.Empty).Trim(), out int appid))
                        klubb.appId = appid;
                    klubb.navn = entityList[1].Replace("\"", string.Empty).Trim();
                    if (int.TryParse(entityList[6].Replace("\"", string.Empty).Trim(), out int krtsid))
                        klubb.kretsAppId = krtsid;
                    if (int.TryParse(entityList[entityList.Count() - 1].Replace("\"", string.Empty).Trim(), out int nifid))
                        klubb.nifId = nifid;
                }
                return klubb;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:parseKlubb: " + ex.ToString());
                return new Klubb();
            }
        }
        /// <summary>
        /// Expects exactly 10 fields. It reads appId from field 0, the full name from field 1,
        /// klubbAppId from field 2, nifId from field 7 and the birth date text from field 9. The
        /// name is split into first and last name by oppdaterDeltNavn.
        /// </summary>
        private Skytter parseSkytter(string skytterStr)
        {
            try
            {
                Skytter skytter = new Skytter();
                char[] separators = { ';' };
                string[] entityList = skytterStr.Split(separators);
                if (entityList.Count() == 10)
                {
                    if (int.TryParse(entityList[0].Replace("\"", string.Empty).Trim(), out int appid))
                        skytter.appId = appid;
                    if (oppdaterDeltNavn(entityList[1].Replace("\"", string.Empty).Trim(), out string fNavn, out string eNavn))
                    {
                        skytter.fnavn = fNavn;
                        skytter.enavn = eNavn;
                    }
                    else
                        skytter.enavn = entityList[1].Replace("\"", string.Empty).Trim();
                    if (int.TryParse(entityList[2].Replace("\"", string.Empty).Trim(), out int klubbappid))
                        skytter.klubbAppId = klubbappid;
                    if (int.TryParse(entityList[7].Replace("\"", string.Empty).Trim(), out int nifid))
                        skytter.nifId = nifid;
                    skytter.fdato = entityList[9].Replace("\"", string.Empty).Trim();
                }
                return skytter;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:parseSkytter: " + ex.ToString());
                return new Skytter();
            }
        }
        /// <summary>
        /// Splits on spaces, ignoring repeats. The last word becomes eNavn and all earlier words
        /// become fNavn. For example, "Ola Per  Nordmann" gives fNavn "Ola Per" and eNavn
        /// "Nordmann". A single word fills only eNavn. Empty text leaves both empty. It returns
        /// true whenever no exception occurs.
        /// </summary>
        private bool oppdaterDeltNavn(string navn, out string fNavn, out string eNavn)
        {
            fNavn = string.Empty;
            eNavn = string.Empty;
            try
            {
                char[] separators = { ' ' };
                string[] entityList = navn.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                if (entityList.Length == 1)
                    eNavn = entityList[0];
                else if (entityList.Length == 2)
                {
                    fNavn = entityList[0];
                    eNavn = entityList[1];
                }
                else if (entityList.Length > 2)
                {
                    eNavn = entityList[entityList.Length - 1];
                    // Rejoins the leading words with single spaces. The Trim after the loop
                    // removes the trailing space added after the last one.
                    for (int i = 0; i < entityList.Length - 1; i++)
                        fNavn += entityList[i] + " ";
                    fNavn = fNavn.Trim();
                }
                return true;
            }
            catch (Exception ex)
            {
                Import.sendError?.Invoke("AlleRex.Import:oppdaterDeltNavn: " + ex.ToString());
                return false;
            }
        }
    }

    public class PostNr
    {
        public PostNr()
        {
            this.nr = string.Empty;
            this.sted = string.Empty;
        }

        public string nr { get; set; }
        public string sted { get; set; }
    }
    /// <summary>
    /// Holds one line of krets.dat. appId links clubs to it, and nifId is copied into the clubs'
    /// nifKretsId.
    /// </summary>
    internal class Krets
    {
        public Krets()
        {
            this.appId = 0; this.navn = string.Empty; this.nifId = 0;
        }
        public int appId { get; set; }
        public string navn { get; set; }
        public int nifId { get; set; }
    }
    /// <summary>
    /// Holds one line of klubber.dat. appId is -1 until parsed, so an unparsed club never matches a
    /// shooter's klubbAppId of 0 or more.
    /// </summary>
    internal class Klubb
    {
        public Klubb()
        {
            this.appId = -1;
            this.nr = string.Empty;
            this.navn = string.Empty;
            this.adresse = string.Empty;
            this.postnr = string.Empty;
            this.sted = string.Empty;
            this.kontaktPerson = string.Empty;
            this.kretsAppId = 0;
            this.telefon = string.Empty;
            this.wwwAdresse = string.Empty;
            this.epostAdresse = string.Empty;
            this.kretsNifId = 0;
            this.nifId = 0;
        }

        public int appId { get; set; }
        public string nr { get; set; }
        public string navn { get; set; }
        public string adresse { get; set; }
        public string postnr { get; set; }
        public string sted { get; set; }
        public string kontaktPerson { get; set; }
        public int kretsAppId { get; set; }
        public string telefon { get; set; }
        public string wwwAdresse { get; set; }
        public string epostAdresse { get; set; }
        public int kretsNifId { get; set; }
        public int nifId { get; set; }
    }
    /// <summary>
    /// Holds one line of skytter.dat. klubbAppId links to Klubb.appId, and fdato keeps the birth
    /// date field as unparsed text.
    /// </summary>
    public class Skytter
    {
        public Skytter()
        {
            this.appId = 0;
            this.navn = string.Empty;
            this.fnavn = string.Empty;
            this.enavn = string.Empty;
            this.klubbAppId = 0;
            this.epost = string.Empty;
            this.klubbNifId = 0;
            this.nifId = 0;
            this.fdato = string.Empty;
        }
        public int appId { get; set; }
        public string navn { get; set; }
        public string fnavn { get; set; }
        public string enavn { get; set; }
        public int klubbAppId { get; set; }
        public string epost { get; set; }
        public int klubbNifId { get; set; }
        public int nifId { get; set; }
        public string fdato { get; set; }
    }

}
