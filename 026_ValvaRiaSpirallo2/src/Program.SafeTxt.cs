namespace ValvaRia.Spirallo2;

using ValvaRia.Interfaces;

internal static partial class Program
{
    /// <summary>
    /// The text of a translation key for views that may run without a translation (designer
    /// constructors): the translated text, or the key itself when no translation is there.
    /// </summary>
    internal static string SafeTxt(string className, ITranslation? translation, string key)
    {
        return translation?.Txt(className, key, key) ?? key;
    }
}
