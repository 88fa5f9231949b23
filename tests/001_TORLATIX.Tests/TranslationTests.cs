/*
 * Checks that Translation.Txt and TranslationService.Msg give the same result: the default text
 * with its placeholders filled, extra arguments ignored, and a malformed placeholder left as it
 * is.
 */
using TORLATIX.Core;
using Xunit;

namespace TORLATIX.Tests;

public class TranslationTests
{
	[Theory]
	[InlineData("Import file '{0}'", new object[] { "a.mp4" }, "Import file 'a.mp4'")]
	[InlineData("Company Id is required", new object[] { 7, "de-DE" }, "Company Id is required")]
	[InlineData("Broken {0", new object[] { 1 }, "Broken {0")]
	public void ReturnsTheDefaultTextFormattedWithItsArguments(string defaultText, object[] args, string expected)
	{
		Assert.Equal(expected, Translation.Txt("Cls", "el", defaultText, args));
		Assert.Equal(expected, new TranslationService().Msg("Cls", "el", defaultText, args));
	}
}
