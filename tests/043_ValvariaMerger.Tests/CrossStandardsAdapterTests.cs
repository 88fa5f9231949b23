/*
 * Checks that CrossStandardsAdapter.IsCrossStandardMergeValid treats a null template list like an
 * empty one on either side, using a service stub that reports no relation between any two
 * catalogs.
 */
using TORLATIX.ValvaRia.Template.CrossStandards;
using Valvaria.Merger.ProjectCrossStandard;
using Valvaria.Merger.ProjectValidators;

namespace Valvaria.Merger.Tests;

public class CrossStandardsAdapterTests
{
    private class NoRelation : TORLATIX.ValvaRia.Template.CrossStandards.Service.ICrossStandardsService
    {
        /// <summary>
        /// Every pair of catalogs gets NONE, so the result depends only on how the adapter handles
        /// the lists.
        /// </summary>
        public StandardRelation GetCrossStandardRelation(CatalogTemplateInfo target, CatalogTemplateInfo source) => StandardRelation.NONE;
    }

    /// <summary>
    /// A project without templates may pass null; it is checked like an empty list.
    /// </summary>
    [Fact]
    public void CrossStandardCheck_WithNullTemplatesOnOneSide_AnswersAsForAnEmptyList()
    {
        var adapter = new CrossStandardsAdapter(new NoRelation());
        List<TemplateInfo> templates = [new TemplateInfo { JOB_DefSectionTpl_REF = Guid.NewGuid() }];

        // The null-forgiving operator only silences the nullable warning. Both argument orders
        // must return true.
        Assert.True(adapter.IsCrossStandardMergeValid(null!, templates));
        Assert.True(adapter.IsCrossStandardMergeValid(templates, null!));
    }
}
