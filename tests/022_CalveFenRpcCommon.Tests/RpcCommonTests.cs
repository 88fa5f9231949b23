/*
 * Exercises the protobuf-net setup that maps numbered fields onto named members of a type, and the
 * published RPC server URL that only the server which set it may clear. Both act on process-wide
 * state, RuntimeTypeModel.Default and the state file, so each test uses its own type or its own
 * data folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CalveFen.Rpc.Common;
using ProtoBuf.Meta;
using Xunit;

namespace CalveFen.Rpc.Common.Tests;

public class RpcCommonTests
{
	public class Reading
	{
		public string Name { get; set; }
		public double Value { get; set; }
		public string Note { get; set; }
	}

	public class Sample
	{
		public int A { get; set; }
		public int B { get; set; }
	}

	[Fact]
	public void ConfiguredTypeRoundTripsOnlyTheMappedMembers()
	{
		// Keys are field numbers and values member names; the order of the entries does not
		// matter, and Note is left unmapped.
		ProtobufNetConfig.ConfigureDataContractTypes(new Dictionary<Type, Dictionary<int, string>>
		{
			[typeof(Reading)] = new Dictionary<int, string> { [2] = "Value", [1] = "Name" },
		});

		// DeepClone serializes and reads back through the default model, so an unmapped member
		// comes back at its default.
		var copy = RuntimeTypeModel.Default.DeepClone(new Reading { Name = "pressure", Value = 1.5, Note = "local" });

		Assert.Equal("pressure", copy.Name);
		Assert.Equal(1.5, copy.Value);
		Assert.Null(copy.Note);
	}

	[Fact]
	public void OnlyTheFirstMappingOfATypeApplies()
	{
		ProtobufNetConfig.ConfigureDataContractType<Sample>(new Dictionary<int, string> { [1] = "A" });
		// The second mapping, which adds B, is ignored, so B is not carried and reads 0.
		ProtobufNetConfig.ConfigureDataContractType<Sample>(new Dictionary<int, string> { [1] = "A", [2] = "B" });

		var copy = RuntimeTypeModel.Default.DeepClone(new Sample { A = 3, B = 4 });

		Assert.Equal(3, copy.A);
		Assert.Equal(0, copy.B);
	}

	[Fact]
	public void ServerStatePublishedIsReadBackAndClearedOnlyByItsOwner()
	{
		// Off Windows the URL lives in a state file under the local application data folder.
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "rpcstate-" + Guid.NewGuid().ToString("N")));
		const string url = "http://127.0.0.1:5123";

		RpcServerState.NotifyServerStarted(url);
		Assert.True(RpcServerState.IsServerRunning(out string published));
		Assert.Equal(url, published);

		// Stopping with a different URL leaves the published state in place.
		RpcServerState.NotifyServerStopped("http://127.0.0.1:9999");
		Assert.True(RpcServerState.IsServerRunning(out _));

		RpcServerState.NotifyServerStopped(url);
		// Once cleared, the out value is the empty string rather than null.
		Assert.False(RpcServerState.IsServerRunning(out string cleared));
		Assert.Equal(string.Empty, cleared);
	}
}
