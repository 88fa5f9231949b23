using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// Program-wide services: the single-instance lock, the licence of this run and the global meta
	/// database of the workstation.
	/// </summary>
	public static class ValvaRiaCommon
	{
		private const int LOCK_EX = 2;
		private const int LOCK_NB = 4;

		private static Mutex _mutex;
		private static FileStream _lockFile;

		[DllImport("libc", SetLastError = true)]
		private static extern int flock(int fd, int operation);

		/// <summary>
		/// Takes the program-wide lock of the given name; false when another run (of this or another
		/// process) holds it. On Windows this is a named mutex; elsewhere, where named mutexes do not
		/// reach other processes, an exclusive lock on a file of that name in the temporary folder.
		/// </summary>
		public static bool CreateMutex(string name)
		{
			if (_mutex != null || _lockFile != null)
				return true;

			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				var mutex = new Mutex(true, name, out var createdNew);
				if (!createdNew)
				{
					mutex.Dispose();
					return false;
				}
				_mutex = mutex;
				return true;
			}

			var fileName = name;
			foreach (var c in Path.GetInvalidFileNameChars())
				fileName = fileName.Replace(c, '_');
			var path = Path.Combine(Path.GetTempPath(), fileName + ".lock");
			var stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			if (flock(stream.SafeFileHandle.DangerousGetHandle().ToInt32(), LOCK_EX | LOCK_NB) != 0)
			{
				stream.Dispose();
				Logger.Get("ValvaRiaCommon", VXComponent.Environment).Info("Lock '{0}' is held by another run.", path);
				return false;
			}
			_lockFile = stream;
			return true;
		}

		/// <summary>
		/// Gives the lock back so that a new run can start.
		/// </summary>
		public static void ReleaseMutex()
		{
			if (_mutex != null)
			{
				_mutex.ReleaseMutex();
				_mutex.Dispose();
				_mutex = null;
			}
			if (_lockFile != null)
			{
				// Closing the file ends its lock.
				_lockFile.Dispose();
				_lockFile = null;
			}
		}

		public static class Application
		{
			/// <summary>
			/// The global meta database of the workstation (GlobalMeta.db3 in the settings folder),
			/// null when it does not exist.
			/// </summary>
			public static MetaDatabase GlobalMeta()
			{
				string file = Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.ConfigPath, "GlobalMeta.db3");
				return File.Exists(file) ? new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(file), "WCMETA", true), false) : null;
			}

			public static class Environment
			{
				private static TORLATIXLicense _currentLicense;

				/// <summary>
				/// The licence of this run, set when the shared modules start.
				/// </summary>
				public static TORLATIXLicense CurrentLicense
				{
					get => _currentLicense;
					set => _currentLicense = value;
				}

				public static bool IsLicenseInitialized => _currentLicense != null;
			}
		}
	}
}
