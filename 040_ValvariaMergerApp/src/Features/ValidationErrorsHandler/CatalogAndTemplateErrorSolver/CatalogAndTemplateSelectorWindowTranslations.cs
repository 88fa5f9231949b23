/*
 * Holds the texts for the template-selection dialog: its title, the prompt, the select and cancel
 * button texts, and one caption each for section, lateral and node template and catalog, plus the
 * use count. The caption names match the text and Count properties of TemplateSelectorItem. Every
 * field is a static readonly string fetched once through Translation.Txt, using the CLASS_NAME
 * constant and a key equal to the field name, with English text last.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    public static class CatalogAndTemplateSelectorWindowTranslations
    {
        const string CLASS_NAME = "Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver.CatalogAndTemplateSelectorWindowTranslations";

        public static readonly string WindowTitle = Translation.Txt(CLASS_NAME, "WindowTitle",
            "Multiple templates found" );
        public static readonly string LabelChoseTemplate = Translation.Txt(CLASS_NAME, "LabelChoseTemplate",
            "Please select template for project");
        public static readonly string CaptionSectionTemplate = Translation.Txt(CLASS_NAME,"CaptionSectionTemplate",
            "Section Template:" );
        public static readonly string CaptionSectionCatalog = Translation.Txt( CLASS_NAME, "CaptionSectionCatalog",
            "Section Catalog:");
        public static readonly string CaptionLateralTemplate = Translation.Txt( CLASS_NAME, "CaptionLateralTemplate",
            "Lateral Template:" );
        public static readonly string CaptionLateralCatalog = Translation.Txt( CLASS_NAME, "CaptionLateralCatalog",
            "Lateral Catalog:");
        public static readonly string CaptionNodeTemplate = Translation.Txt( CLASS_NAME, "CaptionNodeTemplate",
            "Node Template:" );
        public static readonly string CaptionNodeCatalog = Translation.Txt( CLASS_NAME, "CaptionNodeCatalog",
            "Node Catalog:");
        public static readonly string CaptionCount = Translation.Txt( CLASS_NAME, "CaptionCount",
            "Use count:" );
        public static readonly string BtnSelectText = Translation.Txt( CLASS_NAME, "BtnSelectText",
            "Select" );
        public static readonly string BtnCancelText = Translation.Txt( CLASS_NAME, "BtnCancelText",
            "Cancel" );
    }
}
