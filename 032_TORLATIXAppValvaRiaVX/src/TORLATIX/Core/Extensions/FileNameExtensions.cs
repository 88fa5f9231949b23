using System.IO;
using System.Linq;

namespace TORLATIX.Core.Extensions
{
	public static class FileNameExtensions
	{
		/// <summary>The text with each character a file name may not hold replaced by replacement.</summary>
		public static string ReplaceIllegalFileNameCharacters(this string text, char replacement = '_') =>
			new string(text.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? replacement : c).ToArray());
	}
}
