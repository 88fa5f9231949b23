namespace Valvaria.Merger.ProjectValidators;

/// <summary>
/// The default templates and catalogs of a job (its JOB_Def*_REF columns).
/// </summary>
public class TemplateInfo
{
    public Guid? JOB_DefSectionTpl_REF { get; set; }
    public Guid? JOB_DefSectionCat_REF { get; set; }
    public Guid? JOB_DefLateralTpl_REF { get; set; }
    public Guid? JOB_DefLateralCat_REF { get; set; }
    public Guid? JOB_DefNodeTpl_REF { get; set; }
    public Guid? JOB_DefNodeCat_REF { get; set; }
}
