/*
 * Opens one SQLite database file through Entity Framework Core and describes its tables, links,
 * indexes and column defaults. A caller creates a Ctx with a file path, or with the path from
 * Globals.FileDatabasePath, and the constructor only stores that path. On first use EF Core calls
 * OnConfiguring, which builds the connection string from the stored path. EF Core then calls
 * OnModelCreating to build the model, normally once per process for this context type because EF
 * caches the model. That model sets cascade or restrict deletes between the entities and the
 * values the database fills in when an insert leaves a column unset.
 */
using System;

using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using SyneTro;
using WelveVio;

namespace SyneTro
{
  /// <summary>
  /// One instance is one unit of work against one database file; the file is fixed at construction
  /// and cannot be changed afterwards, so working with another file needs a new Ctx.
  /// </summary>
  public class Ctx : DbContext
  {
    /// <summary>
    /// Holds the path exactly as the constructor received it. It is read only in OnConfiguring,
    /// where it is appended to "Data Source=" without any checks, so an empty or wrong path only
    /// shows up when EF Core first opens the connection.
    /// </summary>
    private string dBFileName;

    /// <summary>
    /// By EF Core convention each DbSet property maps its entity type to a table of the same name
    /// as the property, so renaming any of these twenty-two properties also renames the table it
    /// expects in an existing database file.
    /// </summary>
    public DbSet<Info> Info { get; set; }
    public DbSet<Stevne> Stevne { get; set; }
    public DbSet<Resultat> Resultat { get; set; }
    public DbSet<Bane> Bane { get; set; }
    public DbSet<BaneLok> BaneLok { get; set; }
    public DbSet<BaneType> BaneType { get; set; }
    public DbSet<HovedOvelse> HovedOvelse { get; set; }
    public DbSet<OvelseDef> OvelseDef { get; set; }
    public DbSet<Rangering> Rangering { get; set; }
    public DbSet<KlasseReg> KlasseReg { get; set; }
    public DbSet<Klasse> Klasse { get; set; }
    public DbSet<Mklasse> Mklasse { get; set; }
    public DbSet<Klubb> Klubb { get; set; }
    public DbSet<Deltaker> Deltaker { get; set; }
    public DbSet<Lag> Lag { get; set; }
    public DbSet<StartLag> StartLag { get; set; }
    public DbSet<Distrikt> Distrikt { get; set; }
    public DbSet<Krets> Krets { get; set; }
    public DbSet<Premiering> Premiering { get; set; }
    public DbSet<PremieringStevne> PremieringStevne { get; set; }
    public DbSet<Arrangement> Arrangement { get; set; }
    public DbSet<LiveProfil> LiveProfil { get; set; }

    /// <summary>
    /// Calls the parameterless base constructor, so no options come in from outside; the provider
    /// and connection string come only from OnConfiguring, which runs after this constructor has
    /// stored the path.
    /// </summary>
    public Ctx( string dBFileName ) : base()
    {
      this.dBFileName = dBFileName;
    }

    /// <summary>
    /// Chains to the path constructor, so a context created with no arguments uses whatever
    /// Globals.FileDatabasePath holds at the moment of construction, not when the first query runs.
    /// </summary>
    public Ctx(): this(Globals.FileDatabasePath)
    {
    }
    /// <summary>
    /// EF Core calls this the first time the instance needs its options, before any query or save.
    /// Because the base constructor received no options, this method is the only place a database
    /// provider is chosen; without the UseSqlite call the context would have no provider and could
    /// not be used.
    /// </summary>
    protected override void OnConfiguring( DbContextOptionsBuilder optionsBuilder )
    {

      // The connection string is just the key and the raw path. For example, a dBFileName of
      // "data.db" gives "Data Source=data.db", which SQLite resolves against the process's current
      // directory.
      optionsBuilder.UseSqlite( "Data Source=" + dBFileName );
      // Under Mono a WCF call leaves a finished transaction as Transaction.Current on the calling
      // thread; SQLite takes no part in ambient transactions, so that one is not an error here.
      optionsBuilder.ConfigureWarnings( w => w.Ignore( Microsoft.EntityFrameworkCore.Diagnostics.RelationalEventId.AmbientTransactionWarning ) );
    }

