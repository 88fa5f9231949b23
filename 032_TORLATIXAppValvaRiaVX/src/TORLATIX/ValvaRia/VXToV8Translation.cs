using ValvaRia.Interfaces;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Hands the texts asked through the module interface to the program's translation
	/// (TORLATIX.Core.Translation and its current language).
	/// </summary>
	public static class VXToV8Translation
	{
		public static ITranslation IFaceV8Translation { get; } = new TORLATIX.Core.TranslationService();
	}
}
