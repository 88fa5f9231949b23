// Stand-in for TORLATIX.Net: the licensing client. No licensing server or key exists here, so it
// finds no licence (viewer mode), licenses no module and refuses every activation and licence file.
using System;
using System.Collections.Generic;
using System.IO;
using TORLATIX.Net.Enums;

namespace TORLATIX.Net
{
	public class Net
	{
		/// <summary>No licensing server is reachable from this stand-in.</summary>
		public const string LICENSING_SERVER_DEFAULT_URL = "";

		// Callbacks the host wires for settings and messages.
		public static Func<string, string, string> GetConfigFunc { get; set; }
		public static Func<string, string> GetFirstSettingStringFunc { get; set; }
		public static Action<string, string, string> SaveParamFunc { get; set; }
		public static Action SaveConfigurationFunc { get; set; }
		public static Action<string> MessageBoxHandler { get; set; }

		public static string DocumentsRootPath { get; set; }

		/// <summary>Without a distributed licence server only node-locked licensing exists.</summary>
		public static LicensingSystem CurrentLicensingSystem { get; private set; } = LicensingSystem.NodeLock;
		public static string DistributedLicenseServerUrl { get; private set; }
		public static string DistributedLicenseId { get; private set; }
		public static string DistributedLicenseLastAlias { get; private set; }
		public static bool AnyDistributedLicenseQuantityFeatures { get; private set; }
		public static bool AnyDistributedLicenseSessions { get; private set; }
		public static string ValvaRiaLastAlias { get; private set; }
		public static string InsufficientMaintenanceDownloadUrl { get; private set; }

		// The process-wide key state, copied from the last CheckKey.
		public static LicMode VXKeyMode { get; set; } = LicMode.ViewerLicense;
		public static string VXKeyId { get; set; } = string.Empty;
		public static bool VXKeyDisconnected { get; private set; } = true;
		public static bool VXKeyIsDemo { get; private set; }

		/// <summary>Node lock and product version only matter to a server's answer; no server answers here.</summary>
		public Net(bool useNodeLock, string productVersion)
		{
		}

		public LicMode KeyMode { get; private set; } = LicMode.ViewerLicense;
		public string KeyId { get; private set; } = string.Empty;

		/// <summary>Licensed feature numbers: none.</summary>
		public List<int> FeatureList { get; } = new List<int>();

		/// <summary>Looks for a key; none exists, so the instance and the process stay in viewer mode.</summary>
		public void CheckKey(string key, bool showMessages = false, bool refresh = false)
		{
			KeyMode = LicMode.ViewerLicense;
			KeyId = string.Empty;
			VXKeyMode = KeyMode;
			VXKeyId = KeyId;
			VXKeyDisconnected = true;
		}

		public LicCheckResult CheckModule(Modules module) => Refuse();

		public LicCheckResult CheckFeature(int feature) => Refuse();

		public LicCheckResult CheckFeaturesAll(params Modules[] modules) => Refuse();

		public LicCheckResult CheckExport(Exports export) => Refuse();

		/// <summary>The server knows no activation code, so every code is refused as invalid.</summary>
		public ActivateLicenseResult ActivateLicense(string activationCode, string alias)
		{
			return new ActivateLicenseResult(ActivateLicenseResult.ActivateLicenseStatus.InvalidCode, null);
		}

		/// <summary>Returns null: no licence is active, so there is nothing to deactivate and no code to hand back.</summary>
		public ActivateLicenseResult DeactivateLicense(string activationCode, string alias)
		{
			return null;
		}

		/// <summary>
		/// Installs a licence file. The file is read (a missing one throws FileNotFoundException), but
		/// no signing key exists to verify it, so it is always refused.
		/// </summary>
		public void GetLicenseFromFile(string path)
		{
			File.ReadAllBytes(path);
			throw new InvalidDataException("The licence file '" + path + "' could not be verified and was not installed.");
		}

		private static LicCheckResult Refuse() => new LicCheckResult(LicResult.NoLicense);

		public class ActivateLicenseResult
		{
			public ActivateLicenseResult(ActivateLicenseStatus status, string activationCode)
			{
				Status = status;
				ActivationCode = activationCode;
			}

			public ActivateLicenseStatus Status { get; }

			/// <summary>Code with which the licence can be activated again (set on deactivation).</summary>
			public string ActivationCode { get; }

			public enum ActivateLicenseStatus
			{
				OK,
				InvalidCode,
				AlreadyAssigned,
				Expired,
				Deleted,
				NotSupportedMultiPlaceLicense,
				InvalidFingerPrint,
				UnsupportedHighLevelLicenceVersion,
				UnsupportedHighLevelClientVersion,
			}
		}
	}
}
