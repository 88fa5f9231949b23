using System.Linq;
using System.Xml;

namespace DataValidator.WCBased
{
    /// <summary>
    /// Rule files carry their translations beside the default text: an attribute
    /// "description.de_CH" or "description.de" holds the text of "description" in that language,
    /// and "text.de" the inner text of the element (for example of fail).
    /// </summary>
    public static class TranslationHelper
    {
        /// <summary>
        /// Replaces the element's texts by those for languageAndCountry, else by those for
        /// language; texts without a translation stay.
        /// </summary>
        public static void ApplyTranslation(XmlElement ele, string languageAndCountry, string language)
        {
            foreach (XmlAttribute attribute in ele.Attributes.Cast<XmlAttribute>().ToList())
            {
                if (attribute.Name.Contains("."))
                {
                    continue;
                }
                string translated = Find(ele, attribute.Name, languageAndCountry, language);
                if (translated != null)
                {
                    attribute.Value = translated;
                }
            }

            string text = Find(ele, "text", languageAndCountry, language);
            if (text != null && ele.ChildNodes.Cast<XmlNode>().All(n => n is XmlText || n is XmlCDataSection))
            {
                ele.InnerText = text;
            }
        }

        private static string Find(XmlElement ele, string name, string languageAndCountry, string language)
        {
            if (!string.IsNullOrEmpty(languageAndCountry) && ele.HasAttribute(name + "." + languageAndCountry))
            {
                return ele.GetAttribute(name + "." + languageAndCountry);
            }
            if (!string.IsNullOrEmpty(language) && ele.HasAttribute(name + "." + language))
            {
                return ele.GetAttribute(name + "." + language);
            }
            return null;
        }
    }
}
