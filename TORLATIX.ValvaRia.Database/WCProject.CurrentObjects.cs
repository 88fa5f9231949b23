using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>The object of each kind the user works on in the project view (the current job, its position).</summary>
	public partial class WCProject
	{
		private readonly Dictionary<Type, EntityObject> _currentObjects = new Dictionary<Type, EntityObject>();

		/// <summary>
		/// Makes obj the current object of its kind; a job also becomes the selected job
		/// (SelectedJobId). With notify the other views are told through Messages.BusinessObjectChanged.
		/// </summary>
		public void SetCurrentObject(EntityObject obj, bool notify)
		{
			if (obj == null)
				throw new ArgumentNullException(nameof(obj));
			_currentObjects[obj.GetType()] = obj;
			if (obj is JOB job)
				SelectedJobId = job.JOB_PK;
			if (notify)
				TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.BusinessObjectChanged, obj);
		}

		/// <summary>No object of the kind is current any more (no job: SelectedJobId is cleared).</summary>
		public void ResetCurrentObject(Type type, bool notify)
		{
			_currentObjects.TryGetValue(type, out EntityObject old);
			_currentObjects.Remove(type);
			if (type == typeof(JOB))
				SelectedJobId = null;
			if (notify && old != null)
				TORLATIX.Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.BusinessObjectChanged, old);
		}

		/// <summary>The current object of the kind; null when none is.</summary>
		public EntityObject GetCurrentObject(Type type) => _currentObjects.TryGetValue(type, out EntityObject obj) ? obj : null;
	}
}
