using System;
using System.Collections.Generic;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.LOGIC
{
	/// <summary>Copies meta records (operators, equipment, participants, work groups…) between the global and a project's meta database.</summary>
	public class MetaSynchronizer : IDisposable
	{
		/// <summary>The project's meta database; the synchronizer disposes it.</summary>
		public MetaDatabase LocalMetaDatabase { get; set; }

		public MetaDatabase GlobalMetaDatabase { get; set; }

		/// <summary>
		/// Copies the rows of T from one meta database to the other and saves the target. A row is
		/// left out when the target holds its key already or when existsOnTarget (given the row and
		/// the target's rows, those copied so far included) says it is there; copied gives the rows
		/// added to the target.
		/// </summary>
		public void Synchronize<T>(SynchronizeDirection direction, Func<T, IEnumerable<T>, bool> existsOnTarget, out T[] copied) where T : EntityObject, new()
		{
			var result = new List<T>();
			// The global side is worked on in a context of its own, so what the caller's context
			// still holds pending is neither saved nor undone here.
			using (var global = new MetaDatabase(GlobalMetaDatabase.Connector, GlobalMetaDatabase.Simulate))
			{
				MetaDatabase source = direction == SynchronizeDirection.GlobalToLocal ? global : LocalMetaDatabase;
				MetaDatabase target = direction == SynchronizeDirection.GlobalToLocal ? LocalMetaDatabase : global;
				string setName = typeof(T).Name;
				PropertyInfo[] columns = typeof(T).GetProperties().Where(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>() != null).ToArray();
				PropertyInfo key = columns.First(p => p.GetCustomAttribute<EdmScalarPropertyAttribute>().EntityKeyProperty);
				T[] sourceRows = source.ExecuteFunc(context => context.CreateObjectSet<T>(setName).ToArray());
				target.ExecuteAction(context =>
				{
					ObjectSet<T> targetSet = context.CreateObjectSet<T>(setName);
					List<T> targetRows = targetSet.ToList();
					var targetKeys = new HashSet<object>(targetRows.Select(r => key.GetValue(r)));
					foreach (T row in sourceRows)
					{
						if (targetKeys.Contains(key.GetValue(row)) || (existsOnTarget != null && existsOnTarget(row, targetRows)))
						{
							continue;
						}

						var copy = new T();
						foreach (PropertyInfo column in columns)
						{
							column.SetValue(copy, column.GetValue(row));
						}

						targetSet.AddObject(copy);
						targetRows.Add(copy);
						result.Add(copy);
					}
				});
				target.Commit();
			}

			copied = result.ToArray();
		}

		public void Dispose()
		{
			LocalMetaDatabase?.Dispose();
		}

		/// <summary>
		/// Copies one record as the global meta database holds it into the local meta database: a
		/// local row with the same key gets its columns (those starting with tablePrefix), else the
		/// row is added; the local database is saved. TBusiness names the record's business type.
		/// </summary>
		public static void SynchronizeSingleRecord<TBusiness>(EntityObject record, string tablePrefix, MetaDatabase globalMeta, MetaDatabase localMeta)
		{
			Type type = record.GetType();
			string keyName = tablePrefix + "PK";
			object keyValue = type.GetProperty(keyName).GetValue(record);
			EntityObject source = Find(globalMeta.ObjectContext, type, keyName, keyValue) ?? record;
			localMeta.ExecuteAction(context =>
			{
				EntityObject target = Find(context, type, keyName, keyValue);
				bool isNew = target == null;
				if (isNew)
				{
					target = (EntityObject)Activator.CreateInstance(type);
				}

				foreach (PropertyInfo column in type.GetProperties().Where(p => p.Name.StartsWith(tablePrefix, StringComparison.Ordinal) && p.GetCustomAttribute<EdmScalarPropertyAttribute>() != null))
				{
					if (isNew || column.Name != keyName)
					{
						column.SetValue(target, column.GetValue(source));
					}
				}

				if (isNew)
				{
					context.AddObject(type.Name, target);
				}
			});
			localMeta.Commit();
		}

		private static EntityObject Find(ObjectContext context, Type type, string keyName, object keyValue)
		{
			var key = new EntityKey(context.DefaultContainerName + "." + type.Name, keyName, keyValue);
			return context.TryGetObjectByKey(key, out object found) ? (EntityObject)found : null;
		}
	}
}
