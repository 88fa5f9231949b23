/*
 * Builds the Entity Framework Core model of the user database. A DbContext exposes one DbSet per
 * entity, and a static ConfigureProperties maps each entity to its table, sets its key and
 * declares foreign keys. OnModelCreating passes the injected IDbTypeProvider to
 * ConfigureProperties. After the per-entity mappings, ConfigureProperties applies a decimal column
 * type and the provider-dependent string column setup. Every relationship is declared without
 * navigation properties and with DeleteBehavior.NoAction, so queries join over the key columns and
 * no delete cascades in the model.
 */
using Microsoft.EntityFrameworkCore;
using Valvaria.Project.EntityFrameworkModel.Helpers;
using Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

namespace Valvaria.Project.EntityFrameworkModel.UserDb;

/// <summary>
/// Generated user database model: one set a table, keys from the _PK columns and foreign keys from
/// _FK columns whose middle part names a table of the same database.
/// </summary>
public class UserDbContextGenerated(DbContextOptions options, IDbTypeProvider dbTypeProvider) : DbContext(options)
{
    /// <summary>
    /// The null check runs in the constructor, so a missing provider fails when the context is
    /// created instead of on the first model build. The field is protected, so derived contexts can
    /// read the same provider.
    /// </summary>
    protected readonly IDbTypeProvider _dbTypeProvider = dbTypeProvider ?? throw new ArgumentNullException(nameof(dbTypeProvider));

