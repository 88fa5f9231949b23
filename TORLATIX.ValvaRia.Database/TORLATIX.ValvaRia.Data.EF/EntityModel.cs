using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;

// Marks the assembly for EF's attribute-based loading of the entity types below.
[assembly: System.Data.Entity.Core.Objects.DataClasses.EdmSchema]

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// The conceptual, store and mapping models embedded in this assembly (WCUSER.csdl/.ssdl/.msl,
    /// WCMETA.*, WCSYS.*), loaded once per model and shared by every context opened on it.
    /// </summary>
    public static class EntityModel
    {
        public const string User = "WCUSER";
        public const string Meta = "WCMETA";
        public const string System = "WCSYS";

        private static readonly ConcurrentDictionary<string, Lazy<MetadataWorkspace>> s_workspaces = new ConcurrentDictionary<string, Lazy<MetadataWorkspace>>();

        public static MetadataWorkspace GetWorkspace(string model)
        {
            return s_workspaces.GetOrAdd(model, name => new Lazy<MetadataWorkspace>(() => LoadWorkspace(name))).Value;
        }

        /// <summary>
        /// An entity connection of the model over a store connection; the entity connection owns
        /// and closes the store connection.
        /// </summary>
        public static EntityConnection CreateConnection(string model, DbConnection storeConnection)
        {
            EntityModelConfiguration.EnsureApplied();
            return new EntityConnection(GetWorkspace(model), storeConnection, true);
        }

        private static MetadataWorkspace LoadWorkspace(string model)
        {
            EntityModelConfiguration.EnsureApplied();
            var assembly = typeof(EntityModel).Assembly;
            string name = assembly.GetName().Name;
            return new MetadataWorkspace(
                new[] { $"res://{name}/{model}.csdl", $"res://{name}/{model}.ssdl", $"res://{name}/{model}.msl" },
                new[] { assembly });
        }
    }
}
