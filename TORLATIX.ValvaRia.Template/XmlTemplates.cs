using System.Linq;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>The templates of the default template catalog folder as list entries.</summary>
    public static class XmlTemplates
    {
        public static SYSTPL[] GetAllSYSTPL() =>
            TemplateCatalogProvider.Instance.TemplateFiles
                .Select(t => new SYSTPL { TPL_PK = t.TemplateId, TPL_Key = t.TemplateKey })
                .ToArray();

        /// <summary>The template with the id from the default template catalog; null when there is none.</summary>
        public static WCTemplate GetWCTemplate(System.Guid templateId) => TemplateCatalogProvider.GetWCTemplate(templateId);
    }
}
