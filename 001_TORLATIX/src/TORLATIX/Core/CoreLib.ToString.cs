namespace TORLATIX.Core;

public static partial class CoreLib
{
	/// <summary>The value's text cut to at most maxLength characters; null stays null.</summary>
	public static string ToString(object value, int maxLength)
	{
		string text = value?.ToString();
		return text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
	}
}