    /// <summary>
    /// Runs when EF Core builds the model, which it then caches, so values read here (such as
    /// Globals.clientNameinrX) are captured once. HasDefaultValue and HasDefaultValueSql make EF
    /// Core leave a property out of an INSERT while it still holds its CLR default (null, 0, false,
    /// DateTime.MinValue), so the database fills in the value given here; any other value is
    /// written as given. Defaults affect inserts only, never updates. Where a schema is created
    /// from this model, they also become the columns' DEFAULT clauses.
    /// </summary>
    protected override void OnModelCreating( ModelBuilder modelBuilder )
    {

      // For example, an Info row saved with versjon left null is stored with an empty string
      // rather than NULL, so readers of these columns see "" instead of null.
      modelBuilder.Entity<SyneTro.Info>().Property<string>(l => l.versjon).HasDefaultValue(string.Empty);
      modelBuilder.Entity<SyneTro.Info>().Property<string>(l => l.instanceId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<SyneTro.Info>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);
      // An Info row inserted with nmTxt, dmTxt or kmTxt still null gets the literal texts "NM",
      // "DM" and "KM"; a row saved with an explicit empty string keeps the empty string, because
      // only null counts as unset.
      modelBuilder.Entity<SyneTro.Info>().Property<string>(l => l.nmTxt).HasDefaultValue("NM");
      modelBuilder.Entity<SyneTro.Info>().Property<string>(l => l.dmTxt).HasDefaultValue("DM");
      modelBuilder.Entity<SyneTro.Info>().Property<string>(l => l.kmTxt).HasDefaultValue("KM");

      // A LiveProfil saved with locId left at 0 has the column omitted from the INSERT, and the
      // database default 0 gives the same result.
      modelBuilder.Entity<LiveProfil>().Property<int>(l => l.locId).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.uplKlasse).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.uplMKlasse1).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.uplMKlasse2).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.uplOpenRes).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.uplMestRes).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.lockEnabled).HasDefaultValue(0);
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.beskyttet).HasDefaultValue(0);
      // For a bool, false is the CLR default, so EF Core never sends false on insert; with a
      // default of false the stored value is the same either way.
      modelBuilder.Entity<LiveProfil>().Property<bool>(l => l.active).HasDefaultValue( false );
      modelBuilder.Entity<LiveProfil>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // Distrikt is the top of the Distrikt, Krets, Klubb chain; its text columns default to empty
      // strings and pelnetiaId to 0 when left unset on insert.
      modelBuilder.Entity<Distrikt>().Property<string>(l => l.navn ).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Distrikt>().Property<int>(l => l.pelnetiaId ).HasDefaultValue(0);
      modelBuilder.Entity<Distrikt>().Property<string>(l => l.sa2Id ).HasDefaultValue(string.Empty);

      // Restrict means a Distrikt that still has Kretser cannot be deleted; its Krets rows must be
      // removed or moved first. The same restrict links continue down through Klubb and Deltaker,
      // so deletes along this chain have to go from the bottom up.
      modelBuilder.Entity<Krets>().HasOne(l => l.Distrikt).WithMany(r => r.Kretser).HasForeignKey(l => l.DistriktId).OnDelete(DeleteBehavior.Restrict);
      // Indexes the foreign key so finding all Kretser of one Distrikt, and checking for them
      // before a delete, do not scan the whole table.
      modelBuilder.Entity<Krets>().HasIndex(l => l.DistriktId);

      // Every text column of Krets gets an empty-string default, so a Krets inserted with only a
      // name and DistriktId reads back with "" in each other text field instead of null.
      modelBuilder.Entity<Krets>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.lid).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.pelnetiaId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<int>(l => l.nifId).HasDefaultValue(0);
      modelBuilder.Entity<Krets>().Property<string>(l => l.adresse).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.epost).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.kontakt).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.postnr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.sted).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.telefon).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.oppdatert).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Krets>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);

      // Deleting a Stevne also deletes its PremieringStevne rows, through the cascade here,
      // together with its Resultat and Lag rows through the cascades configured below. A caller
      // can remove a whole event with one delete as long as nothing else blocks it.
      modelBuilder.Entity<PremieringStevne>().HasOne(l => l.Stevne).WithMany(r => r.PremieringStevner).HasForeignKey(l => l.StevneId).OnDelete(DeleteBehavior.Cascade);
      // The opposite end is restricted: a HovedOvelse that any PremieringStevne still points to
      // cannot be deleted.
      modelBuilder.Entity<PremieringStevne>().HasOne(l => l.HovedOvelse).WithMany(r => r.PremieringStevner).HasForeignKey(l => l.HovedOvelseId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<PremieringStevne>().HasIndex(l => l.StevneId);
      modelBuilder.Entity<PremieringStevne>().HasIndex(l => l.HovedOvelseId );

      // These columns match the ones on Premiering, with the same defaults of 0 and "A", so a
      // PremieringStevne inserted without them gets the same values as a Premiering inserted
      // without them.
      modelBuilder.Entity<PremieringStevne>().Property<int>(l => l.premieandel).HasDefaultValue(0);
      modelBuilder.Entity<PremieringStevne>().Property<int>(l => l.premiebestem).HasDefaultValue(0);
      modelBuilder.Entity<PremieringStevne>().Property<int>(l => l.premiestart).HasDefaultValue(0);
      // A PremieringStevne inserted with premietype still null is stored as "A"; any other text,
      // including an empty string, is written as given.
      modelBuilder.Entity<PremieringStevne>().Property<string>(l => l.premietype).HasDefaultValue("A");

      // Premiering has no relationship configured in this method; only its column defaults are
      // set, matching the ones on PremieringStevne.
      modelBuilder.Entity<Premiering>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Premiering>().Property<int>(l => l.premieandel).HasDefaultValue(0);
      modelBuilder.Entity<Premiering>().Property<int>(l => l.premiebestem).HasDefaultValue(0);
      modelBuilder.Entity<Premiering>().Property<int>(l => l.premiestart).HasDefaultValue(0);
      modelBuilder.Entity<Premiering>().Property<string>(l => l.premietype).HasDefaultValue("A");

      // Stevne points to four principals, BaneLok, Klubb, Arrangement and LiveProfil, all with
      // Restrict. Any one of them that is still used by a Stevne cannot be deleted, and deleting a
      // Stevne leaves all four untouched.
      modelBuilder.Entity<Stevne>().HasOne(l => l.BaneLok).WithMany(r => r.Stevner).HasForeignKey(l => l.BaneLokId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Stevne>().HasOne(l => l.Klubb).WithMany(r => r.Stevner).HasForeignKey(l => l.KlubbId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Stevne>().HasOne(l => l.Arrangement).WithMany(r => r.Stevner).HasForeignKey(l => l.ArrangementId).OnDelete( DeleteBehavior.Restrict );
      modelBuilder.Entity<Stevne>().HasOne(l => l.LiveProfil).WithMany(r => r.Stevner).HasForeignKey(l => l.LiveProfilId).OnDelete(DeleteBehavior.Restrict);

      // One single-column index per foreign key, so lookups such as all Stevner of one Klubb, and
      // the restrict checks on delete, use an index.
      modelBuilder.Entity<Stevne>().HasIndex(l => l.BaneLokId);
      modelBuilder.Entity<Stevne>().HasIndex(l => l.KlubbId);
      modelBuilder.Entity<Stevne>().HasIndex(l => l.ArrangementId);
      modelBuilder.Entity<Stevne>().HasIndex(l => l.LiveProfilId);

      // instanceId and inrxId default to empty strings on Stevne, Resultat, StartLag and
      // Arrangement alike, so code that matches on these ids sees "" rather than null for rows
      // inserted without them.
      modelBuilder.Entity<Stevne>().Property<string>(l => l.instanceId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // DATETIME('now','localtime') is evaluated by SQLite at insert time and gives the machine's
      // local time as text in the form YYYY-MM-DD HH:MM:SS. A Stevne inserted with dato left at
      // DateTime.MinValue therefore gets the current local time, while any other date is stored as
      // given.
      modelBuilder.Entity<Stevne>().Property<DateTime>(l => l.dato).HasDefaultValueSql("DATETIME('now','localtime')");
      modelBuilder.Entity<Stevne>().Property<string>(l => l.dommere).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.jury).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<int>(l => l.maxpoengfelt).HasDefaultValue(0);
      modelBuilder.Entity<Stevne>().Property<int>(l => l.maxpoengfelt2).HasDefaultValue(0);
      modelBuilder.Entity<Stevne>().Property<int>(l => l.maxpoengfelt3).HasDefaultValue(0);
      modelBuilder.Entity<Stevne>().Property<bool>(l => l.reduserbarFelt).HasDefaultValue(0);
      // A Stevne inserted with feltSerieCount left at 0 is stored with 8, so 0 cannot be saved
      // through an insert; a later update can set 0, since defaults affect inserts only.
      modelBuilder.Entity<Stevne>().Property<int>(l => l.feltSerieCount).HasDefaultValue(8);
      // mestrang and the mestKm, mestDm and mestNm flags default to false, which equals the CLR
      // default, so inserted rows keep whatever false or true the caller set.
      modelBuilder.Entity<Stevne>().Property<bool>(l => l.mestrang).HasDefaultValue(false );
      modelBuilder.Entity<Stevne>().Property<string>(l => l.sted).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.stevneledere).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.stevnenr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.mesterskapInfo).HasDefaultValue(string.Empty); ;
      modelBuilder.Entity<Stevne>().Property<bool>(l => l.mestKm).HasDefaultValue(false );
      modelBuilder.Entity<Stevne>().Property<bool>(l => l.mestDm).HasDefaultValue(false );
      modelBuilder.Entity<Stevne>().Property<bool>(l => l.mestNm).HasDefaultValue(false );
      modelBuilder.Entity<Stevne>().Property<bool>(l => l.resInrxLive).HasDefaultValue(false );
      modelBuilder.Entity<Stevne>().Property<int>(l => l.nifId ).HasDefaultValue(0);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Stevne>().Property<string>(l => l.pelnetiaId).HasDefaultValue(string.Empty);

      // Resultat depends on the Stevne with Cascade, so deleting a Stevne removes all its results.
      // Deleting the Deltaker, OvelseDef, Klubb, Klasse or either Mklasse behind a result is
      // restricted by the lines that follow.
      modelBuilder.Entity<Resultat>().HasOne(l => l.Stevne ).WithMany(r => r.Resultater).HasForeignKey( l => l.StevneId ).OnDelete( DeleteBehavior.Cascade );
      // Restrict here means a Deltaker with any Resultat cannot be deleted, even though their
      // KlasseReg rows would be removed by cascade; the results must go first, for example by
      // deleting the Stevne.
      modelBuilder.Entity<Resultat>().HasOne(l => l.Deltaker).WithMany(r => r.Resultater).HasForeignKey(l => l.DeltakerId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Resultat>().HasOne(l => l.OvelseDef).WithMany(r => r.Resultater).HasForeignKey(l => l.OvelseDefId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Resultat>().HasOne(l => l.Klubb).WithMany(r => r.Resultater).HasForeignKey(l => l.KlubbId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Resultat>().HasOne(l => l.Klasse).WithMany(r => r.Resultater).HasForeignKey(l => l.KlasseId).OnDelete(DeleteBehavior.Restrict);
      // Resultat has two separate links to Mklasse, through MklasseId1 and MklasseId2. Each maps
      // to its own collection on Mklasse (Resultater1 and Resultater2), so EF Core can tell the
      // two foreign keys apart.
      modelBuilder.Entity<Resultat>().HasOne(l => l.Mklasse1).WithMany(r => r.Resultater1).HasForeignKey(l => l.MklasseId1).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Resultat>().HasOne(l => l.Mklasse2).WithMany(r => r.Resultater2).HasForeignKey(l => l.MklasseId2).OnDelete(DeleteBehavior.Restrict);

      // A composite, non-unique index: it serves lookups by StevneId alone, by StevneId and
      // DeltakerId, and by all three columns, since SQLite can use the leading columns of an
      // index. That is why Resultat has no separate StevneId index. Because it is not unique, the
      // database allows more than one row with the same three values.
      modelBuilder.Entity<Resultat>().HasIndex(l => new { l.StevneId, l.DeltakerId, l.OvelseDefId });
      // Single-column indexes back the remaining restricted foreign keys, so the restrict checks
      // on deleting a Klubb, Klasse or Mklasse find the referring results without a table scan.
      modelBuilder.Entity<Resultat>().HasIndex(l => new { l.KlubbId });
      modelBuilder.Entity<Resultat>().HasIndex(l => new { l.KlasseId });
      modelBuilder.Entity<Resultat>().HasIndex(l => new { l.MklasseId1 });
      modelBuilder.Entity<Resultat>().HasIndex(l => new { l.MklasseId2 });

      modelBuilder.Entity<Resultat>().Property<string>(l => l.instanceId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // These three flags default to false on insert, the same value EF Core would send, so the
      // defaults only matter to rows written without EF Core.
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.betstartkont).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.lag1active).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.lag2active).HasDefaultValue(false);

      // The per-position text columns below default to empty strings and the numeric ones to 0, so
      // a newly inserted result reads back as blank rather than null.
      modelBuilder.Entity<Resultat>().Property<string>(l => l.perTreffRangStr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.skivenrFra).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.skivenrTil).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.standplass).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.totinnertreff).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.totOmskyting).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.totOmskytingKm).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.totOmskytingDm).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.totOmskytingNm).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumOmskyting).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumOmskytingKm).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumOmskytingDm).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumOmskytingNm).HasDefaultValue(string.Empty);

      // sumr1 to sumr16 are sixteen parallel int columns, each defaulting to 0; changing how many
      // there are means changing the Resultat class and the database schema together.
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr1).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr2).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr3).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr4).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr5).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr6).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr7).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr8).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr9).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr10).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr11).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr12).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr13).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr14).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr15).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumr16).HasDefaultValue(0);

      // ix1 to ix16 mirror sumr1 to sumr16 in count and in their default of 0.
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix1).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix2).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix3).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix4).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix5).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix6).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix7).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix8).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix9).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix10).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix11).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix12).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix13).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix14).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix15).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.ix16).HasDefaultValue(0);

      // totsum and the later totFinale default to 0, so a result inserted before any scoring reads
      // back as a zero total.
      modelBuilder.Entity<Resultat>().Property<int>(l => l.totsum).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.utbetpremie).HasDefaultValue(false);
      // A Resultat inserted with KlasseId or MklasseId1 left at 0 is stored with -1, because EF
      // Core treats 0 as unset and the database default applies. A caller that sets 5 gets 5; one
      // that sets 0 gets -1.
      modelBuilder.Entity<Resultat>().Property<int>(l => l.KlasseId ).HasDefaultValue(-1);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.MklasseId1 ).HasDefaultValue(-1);
      // lagId1, lagId2 and startLagId follow the same rule: a value of 0 on insert is stored as
      // -1. They are plain int columns with no relationship set up in this method.
      modelBuilder.Entity<Resultat>().Property<int>(l => l.lagId1).HasDefaultValue(-1);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.lagId2).HasDefaultValue(-1);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.startLagId ).HasDefaultValue(-1);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.godkjVpn ).HasDefaultValue(false);
      // The eight serierDelOvelse columns, and the innertreff, delsum and sum groups after them,
      // line up position by position with delovelsenavn1 to delovelsenavn8 and serierpdelovelse1
      // to serierpdelovelse8 on OvelseDef; each group has exactly eight columns.
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse1).HasDefaultValue( string.Empty );
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse2).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse3).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse4).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse5).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse6).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse7).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.serierDelOvelse8).HasDefaultValue(string.Empty);

      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse1).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse2).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse3).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse4).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse5).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse6).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse7).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.innertreffDelOvelse8).HasDefaultValue(string.Empty);

      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse1).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse2).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse3).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse4).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse5).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse6).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse7).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumDelOvelse8).HasDefaultValue(string.Empty);

      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse1).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse2).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse3).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse4).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse5).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse6).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse7).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<int>(l => l.sumDelOvelse8).HasDefaultValue(0);

      // statinit defaults to true while the other status flags default to false. Since false is
      // the CLR default for bool, EF Core leaves statinit out of an INSERT whenever it is false,
      // so every newly inserted Resultat is stored with statinit true. Setting it to false takes
      // effect only through a later update.
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.statcomplete).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.statinit).HasDefaultValue(true);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.statincomplete).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.statdnf).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.statdns).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.statdsq).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.dsqCause).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.delsumFinale).HasDefaultValue(string.Empty);
      // totFinale is a double; the int literal 0 given here stands for 0.0.
      modelBuilder.Entity<Resultat>().Property<double>(l => l.totFinale).HasDefaultValue(0);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.mestKm).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.mestDm).HasDefaultValue(false);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.mestNm).HasDefaultValue(false);

      // The mlXyDelOvelse1 to mlXyDelOvelse8 columns follow the same eight-position layout as the
      // other per-part columns, together with mlCal, mlTarget and the mlIsMl flag.
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse1).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse2).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse3).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse4).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse5).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse6).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse7).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlXyDelOvelse8).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlCal).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<string>(l => l.mlTarget).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Resultat>().Property<bool>(l => l.mlIsMl).HasDefaultValue(false);

      modelBuilder.Entity<Resultat>().Property<string>(l => l.kommentar).HasDefaultValue(string.Empty);
      // Like Stevne.dato, oppdatert is filled with the local time only when an insert leaves it at
      // DateTime.MinValue; updates do not refresh it, so code that wants a fresh time on each
      // change must set it itself.
      modelBuilder.Entity<Resultat>().Property<DateTime>(l => l.oppdatert).HasDefaultValueSql( "DATETIME('now','localtime')");
      // The default is read from Globals.clientNameinrX once, when the model is built. Because EF
      // Core caches that model, a later change to Globals.clientNameinrX does not change the
      // default used in the same process. A null oppdatertAv on insert gets the captured value.
      modelBuilder.Entity<Resultat>().Property<string>(l => l.oppdatertAv).HasDefaultValue(Globals.clientNameinrX);

      // StartLag is restricted toward HovedOvelse but cascades from Arrangement, so deleting an
      // Arrangement removes its StartLags. Any Stevne still linked to that Arrangement blocks the
      // delete through the Stevne restrict.
      modelBuilder.Entity<StartLag>().HasOne(l => l.HovedOvelse).WithMany(r => r.StartLags).HasForeignKey(l => l.HovedOvelseId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<StartLag>().HasOne(l => l.Arrangement).WithMany(r => r.StartLags).HasForeignKey(l => l.ArrangementId).OnDelete(DeleteBehavior.Cascade);

      modelBuilder.Entity<StartLag>().HasIndex(l => l.HovedOvelseId );
      // The anonymous-type form with a single member builds the same one-column index as the plain
      // property form used on the line above.
      modelBuilder.Entity<StartLag>().HasIndex( l => new { l.ArrangementId });

      modelBuilder.Entity<StartLag>().Property<string>(l => l.instanceId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<StartLag>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // A StartLag inserted with dato left at DateTime.MinValue gets SQLite's current local time,
      // the same way as Stevne.dato.
      modelBuilder.Entity<StartLag>().Property<DateTime>(l => l.dato).HasDefaultValueSql("DATETIME('now','localtime')");
      modelBuilder.Entity<StartLag>().Property<int>(l => l.nr).HasDefaultValue(0);
      modelBuilder.Entity<StartLag>().Property<string>(l => l.stplassleder).HasDefaultValue(string.Empty);
      modelBuilder.Entity<StartLag>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);

      // Arrangement has no foreign keys of its own in this model; it is only a principal for
      // Stevne (restrict) and StartLag (cascade).
      modelBuilder.Entity<Arrangement>().Property<string>(l => l.instanceId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Arrangement>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      modelBuilder.Entity<Arrangement>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Arrangement>().Property<string>(l => l.mlOvelseId).HasDefaultValue(string.Empty);

      // KlasseReg rows are removed by cascade when their Deltaker, Klasse or OvelseDef is deleted.
      // Deltaker, Klasse and OvelseDef are also restricted by Resultat, so such a delete only goes
      // through once no results point to them, and the KlasseReg rows then go with it.
      modelBuilder.Entity<KlasseReg>().HasOne(l => l.Deltaker).WithMany(r => r.KlasseRegister).HasForeignKey(l => l.DeltakerId).OnDelete(DeleteBehavior.Cascade);
      modelBuilder.Entity<KlasseReg>().HasOne(l => l.Klasse).WithMany(r => r.KlasseRegister).HasForeignKey(l => l.KlasseId).OnDelete(DeleteBehavior.Cascade);
      modelBuilder.Entity<KlasseReg>().HasOne(l => l.OvelseDef).WithMany(r => r.KlasseRegister).HasForeignKey(l => l.OvelseDefId).OnDelete(DeleteBehavior.Cascade);

      // Non-unique composite index led by DeltakerId, so finding one participant's registrations
      // uses the index. The same combination of participant, class and exercise can appear more
      // than once as far as the database is concerned.
      modelBuilder.Entity<KlasseReg>().HasIndex(l => new { l.DeltakerId, l.KlasseId, l.OvelseDefId });

      // Klasse and Mklasse share a pattern of defaults: beskyttet false, navn "", sort -1, guiSort
      // 0, nifId -1, lid 0 and empty sa2Id and inrxId.
      modelBuilder.Entity<Klasse>().Property<bool>(l => l.beskyttet).HasDefaultValue(false);
      modelBuilder.Entity<Klasse>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      // A Klasse inserted with sort left at 0 is stored with -1, so 0 cannot come from an insert.
      // Likewise nifId 0 becomes -1, while guiSort 0 stays 0.
      modelBuilder.Entity<Klasse>().Property<int>(l => l.sort).HasDefaultValue(-1);
      modelBuilder.Entity<Klasse>().Property<int>(l => l.guiSort).HasDefaultValue(0);
      modelBuilder.Entity<Klasse>().Property<bool>(l => l.rangering).HasDefaultValue(false);
      modelBuilder.Entity<Klasse>().Property<bool>(l => l.premiering).HasDefaultValue(false);
      modelBuilder.Entity<Klasse>().Property<int>(l => l.nifId).HasDefaultValue(-1);
      modelBuilder.Entity<Klasse>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klasse>().Property<int>(l => l.lid).HasDefaultValue(0);
      modelBuilder.Entity<Klasse>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // Mklasse uses the same sort and nifId defaults as Klasse (0 on insert becomes -1), plus its
      // own flags, which all default to false.
      modelBuilder.Entity<Mklasse>().Property<bool>(l => l.beskyttet).HasDefaultValue(false);
      modelBuilder.Entity<Mklasse>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Mklasse>().Property<int>(l => l.sort).HasDefaultValue(-1);
      modelBuilder.Entity<Mklasse>().Property<int>(l => l.guiSort).HasDefaultValue(0);
      modelBuilder.Entity<Mklasse>().Property<bool>(l => l.premiering).HasDefaultValue(false);
      modelBuilder.Entity<Mklasse>().Property<int>(l => l.nifId).HasDefaultValue(-1);
      modelBuilder.Entity<Mklasse>().Property<bool>(l => l.omskyting).HasDefaultValue(false);
      modelBuilder.Entity<Mklasse>().Property<bool>(l => l.medaljeJr).HasDefaultValue(false);
      modelBuilder.Entity<Mklasse>().Property<bool>(l => l.finale).HasDefaultValue(false);
      modelBuilder.Entity<Mklasse>().Property<bool>(l => l.plToMedal).HasDefaultValue(false);
      modelBuilder.Entity<Mklasse>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Mklasse>().Property<int>(l => l.lid).HasDefaultValue(0);
      modelBuilder.Entity<Mklasse>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // BaneLok has only text defaults; its links to Stevne and Bane are configured on those
      // dependents, both with Restrict.
      modelBuilder.Entity<BaneLok>().Property<string>(l => l.adresse).HasDefaultValue(string.Empty);
      modelBuilder.Entity<BaneLok>().Property<string>(l => l.gps).HasDefaultValue(string.Empty);
      modelBuilder.Entity<BaneLok>().Property<string>(l => l.postnr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<BaneLok>().Property<string>(l => l.sted).HasDefaultValue(string.Empty);

      // A BaneLok or BaneType that still has a Bane cannot be deleted. A BaneType is also
      // restricted by HovedOvelse below.
      modelBuilder.Entity<Bane>().HasOne(l => l.BaneLok).WithMany(r => r.Baner).HasForeignKey(l => l.BaneLokId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Bane>().HasOne(l => l.BaneType).WithMany(r => r.Baner).HasForeignKey(l => l.BaneTypeId).OnDelete(DeleteBehavior.Restrict);

      modelBuilder.Entity<Bane>().HasIndex(l => l.BaneLokId );
      modelBuilder.Entity<Bane>().HasIndex(l => l.BaneTypeId );

      modelBuilder.Entity<Bane>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Bane>().Property<int>(l => l.standpl).HasDefaultValue(0);

      // The exercise definitions form a chain: BaneType and Rangering above HovedOvelse,
      // HovedOvelse above OvelseDef, all restricted, so deleting from the top requires removing
      // the dependents first.
      modelBuilder.Entity<HovedOvelse>().HasOne(l => l.BaneType).WithMany(r => r.HovedOvelser).HasForeignKey(l => l.BaneTypeId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<HovedOvelse>().HasOne(l => l.Rangering).WithMany(r => r.HovedOvelser).HasForeignKey(l => l.RangeringId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<HovedOvelse>().HasIndex(l => l.BaneTypeId );
      modelBuilder.Entity<HovedOvelse>().HasIndex(l => l.RangeringId );

      modelBuilder.Entity<HovedOvelse>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<HovedOvelse>().Property<bool>(l => l.beskyttet).HasDefaultValue(false);
      // HovedOvelse.sort, and OvelseDef.sort later, default to 1000. A row inserted with sort left
      // at 0 is stored with 1000, so it lands after rows with smaller explicit sort values in any
      // ascending sort.
      modelBuilder.Entity<HovedOvelse>().Property<int>(l => l.sort).HasDefaultValue(1000);
      modelBuilder.Entity<HovedOvelse>().Property<int>(l => l.lid).HasDefaultValue(0);
      modelBuilder.Entity<HovedOvelse>().Property<int>(l => l.ovVariant).HasDefaultValue(0);

      // An OvelseDef cannot be deleted while a HovedOvelse link is in use, and it is in turn
      // restricted by Resultat and Lag, while its KlasseReg rows are removed by cascade.
      modelBuilder.Entity<OvelseDef>().HasOne(l => l.HovedOvelse).WithMany(r => r.OvelseDefs).HasForeignKey(l => l.HovedOvelseId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<OvelseDef>().HasIndex(l => l.HovedOvelseId);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.kortNavn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn1).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn2).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn3).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn4).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn5).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn6).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn7).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.delovelsenavn8).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.finalenavn1).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.finalenavn2).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.omsknavn1).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.omsknavn2).HasDefaultValue(string.Empty);
      // serierpdelovelse1 to serierpdelovelse8 default to 0, line up position by position with the
      // eight per-part columns on Resultat, and are paired with delovelsenavn1 to delovelsenavn8.
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse1).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse2).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse3).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse4).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse5).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse6).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse7).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpdelovelse8).HasDefaultValue(0);

      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpfinale1).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpfinale2).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpomsk1).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.serierpomsk2).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.skuddpserie).HasDefaultValue(0);
      // seriePerRang defaults to 2: an OvelseDef inserted with it left at 0 is stored with 2, so 0
      // can be set only by a later update.
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.seriePerRang).HasDefaultValue(2);
      modelBuilder.Entity<OvelseDef>().Property<bool>(l => l.klasseforing).HasDefaultValue(false);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.klassea).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.klasseb).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.klassec).HasDefaultValue(0);

      modelBuilder.Entity<OvelseDef>().Property<bool>(l => l.beskyttet).HasDefaultValue(false);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.fsuid).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.finalister).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.nifId).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.nifRankingId).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.mlCat).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.sort).HasDefaultValue(1000);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.lid).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.maxPerSerie).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.maxTotalt).HasDefaultValue(0);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.mlTarget).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.liveTrackVal).HasDefaultValue(0);
      // Both live digit columns default to the same sixteen-character string, made of the ten
      // decimal digits, o, O, x, X, a hyphen and a semicolon. An OvelseDef inserted with either
      // left null gets that full string; an explicit empty string is kept as empty.
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.liveDigits).HasDefaultValue("0123456789oOxX-;");
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.liveDigits2).HasDefaultValue("0123456789oOxX-;");
      modelBuilder.Entity<OvelseDef>().Property<bool>(l => l.ssp).HasDefaultValue(false);
      modelBuilder.Entity<OvelseDef>().Property<bool>(l => l.mestOmskyting).HasDefaultValue(false);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<OvelseDef>().Property<bool>(l => l.ttList).HasDefaultValue(false);
      // stage1 to stage8 default to 1, so each of the eight positions reads 1 when an insert
      // leaves it at 0.
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage1).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage2).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage3).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage4).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage5).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage6).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage7).HasDefaultValue(1);
      modelBuilder.Entity<OvelseDef>().Property<int>(l => l.stage8).HasDefaultValue(1);

      // Restrict means a Klubb with any Deltaker cannot be deleted. A Klubb is also restricted by
      // Stevne and Resultat, so it can be deleted only once nothing refers to it.
      modelBuilder.Entity<Deltaker>().HasOne(l => l.Klubb).WithMany(r => r.Deltakere).HasForeignKey(l => l.KlubbId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Deltaker>().HasIndex(l => new { l.KlubbId});
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.medlemsnr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.addresse).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.postkode).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.sted).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.land).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.epost).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.telefon).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.foedselsaar).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.gender).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.oppdatert).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<bool>(l => l.utenlStatsb).HasDefaultValue(false);
      modelBuilder.Entity<Deltaker>().Property<int>(l => l.nifId).HasDefaultValue(0);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.pelnetiaId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Deltaker>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // Completes the Distrikt, Krets, Klubb, Deltaker chain: a Krets with any Klubb cannot be
      // deleted.
      modelBuilder.Entity<Klubb>().HasOne(l => l.Krets).WithMany(r => r.Klubber).HasForeignKey(l => l.KretsId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Klubb>().HasIndex( l => l.KretsId);

      modelBuilder.Entity<Klubb>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.adresse).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.postnr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.sted).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.kortnavn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.epost).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.hjemmeside).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.telefon).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.land).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.kontonr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.kontakt).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.oppdatert).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.idnr).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<int>(l => l.nifId ).HasDefaultValue(0);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.sa2Id).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.pelnetiaId).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Klubb>().Property<string>(l => l.inrxId).HasDefaultValue(string.Empty);

      // Lag cascades from Stevne but is restricted toward OvelseDef and Mklasse. Deleting a Stevne
      // removes its Lags, while an OvelseDef or Mklasse used by any Lag cannot be deleted.
      modelBuilder.Entity<Lag>().HasOne(l => l.OvelseDef).WithMany(r => r.Lags).HasForeignKey(l => l.OvelseDefId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Lag>().HasOne(l => l.Stevne ).WithMany(r => r.Lags).HasForeignKey(l => l.StevneId).OnDelete( DeleteBehavior.Cascade );
      modelBuilder.Entity<Lag>().HasOne(l => l.Mklasse).WithMany(r => r.Lags).HasForeignKey(l => l.MklasseId).OnDelete(DeleteBehavior.Restrict);
      modelBuilder.Entity<Lag>().HasIndex(l => l.OvelseDefId );
      modelBuilder.Entity<Lag>().HasIndex(l => l.StevneId );
      modelBuilder.Entity<Lag>().HasIndex(l => l.MklasseId );
      modelBuilder.Entity<Lag>().Property<string>(l => l.navn).HasDefaultValue(string.Empty);
      modelBuilder.Entity<Lag>().Property<bool>(l => l.mestKm).HasDefaultValue(false);
      modelBuilder.Entity<Lag>().Property<bool>(l => l.mestDm).HasDefaultValue(false);
      modelBuilder.Entity<Lag>().Property<bool>(l => l.mestNm).HasDefaultValue(false);

      // Runs after all the configuration above. DbContext's own implementation adds nothing to the
      // model, so this call does not override any of the settings made here.
      base.OnModelCreating( modelBuilder );
    }

  }
}
