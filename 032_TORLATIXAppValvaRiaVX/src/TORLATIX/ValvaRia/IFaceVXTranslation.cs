using ValvaRia.Interfaces;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// The translation the program's modules ask for their texts; the start routes it to the
	/// program's own translation.
	/// </summary>
	public static class IFaceVXTranslation
	{
		public static ITranslation Current { get; private set; } = new TORLATIX.Core.TranslationService();

		public static void RouteVXTranslation(ITranslation translation)
		{
			Current = translation ?? throw new System.ArgumentNullException(nameof(translation));
		}

		public static string Txt(string className, string element, string defaultText, params object[] args) => Current.Txt(className, element, defaultText, args);

		public static string Msg(string className, string element, string defaultText, params object[] args) => Current.Msg(className, element, defaultText, args);

		public static string Tip(string className, string element, string defaultText, params object[] args) => Current.Tip(className, element, defaultText, args);
	}
}
