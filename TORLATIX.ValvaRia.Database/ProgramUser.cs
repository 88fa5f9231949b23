using System.Collections.Generic;
using TORLATIX.ValvaRia.Business.Permissions;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// The user the program runs for.
	/// </summary>
	public class ProgramUser
	{
		/// <summary>The highest user level the program knows (its settings show all options from it on).</summary>
		public const int LocalUserLevel = 9;

		/// <summary>
		/// The local user of this workstation: with no user management signed in, nothing restricts
		/// them, so they hold every permission at the highest level (licence checks stay apart).
		/// </summary>
		public ProgramUser(string userName)
		{
			UserName = userName;
			UserLevel = LocalUserLevel;
		}

		/// <summary>A user signed in through a user management that granted these permissions at this level.</summary>
		public ProgramUser(string userName, int userLevel, IEnumerable<PermissionType> permissions)
		{
			UserName = userName;
			UserLevel = userLevel;
			Permissions = new HashSet<PermissionType>(permissions);
		}

		public string UserName { get; }

		/// <summary>The user's level; columns with a higher access level stay hidden from them.</summary>
		public int UserLevel { get; }

		/// <summary>The granted permissions; null for the local user, whom no user management restricts.</summary>
		public ISet<PermissionType> Permissions { get; }

		public bool HasRequiredPermission(PermissionType permission)
		{
			return Permissions == null || Permissions.Contains(permission);
		}
	}
}
