using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public partial class ViewModelDataProvider
	{
		private readonly WCProject _project;

		private readonly Dictionary<Guid, object> _cache = new Dictionary<Guid, object>();

		public ViewModelDataProvider(WCProject project)
		{
			_project = project;
		}

		/// <summary>Referenced objects (templates, operators, catalogs) the rows have looked up, by id.</summary>
		public bool TryGetCachedValue(Guid id, out object value) => _cache.TryGetValue(id, out value);

		public void SetCachedEntity(Guid id, object value) => _cache[id] = value;

		public OPERATOR GetOperator(Guid id) => _project.MetaDatabase.ExecuteFunc(context => context.OPERATOR.FirstOrDefault(o => o.OP_PK == id));

		public NODE GetNode(Guid id) => _project.UserDatabase.ExecuteFunc(context => context.NODE.FirstOrDefault(n => n.OBJ_PK == id));

		/// <summary>The project's nodes that are not deleted, in their sort order.</summary>
		public List<NODE> GetNodes() => _project.UserDatabase.ExecuteFunc(context =>
			context.NODE.Where(n => n.OBJ_Deleted == null).OrderBy(n => n.OBJ_SortOrder).ThenBy(n => n.OBJ_Key).ToList());

		public NODINSP GetNodeInspection(Guid id) => _project.UserDatabase.ExecuteFunc(context => context.NODINSP.FirstOrDefault(i => i.INS_PK == id));

		/// <summary>The stored observations of a node inspection, not deleted ones.</summary>
		public List<ObservationRowModel> GetNodeObservations(Guid inspectionId) => _project.UserDatabase.ExecuteFunc(context =>
			context.NODOBS.Where(o => o.OBS_Inspection_FK == inspectionId && o.OBS_Deleted == null).ToList())
			.Select(o => new ObservationRowModel(o, this)).ToList();

		/// <summary>
		/// Saves the rows' changes: each object into the database it belongs to, added, changed or
		/// deleted, then both databases are committed. Gives the number of objects written.
		/// </summary>
		public int SaveChanges(EditModelChanges changes)
		{
			Apply(_project.UserDatabase, changes.UserDBObjects);
			Apply(_project.MetaDatabase, changes.MetaDBObjects);
			_project.UserDatabase.Commit();
			if (changes.MetaDBObjects.Values.Any(list => list.Count > 0))
			{
				_project.MetaDatabase.Commit();
			}
			return changes.UserDBObjects.Values.Sum(list => list.Count) + changes.MetaDBObjects.Values.Sum(list => list.Count);
		}

		private static void Apply(TORLATIX.ValvaRia.Database.Database database, Dictionary<EntityState, List<EntityObject>> objects)
		{
			foreach (EntityObject added in objects[EntityState.Added])
			{
				if (added.EntityState == EntityState.Detached)
				{
					database.ObjectContext.AddObject(added.GetType().Name, added);
				}
			}
			foreach (EntityObject modified in objects[EntityState.Modified])
			{
				database.Update(modified);
			}
			foreach (EntityObject deleted in objects[EntityState.Deleted])
			{
				database.Delete(deleted);
			}
		}
	}
}
