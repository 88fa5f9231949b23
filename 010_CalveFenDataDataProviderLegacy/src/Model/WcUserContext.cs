/*
 * Maps a legacy database schema onto an Entity Framework Core context. Each entity type gets a
 * DbSet, and OnModelCreating sets its table and primary key when EF Core builds the model. Four
 * entity types are configured by BaseHelper objects taken from a type-keyed dictionary, which only
 * the internal constructor supplies. Every other type is mapped inline to a table named after its
 * class, with a single-property key. GetHelper throws when the dictionary is absent or lacks a
 * type, so building the model depends on the helpers being passed in.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using CalveFen.Data.DataProvider.Legacy.EntityHelpers;
using CalveFen.Data.Model.Legacy.WCUSER;

namespace CalveFen.Data.DataProvider.Legacy.Model
{
    /// <summary>
    /// Entity sets are public DbSet properties, so EF Core includes their types by convention; the
    /// explicit calls in OnModelCreating then fix each table name and key.
    /// </summary>
    public class WcUserContext : DbContext
    {
        /// <summary>
        /// Read only by GetHelper and assigned only in the internal constructor, so it stays null
        /// for an instance made through the public constructor.
        /// </summary>
        private readonly Dictionary<Type, BaseHelper> _helpers;

        /// <summary>
        /// Leaves _helpers null, so if OnModelCreating runs for this instance, its first GetHelper
        /// call throws InvalidOperationException before any mapping is applied.
        /// </summary>
        public WcUserContext(DbContextOptions<WcUserContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Being internal, this overload can only be called from inside the assembly (or its friend
        /// assemblies). The dictionary reference itself is stored, so entries the caller adds or
        /// removes later are seen by GetHelper.
        /// </summary>
        internal WcUserContext(DbContextOptions<WcUserContext> options, Dictionary<Type, BaseHelper> helpers)
            : base(options)
        {
            _helpers = helpers;
        }

        /// <summary>
        /// Returns the helper registered under the exact Type key. A subclass or any other related
        /// type does not match, because the lookup uses Type equality rather than assignability.
        /// </summary>
        private BaseHelper GetHelper(Type type)
        {
            // The null test comes first because TryGetValue on a null dictionary would fail with
            // NullReferenceException instead of the descriptive message below.
            if (_helpers != null && _helpers.TryGetValue(type, out var helper))
            {
                return helper;
            }
            // The message carries the type's full name, namespace included, so a missing PROJECT
            // entry yields text ending in ".PROJECT".
            throw new InvalidOperationException("No helper found for type " + type.FullName);
        }

        /// <summary>
        /// Each property name equals its entity class name and, through the mappings in
        /// OnModelCreating, its table name; PROJECT, SECTION, SECINSP and SECMES take their mapping
        /// from helpers instead of an inline call.
        /// </summary>
        public DbSet<PROJECT> PROJECT { get; set; }
        public DbSet<SECTION> SECTION { get; set; }
        public DbSet<SECTION_MD> SECTION_MD { get; set; }
        public DbSet<SECINSP> SECINSP { get; set; }
        public DbSet<SECINSP_MD> SECINSP_MD { get; set; }
        public DbSet<SECOBS> SECOBS { get; set; }
        public DbSet<SECOBSMM> SECOBSMM { get; set; }
        public DbSet<SECMES> SECMES { get; set; }
        public DbSet<JOB> JOB { get; set; }
        public DbSet<JOBPX> JOBPX { get; set; }
        public DbSet<USRVER> USRVER { get; set; }
        public DbSet<DOCU> DOCU { get; set; }
        public DbSet<DOCUX> DOCUX { get; set; }
        public DbSet<GEOAREA> GEOAREA { get; set; }
        public DbSet<GEOAREAASSET> GEOAREAASSET { get; set; }
        public DbSet<GEOOBJ> GEOOBJ { get; set; }
        public DbSet<GEOOBJX> GEOOBJX { get; set; }
        public DbSet<JOBGPX> JOBGPX { get; set; }
        public DbSet<JOBHIST> JOBHIST { get; set; }
        public DbSet<JOBINVCOST> JOBINVCOST { get; set; }
        public DbSet<JOBINVOICE> JOBINVOICE { get; set; }
        public DbSet<JOBINVPOS> JOBINVPOS { get; set; }
        public DbSet<JOBOBJX> JOBOBJX { get; set; }
        public DbSet<JOBPOS> JOBPOS { get; set; }
        public DbSet<JOBPOSATTR> JOBPOSATTR { get; set; }
        public DbSet<JOBPOSCOST> JOBPOSCOST { get; set; }
        public DbSet<JOBPOSEXT> JOBPOSEXT { get; set; }
        public DbSet<JOBPOSMM> JOBPOSMM { get; set; }
        public DbSet<JOBPOSSTAT> JOBPOSSTAT { get; set; }
        public DbSet<JOBPROX> JOBPROX { get; set; }
        public DbSet<JOBREPCOST> JOBREPCOST { get; set; }
        public DbSet<JOBREPORT> JOBREPORT { get; set; }
        public DbSet<JOBREPPOS> JOBREPPOS { get; set; }
        public DbSet<JOBREPSTAT> JOBREPSTAT { get; set; }
        public DbSet<JOBVAR> JOBVAR { get; set; }
        public DbSet<LOCATION> LOCATION { get; set; }
        public DbSet<NODATTR> NODATTR { get; set; }
        public DbSet<NODBLDG> NODBLDG { get; set; }
        public DbSet<NODE> NODE { get; set; }
        public DbSet<NODENTRY> NODENTRY { get; set; }
        public DbSet<NODE_MD> NODE_MD { get; set; }
        public DbSet<NODHIST> NODHIST { get; set; }
        public DbSet<NODINSP> NODINSP { get; set; }
        public DbSet<NODINSP_MD> NODINSP_MD { get; set; }
        public DbSet<NODMES> NODMES { get; set; }
        public DbSet<NODMP> NODMP { get; set; }
        public DbSet<NODOBS> NODOBS { get; set; }
        public DbSet<NODOBSMM> NODOBSMM { get; set; }
        public DbSet<NODOBSMM_MD> NODOBSMM_MD { get; set; }
        public DbSet<NODOBS_MD> NODOBS_MD { get; set; }
        public DbSet<NODPART> NODPART { get; set; }
        public DbSet<NODPX> NODPX { get; set; }
        public DbSet<NODREP> NODREP { get; set; }
        public DbSet<NODSOC> NODSOC { get; set; }
        public DbSet<NODSTAT> NODSTAT { get; set; }
        public DbSet<POINT> POINT { get; set; }
        public DbSet<PROJECTPX> PROJECTPX { get; set; }
        public DbSet<PROJHIST> PROJHIST { get; set; }
        public DbSet<SECATTR> SECATTR { get; set; }
        public DbSet<SECHIST> SECHIST { get; set; }
        public DbSet<SECMP> SECMP { get; set; }
        public DbSet<SECOBSMM_MD> SECOBSMM_MD { get; set; }
        public DbSet<SECOBS_MD> SECOBS_MD { get; set; }
        public DbSet<SECPX> SECPX { get; set; }
        public DbSet<SECREP> SECREP { get; set; }
        public DbSet<SECSOC> SECSOC { get; set; }
        public DbSet<SECSTAT> SECSTAT { get; set; }
        public DbSet<TAPX> TAPX { get; set; }
        public DbSet<TECHASST> TECHASST { get; set; }
        public DbSet<USRCLASS> USRCLASS { get; set; }
        public DbSet<USRCOL> USRCOL { get; set; }
        public DbSet<USRCOLCOND> USRCOLCOND { get; set; }
        public DbSet<USRCOLEXT> USRCOLEXT { get; set; }
        public DbSet<USRLIST> USRLIST { get; set; }
        public DbSet<USRLOG> USRLOG { get; set; }
        public DbSet<USRSYMBOL> USRSYMBOL { get; set; }
        public DbSet<USRTPL> USRTPL { get; set; }
        public DbSet<USRTRASH> USRTRASH { get; set; }
        public DbSet<USRVAR> USRVAR { get; set; }

        /// <summary>
        /// Helper-configured types are handled first, then each remaining type gets ToTable and
        /// HasKey. Every entity type with a DbSet above is configured exactly once here: four
        /// through helpers and the rest inline, in the same order as the properties.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // A missing helper aborts model building here with InvalidOperationException, so none
            // of the later mappings are applied; what ConfigureModel sets for each type is decided
            // inside BaseHelper.
            GetHelper(typeof(PROJECT)).ConfigureModel(modelBuilder);
            GetHelper(typeof(SECTION)).ConfigureModel(modelBuilder);
            GetHelper(typeof(SECINSP)).ConfigureModel(modelBuilder);
            GetHelper(typeof(SECMES)).ConfigureModel(modelBuilder);
            // Table names are given explicitly even though they equal the class names. Keys must
            // be set explicitly because EF Core's convention only finds properties named Id or
            // <TypeName>Id, and names such as MD_PK match neither.
            modelBuilder.Entity<SECTION_MD>().ToTable("SECTION_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<SECINSP_MD>().ToTable("SECINSP_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<SECOBS>().ToTable("SECOBS").HasKey(t => t.OBS_PK);
            modelBuilder.Entity<SECOBSMM>().ToTable("SECOBSMM").HasKey(t => t.OMM_PK);
            modelBuilder.Entity<JOB>().ToTable("JOB").HasKey(t => t.JOB_PK);
            modelBuilder.Entity<JOBPX>().ToTable("JOBPX").HasKey(t => t.JPX_PK);
            modelBuilder.Entity<USRVER>().ToTable("USRVER").HasKey(t => t.VER_PK);
            modelBuilder.Entity<DOCU>().ToTable("DOCU").HasKey(t => t.DOC_PK);
            modelBuilder.Entity<DOCUX>().ToTable("DOCUX").HasKey(t => t.DX_PK);
            modelBuilder.Entity<GEOAREA>().ToTable("GEOAREA").HasKey(t => t.GEA_PK);
            modelBuilder.Entity<GEOAREAASSET>().ToTable("GEOAREAASSET").HasKey(t => t.GEAA_PK);
            modelBuilder.Entity<GEOOBJ>().ToTable("GEOOBJ").HasKey(t => t.GO_PK);
            modelBuilder.Entity<GEOOBJX>().ToTable("GEOOBJX").HasKey(t => t.GOX_PK);
            modelBuilder.Entity<JOBGPX>().ToTable("JOBGPX").HasKey(t => t.JGPX_PK);
            // Several entities share a key property name, such as H_PK on JOBHIST, NODHIST,
            // PROJHIST and SECHIST, or POS_PK and COST_PK on the job tables. Each HasKey applies
            // only to its own entity, so the shared names create no link between tables.
            modelBuilder.Entity<JOBHIST>().ToTable("JOBHIST").HasKey(t => t.H_PK);
            modelBuilder.Entity<JOBINVCOST>().ToTable("JOBINVCOST").HasKey(t => t.COST_PK);
            modelBuilder.Entity<JOBINVOICE>().ToTable("JOBINVOICE").HasKey(t => t.JI_PK);
            modelBuilder.Entity<JOBINVPOS>().ToTable("JOBINVPOS").HasKey(t => t.POS_PK);
            modelBuilder.Entity<JOBOBJX>().ToTable("JOBOBJX").HasKey(t => t.JOX_PK);
            modelBuilder.Entity<JOBPOS>().ToTable("JOBPOS").HasKey(t => t.POS_PK);
            modelBuilder.Entity<JOBPOSATTR>().ToTable("JOBPOSATTR").HasKey(t => t.PA_PK);
            modelBuilder.Entity<JOBPOSCOST>().ToTable("JOBPOSCOST").HasKey(t => t.COST_PK);
            modelBuilder.Entity<JOBPOSEXT>().ToTable("JOBPOSEXT").HasKey(t => t.PE_PK);
            modelBuilder.Entity<JOBPOSMM>().ToTable("JOBPOSMM").HasKey(t => t.OMM_PK);
            modelBuilder.Entity<JOBPOSSTAT>().ToTable("JOBPOSSTAT").HasKey(t => t.JPS_PK);
            modelBuilder.Entity<JOBPROX>().ToTable("JOBPROX").HasKey(t => t.JPPX_PK);
            modelBuilder.Entity<JOBREPCOST>().ToTable("JOBREPCOST").HasKey(t => t.COST_PK);
            modelBuilder.Entity<JOBREPORT>().ToTable("JOBREPORT").HasKey(t => t.JR_PK);
            modelBuilder.Entity<JOBREPPOS>().ToTable("JOBREPPOS").HasKey(t => t.POS_PK);
            modelBuilder.Entity<JOBREPSTAT>().ToTable("JOBREPSTAT").HasKey(t => t.JRS_PK);
            modelBuilder.Entity<JOBVAR>().ToTable("JOBVAR").HasKey(t => t.JV_PK);
            modelBuilder.Entity<LOCATION>().ToTable("LOCATION").HasKey(t => t.LOC_PK);
            modelBuilder.Entity<NODATTR>().ToTable("NODATTR").HasKey(t => t.ATTR_PK);
            modelBuilder.Entity<NODBLDG>().ToTable("NODBLDG").HasKey(t => t.NOB_PK);
            // NODE's key property is OBJ_PK, which does not follow the table name, so code that
            // builds key names from table names would not find it.
            modelBuilder.Entity<NODE>().ToTable("NODE").HasKey(t => t.OBJ_PK);
            modelBuilder.Entity<NODENTRY>().ToTable("NODENTRY").HasKey(t => t.NOE_PK);
            modelBuilder.Entity<NODE_MD>().ToTable("NODE_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<NODHIST>().ToTable("NODHIST").HasKey(t => t.H_PK);
            modelBuilder.Entity<NODINSP>().ToTable("NODINSP").HasKey(t => t.INS_PK);
            modelBuilder.Entity<NODINSP_MD>().ToTable("NODINSP_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<NODMES>().ToTable("NODMES").HasKey(t => t.MES_PK);
            modelBuilder.Entity<NODMP>().ToTable("NODMP").HasKey(t => t.MP_PK);
            modelBuilder.Entity<NODOBS>().ToTable("NODOBS").HasKey(t => t.OBS_PK);
            modelBuilder.Entity<NODOBSMM>().ToTable("NODOBSMM").HasKey(t => t.OMM_PK);
            modelBuilder.Entity<NODOBSMM_MD>().ToTable("NODOBSMM_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<NODOBS_MD>().ToTable("NODOBS_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<NODPART>().ToTable("NODPART").HasKey(t => t.NOP_PK);
            modelBuilder.Entity<NODPX>().ToTable("NODPX").HasKey(t => t.OPX_PK);
            modelBuilder.Entity<NODREP>().ToTable("NODREP").HasKey(t => t.REP_PK);
            modelBuilder.Entity<NODSOC>().ToTable("NODSOC").HasKey(t => t.SOC_PK);
            modelBuilder.Entity<NODSTAT>().ToTable("NODSTAT").HasKey(t => t.STA_PK);
            modelBuilder.Entity<POINT>().ToTable("POINT").HasKey(t => t.POINT_PK);
            modelBuilder.Entity<PROJECTPX>().ToTable("PROJECTPX").HasKey(t => t.PPX_PK);
            modelBuilder.Entity<PROJHIST>().ToTable("PROJHIST").HasKey(t => t.H_PK);
            modelBuilder.Entity<SECATTR>().ToTable("SECATTR").HasKey(t => t.ATTR_PK);
            modelBuilder.Entity<SECHIST>().ToTable("SECHIST").HasKey(t => t.H_PK);
            modelBuilder.Entity<SECMP>().ToTable("SECMP").HasKey(t => t.MP_PK);
            modelBuilder.Entity<SECOBSMM_MD>().ToTable("SECOBSMM_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<SECOBS_MD>().ToTable("SECOBS_MD").HasKey(t => t.MD_PK);
            modelBuilder.Entity<SECPX>().ToTable("SECPX").HasKey(t => t.OPX_PK);
            modelBuilder.Entity<SECREP>().ToTable("SECREP").HasKey(t => t.REP_PK);
            modelBuilder.Entity<SECSOC>().ToTable("SECSOC").HasKey(t => t.SOC_PK);
            modelBuilder.Entity<SECSTAT>().ToTable("SECSTAT").HasKey(t => t.STA_PK);
            modelBuilder.Entity<TAPX>().ToTable("TAPX").HasKey(t => t.TAPX_PK);
            modelBuilder.Entity<TECHASST>().ToTable("TECHASST").HasKey(t => t.TEA_PK);
            modelBuilder.Entity<USRCLASS>().ToTable("USRCLASS").HasKey(t => t.CLASS_PK);
            modelBuilder.Entity<USRCOL>().ToTable("USRCOL").HasKey(t => t.COL_PK);
            modelBuilder.Entity<USRCOLCOND>().ToTable("USRCOLCOND").HasKey(t => t.COND_PK);
            modelBuilder.Entity<USRCOLEXT>().ToTable("USRCOLEXT").HasKey(t => t.EXT_PK);
            modelBuilder.Entity<USRLIST>().ToTable("USRLIST").HasKey(t => t.LIST_PK);
            modelBuilder.Entity<USRLOG>().ToTable("USRLOG").HasKey(t => t.L_PK);
            modelBuilder.Entity<USRSYMBOL>().ToTable("USRSYMBOL").HasKey(t => t.SYM_PK);
            modelBuilder.Entity<USRTPL>().ToTable("USRTPL").HasKey(t => t.TPL_PK);
            modelBuilder.Entity<USRTRASH>().ToTable("USRTRASH").HasKey(t => t.T_PK);
            // A new entity needs both a DbSet above and a line here, or a helper entry plus a
            // GetHelper call. Without an explicit key, the convention lookup finds no *_PK
            // property and EF Core rejects the model unless the type is marked keyless.
            modelBuilder.Entity<USRVAR>().ToTable("USRVAR").HasKey(t => t.VAR_PK);
        }
    }
}
