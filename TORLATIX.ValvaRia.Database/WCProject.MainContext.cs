using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public partial class WCProject
	{
		/// <summary>
		/// Attaches the entity to the project's user database context (the main context) for an edit;
		/// true when this call attached it, false when the context already tracked it (or it is null).
		/// </summary>
		public bool AttachToMainContext(EntityObject entity)
		{
			if (entity == null)
				return false;
			return UserDatabase.ExecuteFunc(context =>
			{
				if (context.ObjectStateManager.TryGetObjectStateEntry(entity, out _))
					return false;
				context.AttachIfDetached(entity);
				return true;
			});
		}

		/// <summary>Detaches an entity AttachToMainContext attached.</summary>
		public void DetachFromMainContext(EntityObject entity)
		{
			if (entity == null)
				return;
			UserDatabase.ExecuteAction(context =>
			{
				if (context.ObjectStateManager.TryGetObjectStateEntry(entity, out _))
					context.Detach(entity);
			});
		}
	}
}
