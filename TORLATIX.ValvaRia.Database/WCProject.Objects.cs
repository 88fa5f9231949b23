using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>The project's new objects, its folders, its jobs and soft deletion.</summary>
	public partial class WCProject
	{
		private ObjectCreator _objectCreator;
		private ProjectDirectory _directory;

		/// <summary>Makes new entities of this project.</summary>
		public ObjectCreator ObjectCreator => _objectCreator ?? (_objectCreator = new ObjectCreator(this));

		/// <summary>The project's folders.</summary>
		public ProjectDirectory Directory => _directory ?? (_directory = new ProjectDirectory(ProjectPath));

		/// <summary>The job chosen in the project view; null when none is chosen.</summary>
		public Guid? SelectedJobId { get; set; }

		/// <summary>
		/// The chosen job while it exists and is not deleted, else the project's default job, else
		/// its first job; null when the project has no job.
		/// </summary>
		public JOB GetSelectedOrDefaultJob()
		{
			return UserDatabase.ExecuteFunc(context =>
			{
				var jobs = context.JOB.Where(j => j.JOB_Deleted == null);
				return (SelectedJobId.HasValue ? jobs.FirstOrDefault(j => j.JOB_PK == SelectedJobId.Value) : null)
					?? jobs.FirstOrDefault(j => j.JOB_IsDefault == true)
					?? jobs.OrderBy(j => j.JOB_Key).FirstOrDefault();
			});
		}

		/// <summary>The project's default job of the type, else its first of the type, else the selected or default job.</summary>
		public JOB GetDefaultJob(string jobType) =>
			UserDatabase.ExecuteFunc(context => context.JOB
				.Where(j => j.JOB_Deleted == null && j.JOB_Type == jobType)
				.OrderByDescending(j => j.JOB_IsDefault == true).ThenBy(j => j.JOB_Key)
				.FirstOrDefault())
			?? GetSelectedOrDefaultJob();

		/// <summary>
		/// Marks the entity deleted in the project database (its *_Deleted column gets the current
		/// time); a row without such a column (a link row like JOBPX) is removed instead. With
		/// commit the change is saved at once.
		/// </summary>
		public void SafeMarkDeleted(EntityObject entity, bool commit = true)
		{
			bool hasDeletedColumn = entity.GetType().GetProperties().Any(p => p.Name.EndsWith("_Deleted", StringComparison.Ordinal) && p.PropertyType == typeof(DateTime?));
			if (hasDeletedColumn)
			{
				UserDatabase.ExecuteAction(context => entity.MarkDeleted(context));
			}
			else
			{
				UserDatabase.Delete(entity);
			}

			if (commit)
			{
				UserDatabase.Commit();
			}
		}
	}
}
