/*
 * Builds, for each listed data model type, a map from field numbers to public property names and
 * stores it in a caller-owned dictionary keyed by type. AddDataEntityTypes registers each type
 * once through AddToDictionary. AddToDictionary numbers every type on its own, so the order of
 * registration changes no number.
 */
using System.Reflection;

namespace CalveFen.Api.FeatureInterfaces.Data
{
	internal static class ProtobufDataConfig
	{
		/// <summary>
		/// Calling this twice with the same dictionary throws ArgumentException at the first
		/// repeated type, because Dictionary.Add rejects an existing key.
		/// </summary>
		public static void AddDataEntityTypes(Dictionary<Type, Dictionary<int, string>> mappings)
		{
			AddToDictionary<CalveFen.Data.Model.Abstracts.DataModelBase>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.KeyedDataModel>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.Inspection>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.PipelineAsset>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.PipelineMeasurement>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCUSER.SECTION>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.Section>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCUSER.SECINSP>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.SectionInspection>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCUSER.SECMES>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.SectionMeasurement>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCMETA.EQUIPMENT>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.Equipment>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.ProjectEquipment>(mappings);
			AddToDictionary<CalveFen.Data.Model.Global.GlobalEquipment>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCMETA.OPERATOR>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.Operator>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.ProjectOperator>(mappings);
			AddToDictionary<CalveFen.Data.Model.Global.GlobalOperator>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCMETA.PARTICIPANT>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.Participant>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.ProjectParticipant>(mappings);
			AddToDictionary<CalveFen.Data.Model.Global.GlobalParticipant>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCMETA.WORKGROUP>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.WorkGroup>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.ProjectWorkGroup>(mappings);
			AddToDictionary<CalveFen.Data.Model.Global.GlobalWorkGroup>(mappings);
			AddToDictionary<CalveFen.Data.Model.Legacy.WCMETA.WORKPROC>(mappings);
			AddToDictionary<CalveFen.Data.Model.Abstracts.WorkProcess>(mappings);
			AddToDictionary<CalveFen.Data.Model.Project.MasterData.ProjectWorkProcess>(mappings);
			AddToDictionary<CalveFen.Data.Model.Global.GlobalWorkProcess>(mappings);
		}


		private static void AddToDictionary<T>(Dictionary<Type, Dictionary<int, string>> mappings)
		{
			var dictionary = new Dictionary<int, string>();
			// Inherited public properties are included and sorted by name with ordinal comparison,
			// so uppercase sorts before lowercase and the current culture has no effect.
			var properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(t => t.Name, StringComparer.Ordinal).ToList();
			for (var i = 0; i < properties.Count; i++)
			{
				// Numbers start at 1, so properties Name, Id and code become Id=1, Name=2, code=3.
				// Adding a property Date makes Date=1 and shifts the others up by one.
				dictionary.Add(i + 1, properties[i].Name);
			}
			mappings.Add(typeof(T), dictionary);
		}
	}
}
