using System;
using System.Globalization;

namespace TORLATIX.Core;

/// <summary>
/// Texts of the user interface by class and element. No language files ship with the code base,
/// so each call returns its default text, formatted with its arguments.
/// </summary>
public static class Translation
{
	public static string CurrentLanguage { get; private set; } = "ENG_US";

	public static void ChangeLanguage(string languageAndCountry)
	{
		if (!string.IsNullOrWhiteSpace(languageAndCountry))
			CurrentLanguage = languageAndCountry;
	}

	public static string Txt(string className, string element, string defaultText, params object[] args) => Format(defaultText, args);

	/// <summary>
	/// Text for a web request's user and language, unformatted: the caller fills its placeholders.
	/// </summary>
	public static string Txt(string className, string element, string defaultText, Guid userId, CultureInfo language) => defaultText;

	public static string Tip(string className, string element, string defaultText, params object[] args) => Format(defaultText, args);

	public static string Msg(string className, string element, string defaultText, params object[] args) => Format(defaultText, args);

	/// <summary>
	/// Alternative texts such as file-dialog filters.
	/// </summary>
	public static string Alt(string className, string element, string defaultText, params object[] args) => Format(defaultText, args);

	private static string Format(string text, object[] args)
	{
		if (text == null || args == null || args.Length == 0)
			return text;
		try
		{
			return string.Format(CultureInfo.CurrentCulture, text, args);
		}
		catch (FormatException)
		{
			return text;
		}
	}
}
