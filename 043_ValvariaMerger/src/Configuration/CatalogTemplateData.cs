/*
 * Plain settable holder of six Guids, a template id and a catalog id each for section, lateral and
 * node; MergerConfiguration.TargetCatalogAndTemplate holds one.
 */
using System;

namespace Valvaria.Merger.Configuration;

public class CatalogTemplateData
{
    public Guid SectionTemplateId { get; set; }
    
    public Guid SectionCatalogId { get; set; }
    
    public Guid LateralTemplateId { get; set; }
    
    public Guid LateralCatalogId { get; set; }
    
    public Guid NodeTemplateId { get; set; }
    
    public Guid NodeCatalogId { get; set; }
}