    /// <summary>
    /// DbContext fills these public settable DbSet properties when the context is constructed. They
    /// are virtual, so a derived context or a test double can override them. Each set name equals
    /// both its entity type name and its table name.
    /// </summary>
    public virtual DbSet<DOCU> DOCU { get; set; }
    public virtual DbSet<DOCUX> DOCUX { get; set; }
    public virtual DbSet<GEOAREA> GEOAREA { get; set; }
    public virtual DbSet<GEOAREAASSET> GEOAREAASSET { get; set; }
    public virtual DbSet<GEOOBJ> GEOOBJ { get; set; }
    public virtual DbSet<GEOOBJX> GEOOBJX { get; set; }
    public virtual DbSet<JOB> JOB { get; set; }
    public virtual DbSet<JOBGPX> JOBGPX { get; set; }
    public virtual DbSet<JOBHIST> JOBHIST { get; set; }
    public virtual DbSet<JOBINVCOST> JOBINVCOST { get; set; }
    public virtual DbSet<JOBINVOICE> JOBINVOICE { get; set; }
    public virtual DbSet<JOBINVPOS> JOBINVPOS { get; set; }
    public virtual DbSet<JOBOBJX> JOBOBJX { get; set; }
    public virtual DbSet<JOBPOS> JOBPOS { get; set; }
    public virtual DbSet<JOBPOSATTR> JOBPOSATTR { get; set; }
    public virtual DbSet<JOBPOSCOST> JOBPOSCOST { get; set; }
    public virtual DbSet<JOBPOSEXT> JOBPOSEXT { get; set; }
    public virtual DbSet<JOBPOSMM> JOBPOSMM { get; set; }
    public virtual DbSet<JOBPOSSTAT> JOBPOSSTAT { get; set; }
    public virtual DbSet<JOBPROX> JOBPROX { get; set; }
    public virtual DbSet<JOBPX> JOBPX { get; set; }
    public virtual DbSet<JOBREPCOST> JOBREPCOST { get; set; }
    public virtual DbSet<JOBREPORT> JOBREPORT { get; set; }
    public virtual DbSet<JOBREPPOS> JOBREPPOS { get; set; }
    public virtual DbSet<JOBREPSTAT> JOBREPSTAT { get; set; }
    public virtual DbSet<JOBVAR> JOBVAR { get; set; }
    public virtual DbSet<LOCATION> LOCATION { get; set; }
    public virtual DbSet<NODATTR> NODATTR { get; set; }
    public virtual DbSet<NODBLDG> NODBLDG { get; set; }
    public virtual DbSet<NODE> NODE { get; set; }
    public virtual DbSet<NODENTRY> NODENTRY { get; set; }
    public virtual DbSet<NODE_MD> NODE_MD { get; set; }
    public virtual DbSet<NODHIST> NODHIST { get; set; }
    public virtual DbSet<NODINSP> NODINSP { get; set; }
    public virtual DbSet<NODINSP_MD> NODINSP_MD { get; set; }
    public virtual DbSet<NODMES> NODMES { get; set; }
    public virtual DbSet<NODMP> NODMP { get; set; }
    public virtual DbSet<NODOBS> NODOBS { get; set; }
    public virtual DbSet<NODOBSMM> NODOBSMM { get; set; }
    public virtual DbSet<NODOBSMM_MD> NODOBSMM_MD { get; set; }
    public virtual DbSet<NODOBS_MD> NODOBS_MD { get; set; }
    public virtual DbSet<NODPART> NODPART { get; set; }
    public virtual DbSet<NODPX> NODPX { get; set; }
    public virtual DbSet<NODREP> NODREP { get; set; }
    public virtual DbSet<NODSOC> NODSOC { get; set; }
    public virtual DbSet<NODSTAT> NODSTAT { get; set; }
    public virtual DbSet<POINT> POINT { get; set; }
    public virtual DbSet<PROJECT> PROJECT { get; set; }
    public virtual DbSet<PROJECTPX> PROJECTPX { get; set; }
    public virtual DbSet<PROJHIST> PROJHIST { get; set; }
    public virtual DbSet<SECATTR> SECATTR { get; set; }
    public virtual DbSet<SECHIST> SECHIST { get; set; }
    public virtual DbSet<SECINSP> SECINSP { get; set; }
    public virtual DbSet<SECINSP_MD> SECINSP_MD { get; set; }
    public virtual DbSet<SECMES> SECMES { get; set; }
    public virtual DbSet<SECMP> SECMP { get; set; }
    public virtual DbSet<SECOBS> SECOBS { get; set; }
    public virtual DbSet<SECOBSMM> SECOBSMM { get; set; }
    public virtual DbSet<SECOBSMM_MD> SECOBSMM_MD { get; set; }
    public virtual DbSet<SECOBS_MD> SECOBS_MD { get; set; }
    public virtual DbSet<SECPX> SECPX { get; set; }
    public virtual DbSet<SECREP> SECREP { get; set; }
    public virtual DbSet<SECSOC> SECSOC { get; set; }
    public virtual DbSet<SECSTAT> SECSTAT { get; set; }
    public virtual DbSet<SECTION> SECTION { get; set; }
    public virtual DbSet<SECTION_MD> SECTION_MD { get; set; }
    public virtual DbSet<TAPX> TAPX { get; set; }
    public virtual DbSet<TECHASST> TECHASST { get; set; }
    public virtual DbSet<USRCLASS> USRCLASS { get; set; }
    public virtual DbSet<USRCOL> USRCOL { get; set; }
    public virtual DbSet<USRCOLCOND> USRCOLCOND { get; set; }
    public virtual DbSet<USRCOLEXT> USRCOLEXT { get; set; }
    public virtual DbSet<USRLIST> USRLIST { get; set; }
    public virtual DbSet<USRLOG> USRLOG { get; set; }
    public virtual DbSet<USRSYMBOL> USRSYMBOL { get; set; }
    public virtual DbSet<USRTPL> USRTPL { get; set; }
    public virtual DbSet<USRTRASH> USRTRASH { get; set; }
    public virtual DbSet<USRVAR> USRVAR { get; set; }
    public virtual DbSet<USRVER> USRVER { get; set; }

