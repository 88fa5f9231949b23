using System;
using CalveFen.Api.FeatureInterfaces;

namespace TORLATIX.ValvaRia.Database.RpcImplementation
{
	/// <summary>
	/// The program's calls to the RPC server. Each instance takes a client from the factory the
	/// start registered.
	/// </summary>
	public partial class RpcFeatures
	{
		private static Func<IRpcClient> _defaultClientFactory;

		public static bool HasDefaultRpcClient => _defaultClientFactory != null;

		public static void SetDefaultRpcClient(Func<IRpcClient> factory)
		{
			_defaultClientFactory = factory ?? throw new ArgumentNullException(nameof(factory));
		}

		public RpcFeatures()
			: this((_defaultClientFactory ?? throw new InvalidOperationException("No RPC client was registered at start.")).Invoke())
		{
		}

		public RpcFeatures(IRpcClient client)
		{
			Client = client ?? throw new ArgumentNullException(nameof(client));
		}

		public IRpcClient Client { get; }
	}
}
