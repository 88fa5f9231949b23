using System.Collections.Generic;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    /// <summary>
    /// The template and catalog sets found in the projects, most used first; the window sets
    /// SelectedTemplate when the user confirms.
    /// </summary>
    internal class CatalogAndTemplateSelectorViewModel
    {
        public CatalogAndTemplateSelectorViewModel(IEnumerable<TemplateSelectorItem> items)
        {
            Items = items.OrderByDescending(i => i.Count).ToList();
        }

        public IReadOnlyList<TemplateSelectorItem> Items { get; }

        public TemplateSelectorItem SelectedTemplate { get; set; }
    }
}
