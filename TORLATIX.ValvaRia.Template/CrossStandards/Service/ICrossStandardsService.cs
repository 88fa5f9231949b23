namespace TORLATIX.ValvaRia.Template.CrossStandards.Service
{
    public interface ICrossStandardsService
    {
        /// <summary>
        /// How the source's templates and catalogs relate to the target's.
        /// </summary>
        StandardRelation GetCrossStandardRelation(CatalogTemplateInfo target, CatalogTemplateInfo source);
    }
}
