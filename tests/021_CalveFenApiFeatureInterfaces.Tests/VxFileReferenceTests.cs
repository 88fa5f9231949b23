/*
 * For each known app-data folder, one theory case checks that CreateAppDataFileRef gives an
 * AppData root, that folder's relative path and the file name unchanged.
 */
using System.IO;
using CalveFen.Api.FeatureInterfaces.Types;
using Xunit;

namespace CalveFen.Api.FeatureInterfaces.Tests;

public class VxFileReferenceTests
{
	[Theory]
	[InlineData(KnownAppDataPath.ValvaRiaVXConfigReporting, "ValvaRiaVX/Config/Reporting")]
	[InlineData(KnownAppDataPath.ValvaRiaVXConfigRibbon, "ValvaRiaVX/Config/Ribbon")]
	[InlineData(KnownAppDataPath.ValvaRiaVXConfigTransfer, "ValvaRiaVX/Config/Transfer")]
	[InlineData(KnownAppDataPath.ValvaRiaVXReporting, "ValvaRiaVX/Reporting")]
	public void AppDataReferenceStartsWithTheWellKnownFolder(KnownAppDataPath folder, string expected)
	{
		var reference = VxFileReference.CreateAppDataFileRef(folder, "a.xml");

		Assert.Equal(RootFolderType.AppData, reference.RootFolder);
		// The expected paths are written with '/' and converted, so the case holds on both Windows
		// and Unix separators.
		Assert.Equal(expected.Replace('/', Path.DirectorySeparatorChar), reference.RelativePath);
		Assert.Equal("a.xml", reference.FileName);
	}
}
