using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>
	/// Makes new entities of the open project: a fresh key, the project they belong to and their
	/// time stamp. The entities are not added to a context; the caller adds them.
	/// </summary>
	public partial class ObjectCreator
	{
		private readonly WCProject _project;

		public ObjectCreator(WCProject project)
		{
			_project = project ?? throw new ArgumentNullException(nameof(project));
		}

		/// <summary>A new entity of type T; with initialize, its key, project and time stamp are set.</summary>
		public T New<T>(bool initialize) where T : EntityObject, new()
		{
			var entity = new T();
			if (initialize)
			{
				Initialize(entity);
			}

			return entity;
		}

		/// <summary>A new, initialized entity of the given entity type.</summary>
		public EntityObject New(Type type)
		{
			var entity = (EntityObject)Activator.CreateInstance(type);
			Initialize(entity);
			return entity;
		}

		/// <summary>
		/// A new node of the object type (for example "NOD"); with initialize its key, project and
		/// time stamp are set, with withInspection it gets a first inspection of inspectionType
		/// ("TVI") that is added to the context together with the node.
		/// </summary>
		public NODE NewNode(string objectType, bool initialize, bool withInspection, string inspectionType)
		{
			NODE node = New<NODE>(initialize);
			node.OBJ_Type = objectType;
			if (withInspection)
			{
				NODINSP inspection = New<NODINSP>(true);
				inspection.INS_Node_FK = node.OBJ_PK;
				inspection.INS_Type = inspectionType;
				node.NODINSP.Add(inspection);
			}

			return node;
		}

		/// <summary>A new part (cover, inlet…) of the node.</summary>
		public NODPART NewNodePart(Guid nodeId)
		{
			NODPART part = New<NODPART>(true);
			part.NOP_Node_FK = nodeId;
			return part;
		}

		/// <summary>A new link of the participant to the job under the participant type.</summary>
		public JOBPX NewJobPx(JOB job, PARTICIPANT participant, string participantType)
		{
			JOBPX link = New<JOBPX>(true);
			link.JPX_Job_FK = job.JOB_PK;
			link.JPX_Participant_REF = participant.P_PK;
			link.JPX_Type = participantType;
			return link;
		}

		private void Initialize(EntityObject entity)
		{
			PropertyInfo[] properties = entity.GetType().GetProperties();
			PropertyInfo key = properties.FirstOrDefault(p => p.PropertyType == typeof(Guid) && p.GetCustomAttribute<EdmScalarPropertyAttribute>()?.EntityKeyProperty == true);
			key?.SetValue(entity, Guid.NewGuid());
			PropertyInfo projectKey = properties.FirstOrDefault(p => p.Name.EndsWith("_Project_FK", StringComparison.Ordinal) && p.PropertyType == typeof(Guid));
			PROJECT project = _project.ThisProject;
			if (projectKey != null && project != null)
			{
				projectKey.SetValue(entity, project.PRJ_PK);
			}

			properties.FirstOrDefault(p => p.Name.EndsWith("_TimeStamp", StringComparison.Ordinal) && p.PropertyType == typeof(DateTime?))?.SetValue(entity, DateTime.Now);
		}
	}
}
