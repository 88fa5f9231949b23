/*
 * Maps the legacy WCMETA tables to Entity Framework Core through one DbContext that exposes a
 * DbSet per table. Model building takes two paths. Five entities are configured by BaseHelper
 * instances, which are looked up by entity type in a dictionary handed in at construction. Every
 * other entity is mapped inline to a same-named table with a single primary-key property. Because
 * OnModelCreating consults the helper dictionary first, the context must be built with the
 * internal constructor and a dictionary holding those five types before anything triggers model
 * creation.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;

using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.DataProvider.Legacy.EntityHelpers;

namespace CalveFen.Data.DataProvider.Legacy.Model
{
    public class WcMetaContext : DbContext
    {
        /// <summary>
        /// Keyed by the exact entity Type. It is only read here, never modified, so the caller
        /// keeps ownership of the dictionary and its contents.
        /// </summary>
        private readonly Dictionary<Type, BaseHelper> _helpers;

        /// <summary>
        /// Leaves _helpers null, so GetHelper throws on its first lookup and OnModelCreating cannot
        /// complete for a context built this way.
        /// </summary>
        public WcMetaContext(DbContextOptions<WcMetaContext> options) : base(options) { }

        /// <summary>
        /// Stores the caller's dictionary reference as is, without copying it, so entries added or
        /// removed later are seen by any lookup made afterwards.
        /// </summary>
        internal WcMetaContext(DbContextOptions<WcMetaContext> options, Dictionary<Type, BaseHelper> helpers) : base(options)
        {
            _helpers = helpers;
        }

        /// <summary>
        /// Returns the helper registered for exactly this Type. A null map and a missing key both
        /// end in an InvalidOperationException naming the type, so a misconfigured context fails
        /// during model building instead of leaving the entity unconfigured.
        /// </summary>
        private BaseHelper GetHelper(Type type)
        {
            if (_helpers != null && _helpers.TryGetValue(type, out var helper))
            {
                return helper;
            }
            throw new InvalidOperationException("No helper found for type " + type.FullName);
        }

        /// <summary>
        /// These five sets are configured by helpers in OnModelCreating rather than inline.
        /// </summary>
        public DbSet<EQUIPMENT> EQUIPMENT { get; set; }
        public DbSet<OPERATOR> OPERATOR { get; set; }
        public DbSet<PARTICIPANT> PARTICIPANT { get; set; }
        public DbSet<WORKGROUP> WORKGROUP { get; set; }
        public DbSet<WORKPROC> WORKPROC { get; set; }

        /// <summary>
        /// Each set from here down is mapped inline in OnModelCreating, in the same order as
        /// declared.
        /// </summary>
        public DbSet<WGOPX> WGOPX { get; set; }
        public DbSet<WGEQX> WGEQX { get; set; }
        public DbSet<METAVER> METAVER { get; set; }
        public DbSet<CONTACT> CONTACT { get; set; }
        public DbSet<COSTPOS> COSTPOS { get; set; }
        public DbSet<DIRECTORY> DIRECTORY { get; set; }
        public DbSet<EQINTX> EQINTX { get; set; }
        public DbSet<EQOPX> EQOPX { get; set; }
        public DbSet<EQSENS> EQSENS { get; set; }
        public DbSet<EQSPSX> EQSPSX { get; set; }
        public DbSet<INTERFACE> INTERFACE { get; set; }
        public DbSet<METACLASS> METACLASS { get; set; }
        public DbSet<METACOL> METACOL { get; set; }
        public DbSet<METAIDX> METAIDX { get; set; }
        public DbSet<METALOG> METALOG { get; set; }
        public DbSet<METAOBJ> METAOBJ { get; set; }
        public DbSet<METATRASH> METATRASH { get; set; }
        public DbSet<METHODGROUP> METHODGROUP { get; set; }
        public DbSet<MGMGX> MGMGX { get; set; }
        public DbSet<MGSMX> MGSMX { get; set; }
        public DbSet<PACKER> PACKER { get; set; }
        public DbSet<PARTHIST> PARTHIST { get; set; }
        public DbSet<PITSTD> PITSTD { get; set; }
        public DbSet<PROPERTY> PROPERTY { get; set; }
        public DbSet<PROPX> PROPX { get; set; }
        public DbSet<REATX> REATX { get; set; }
        public DbSet<REHABATTR> REHABATTR { get; set; }
        public DbSet<REHABILITATION> REHABILITATION { get; set; }
        public DbSet<SINGLEMETHOD> SINGLEMETHOD { get; set; }
        public DbSet<SMCPX> SMCPX { get; set; }
        public DbSet<SMDGX> SMDGX { get; set; }
        public DbSet<TAX> TAX { get; set; }
        public DbSet<TOFP> TOFP { get; set; }
        public DbSet<WGWPX> WGWPX { get; set; }

        /// <summary>
        /// Entity Framework Core calls this while building the model, so an exception from
        /// GetHelper here surfaces on first use of the context.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The helper lookups run before any inline mapping, so a missing helper stops model
            // building before the inline tables are configured. For example, a dictionary holding
            // OPERATOR but not EQUIPMENT fails on this first line.
            GetHelper(typeof(EQUIPMENT)).ConfigureModel(modelBuilder);
            GetHelper(typeof(OPERATOR)).ConfigureModel(modelBuilder);
            GetHelper(typeof(PARTICIPANT)).ConfigureModel(modelBuilder);
            GetHelper(typeof(WORKGROUP)).ConfigureModel(modelBuilder);
            GetHelper(typeof(WORKPROC)).ConfigureModel(modelBuilder);

            // Each inline mapping names the table explicitly and sets a single-property key. For
            // example, WGOPX goes to table WGOPX keyed by WGOPX_PK, but METAVER is keyed by
            // VER_PK, so key names do not always follow the table name.
            modelBuilder.Entity<WGOPX>().ToTable("WGOPX").HasKey(t => t.WGOPX_PK);
            modelBuilder.Entity<WGEQX>().ToTable("WGEQX").HasKey(t => t.WGEQX_PK);
            modelBuilder.Entity<METAVER>().ToTable("METAVER").HasKey(t => t.VER_PK);
            modelBuilder.Entity<CONTACT>().ToTable("CONTACT").HasKey(t => t.C_PK);
            modelBuilder.Entity<COSTPOS>().ToTable("COSTPOS").HasKey(t => t.CP_PK);
            modelBuilder.Entity<DIRECTORY>().ToTable("DIRECTORY").HasKey(t => t.DIR_PK);
            modelBuilder.Entity<EQINTX>().ToTable("EQINTX").HasKey(t => t.EIX_PK);
            modelBuilder.Entity<EQOPX>().ToTable("EQOPX").HasKey(t => t.EOX_PK);
            modelBuilder.Entity<EQSENS>().ToTable("EQSENS").HasKey(t => t.ES_PK);
            modelBuilder.Entity<EQSPSX>().ToTable("EQSPSX").HasKey(t => t.EPX_PK);
            modelBuilder.Entity<INTERFACE>().ToTable("INTERFACE").HasKey(t => t.INT_PK);
            modelBuilder.Entity<METACLASS>().ToTable("METACLASS").HasKey(t => t.CLASS_PK);
            modelBuilder.Entity<METACOL>().ToTable("METACOL").HasKey(t => t.MC_PK);
            modelBuilder.Entity<METAIDX>().ToTable("METAIDX").HasKey(t => t.MI_PK);
            modelBuilder.Entity<METALOG>().ToTable("METALOG").HasKey(t => t.L_PK);
            modelBuilder.Entity<METAOBJ>().ToTable("METAOBJ").HasKey(t => t.OBJ_PK);
            modelBuilder.Entity<METATRASH>().ToTable("METATRASH").HasKey(t => t.T_PK);
            modelBuilder.Entity<METHODGROUP>().ToTable("METHODGROUP").HasKey(t => t.MG_PK);
            modelBuilder.Entity<MGMGX>().ToTable("MGMGX").HasKey(t => t.MMX_PK);
            modelBuilder.Entity<MGSMX>().ToTable("MGSMX").HasKey(t => t.MSX_PK);
            modelBuilder.Entity<PACKER>().ToTable("PACKER").HasKey(t => t.PAC_PK);
            modelBuilder.Entity<PARTHIST>().ToTable("PARTHIST").HasKey(t => t.H_PK);
            modelBuilder.Entity<PITSTD>().ToTable("PITSTD").HasKey(t => t.PS_PK);
            modelBuilder.Entity<PROPERTY>().ToTable("PROPERTY").HasKey(t => t.PROP_PK);
            modelBuilder.Entity<PROPX>().ToTable("PROPX").HasKey(t => t.PPX_PK);
            modelBuilder.Entity<REATX>().ToTable("REATX").HasKey(t => t.RAX_PK);
            modelBuilder.Entity<REHABATTR>().ToTable("REHABATTR").HasKey(t => t.RA_PK);
            modelBuilder.Entity<REHABILITATION>().ToTable("REHABILITATION").HasKey(t => t.REHA_PK);
            modelBuilder.Entity<SINGLEMETHOD>().ToTable("SINGLEMETHOD").HasKey(t => t.SM_PK);
            modelBuilder.Entity<SMCPX>().ToTable("SMCPX").HasKey(t => t.SCX_PK);
            modelBuilder.Entity<SMDGX>().ToTable("SMDGX").HasKey(t => t.SDX_PK);
            modelBuilder.Entity<TAX>().ToTable("TAX").HasKey(t => t.TX_PK);
            modelBuilder.Entity<TOFP>().ToTable("TOFP").HasKey(t => t.TP_PK);
            modelBuilder.Entity<WGWPX>().ToTable("WGWPX").HasKey(t => t.WWX_PK);
        }
    }
}
