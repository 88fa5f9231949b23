using System;
using System.Linq;
using System.Reflection;
using CalveFen.Data.Model.Project;
using System.Collections.Generic;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Data.Model.Legacy.WCMETA;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Microsoft.Extensions.Logging;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.DataProvider.Legacy.Model;
using System.Text.Json;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers
{
    /// <summary>
    /// Non-generic base so helpers for different legacy tables can be held and called side by side
    /// without knowing their type arguments.
    /// </summary>
    internal abstract class BaseHelper
    {
        public Type EntityType { get; }

        public Type LegacyType { get; }

        public ILogger? Logger { get; set; }

        public abstract void ConfigureModel(ModelBuilder modelBuilder);

        protected abstract Dictionary<string, string> _requiredMapping { get; }

        public abstract List<LegacyEntityDataInfo> GetLegacyEntityInfos();

        /// <summary>
        /// Takes the item as object because callers only hold the non-generic base; the typed
        /// override checks and casts it.
        /// </summary>
        internal abstract void UpdateItem(object item, Lazy<WcUserContext> wcProjectContextLazy, Lazy<WcMetaContext> wcProjectMetaContextLazy, Lazy<WcMetaContext> wcGlobalMetaContextLazy);

        protected BaseHelper(Type entityType, Type legacyType, ILogger? logger)
        {
            this.EntityType = entityType;
            this.LegacyType = legacyType;
            this.Logger = logger;
        }
    }

    internal abstract class BaseHelper<TEntity, TLegacy> : BaseHelper
        where TEntity : CalveFen.Data.Model.Interfaces.IWCv2DataEntity
        where TLegacy : DataModelBase, new()
    {
        /// <summary>
        /// Maps an object as it was projected from the database into the desired entity.
        /// </summary>
        /// <param name="projectedEntity">The entity as it was retrieved from the database.</param>
        /// <returns>The desired entity.</returns>
        protected abstract TEntity Map(object projectedEntity, List<FieldInfo> fieldInfos);

        internal abstract IQueryable<TEntity> MapWithProjection(IQueryable<TLegacy> query, IEnumerable<string> propertyNamesRequested);

        protected BaseHelper(ILogger? logger) : base(typeof(TEntity), typeof(TLegacy), logger)
        {
            // Do nothing
        }

        /// <summary>
        /// Gets the count of elements in the query.
        /// </summary>
        /// <param name="query">The query to count the elements of.</param>
        /// <returns>The number of elements in the query.</returns>
        public virtual int GetCount(IQueryable<TLegacy> query)
        {
            return query.Count();
        }

        internal override void UpdateItem(object item, Lazy<WcUserContext> wcProjectContextLazy, Lazy<WcMetaContext> wcProjectMetaContextLazy, Lazy<WcMetaContext> wcGlobalMetaContextLazy)
        {
            // A type mismatch is logged and rethrown rather than ignored, so an update sent to the
            // wrong helper never passes silently.
            if (item is TEntity entity)
            {
                this.Update(entity, wcProjectContextLazy, wcProjectMetaContextLazy, wcGlobalMetaContextLazy);
            }
            else
            {
                var exception = new ArgumentException($"Expected item of type {typeof(TEntity).Name}, but got {item.GetType().Name}");
                this.Logger?.LogError(exception, "Failed to update item of type {ItemType}", item.GetType().FullName);
                throw exception;
            }
        }

        /// <summary>
        /// Updates the given item.
        /// </summary>
        /// <param name="item">The item to update.</param>
        /// <param name="wcProjectContextLazy">Database context of the project.</param>
        /// <param name="wcProjectMetaContextLazy">Database context of the project's meta data.</param>
        /// <param name="wcGlobalMetaContextLazy">Database context of the global meta data.</param>
        public virtual void Update(TEntity item, Lazy<WcUserContext> wcProjectContextLazy, Lazy<WcMetaContext> wcProjectMetaContextLazy, Lazy<WcMetaContext> wcGlobalMetaContextLazy)
        {
            // Helpers that do not override this reject every update request for their entity type.
            throw new NotImplementedException($"Update method is not implemented for {typeof(TEntity).Name}");
        }

        /// <summary>
        /// Lists every public instance property of the legacy type with its CLR type, whether or
        /// not any mapping uses it.
        /// </summary>
        public override List<LegacyEntityDataInfo> GetLegacyEntityInfos()
        {
            var properties = typeof(TLegacy).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            return properties.Select(p => new LegacyEntityDataInfo { Name = p.Name, DataType = p.PropertyType }).ToList();
        }
    }
}