    /// <summary>
    /// EF Core calls this when it first builds the model for this context type. With its default
    /// caching, the model is then reused for later instances, so ConfigureProperties does not run
    /// per instance.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        ConfigureProperties(modelBuilder, _dbTypeProvider);
        // The base DbContext implementation adds nothing, so calling it after the mappings leaves
        // them unchanged.
        base.OnModelCreating(modelBuilder);
    }

    /// <summary>
    /// Maps the tables; shared with ProjectSingleDbContext, which holds user and meta tables together.
    /// </summary>
    public static void ConfigureProperties(ModelBuilder modelBuilder, IDbTypeProvider dbTypeProvider)
    {
        // Each entity gets an explicit table name and key. Keys named like DOC_PK fit neither the
        // Id nor the <type>Id convention, so without HasKey EF Core would find no primary key and
        // model building would fail. ToTable pins the table name so that it does not depend on
        // DbSet property names, which matters when another context calls this method.
        modelBuilder.Entity<DOCU>(e => { e.ToTable("DOCU"); e.HasKey(x => x.DOC_PK); });
        // Each foreign key is declared with HasOne<Principal>().WithMany() and no navigation on
        // either side, so EF Core pairs the named _FK property with the principal's primary key.
        // For example, DX_Docu_FK refers to DOC_PK of DOCU.
        modelBuilder.Entity<DOCUX>(e => { e.ToTable("DOCUX"); e.HasKey(x => x.DX_PK); e.HasOne<DOCU>().WithMany().HasForeignKey(x => x.DX_Docu_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<GEOAREA>(e => { e.ToTable("GEOAREA"); e.HasKey(x => x.GEA_PK); });
        modelBuilder.Entity<GEOAREAASSET>(e => { e.ToTable("GEOAREAASSET"); e.HasKey(x => x.GEAA_PK); });
        modelBuilder.Entity<GEOOBJ>(e => { e.ToTable("GEOOBJ"); e.HasKey(x => x.GO_PK); });
        modelBuilder.Entity<GEOOBJX>(e => { e.ToTable("GEOOBJX"); e.HasKey(x => x.GOX_PK); });
        modelBuilder.Entity<JOB>(e => { e.ToTable("JOB"); e.HasKey(x => x.JOB_PK); });
        // JOB is the principal for many tables in this method, among them JOBGPX, JOBHIST,
        // JOBINVOICE, JOBPOS, JOBREPORT, NODINSP, SECINSP and SECMES. With NoAction, none of these
        // rows is removed together with its JOB.
        modelBuilder.Entity<JOBGPX>(e => { e.ToTable("JOBGPX"); e.HasKey(x => x.JGPX_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.JGPX_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBHIST>(e => { e.ToTable("JOBHIST"); e.HasKey(x => x.H_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.H_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        // Invoice costs sit two levels below the invoice: JOBINVCOST refers to JOBINVPOS, which
        // refers to JOBINVOICE, which refers to JOB. No step cascades, so removing a whole invoice
        // tree goes bottom-up: JOBINVCOST, then JOBINVPOS, then JOBINVOICE, then JOB.
        modelBuilder.Entity<JOBINVCOST>(e => { e.ToTable("JOBINVCOST"); e.HasKey(x => x.COST_PK); e.HasOne<JOBINVPOS>().WithMany().HasForeignKey(x => x.COST_JobInvPos_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBINVOICE>(e => { e.ToTable("JOBINVOICE"); e.HasKey(x => x.JI_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.JI_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBINVPOS>(e => { e.ToTable("JOBINVPOS"); e.HasKey(x => x.POS_PK); e.HasOne<JOBINVOICE>().WithMany().HasForeignKey(x => x.POS_JobInvoice_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBOBJX>(e => { e.ToTable("JOBOBJX"); e.HasKey(x => x.JOX_PK); });
        // JOBPOS is the principal for JOBPOSCOST and JOBPOSMM, while JOBPOSATTR, JOBPOSEXT and
        // JOBPOSSTAT get a key but no foreign key here.
        modelBuilder.Entity<JOBPOS>(e => { e.ToTable("JOBPOS"); e.HasKey(x => x.POS_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.POS_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBPOSATTR>(e => { e.ToTable("JOBPOSATTR"); e.HasKey(x => x.PA_PK); });
        modelBuilder.Entity<JOBPOSCOST>(e => { e.ToTable("JOBPOSCOST"); e.HasKey(x => x.COST_PK); e.HasOne<JOBPOS>().WithMany().HasForeignKey(x => x.COST_JobPos_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBPOSEXT>(e => { e.ToTable("JOBPOSEXT"); e.HasKey(x => x.PE_PK); });
        modelBuilder.Entity<JOBPOSMM>(e => { e.ToTable("JOBPOSMM"); e.HasKey(x => x.OMM_PK); e.HasOne<JOBPOS>().WithMany().HasForeignKey(x => x.OMM_JobPos_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBPOSSTAT>(e => { e.ToTable("JOBPOSSTAT"); e.HasKey(x => x.JPS_PK); });
        modelBuilder.Entity<JOBPROX>(e => { e.ToTable("JOBPROX"); e.HasKey(x => x.JPPX_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.JPPX_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBPX>(e => { e.ToTable("JOBPX"); e.HasKey(x => x.JPX_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.JPX_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        // The report rows form the same kind of chain: JOBREPCOST and JOBREPSTAT refer to
        // JOBREPPOS, which refers to JOBREPORT, which refers to JOB, so the same bottom-up order
        // applies when removing them.
        modelBuilder.Entity<JOBREPCOST>(e => { e.ToTable("JOBREPCOST"); e.HasKey(x => x.COST_PK); e.HasOne<JOBREPPOS>().WithMany().HasForeignKey(x => x.COST_JobRepPos_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBREPORT>(e => { e.ToTable("JOBREPORT"); e.HasKey(x => x.JR_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.JR_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBREPPOS>(e => { e.ToTable("JOBREPPOS"); e.HasKey(x => x.POS_PK); e.HasOne<JOBREPORT>().WithMany().HasForeignKey(x => x.POS_JobReport_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBREPSTAT>(e => { e.ToTable("JOBREPSTAT"); e.HasKey(x => x.JRS_PK); e.HasOne<JOBREPPOS>().WithMany().HasForeignKey(x => x.JRS_JobRepPos_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<JOBVAR>(e => { e.ToTable("JOBVAR"); e.HasKey(x => x.JV_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.JV_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<LOCATION>(e => { e.ToTable("LOCATION"); e.HasKey(x => x.LOC_PK); });
        modelBuilder.Entity<NODATTR>(e => { e.ToTable("NODATTR"); e.HasKey(x => x.ATTR_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.ATTR_Node_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODBLDG>(e => { e.ToTable("NODBLDG"); e.HasKey(x => x.NOB_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.NOB_Node_FK).OnDelete(DeleteBehavior.NoAction); });
        // NODE carries two foreign keys, one to PROJECT and one to TECHASST. It is itself the
        // principal for NODATTR, NODBLDG, NODENTRY, NODHIST, NODINSP, NODPART and NODSOC. SECTION
        // below follows the same pattern, with SECATTR, SECHIST, SECINSP and SECSOC.
        modelBuilder.Entity<NODE>(e => { e.ToTable("NODE"); e.HasKey(x => x.OBJ_PK); e.HasOne<PROJECT>().WithMany().HasForeignKey(x => x.OBJ_Project_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<TECHASST>().WithMany().HasForeignKey(x => x.OBJ_TechAsst_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODENTRY>(e => { e.ToTable("NODENTRY"); e.HasKey(x => x.NOE_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.NOE_Node_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODE_MD>(e => { e.ToTable("NODE_MD"); e.HasKey(x => x.MD_PK); });
        modelBuilder.Entity<NODHIST>(e => { e.ToTable("NODHIST"); e.HasKey(x => x.H_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.H_Node_FK).OnDelete(DeleteBehavior.NoAction); });
        // NODINSP depends on both NODE and JOB, and each relationship gets its own HasOne call
        // within the same Entity block.
        modelBuilder.Entity<NODINSP>(e => { e.ToTable("NODINSP"); e.HasKey(x => x.INS_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.INS_Node_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.INS_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODINSP_MD>(e => { e.ToTable("NODINSP_MD"); e.HasKey(x => x.MD_PK); });
        modelBuilder.Entity<NODMES>(e => { e.ToTable("NODMES"); e.HasKey(x => x.MES_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.MES_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODMP>(e => { e.ToTable("NODMP"); e.HasKey(x => x.MP_PK); });
        modelBuilder.Entity<NODOBS>(e => { e.ToTable("NODOBS"); e.HasKey(x => x.OBS_PK); });
        modelBuilder.Entity<NODOBSMM>(e => { e.ToTable("NODOBSMM"); e.HasKey(x => x.OMM_PK); });
        modelBuilder.Entity<NODOBSMM_MD>(e => { e.ToTable("NODOBSMM_MD"); e.HasKey(x => x.MD_PK); });
        modelBuilder.Entity<NODOBS_MD>(e => { e.ToTable("NODOBS_MD"); e.HasKey(x => x.MD_PK); });
        modelBuilder.Entity<NODPART>(e => { e.ToTable("NODPART"); e.HasKey(x => x.NOP_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.NOP_Node_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODPX>(e => { e.ToTable("NODPX"); e.HasKey(x => x.OPX_PK); });
        modelBuilder.Entity<NODREP>(e => { e.ToTable("NODREP"); e.HasKey(x => x.REP_PK); });
        modelBuilder.Entity<NODSOC>(e => { e.ToTable("NODSOC"); e.HasKey(x => x.SOC_PK); e.HasOne<NODE>().WithMany().HasForeignKey(x => x.SOC_Node_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<NODSTAT>(e => { e.ToTable("NODSTAT"); e.HasKey(x => x.STA_PK); });
        modelBuilder.Entity<POINT>(e => { e.ToTable("POINT"); e.HasKey(x => x.POINT_PK); });
        modelBuilder.Entity<PROJECT>(e => { e.ToTable("PROJECT"); e.HasKey(x => x.PRJ_PK); });
        modelBuilder.Entity<PROJECTPX>(e => { e.ToTable("PROJECTPX"); e.HasKey(x => x.PPX_PK); e.HasOne<PROJECT>().WithMany().HasForeignKey(x => x.PPX_Project_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<PROJHIST>(e => { e.ToTable("PROJHIST"); e.HasKey(x => x.H_PK); e.HasOne<PROJECT>().WithMany().HasForeignKey(x => x.H_Project_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SECATTR>(e => { e.ToTable("SECATTR"); e.HasKey(x => x.ATTR_PK); e.HasOne<SECTION>().WithMany().HasForeignKey(x => x.ATTR_Section_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SECHIST>(e => { e.ToTable("SECHIST"); e.HasKey(x => x.H_PK); e.HasOne<SECTION>().WithMany().HasForeignKey(x => x.H_Section_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SECINSP>(e => { e.ToTable("SECINSP"); e.HasKey(x => x.INS_PK); e.HasOne<SECTION>().WithMany().HasForeignKey(x => x.INS_Section_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.INS_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        // The _MD tables, such as SECINSP_MD, get a key but no foreign key. MD_Object_FK is a
        // required Guid whose middle part, Object, names no entity here, so nothing in the model
        // ties an _MD row to another table.
        modelBuilder.Entity<SECINSP_MD>(e => { e.ToTable("SECINSP_MD"); e.HasKey(x => x.MD_PK); });
        // SECMES links only MES_Job_FK, which is a Guid?, so this relationship is optional.
        // MES_Inspection_FK and MES_Socket_FK stay plain columns, because Inspection and Socket
        // name no entity here.
        modelBuilder.Entity<SECMES>(e => { e.ToTable("SECMES"); e.HasKey(x => x.MES_PK); e.HasOne<JOB>().WithMany().HasForeignKey(x => x.MES_Job_FK).OnDelete(DeleteBehavior.NoAction); });
        // SECMP, SECOBSMM and SECSTAT keep required _FK columns (MP_Measurement_FK,
        // OMM_Observation_FK and STA_Inspection_FK) with no configured relationship. Lacking
        // navigations, EF Core sees them as ordinary Guid properties.
        modelBuilder.Entity<SECMP>(e => { e.ToTable("SECMP"); e.HasKey(x => x.MP_PK); });
        modelBuilder.Entity<SECOBS>(e => { e.ToTable("SECOBS"); e.HasKey(x => x.OBS_PK); });
        modelBuilder.Entity<SECOBSMM>(e => { e.ToTable("SECOBSMM"); e.HasKey(x => x.OMM_PK); });
        modelBuilder.Entity<SECOBSMM_MD>(e => { e.ToTable("SECOBSMM_MD"); e.HasKey(x => x.MD_PK); });
        modelBuilder.Entity<SECOBS_MD>(e => { e.ToTable("SECOBS_MD"); e.HasKey(x => x.MD_PK); });
        // SECPX gets a key only. OPX_Record_REF is required, but as a _REF column it is not
        // linked.
        modelBuilder.Entity<SECPX>(e => { e.ToTable("SECPX"); e.HasKey(x => x.OPX_PK); });
        modelBuilder.Entity<SECREP>(e => { e.ToTable("SECREP"); e.HasKey(x => x.REP_PK); });
        modelBuilder.Entity<SECSOC>(e => { e.ToTable("SECSOC"); e.HasKey(x => x.SOC_PK); e.HasOne<SECTION>().WithMany().HasForeignKey(x => x.SOC_Section_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SECSTAT>(e => { e.ToTable("SECSTAT"); e.HasKey(x => x.STA_PK); });
        modelBuilder.Entity<SECTION>(e => { e.ToTable("SECTION"); e.HasKey(x => x.OBJ_PK); e.HasOne<PROJECT>().WithMany().HasForeignKey(x => x.OBJ_Project_FK).OnDelete(DeleteBehavior.NoAction); e.HasOne<TECHASST>().WithMany().HasForeignKey(x => x.OBJ_TechAsst_FK).OnDelete(DeleteBehavior.NoAction); });
        modelBuilder.Entity<SECTION_MD>(e => { e.ToTable("SECTION_MD"); e.HasKey(x => x.MD_PK); });
        // TAPX_TechAsst_FK is a non-nullable Guid, which makes this a required relationship to
        // TECHASST, while TAPX_Participant_REF stays unlinked.
        modelBuilder.Entity<TAPX>(e => { e.ToTable("TAPX"); e.HasKey(x => x.TAPX_PK); e.HasOne<TECHASST>().WithMany().HasForeignKey(x => x.TAPX_TechAsst_FK).OnDelete(DeleteBehavior.NoAction); });
        // TECHASST is the principal for NODE, SECTION and TAPX above. Relationships are configured
        // from the dependent side and the model is resolved as a whole, so the order of these
        // Entity calls does not matter.
        modelBuilder.Entity<TECHASST>(e => { e.ToTable("TECHASST"); e.HasKey(x => x.TEA_PK); });
        // The USR tables get keys only. Their _FK columns, such as CLASS_Template_FK,
        // COL_Template_FK and COND_Extension_FK, are not linked, because their middle parts name
        // no entity in this context.
        modelBuilder.Entity<USRCLASS>(e => { e.ToTable("USRCLASS"); e.HasKey(x => x.CLASS_PK); });
        modelBuilder.Entity<USRCOL>(e => { e.ToTable("USRCOL"); e.HasKey(x => x.COL_PK); });
        modelBuilder.Entity<USRCOLCOND>(e => { e.ToTable("USRCOLCOND"); e.HasKey(x => x.COND_PK); });
        modelBuilder.Entity<USRCOLEXT>(e => { e.ToTable("USRCOLEXT"); e.HasKey(x => x.EXT_PK); });
        modelBuilder.Entity<USRLIST>(e => { e.ToTable("USRLIST"); e.HasKey(x => x.LIST_PK); });
        modelBuilder.Entity<USRLOG>(e => { e.ToTable("USRLOG"); e.HasKey(x => x.L_PK); });
        modelBuilder.Entity<USRSYMBOL>(e => { e.ToTable("USRSYMBOL"); e.HasKey(x => x.SYM_PK); });
        modelBuilder.Entity<USRTPL>(e => { e.ToTable("USRTPL"); e.HasKey(x => x.TPL_PK); });
        modelBuilder.Entity<USRTRASH>(e => { e.ToTable("USRTRASH"); e.HasKey(x => x.T_PK); });
        modelBuilder.Entity<USRVAR>(e => { e.ToTable("USRVAR"); e.HasKey(x => x.VAR_PK); });
        modelBuilder.Entity<USRVER>(e => { e.ToTable("USRVER"); e.HasKey(x => x.VER_PK); });
        // Legacy decimals hold measurements; strings get the provider's text type.
        modelBuilder.UpdateColumnType<decimal>("decimal(18, 6)");
        // This is called last, after every Entity mapping and the decimal pass, so all entity
        // types are in the model when it runs. It uses the provider passed in rather than the
        // field, because this method is static.
        modelBuilder.ConfigureMaxStringColumns(dbTypeProvider);
    }
}
