using System;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Data.Model.Project.MasterData;
using Xunit;

namespace CalveFen.Data.Model.Tests;

public class DataModelTests
{
	[Fact]
	public void PropertiesAndNamedValuesShareOneStoreAndDefaultsAreDropped()
	{
		var measurement = new SectionMeasurement { Name = "M1", Type = PipelineMeasurementType.Inclination };
		// SetValue with a property's name writes the same store the property reads.
		measurement.SetValue("File", "m1.dat");
		measurement.SetValue("Custom", 5);

		Assert.Equal("m1.dat", measurement.File);
		Assert.Equal("M1", measurement.GetValue<string>("Name"));
		Assert.Equal(5, measurement.GetValue<int>("Custom"));
		Assert.Null(measurement.InspectionId);

		// Setting a value back to its default (Unknown, 0) removes the key instead of storing it.
		measurement.Type = PipelineMeasurementType.Unknown;
		measurement.SetValue("Custom", 0);
		Assert.False(measurement.GetAllValues().ContainsKey("Type"));
		Assert.False(measurement.GetAllValues().ContainsKey("Custom"));

		// SetAllValues replaces the whole store, so File, absent from the list, becomes null.
		measurement.SetAllValues(new[] { new System.Collections.Generic.KeyValuePair<string, object>("Name", "M2") });
		Assert.Equal("M2", measurement.Name);
		Assert.Null(measurement.File);
	}

	[Fact]
	public void LegacyEntityIsHandedOutOnceAssigned()
	{
		var section = new Section { Name = "S1" };
		// Null until a legacy entity is assigned.
		Assert.Null(section.GetLegacyEntity());

		var legacy = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Key = "S1" };
		section.LegacyEntity = legacy;
		Assert.Same(legacy, section.GetLegacyEntity());
		Assert.Equal("S1", section.GetLegacyEntity().GetValue<string>("OBJ_Key"));
	}

	[Theory]
	[InlineData("INC", true, PipelineMeasurementType.Inclination)]
	[InlineData("TOF", true, PipelineMeasurementType.SpiralloToF)]
	[InlineData("SPIR", true, PipelineMeasurementType.Spirallo)]
	[InlineData("spir", false, PipelineMeasurementType.Unknown)]
	[InlineData(null, false, PipelineMeasurementType.Unknown)]
	public void MapFromLegacyTypeKeepsTheCodeAndMapsKnownOnes(string? code, bool known, PipelineMeasurementType expected)
	{
		// Type starts as Inclination, so an unmatched code visibly resets it to Unknown. Codes
		// match case-sensitively, and TypeCode keeps the raw code, null included.
		var measurement = new SectionMeasurement { Type = PipelineMeasurementType.Inclination };

		Assert.Equal(known, measurement.MapFromLegacyType(code));
		Assert.Equal(expected, measurement.Type);
		Assert.Equal(code, measurement.TypeCode);
	}
}
