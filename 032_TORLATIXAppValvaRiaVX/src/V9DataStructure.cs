using System.IO;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The program's view of the folder layout (TORLATIX.Core.LOGIC.V9DataStructure) with the check
	/// the start needs before it uses the data root.
	/// </summary>
	public class V9DataStructure : TORLATIX.Core.LOGIC.V9DataStructure
	{
		/// <summary>
		/// The data root is usable: a full path to a folder that exists and that the program may
		/// write in (its configuration lives there).
		/// </summary>
		public static bool IsRootFolderValid()
		{
			var root = RootFolder;
			if (string.IsNullOrWhiteSpace(root) || !Path.IsPathRooted(root) || !Directory.Exists(root))
				return false;
			try
			{
				var probe = Path.Combine(root, ".vx-write-check-" + System.Guid.NewGuid().ToString("N"));
				File.WriteAllText(probe, string.Empty);
				File.Delete(probe);
				return true;
			}
			catch (System.Exception ex) when (ex is IOException || ex is System.UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
