using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// A business object over one entity of the meta or project database. TABLE_PREFIX is the
	/// prefix the entity's columns share, taken from its key column (P_PK gives "P_").
	/// </summary>
	public abstract class BaseObjects<TBusiness, TEntity> where TEntity : EntityObject
	{
		public static readonly string TABLE_PREFIX = GetTablePrefix();

		protected BaseObjects(TEntity entity)
		{
			Entity = entity;
		}

		public TEntity Entity { get; }

		private static string GetTablePrefix()
		{
			string key = typeof(TEntity).GetProperties()
				.First(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>()?.EntityKeyProperty == true).Name;
			return key.EndsWith("PK", StringComparison.Ordinal) ? key.Substring(0, key.Length - 2) : key + "_";
		}
	}
}
