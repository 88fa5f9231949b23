/*
 * Checks the Hansen model types. It covers splitting a full street name into house number, street
 * and suffix and joining it back, lookup of code tables by name, and how Clone handles a section's
 * own columns compared with the objects it shares.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities;
using Xunit;

namespace TORLATIX.ValvaRia.DataExchange.Models.Tests;

public class HansenModelTests
{
	/// <summary>
	/// In row one the outer spaces are trimmed, 12 becomes the house number and Avenue is cut to
	/// Ave with suffix length 3; with length 2, street becomes ST. A trailing number, as in Main
	/// 12, moves to the front. Main Road, which has no number, keeps Road in the street.
	/// </summary>
	[Theory]
	[InlineData(" 12 Old Mill Avenue ", 3, "12", "Old Mill", "Ave", "12 Old Mill Ave")]
	[InlineData("12 Old Mill street", 2, "12", "Old Mill", "ST", "12 Old Mill ST")]
	[InlineData("7 High Rd", null, "7", "High", "Rd", "7 High Rd")]
	[InlineData("Main 12", 3, "12", "Main", null, "12 Main")]
	[InlineData("Main Road", 3, null, "Main Road", null, "Main Road")]
	[InlineData(null, 3, null, null, null, null)]
	public void StreetNameSplitsIntoPartsAndJoinsBack(string? full, int? suffixLength, string? house, string? street, string? suffix, string? joined)
	{
		// HouseNumber starts as old, so each row shows it is overwritten, or set to null when no
		// number is found. City lies outside the split and must survive it.
		var address = new HansenAddressInfo { HouseNumber = "old", City = "Springfield" };

		address.SetFromFullStreetName(full, suffixLength);

		Assert.Equal(house, address.HouseNumber);
		Assert.Equal(street, address.Street);
		Assert.Equal(suffix, address.SuffixOrStreetType);
		Assert.Equal(joined, address.GetFullStreetName());
		Assert.Equal("Springfield", address.City);
	}

	[Fact]
	public void CodeTablesAreFoundByUpperCaseName()
	{
		var model = new HansenStandardModel();
		model.CodeTables["MATERIAL"] = new List<CodeLookup> { new MATERIAL { Code = "VC", Description = "Vitrified clay" } };

		// GetList finds MATERIAL when asked for material, yet HasList with the same name returns
		// false, so the two lookups treat case differently.
		Assert.Equal("VC", Assert.Single(model.CodeTables.GetList("material")).Code);
		Assert.False(model.CodeTables.HasList("material"));
		Assert.Empty(model.CodeTables.GetList("SHAPE"));
		// An unknown or null name gives an empty list, not an exception.
		Assert.Empty(model.CodeTables.GetList(null!));
		Assert.Single(model.CodeTables);
	}

	[Fact]
	public void SectionCloneCopiesColumnsAndSharesNodeAndAddressObjects()
	{
		var section = new NewSectionExtendedHansen { INSPNO = "I-1", __Street = "Main", __Dnid = "MH1" };

		// Clone copies INSPNO, so changing the clone leaves the original at I-1. __Street is held
		// by an object both sections share, so its change shows in the original too.
		var clone = (NewSectionExtendedHansen)section.Clone();
		clone.INSPNO = "I-2";
		clone.__Street = "High";

		Assert.Equal("I-1", section.INSPNO);
		Assert.Equal("MH1", clone.__Dnid);
		Assert.Equal("High", section.__Street);
		Assert.Same(section.DownstreamNode, clone.DownstreamNode);
	}
}
