using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>New and deleted rows of the project as the work order dialogs make them.</summary>
	public partial class WCProject
	{
		/// <summary>A new, initialized entity of the type, added to the project's context (saved with its next save).</summary>
		public EntityObject NewObject(Type type)
		{
			EntityObject entity = ObjectCreator.New(type);
			UserDatabase.ExecuteAction(context => context.AddObject(type.Name, entity));
			return entity;
		}

		/// <summary>Marks the entities deleted and saves once.</summary>
		public void MarkDeletedAndSave(IEnumerable<EntityObject> entities)
		{
			foreach (EntityObject entity in entities)
			{
				SafeMarkDeleted(entity, false);
			}
			UserDatabase.Commit();
		}
	}
}
