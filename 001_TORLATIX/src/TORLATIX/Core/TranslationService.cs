/*
 * Implements ITranslation by forwarding each call to the static Translation, so injected callers
 * get the same formatted default texts.
 */
using ValvaRia.Interfaces;

namespace TORLATIX.Core;

/// <summary>
/// ITranslation for dependency injection, answered by the static Translation.
/// </summary>
public class TranslationService : ITranslation
{
	/// <summary>
	/// A null or empty args array reaches Translation unchanged, and Translation then returns the
	/// default text unformatted.
	/// </summary>
	public string Txt(string className, string element, string defaultText, params object[] args) => Translation.Txt(className, element, defaultText, args);

	public string Tip(string className, string element, string defaultText, params object[] args) => Translation.Tip(className, element, defaultText, args);

	public string Msg(string className, string element, string defaultText, params object[] args) => Translation.Msg(className, element, defaultText, args);
}
