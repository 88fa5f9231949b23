/*
 * Describes the meta database to Entity Framework Core. Each DbSet exposes one table, and the
 * static ConfigureProperties names every table, sets its key and wires its foreign keys, then sets
 * decimal and string column types. OnModelCreating runs ConfigureProperties with the
 * IDbTypeProvider taken at construction and kept in a protected field, which MetaDbContext also
 * reads. MetaDbContext calls this OnModelCreating first, so its Guid, DateTime, long, int and bool
 * column types are applied after the settings made here. Every relationship is one-to-many with
 * DeleteBehavior.NoAction.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.Helpers;
using Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;
using Valvaria.Project.EntityFrameworkModel.UserDb;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb;

/// <summary>
/// Generated meta database model: one set a table, keys from the _PK columns and foreign keys from
/// _FK columns whose middle part names a table of the same database.
/// </summary>
public class MetaDbContextGenerated(DbContextOptions options, IDbTypeProvider dbTypeProvider) : DbContext(options)
{
    /// <summary>
    /// Null is rejected when the context is constructed, so every later model build has a provider;
    /// MetaDbContext reads its DateTime type name from this same field.
    /// </summary>
    protected readonly IDbTypeProvider _dbTypeProvider = dbTypeProvider ?? throw new ArgumentNullException(nameof(dbTypeProvider));

    /// <summary>
    /// There is one set for each of the 39 entity types configured in ConfigureProperties, and each
    /// set is named after its table; DbContext assigns these public-setter properties when it is
    /// created, so they are not null in a constructed context.
    /// </summary>
    public virtual DbSet<CONTACT> CONTACT { get; set; }
    public virtual DbSet<COSTPOS> COSTPOS { get; set; }
    public virtual DbSet<DIRECTORY> DIRECTORY { get; set; }
    public virtual DbSet<EQINTX> EQINTX { get; set; }
    public virtual DbSet<EQOPX> EQOPX { get; set; }
    public virtual DbSet<EQSENS> EQSENS { get; set; }
    public virtual DbSet<EQSPSX> EQSPSX { get; set; }
    public virtual DbSet<EQUIPMENT> EQUIPMENT { get; set; }
    public virtual DbSet<INTERFACE> INTERFACE { get; set; }
    public virtual DbSet<METACLASS> METACLASS { get; set; }
    public virtual DbSet<METACOL> METACOL { get; set; }
    public virtual DbSet<METAIDX> METAIDX { get; set; }
    public virtual DbSet<METALOG> METALOG { get; set; }
    public virtual DbSet<METAOBJ> METAOBJ { get; set; }
    public virtual DbSet<METATRASH> METATRASH { get; set; }
    public virtual DbSet<METAVER> METAVER { get; set; }
    public virtual DbSet<METHODGROUP> METHODGROUP { get; set; }
    public virtual DbSet<MGMGX> MGMGX { get; set; }
    public virtual DbSet<MGSMX> MGSMX { get; set; }
    public virtual DbSet<OPERATOR> OPERATOR { get; set; }
    public virtual DbSet<PACKER> PACKER { get; set; }
    public virtual DbSet<PARTHIST> PARTHIST { get; set; }
    public virtual DbSet<PARTICIPANT> PARTICIPANT { get; set; }
    public virtual DbSet<PITSTD> PITSTD { get; set; }
    public virtual DbSet<PROPERTY> PROPERTY { get; set; }
    public virtual DbSet<PROPX> PROPX { get; set; }
    public virtual DbSet<REATX> REATX { get; set; }
    public virtual DbSet<REHABATTR> REHABATTR { get; set; }
    public virtual DbSet<REHABILITATION> REHABILITATION { get; set; }
    public virtual DbSet<SINGLEMETHOD> SINGLEMETHOD { get; set; }
    public virtual DbSet<SMCPX> SMCPX { get; set; }
    public virtual DbSet<SMDGX> SMDGX { get; set; }
    public virtual DbSet<TAX> TAX { get; set; }
    public virtual DbSet<TOFP> TOFP { get; set; }
    public virtual DbSet<WGEQX> WGEQX { get; set; }
    public virtual DbSet<WGOPX> WGOPX { get; set; }
    public virtual DbSet<WGWPX> WGWPX { get; set; }
    public virtual DbSet<WORKGROUP> WORKGROUP { get; set; }
    public virtual DbSet<WORKPROC> WORKPROC { get; set; }

    /// <summary>
    /// MetaDbContext overrides this again and calls it before its own column-type calls, so its
    /// type settings land after everything done here.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // ConfigureProperties is static and cannot read the field, so the provider is passed in
        // explicitly.
        ConfigureProperties(modelBuilder, _dbTypeProvider);
        // The base DbContext implementation adds nothing by default, so running it last does not
        // undo the mapping above.
        base.OnModelCreating(modelBuilder);
    }

    /// <summary>
    /// Maps the tables; shared with ProjectSingleDbContext, which holds user and meta tables together.
    /// </summary>
    public static void ConfigureProperties(ModelBuilder modelBuilder, IDbTypeProvider dbTypeProvider)
    {
        // This is the pattern for the navigation-less keys below. HasOne<T>().WithMany() with no
        // lambdas declares a one-to-many relationship with no navigation on either class, so it
        // only adds a constraint from the _FK property to the principal's key. NoAction leaves
        // deletes to the database's NO ACTION rule, so a PARTICIPANT row that CONTACT rows still
        // point at cannot be deleted until those rows are gone.
        modelBuilder.Entity<CONTACT>(e => { e.ToTable("CONTACT"); e.HasKey(x => x.C_PK); e.HasOne<PARTICIPANT>().WithMany().HasForeignKey(x => x.C_Participant_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<COSTPOS>(e => { e.ToTable("COSTPOS"); e.HasKey(x => x.CP_PK); e.HasOne<SINGLEMETHOD>().WithMany().HasForeignKey(x => x.CP_SingleMethod_FK).OnDelete(DeleteBehavior.NoAction); });
        // Tables configured with only a name and a key have no foreign keys of their own here;
        // DIRECTORY is also referenced by no other table in this model.
        modelBuilder.Entity<DIRECTORY>(e => { e.ToTable("DIRECTORY"); e.HasKey(x => x.DIR_PK); });
        // Rows here link EQUIPMENT to INTERFACE through two separate one-to-many relationships,
        // not an EF many-to-many. Each row keeps its own EIX_PK key, and the pair columns are
        // ordinary foreign keys.
        modelBuilder.Entity<EQINTX>(e => { e.ToTable("EQINTX"); e.HasKey(x => x.EIX_PK); e.HasOne<EQUIPMENT>().WithMany().HasForeignKey(x => x.EIX_Equipment_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<INTERFACE>().WithMany().HasForeignKey(x => x.EIX_Interface_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<EQOPX>(e => { e.ToTable("EQOPX"); e.HasKey(x => x.EOX_PK); e.HasOne<EQUIPMENT>().WithMany().HasForeignKey(x => x.EOX_Equipment_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<OPERATOR>().WithMany().HasForeignKey(x => x.EOX_Operator_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<EQSENS>(e => { e.ToTable("EQSENS"); e.HasKey(x => x.ES_PK); e.HasOne<EQUIPMENT>().WithMany().HasForeignKey(x => x.ES_Equipment_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<EQSPSX>(e => { e.ToTable("EQSPSX"); e.HasKey(x => x.EPX_PK); });
        // EQUIPMENT has no foreign keys itself but is the principal for EQINTX, EQOPX, EQSENS and
        // WGEQX, so an equipment row still linked from any of them cannot be deleted.
        modelBuilder.Entity<EQUIPMENT>(e => { e.ToTable("EQUIPMENT"); e.HasKey(x => x.EQ_PK); });
        modelBuilder.Entity<INTERFACE>(e => { e.ToTable("INTERFACE"); e.HasKey(x => x.INT_PK); });
        modelBuilder.Entity<METACLASS>(e => { e.ToTable("METACLASS"); e.HasKey(x => x.CLASS_PK); });
        modelBuilder.Entity<METACOL>(e => { e.ToTable("METACOL"); e.HasKey(x => x.MC_PK); });
        modelBuilder.Entity<METAIDX>(e => { e.ToTable("METAIDX"); e.HasKey(x => x.MI_PK); });
        modelBuilder.Entity<METALOG>(e => { e.ToTable("METALOG"); e.HasKey(x => x.L_PK); });
        modelBuilder.Entity<METAOBJ>(e => { e.ToTable("METAOBJ"); e.HasKey(x => x.OBJ_PK); });
        modelBuilder.Entity<METATRASH>(e => { e.ToTable("METATRASH"); e.HasKey(x => x.T_PK); });
        modelBuilder.Entity<METAVER>(e => { e.ToTable("METAVER"); e.HasKey(x => x.VER_PK); });
        modelBuilder.Entity<METHODGROUP>(e => { e.ToTable("METHODGROUP"); e.HasKey(x => x.MG_PK); });
        modelBuilder.Entity<MGMGX>(e => { e.ToTable("MGMGX"); e.HasKey(x => x.MMX_PK); });
        modelBuilder.Entity<MGSMX>(e => { e.ToTable("MGSMX"); e.HasKey(x => x.MSX_PK); e.HasOne<METHODGROUP>().WithMany().HasForeignKey(x => x.MSX_MethodGroup_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<SINGLEMETHOD>().WithMany().HasForeignKey(x => x.MSX_SingleMethod_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<OPERATOR>(e => { e.ToTable("OPERATOR"); e.HasKey(x => x.OP_PK); });
        modelBuilder.Entity<PACKER>(e => { e.ToTable("PACKER"); e.HasKey(x => x.PAC_PK); });
        modelBuilder.Entity<PARTHIST>(e => { e.ToTable("PARTHIST"); e.HasKey(x => x.H_PK); e.HasOne<PARTICIPANT>().WithMany().HasForeignKey(x => x.H_Participant_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<PARTICIPANT>(e => { e.ToTable("PARTICIPANT"); e.HasKey(x => x.P_PK); });
        modelBuilder.Entity<PITSTD>(e => { e.ToTable("PITSTD"); e.HasKey(x => x.PS_PK); });
        modelBuilder.Entity<PROPERTY>(e => { e.ToTable("PROPERTY"); e.HasKey(x => x.PROP_PK); });
        modelBuilder.Entity<PROPX>(e => { e.ToTable("PROPX"); e.HasKey(x => x.PPX_PK); e.HasOne<PROPERTY>().WithMany().HasForeignKey(x => x.PPX_Property_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<PARTICIPANT>().WithMany().HasForeignKey(x => x.PPX_Participant_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<REATX>(e => { e.ToTable("REATX"); e.HasKey(x => x.RAX_PK); });
        modelBuilder.Entity<REHABATTR>(e => { e.ToTable("REHABATTR"); e.HasKey(x => x.RA_PK); });
        modelBuilder.Entity<REHABILITATION>(e => { e.ToTable("REHABILITATION"); e.HasKey(x => x.REHA_PK); });
        // SINGLEMETHOD is a dependent of METHODGROUP and the principal for COSTPOS, MGSMX, SMCPX
        // and SMDGX. The database therefore refuses to delete a method group that still has single
        // methods, or a single method that still has rows in those four tables.
        modelBuilder.Entity<SINGLEMETHOD>(e => { e.ToTable("SINGLEMETHOD"); e.HasKey(x => x.SM_PK); e.HasOne<METHODGROUP>().WithMany().HasForeignKey(x => x.SM_MethodGroup_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SMCPX>(e => { e.ToTable("SMCPX"); e.HasKey(x => x.SCX_PK); e.HasOne<SINGLEMETHOD>().WithMany().HasForeignKey(x => x.SCX_SingleMethod_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SMDGX>(e => { e.ToTable("SMDGX"); e.HasKey(x => x.SDX_PK); e.HasOne<METHODGROUP>().WithMany().HasForeignKey(x => x.SDX_MethodGroup_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<SINGLEMETHOD>().WithMany().HasForeignKey(x => x.SDX_SingleMethod_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<TAX>(e => { e.ToTable("TAX"); e.HasKey(x => x.TX_PK); });
        modelBuilder.Entity<TOFP>(e => { e.ToTable("TOFP"); e.HasKey(x => x.TP_PK); });
        // The WORKGROUP side binds WGEQX_WorkGroup_FKNavigation to WORKGROUP's WGEQX collection,
        // so EF Core can fix up both ends when rows are tracked or loaded with Include; the
        // EQUIPMENT side has no navigation.
        modelBuilder.Entity<WGEQX>(e => { e.ToTable("WGEQX"); e.HasKey(x => x.WGEQX_PK); e.HasOne(x => x.WGEQX_WorkGroup_FKNavigation).WithMany(p => p.WGEQX).HasForeignKey(x => x.WGEQX_WorkGroup_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<EQUIPMENT>().WithMany().HasForeignKey(x => x.WGEQX_Equipment_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<WGOPX>(e => { e.ToTable("WGOPX"); e.HasKey(x => x.WGOPX_PK); e.HasOne(x => x.WGOPX_WorkGroup_FKNavigation).WithMany(p => p.WGOPX).HasForeignKey(x => x.WGOPX_WorkGroup_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<OPERATOR>().WithMany().HasForeignKey(x => x.WGOPX_Operator_FK).OnDelete(DeleteBehavior.NoAction); });
        // Both foreign keys here are the _REF columns, each with navigations on both ends, so
        // WGWPX rows appear in the WGWPX collections of WORKGROUP and WORKPROC.
        modelBuilder.Entity<WGWPX>(e => { e.ToTable("WGWPX"); e.HasKey(x => x.WWX_PK); e.HasOne(x => x.WWX_WorkGroup_REFNavigation).WithMany(p => p.WGWPX).HasForeignKey(x => x.WWX_WorkGroup_REF).OnDelete(DeleteBehavior.NoAction); e.HasOne(x => x.WWX_WorkProc_REFNavigation).WithMany(p => p.WGWPX).HasForeignKey(x => x.WWX_WorkProc_REF).OnDelete(DeleteBehavior.NoAction); });
        // WORKGROUP is the principal for WGEQX, WGOPX and WGWPX; all three relationships are
        // declared from the dependent side above.
        modelBuilder.Entity<WORKGROUP>(e => { e.ToTable("WORKGROUP"); e.HasKey(x => x.WG_PK); });
        modelBuilder.Entity<WORKPROC>(e => { e.ToTable("WORKPROC"); e.HasKey(x => x.WP_PK); });
        // Legacy decimals hold measurements; strings get the provider's text type.
        modelBuilder.UpdateColumnType<decimal>("decimal(18, 6)");
        // This receives the method's parameter rather than the instance field, since the method is
        // static.
        modelBuilder.ConfigureMaxStringColumns(dbTypeProvider);
    }
}
