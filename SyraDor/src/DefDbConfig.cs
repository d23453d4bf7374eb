/*
 * Seeds a new database with its fixed reference data and, when the demo flag is set, with demo
 * clubs, participants and one competition. fillDefaultConf is the entry point and calls the insert
 * steps in a fixed order, because later rows look up rows written by earlier steps, as Krets does
 * with Distrikt. Each shown step opens its own context, adds its rows and saves them at its end,
 * so every step commits on its own and a failed step does not undo the ones before it. The shown
 * steps catch their own exceptions and hand the text, prefixed with class and method, to
 * sendErrorMsg, so the sequence carries on past a failure.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using SyneTro;
using WelveVio;
using GardaBex.Pelnetia;

namespace SyraDor {
  public partial class DefDbConfig {

  /// <summary>
  /// Both events are static, so any handler attached to them is shared by every DefDbConfig
  /// instance and stays attached until it is removed.
  /// </summary>
  public static event message sendInfo;
  public static event message sendError;

  private const string rangeringBane = "Bane";
  private const string rangeringFelt = "Felt";
  private const string rangeringLuft = "10m 5 Skudd Luft";

  private const string baneLok1 = "Inne";
  private const string baneLok2 = "Ute";
  
  /// <summary>
  /// District keys are ints, while the Krets keys below are zero-padded two-character strings such
  /// as "01", so the two key sets cannot be swapped for each other.
  /// </summary>
  private const int dsid1 = 1;
  private const string ds1 = "Nord-Norge";
  private const int dsid2 = 2;
  private const string ds2 = "Midt-Norge";
  private const int dsid3 = 3;
  private const string ds3 = "Vest-Norge";
  private const int dsid4 = 4;
  private const string ds4 = "Østlandet-Nord";
  private const int dsid5 = 5;
  private const string ds5 = "Østlandet-Sør";
  private const int dsid6 = 6;
  private const string ds6 = "Syd-Norge";
  private const int dsid99 = 99;
  private const string ds99 = "Utland";

  private const string krid1 = "01";
  private const string kr1 = "Østfold";
  private const string krid2 = "02";
  private const string kr2 = "Akershus";
  private const string krid3 = "03";
  private const string kr3 = "Oslo";
  private const string krid5 = "05";
  private const string kr5 = "Hedmark";
  private const string krid6 = "06";
  private const string kr6 = "Oppland";
  private const string krid7 = "07";
  private const string kr7 = "Buskerud";
  private const string krid8 = "08";
  private const string kr8 = "Vestfold";
  private const string krid9 = "09";
  private const string kr9 = "Telemark";
  private const string krid10 = "10";
  private const string kr10 = "Østre Agder";
  private const string krid11 = "11";
  private const string kr11 = "Vest-Agder";
  private const string krid12 = "12";
  private const string kr12 = "Rogaland";
  private const string krid13 = "13";
  private const string kr13 = "Hordaland";
  private const string krid14 = "14";
  private const string kr14 = "Sogn og Fjordane";
  private const string krid15 = "15";
  private const string kr15 = "Møre og Romsdal";
  private const string krid16 = "16";
  private const string kr16 = "Sør-Trøndelag";
  private const string krid17 = "17";
  private const string kr17 = "Nord-Trøndelag";
  private const string krid18 = "18";
  private const string kr18 = "Nordland";
  private const string krid19 = "19";
  private const string kr19 = "Troms";
  private const string krid20 = "20";
  private const string kr20 = "Finnmark";
  private const string krid99 = "99";
  private const string kr99 = "Utland";

  private const string prog1 = "Felt";
  private const string prog2a = "Fripistol";
  private const string prog2b = "Fripistol-B";
  private const string prog3a = "Luftpistol";
  private const string prog3b = "Luftpistol Fallfigur";
  private const string prog3c = "Luftpistol Standard";
  private const string prog3d = "Sprintluft";
  private const string prog3e = "Luftpistol Mix";
  private const string prog4 = "Silhuett";
  private const string prog5 = "Standard";
  private const string prog6 = "VM";
  private const string prog7 = "Hurtig";
  private const string prog8 = "NAIS";
  private const string prog8l = "NAIS Luft";
  private const string prog9 = "T96";
  private const string prog10 = "25m ST";

  /// <summary>
  /// Each club is a pair with the full name at index 0 and the short code at index 1. Short codes
  /// repeat: "SPK" is used for klubb1, klubb8 and klubb24, and "HPK" for klubb9, klubb13 and
  /// klubb14. Only the full name tells clubs apart.
  /// </summary>
  private string[] klubb1 = {"Sola Pistolklubb", "SPK"};
  private string[] klubb2 = {"Bærum Pistolklubb", "BPK"};
  private string[] klubb3 = {"Kvinesdal Pistolklubb", "KPK"};
  private string[] klubb4 = {"Trondhjems Pistolklubb", "TPK"};
  private string[] klubb5 = {"Oppdal Pistolklubb", "OPK"};
  private string[] klubb6 = {"Ørland Pistolklubb", "ØPK"};
  private string[] klubb7 = {"Hamar Sportskytterklubb", "HSSK"};
  private string[] klubb8 = {"Sandnes Pistolklubb", "SPK"};
  private string[] klubb9 = {"Hokksund Pistolklubb", "HPK"};
  private string[] klubb10 = {"Støren Sportsskytterklubb", "SSSK"};
  private string[] klubb11 = {"Greipstad Pistolklubb", "GPK"};
  private string[] klubb12 = {"Numedal Sportsskyttere", "NSS"};
  private string[] klubb13 = {"Hå Pistolklubb", "HPK"};
  private string[] klubb14 = {"Haugesund Pistolklubb", "HPK"};
  private string[] klubb15 = {"Finnsnes Pistolklubb", "FPK"};
  private string[] klubb16 = {"Oslo Feltskyttere", "OFS"};
  private string[] klubb17 = {"Nesbyen Pistolklubb", "NPK"};

  private string[] klubb18 = {"Grimstad Sportskyttere", "GSS"};
  private string[] klubb19 = {"Mysen Pistollag", "MPL"};
  private string[] klubb20 = {"Hurum Sportsskytterklubb", "HSSK"};
  private string[] klubb21 = {"Farris Sportsskyttere Larvik", "FSSL"};
  private string[] klubb22 = {"Enebakk PK", "EPK"};
  private string[] klubb23 = {"Kristiansand Pistolklubb", "KPK"};
  private string[] klubb24 = {"Steigen Pistolklubb", "SPK"};
  private string[] klubb25 = {"Fredrikstad Sportsskyttere", "FSS"};
  private string[] klubb26 = {"Oslo Sportskyttere", "OSS"};
  private string[] klubb27 = {"Nordstrand Sportsskyttere", "NSS"};
  private string[] klubb28 = {"Svelvik Sportskyttere", "SSS"};
  private string[] klubb29 = {"Bergen Pistolklubb", "BPK"};
  private string[] klubb30 = {"Namnå Pistolklubb", "NPK"};
  /// <summary>
  /// Declared without an initial value, so it is null until something assigns it. insertTestVal
  /// calls initKlubber before insertKlubb.
  /// </summary>
  private List<String> klubber;

  /// <summary>
  /// Of these names, insertTestVal builds only the second set, through insertStevne2 and the other
  /// St2 steps.
  /// </summary>
  private const string stevne1 = "Demo Stevne Bane";
  private const string stevne2 = "Demo Felt-NM 2020";
  private const string stevne3 = "Demo Stevne Luft";
  private const string stevne4 = "Demo Stevne NM";
  private const string stevne5 = "Demo NAIS 1";
  private const string stevne6 = "Demo NAIS 2";
  private const string stevne7 = "Demo NAIS 3";
  private const string naisArrangement = "Demo NAIS Weekend";

  /// <summary>
  /// These are fixed DateTime values with DateTimeKind.Unspecified, so the demo data does not
  /// depend on the clock when the seed runs.
  /// </summary>
  private DateTime date1 = new DateTime(2016, 11, 15, 8, 0, 0);
  private DateTime date2 = new DateTime(2020, 7, 31, 8, 0, 0);
  private DateTime date3 = new DateTime(2017, 7, 28, 8, 0, 0);
  private DateTime date4 = new DateTime(2017, 8, 27, 8, 0, 0);
  private DateTime date5 = new DateTime(2017, 10, 15, 8, 0, 0);

  private const int nrOfDeltakere = 600;

  /// <summary>
  /// The counts come in pairs for each demo stevne. Multiplied, St1 gives 15 × 20 = 300, St2 25 ×
  /// 20 = 500, St3 25 × 7 = 175, St4 20 × 20 = 400 and St5 10 × 20 = 200, and each is below the 600
  /// in nrOfDeltakere.
  /// </summary>
  private const int nrOfStartLagSt1 = 15;
  private const int nrOfStPlassSt1 = 20;

  private const int nrOfStartLagSt2 = 25;
  private const int nrOfStPlassSt2 = 20;

  private const int nrOfStartLagSt3 = 25;
  private const int nrOfStPlassSt3 = 7;

  private const int nrOfStartLagSt4 = 20;
  private const int nrOfStPlassSt4 = 20;

  private const int nrOfStartLagSt5 = 10;
  private const int nrOfStPlassSt5 = 20;


  /// <summary>
  /// Does no setup. Every field except klubber gets its value from an initialiser, so a new
  /// instance can go straight to fillDefaultConf.
  /// </summary>
  public DefDbConfig() {
  }

  public void fillDefaultConf() {
    try {
      setVersion();
      // Distrikt has to be saved before insertKrets runs, because insertKrets reads these rows
      // back to fill Krets.DistriktId. Keep this order if steps are moved.
      insertDistrikt();
      insertKrets();
      insertKlasse();
      insertMklasse();
      insertRangering();
      insertBaneType();
      insertBaneLok();
      insertBane();
      insertLiveProfiler();
      insertHovedOvelser();
      insertOvelseDef();
      // Demo data is added only when the flag is set, and it comes last, after every reference
      // step above has run.
      if (Globals.CreateDemoDb)
        insertTestVal();
    }
    catch(Exception ex){
      // Reached only for exceptions that a step does not catch itself. The shown steps report
      // their own failures, so one failing step does not stop the later ones.
      sendErrorMsg("SyraDor.DefDbConfig:fillDefaultConf: " + ex.ToString());
    }
  }

  private void insertTestVal() {
    try {
      initKlubber();
      insertKlubb();
      insertDeltaker();
      insertPremiering();
      
      // The St2 steps run in the order shown, each after the one it follows. The stevne constants
      // for the other sets are not written here.
      insertStevne2();
      insertLagSt2();
      insertStartLagSt2();
      addResultatPamSt2();
      addValuesPamSt2();
    }
    catch(Exception ex){
      sendErrorMsg("SyraDor.DefDbConfig:insertExtra: " + ex.ToString());
    }
  }

  /// <summary>
  /// Writes the single Info row holding the assembly version, a new random instance key of
  /// Globals.InstanceIdLength characters, the NM, DM and KM labels, and a new Guid. Running it
  /// again adds another row with a different key.
  /// </summary>
  private void setVersion() {
    try {
      // GetExecutingAssembly returns the assembly that holds this code, not the entry assembly, so
      // the stored version follows this library.
      string ver = Cmn.getVersion(Assembly.GetExecutingAssembly());
      string instanceId=Util.Util.GetUniqueKey(WelveVio.Globals.InstanceIdLength);
      using (var ctx = new Ctx()) {
        // The three labels are stored as literal text. inrxId is the new Guid in its default
        // hyphenated string form.
        ctx.Info.Add(new SyneTro.Info{versjon = ver, instanceId=instanceId, nmTxt="NM", dmTxt="DM", kmTxt="KM", inrxId=Guid.NewGuid().ToString()});
        // Saves before the using block disposes the context; without this call the added row would
        // be lost.
        ctx.SaveChanges();
      }
    }
    catch(Exception ex){
      // A failed setVersion is only reported here, and fillDefaultConf goes on to insertDistrikt.
      sendErrorMsg("SyraDor.DefDbConfig:setVersion: " + ex.ToString());
    }
  }

  /// <summary>
  /// The pelnetiaId values 1 to 6 and 99 are the keys the Krets rows use to find their district, so
  /// changing one means changing the matching lookups in insertKrets.
  /// </summary>
  private void insertDistrikt() {
    try {
      using (var ctx = new Ctx()) {
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid1, navn = ds1});
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid2, navn = ds2});
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid3, navn = ds3});
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid4, navn = ds4});
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid5, navn = ds5});
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid6, navn = ds6});
        // The name is a literal equal in text to ds99, so changing ds99 alone does not rename this
        // row.
        ctx.Distrikt.Add(new SyneTro.Distrikt{pelnetiaId = dsid99, navn = "Utland"});

        // One save writes all seven districts together.
        ctx.SaveChanges();
      }
    }
    catch(Exception ex){
      sendErrorMsg("SyraDor.DefDbConfig:insertDistrikt: " + ex.ToString());
    }
  }


  private void insertKrets() {
    try {
      using (var ctx = new Ctx()) {
        // One variable is reused for all rows. Each block assigns a new instance before setting
        // fields, so rows that were already added keep their values.
        var krets = new SyneTro.Krets();
        krets.lid = krid1;
        krets.navn = kr1;
        // Krets rows look up their Distrikt by pelnetiaId rather than by Id, so this needs the Distrikt
        // rows saved by insertDistrikt first; First throws if that step failed, and the whole
        // Krets batch is then lost.
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid4).Id;
        krets.nifId = NifId.Krets_Ostfold;
        krets.sa2Id = PelnetiaSA2Id.Krets_Ostfold;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid2;
        krets.navn = kr2;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid4).Id;
        krets.nifId = NifId.Krets_Akershus;
        krets.sa2Id = PelnetiaSA2Id.Krets_Akershus;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid3;
        krets.navn = kr3;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid4).Id;
        krets.nifId = NifId.Krets_Oslo;
        krets.sa2Id = PelnetiaSA2Id.Krets_Oslo;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid5;
        krets.navn = kr5;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid4).Id;
        krets.nifId = NifId.Krets_Hedmark;
        krets.sa2Id = PelnetiaSA2Id.Krets_Hedmark;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid6;
        krets.navn = kr6;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid4).Id;
        krets.nifId = NifId.Krets_Oppland;
        krets.sa2Id = PelnetiaSA2Id.Krets_Oppland;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid7;
        krets.navn = kr7;
        // The district changes from here on. The first five Krets (01, 02, 03, 05, 06) go to
        // district 4, 07 to 09 go to 5, 10 to 12 go to 6, 13 and 14 go to 3, 15 to 17 go to 2, 18
        // to 20 go to 1, and 99 goes to 99.
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid5).Id;
        krets.nifId = NifId.Krets_Buskerud;
        krets.sa2Id = PelnetiaSA2Id.Krets_Buskerud;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid8;
        krets.navn = kr8;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid5).Id;
        krets.nifId = NifId.Krets_Vestfold;
        krets.sa2Id = PelnetiaSA2Id.Krets_Vestfold;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid9;
        krets.navn = kr9;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid5).Id;
        krets.nifId = NifId.Krets_Telemark;
        krets.sa2Id = PelnetiaSA2Id.Krets_Telemark;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid10;
        krets.navn = kr10;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid6).Id;
        krets.nifId = NifId.Krets_AustAgder;
        krets.sa2Id = PelnetiaSA2Id.Krets_AustAgder;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid11;
        krets.navn = kr11;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid6).Id;
        krets.nifId = NifId.Krets_VestAgder;
        krets.sa2Id = PelnetiaSA2Id.Krets_VestAgder;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid12;
        krets.navn = kr12;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid6).Id;
        krets.nifId = NifId.Krets_Rogaland;
        krets.sa2Id = PelnetiaSA2Id.Krets_Rogaland;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid13;
        krets.navn = kr13;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid3).Id;
        krets.nifId = NifId.Krets_Hordaland;
        krets.sa2Id = PelnetiaSA2Id.Krets_Hordaland;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid14;
        krets.navn = kr14;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid3).Id;
        krets.nifId = NifId.Krets_SognOgFjordane;
        krets.sa2Id = PelnetiaSA2Id.Krets_SognOgFjordane;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid15;
        krets.navn = kr15;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid2).Id;
        krets.nifId = NifId.Krets_MoreOgRomsdal;
        krets.sa2Id = PelnetiaSA2Id.Krets_MoreOgRomsdal;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid16;
        krets.navn = kr16;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid2).Id;
        krets.nifId = NifId.Krets_SorTrondelag;
        krets.sa2Id = PelnetiaSA2Id.Krets_SorTrondelag;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid17;
        krets.navn = kr17;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid2).Id;
        krets.nifId = NifId.Krets_NordTrondelag;
        krets.sa2Id = PelnetiaSA2Id.Krets_NordTrondelag;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid18;
        krets.navn = kr18;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid1).Id;
        krets.nifId = NifId.Krets_Nordland;
        krets.sa2Id = PelnetiaSA2Id.Krets_Nordland;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid19;
        krets.navn = kr19;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid1).Id;
        krets.nifId = NifId.Krets_Troms;
        krets.sa2Id = PelnetiaSA2Id.Krets_Troms;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid20;
        krets.navn = kr20;
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid1).Id;
        krets.nifId = NifId.Krets_Finnmark;
        krets.sa2Id = PelnetiaSA2Id.Krets_Finnmark;
        ctx.Krets.Add(krets);

        krets = new SyneTro.Krets();
        krets.lid = krid99;
        // The name is a literal equal in text to kr99, so changing kr99 alone does not rename this
        // row.
        krets.navn = "Utland";
        krets.DistriktId = ctx.Distrikt.First(p => p.pelnetiaId == dsid99).Id;
        // This foreign row gets nifId 0. Unlike every other Krets here, it gets no sa2Id
        // assignment, so sa2Id keeps whatever default the Krets type gives it.
        krets.nifId = 0;
        ctx.Krets.Add(krets);

        ctx.SaveChanges();
      }
    }
    catch(Exception ex){
      // Reports the failure and returns, so fillDefaultConf goes on to insertKlasse even when no
      // Krets row was saved.
      sendErrorMsg("SyraDor.DefDbConfig:insertKrets: " + ex.ToString());
    }
  }

  private void insertRangering() {
    try {
      using (var ctx = new Ctx()) {
        // Each Rangering row is written with both its name and a fixed lid from ZalnetecLid, so
        // the row carries a second key besides its navn text.
        ctx.Rangering.Add(new SyneTro.Rangering{navn = rangeringBane, lid = ZalnetecLid.Rangering_Bane});
        ctx.Rangering.Add(new SyneTro.Rangering{navn = rangeringFelt, lid = ZalnetecLid.Rangering_Felt});
        ctx.Rangering.Add(new SyneTro.Rangering{navn = rangeringLuft, lid = ZalnetecLid.Rangering_Luft});
        ctx.SaveChanges();
      }
    }
    catch(Exception ex){
      sendErrorMsg("SyraDor.DefDbConfig:insertRangering: " + ex.ToString());
    }
  }

  private void insertKlasse() {
    try {
      using (var ctx = new Ctx()) {
        // Everything getDefaultKlasseList returns is added in one AddRange call and written by a
        // single SaveChanges.
        ctx.Klasse.AddRange(getDefaultKlasseList());
        ctx.SaveChanges();
      }
    }
    catch(Exception ex){
      sendErrorMsg("SyraDor.DefDbConfig:insertKlasse: " + ex.ToString());
    }
  }
  }
}
