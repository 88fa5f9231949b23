/*
 * Decides from a target and a source template list whether a cross-standard merge is allowed.
 */
using System.Collections.Generic;
using Valvaria.Merger.ProjectValidators;

namespace Valvaria.Merger.ProjectCrossStandard;

public interface ICrossStandardsService
{
    bool IsCrossStandardMergeValid(List<TemplateInfo> targetTemplates, List<TemplateInfo> sourceTemplates);
}
