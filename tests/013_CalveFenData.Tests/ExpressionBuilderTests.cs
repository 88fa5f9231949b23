/*
 * Checks the expression helpers behind data queries. DataPredicateBuilder turns property names,
 * operators and loosely typed values into a predicate, and PredicateExpressionVisitor reads a
 * predicate back into name and value parts. The projection builder selects named properties into a
 * generated type, and AnonymousTypeFactory emits and reuses such types. Predicates run with LINQ
 * to Objects over a small fixed array, so results can be read off by name.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using CalveFen.Data.LinqExpressionHelpers;
using CalveFen.Data.LinqExpressionHelpers.Visitors;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Project.MasterData;
using CalveFen.Data.PredicateBuilder;
using Xunit;

namespace CalveFen.Data.Tests;

public class ExpressionBuilderTests
{
	/// <summary>
	/// Only M1 and M2 carry this inspection id; M3 has none.
	/// </summary>
	private static readonly Guid InspectionA = Guid.NewGuid();

	private static readonly SectionMeasurement[] Measurements =
	{
		new() { Name = "M1", InspectionId = InspectionA, Type = PipelineMeasurementType.Inclination },
		new() { Name = "M2", InspectionId = InspectionA, Type = PipelineMeasurementType.Spirallo },
		new() { Name = "M3", Type = PipelineMeasurementType.Spirallo },
	};

	/// <summary>
	/// With OR (linkAnd false), M1 matches the id while M2 and M3 match Spirallo, so all three are
	/// returned. With AND, only M2 has both the id and Spirallo.
	/// </summary>
	[Theory]
	[InlineData(false, "M1,M2,M3")]
	[InlineData(true, "M2")]
	public void PredicateBuilderJoinsConditionsOverModelProperties(bool linkAnd, string expected)
	{
		// lower-case names are corrected to the model's casing; the Guid arrives as text
		var predicate = new DataPredicateBuilder<SectionMeasurement>(linkAnd)
			.WithCondition("inspectionid", ExpressionType.Equal, InspectionA.ToString())
			.WithCondition("Type", ExpressionType.Equal, PipelineMeasurementType.Spirallo)
			.Build();

		var names = Measurements.AsQueryable().Where(predicate).Select(m => m.Name);
		Assert.Equal(expected, string.Join(",", names));
	}

	[Fact]
	public void PredicateBuilderRejectsMissingConditionsUnknownNamesAndOrderingOnText()
	{
		// Building with no condition, or with a name the type lacks, throws
		// InvalidOperationException. An ordering operator on a string property throws
		// ArgumentException instead.
		Assert.Throws<InvalidOperationException>(() => new DataPredicateBuilder<Section>().Build());
		Assert.Throws<InvalidOperationException>(() =>
			new DataPredicateBuilder<Section>().WithCondition("NoSuch", ExpressionType.Equal, 1).Build());
		Assert.Throws<ArgumentException>(() =>
			new DataPredicateBuilder<Section>().WithCondition("Name", ExpressionType.GreaterThan, "A").Build());
	}

	/// <summary>
	/// Each value is text that the property's type cannot parse: M1 is not a Guid and yesterday is
	/// not a date.
	/// </summary>
	[Theory]
	[InlineData("InspectionId", "M1")]
	[InlineData("Date", "yesterday")]
	public void PredicateBuilderRejectsAValueThePropertyTypeCannotRead(string propertyName, string value)
	{
		Assert.Throws<ArgumentException>(() =>
			new DataPredicateBuilder<SectionMeasurement>().WithCondition(propertyName, ExpressionType.Equal, value).Build());
	}

	[Fact]
	public void PredicateVisitorReadsACapturedVariableOnTheLeftAsTheValue()
	{
		string name = "M2";
		// The captured variable sits on the left of ==, so the visitor has to read it through the
		// closure to get M2 and set IsValueLeft.
		Expression<Func<SectionMeasurement, bool>> predicate = m => name == m.Name;

		var parsed = Assert.Single(PredicateExpressionVisitor.Evaluate(predicate).Predicates);

		Assert.Equal("Name", parsed.PropertyName);
		Assert.Equal("M2", parsed.Value);
		Assert.True(parsed.IsValueLeft);
	}

	[Fact]
	public void ProjectionBuilderSelectsTheNamedPropertiesIntoAnEmittedType()
	{
		var builder = WCv2DataSet<SectionMeasurement>.CreateProjectionBuilder()
			.WithProperty(m => m.Name)
			.WithProperties("type", "NAME", " ");

		var select = builder.Build();

		Assert.Equal(new[] { "Name", "Type" }, builder.PropertyNames);
		var row = select.Compile()(Measurements[1]);
		// The emitted type exposes fields, not properties, so they are read here through GetField.
		Assert.Equal("M2", row.GetType().GetField("Name")!.GetValue(row));
		Assert.Equal(PipelineMeasurementType.Spirallo, row.GetType().GetField("Type")!.GetValue(row));
		Assert.Throws<InvalidOperationException>(() => WCv2DataSet<Section>.CreateProjectionBuilder().WithProperty("Nope").Build());
	}

	[Fact]
	public void AnonymousTypeFactoryEmitsObjectPropertiesAndReusesTypes()
	{
		// Every emitted property is typed object, whatever value is stored in it.
		var type = AnonymousTypeFactory.CreateType(new[] { "Key", "Length" });
		var item = Activator.CreateInstance(type)!;
		type.GetProperty("Length")!.SetValue(item, 12.5m);

		Assert.Equal(typeof(object), type.GetProperty("Key")!.PropertyType);
		Assert.Equal(12.5m, type.GetProperty("Length")!.GetValue(item));
		// Types are reused by their ordered list of names: the same list gives the same Type,
		// while a reordered list gives a new one.
		Assert.Same(type, AnonymousTypeFactory.CreateType(new[] { "Key", "Length" }));
		Assert.NotSame(type, AnonymousTypeFactory.CreateType(new[] { "Length", "Key" }));
	}
}
