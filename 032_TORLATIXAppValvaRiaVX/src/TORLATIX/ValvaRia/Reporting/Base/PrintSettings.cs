using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Reporting.Base
{
	/// <summary>
	/// What a report reads of its project: the texts its template gives stored values and columns,
	/// and fields of the rows the reported objects refer to (jobs in the project database, operators
	/// and equipment in its meta database).
	/// </summary>
	public class PrintSettings
	{
		private readonly WCProject m_project;
		private readonly WCTemplate m_template;

		public PrintSettings(WCProject project, WCTemplate template)
		{
			m_project = project;
			m_template = template;
		}

		/// <summary>
		/// The caption of the field in the template view; null when the template gives none (the
		/// templates of this program carry no captions, so the report's own texts are used).
		/// </summary>
		public string GetTemplateCaption(string viewName, string field)
		{
			return null;
		}

		/// <summary>
		/// The text the template gives a stored value of table.field (objectType: SEC or NOD): the
		/// entry of the column's value list (or of the list named after the field); else the value
		/// as stored.
		/// </summary>
		public string GetTemplateValueByKey(string objectType, string table, string field, string value)
		{
			if (string.IsNullOrEmpty(value) || m_template == null)
				return value ?? string.Empty;
			string listName = m_template.Views.SelectMany(v => v.Columns)
				.FirstOrDefault(c => c.BoundProperty?.PropertyName == field && !string.IsNullOrEmpty(c.ValueListName))?.ValueListName ?? field;
			return m_template.GetTargetListValue(listName, value) ?? value;
		}

		/// <summary>
		/// The value of field in the row of table whose key is id ("" when the row or the field is
		/// missing). The key column is the field's prefix with _PK (JOB_Key → JOB_PK).
		/// </summary>
		public string GetFieldValueByREF(Guid id, string table, string field)
		{
			if (id == Guid.Empty || m_project == null)
				return string.Empty;
			string keyName = field.Substring(0, field.IndexOf('_') + 1) + "PK";
			object row = m_project.UserDatabase.ExecuteFunc(context => Find(context, table, keyName, id));
			if (row == null && m_project.MetaDatabase != null)
				row = m_project.MetaDatabase.ExecuteFunc(context => Find(context, table, keyName, id));
			object value = row?.GetType().GetProperty(field)?.GetValue(row);
			return Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
		}

		private static object Find(ObjectContext context, string table, string keyName, Guid id)
		{
			if (context.GetType().GetProperty(table) == null)
				return null;
			var key = new EntityKey(context.DefaultContainerName + "." + table, keyName, id);
			return context.TryGetObjectByKey(key, out object found) ? found : null;
		}
	}
}
