using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public partial class ObjectCreator
	{
		private static HashSet<string> s_metaDBTables;

		/// <summary>
		/// The tables of the project's meta database (operators, equipment, participants, …): the
		/// entity sets of its context. Objects of these tables are saved there, not in the user database.
		/// </summary>
		public ICollection<string> MetaDBTables => s_metaDBTables ?? (s_metaDBTables = new HashSet<string>(
			typeof(WCMETAEntities).GetProperties()
				.Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>))
				.Select(p => p.Name)));
	}
}
