/*
 * Checks that protobuf-net, set up from the type-to-member-number maps that ProtobufConfig builds,
 * carries API responses and repository requests through a serialise-and-read-back cycle, and that
 * those numbers follow a fixed rule for each kind of type. Each round-trip test first registers
 * the maps on RuntimeTypeModel.Default, which is shared by the whole process. It then fills an
 * object, deep-clones it and compares the fields. The numbering test only reads the map dictionary
 * and configures nothing.
 */
using System.Collections.Generic;
using System.Linq;
using CalveFen.Api.FeatureInterfaces;
using CalveFen.Api.FeatureInterfaces.Project;
using CalveFen.Api.FeatureInterfaces.Project.Model;
using CalveFen.Data.Model.Global;
using CalveFen.Rpc.Common;
using ProtoBuf.Meta;
using TORLATIX.ValvaRia.DataExchange.Models;
using Xunit;
using HansenOperator = TORLATIX.ValvaRia.DataExchange.Models.Hansen.Entities.Operator;

namespace CalveFen.Api.FeatureInterfaces.Tests;

public class ProtobufConfigTests
{
	[Fact]
	public void ContractMappedAsTheServerDoesRoundTripsThroughProtobuf()
	{
		// This must run before DeepClone so that the default model numbers the members of these
		// contract types.
		ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());
		var response = new ProjectGetListResponse();
		// ApiCall is written to directly, so the response constructor must already have created
		// it.
		response.ApiCall.IsSuccess = true;
		response.ApiCall.Message = "ok";
		response.ApiCall.RequestId = 7;
		response.ProjectItems.Add(new ProjectItem { ProjectName = "P1", RootPath = "/projects/p1" });

		// DeepClone writes the object as protobuf and reads it into a new instance, so a member
		// the model does not serialise comes back with its default value.
		var copy = RuntimeTypeModel.Default.DeepClone(response);

		Assert.True(copy.ApiCall.IsSuccess);
		Assert.Equal("ok", copy.ApiCall.Message);
		Assert.Equal(7, copy.ApiCall.RequestId);
		// Assert.Single checks that exactly one item survived and returns it for the name check.
		Assert.Equal("P1", Assert.Single(copy.ProjectItems).ProjectName);
		Assert.Equal("/projects/p1", copy.ProjectItems[0].RootPath);
	}

	[Fact]
	public void UpdateMeasurementRequestCarriesMeasurementAndConnection()
	{
		ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());
		var request = new CalveFen.Api.FeatureInterfaces.Data.Repositories.UpdateMeasurementRequest
		{
			ProjectDbConnectionInfo = new CalveFen.Api.FeatureInterfaces.Types.DataConnectionInfo { Datasource = "db1" },
			Measurement = new CalveFen.Data.Model.Project.MasterData.SectionMeasurement { Name = "M1" }
		};

		var copy = RuntimeTypeModel.Default.DeepClone(request);

		// The null-conditional makes a nested object lost in the round trip fail as a null
		// mismatch instead of throwing.
		Assert.Equal("db1", copy.ProjectDbConnectionInfo?.Datasource);
		Assert.Equal("M1", copy.Measurement?.Name);
	}

	[Fact]
	public void CreateMeasurementRequestCarriesSectionAndGlobalConnection()
	{
		ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());
		// A fresh Guid is used because a Guid.Empty coming back would pass a check against a
		// default value.
		var section = System.Guid.NewGuid();
		var request = new CalveFen.Api.FeatureInterfaces.Data.Repositories.CreateMeasurementRequest
		{
			GlobalMetaDbConnectionInfo = new CalveFen.Api.FeatureInterfaces.Types.DataConnectionInfo { Datasource = "global" },
			SectionId = section
		};

		var copy = RuntimeTypeModel.Default.DeepClone(request);

		Assert.Equal(section, copy.SectionId);
		Assert.Equal("global", copy.GlobalMetaDbConnectionInfo?.Datasource);
	}

	[Fact]
	public void DeleteAndRestoreMeasurementRequestsCarryMeasurementIdAndConnection()
	{
		ProtobufNetConfig.ConfigureDataContractTypes(ProtobufConfig.GetDataContractTypePropertyMappings());
		var measurement = System.Guid.NewGuid();
		var connection = new CalveFen.Api.FeatureInterfaces.Types.DataConnectionInfo { Datasource = "db1" };

		// Both requests share one connection object, but each is cloned on its own.
		var delete = RuntimeTypeModel.Default.DeepClone(new CalveFen.Api.FeatureInterfaces.Data.Repositories.DeleteMeasurementRequest { ProjectDbConnectionInfo = connection, MeasurementId = measurement });
		var restore = RuntimeTypeModel.Default.DeepClone(new CalveFen.Api.FeatureInterfaces.Data.Repositories.RestoreMeasurementRequest { ProjectDbConnectionInfo = connection, MeasurementId = measurement });

		// The tuple compares the id and the data source in a single assertion.
		Assert.Equal((measurement, "db1"), (delete.MeasurementId, delete.ProjectDbConnectionInfo?.Datasource));
		Assert.Equal((measurement, "db1"), (restore.MeasurementId, restore.ProjectDbConnectionInfo?.Datasource));
	}

	[Fact]
	public void NumbersFollowAttributesNamesOrDeclarationByKindOfType()
	{
		// Keyed by type, and each value maps a member number to a member name.
		var mappings = ProtobufConfig.GetDataContractTypePropertyMappings();

		// [ApiDataContract] types: the ApiDataMember order.
		Assert.Equal(new Dictionary<int, string> { [1] = "IsSuccess", [2] = "Message", [3] = "RequestId" }, mappings[typeof(ApiResponse)]);
		// Data model entities: ordinal name order from 1.
		var entity = mappings[typeof(GlobalOperator)];
		// The keys must be exactly 1..Count with no gaps; five members give 1, 2, 3, 4, 5.
		Assert.Equal(Enumerable.Range(1, entity.Count), entity.Keys.OrderBy(k => k));
		// Number n must belong to the n-th name in ordinal (char-code, case-sensitive) sort order.
		Assert.Equal(entity.Values.OrderBy(v => v, System.StringComparer.Ordinal), entity.OrderBy(e => e.Key).Select(e => e.Value));
		// Exchange models: read-write properties in reflection order from 1; attributes get no map.
		Assert.Equal(new[] { "CertNo", "CertType", "Code", "CrewLead", "FirstName", "LastName", "Name" }, mappings[typeof(HansenOperator)].OrderBy(e => e.Key).Select(e => e.Value));
		// Such a type must have no entry at all, not even an empty map.
		Assert.DoesNotContain(typeof(DataExchangeName), mappings.Keys);
	}
}
