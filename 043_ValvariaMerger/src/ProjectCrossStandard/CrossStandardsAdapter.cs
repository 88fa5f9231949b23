/*
 * Answers whether two projects may be merged across standards by mapping each project's
 * TemplateInfo records to CatalogTemplateInfo and asking the library cross-standards service for
 * the relation of every target/source pair; any NONE relation blocks the merge.
 */
using TORLATIX.ValvaRia.Template.CrossStandards.Service;
using TORLATIX.ValvaRia.Template.CrossStandards;
using Valvaria.Merger.ProjectValidators;
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Merger.ProjectCrossStandard
{
    public class CrossStandardsAdapter : ICrossStandardsService
    {
        /// <summary>
        /// May be null when the provider failed to create the service.
        /// </summary>
        private readonly TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService _crossStandardsService;
        public CrossStandardsAdapter(TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService crossStandardsService)
        {
            _crossStandardsService = crossStandardsService;
        }

        /// <summary>
        /// Checks if cross standard merge between target and source projects is allowed
        /// </summary>
        public bool IsCrossStandardMergeValid(List<TemplateInfo> targetTemplates, List<TemplateInfo> sourceTemplates)
        {
            // if there are no templates in both projects no need to check for cs
            if (!(targetTemplates?.Count > 0) && !(sourceTemplates?.Count > 0))
            {
                return true;
            }

            if (_crossStandardsService == null)
            {
                // With templates present but no service, the merge is refused rather than assumed
                // compatible.
                return false;
            }

            // Deferred queries; a null template list is treated as an empty one.
            var mappedTargetTemplateInfos = (targetTemplates ?? Enumerable.Empty<TemplateInfo>()).Select(GetCrossStandardsTemplateInfo);
            var sourceTemplateInfos = (sourceTemplates ?? Enumerable.Empty<TemplateInfo>()).Select(GetCrossStandardsTemplateInfo);

            // Pairs every target with every source, e.g. two targets and three sources give six
            // relation checks, and All stops at the first NONE; if only one side has templates the
            // pair set is empty and the result is true.
            return mappedTargetTemplateInfos.SelectMany(_ => sourceTemplateInfos
                                                            , (target, source) => new { Target = target, Source = source })
                                            .All(pair =>  _crossStandardsService.GetCrossStandardRelation(pair.Target, pair.Source) !=  StandardRelation.NONE);
        }

        /// <summary>
        /// Copies the six default section, lateral and node template and catalog references field
        /// for field.
        /// </summary>
        private CatalogTemplateInfo GetCrossStandardsTemplateInfo(TemplateInfo templateInfo)
        {
            return new CatalogTemplateInfo()
            {
                SectionTemplateId = templateInfo.JOB_DefSectionTpl_REF,
                SectionCatalogId = templateInfo.JOB_DefSectionCat_REF,
                LateralTemplateId = templateInfo.JOB_DefLateralTpl_REF,
                LateralCatalogId = templateInfo.JOB_DefLateralCat_REF,
                NodeTemplateId = templateInfo.JOB_DefNodeTpl_REF,
                NodeCatalogId = templateInfo.JOB_DefNodeCat_REF
            };
        }
    }
}
