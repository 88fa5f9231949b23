using System;
using TORLATIX.Net;
using TORLATIX.Net.Enums;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// The licence of the running program, as the licensing client finds it: its key mode and the
	/// checks of modules, features and exports.
	/// </summary>
	public class TORLATIXLicense : IDisposable
	{
		private TORLATIX.Net.Net _net;

		public TORLATIXLicense(string productVersion)
		{
			_net = new TORLATIX.Net.Net(useNodeLock: true, productVersion);
		}

		/// <summary>
		/// Looks the key up (the one the start chose, for example VIEWER on read-only media).
		/// </summary>
		public void Connect(string keyId)
		{
			Client.CheckKey(keyId);
		}

		public LicMode KeyMode => Client.KeyMode;

		public string KeyId => Client.KeyId;

		/// <summary>
		/// The program may only show data: a viewer key or no valid key at all.
		/// </summary>
		public bool IsViewer => KeyMode == LicMode.ViewerLicense || KeyMode == LicMode.DataViewer;

		public LicCheckResult CheckModule(Modules module) => Client.CheckModule(module);

		public LicCheckResult CheckFeature(int feature) => Client.CheckFeature(feature);

		public LicCheckResult CheckFeaturesAll(params Modules[] modules) => Client.CheckFeaturesAll(modules);

		public LicCheckResult CheckExport(Exports export) => Client.CheckExport(export);

		public bool HasLicenseForFeature(Features feature) => CheckFeature((int)feature).Value == LicResult.OK;

		/// <summary>The licence check of a feature by its number.</summary>
		public bool HasLicenseForFeature(int feature) => CheckFeature(feature).Value == LicResult.OK;

		/// <summary>
		/// Lets the key go: the client falls back to no key until the next Connect. A disposed
		/// licence has nothing left to let go.
		/// </summary>
		public void Disconnect()
		{
			_net?.CheckKey(string.Empty);
		}

		public void Dispose()
		{
			_net = null;
		}

		private TORLATIX.Net.Net Client => _net ?? throw new ObjectDisposedException(nameof(TORLATIXLicense));
	}
}
