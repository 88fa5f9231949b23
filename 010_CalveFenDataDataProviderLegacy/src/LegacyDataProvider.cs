/*
 * Reads and writes three legacy databases (project data, project metadata and global metadata)
 * through Entity Framework contexts that are built lazily on first use. At construction, each
 * concrete BaseHelper subclass in the helpers' assembly is created once and registered under its
 * helper class, its entity type and its legacy type, and that lookup table is handed to every
 * context. Reads dispatch on the entity type's simple name to a helper that counts or projects one
 * table, keeping only rows whose deletion column is null. Section measurements take a separate
 * path: the rows are loaded first, then AssetId is filled from one batched inspection query.
 * Writes go through a helper's UpdateItem or straight to the context chosen by
 * DataContextCategory; added and removed entities are only tracked until SaveChangesLegacyAsync
 * runs for that category.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Collections;
using System.Runtime.CompilerServices;
using CalveFen.Data.DataProvider.Legacy.EntityHelpers;
using CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA;
using CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCUSER;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Interfaces;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Interfaces;
using CalveFen.Data.Model.Legacy;
using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Data.DataProvider.Legacy;

public class LegacyDataProvider : IWCv2DataProvider
{
    /// <summary>
    /// Options are kept in fields so the lazy factories below can build contexts from them later;
    /// the two metadata option sets share the WcMetaContext type, so only the field they are stored
    /// in tells them apart.
    /// </summary>
    private readonly DbContextOptions<WcUserContext> _wcProjectOptions;
    private readonly DbContextOptions<WcMetaContext> _wcProjectMetaOptions;
    private readonly DbContextOptions<WcMetaContext> _wcGlobalMetaOptions;
    
    /// <summary>
    /// Each Lazy builds its context at most once per provider, on the first read of Value, and
    /// every later query, add, remove and save reuses that instance, so tracked changes stay with
    /// it until saved.
    /// </summary>
    public readonly Lazy<WcUserContext> _wcProjectContextLazy;
    public readonly Lazy<WcMetaContext> _wcProjectMetaContextLazy;
    public readonly Lazy<WcMetaContext> _wcGlobalMetaContextLazy;

    /// <summary>
    /// Builds SQL Server options from parts rather than from a raw string; for example,
    /// integratedSecurity true yields a Windows-authenticated connection, and any userId or
    /// password passed in is ignored.
    /// </summary>
    public static DbContextOptions<T> GetContextOptionsSqlServer<T>(string datasource, string initialCatalog, bool integratedSecurity, bool trustServerCertificate, string? userId = null, string? password = null)
    where T : DbContext
    {
        var builder = new SqlConnectionStringBuilder
        {
            DataSource = datasource,
            InitialCatalog = initialCatalog,
            TrustServerCertificate = trustServerCertificate,
            IntegratedSecurity = integratedSecurity
        };

        // Credentials are set only for SQL authentication; with integrated security they would
        // conflict with the login mode.
        if (!integratedSecurity)
        {
            builder.UserID = userId;
            builder.Password = password;
        }

        var optionsBuilder = new DbContextOptionsBuilder<T>();
        // The options only carry the connection string; no connection is opened until a context
        // built from them runs a query.
        optionsBuilder.UseSqlServer(builder.ConnectionString);

        return optionsBuilder.Options;
    }

    /// <summary>
    /// Builds SQLite options for a file path; the builder's ToString returns its connection string,
    /// for example a "Data Source=" entry naming the file.
    /// </summary>
    public static DbContextOptions<T> GetContextOptionsSqlite<T>(string sqliteDbFile)
    where T : DbContext
    {
        SqliteConnectionStringBuilder builder = new() { DataSource = sqliteDbFile };

        DbContextOptionsBuilder<T> optionsBuilder = new();
        optionsBuilder.UseSqlite(builder.ToString());

        return optionsBuilder.Options;
    }

    /// <summary>
    /// _helperMappings is keyed by entity and legacy type and is passed to the contexts, while
    /// _helpers is keyed by the helper's own class; one instance can appear under all three keys.
    /// </summary>
    private readonly Dictionary<Type, BaseHelper> _helperMappings = [];
    private readonly Dictionary<Type, BaseHelper> _helpers = [];

    /// <summary>
    /// Initializes a new instance of the <see cref="LegacyDataProvider"/> class.
    /// </summary>
    /// <param name="wcProjectOptions"></param>
    /// <param name="wcProjectMetaOptions"></param>
    /// <param name="wcGlobalMetaOptions"></param>
    /// <param name="logger"></param>
    public LegacyDataProvider(
        DbContextOptions<WcUserContext> wcProjectOptions,
        DbContextOptions<WcMetaContext> wcProjectMetaOptions,
        DbContextOptions<WcMetaContext> wcGlobalMetaOptions,
        ILogger logger
    )
    {
        // Helpers are registered first because the context factories below capture _helperMappings
        // and expect it to be filled before any context exists.
        InitializeHelpers(logger);

        _wcProjectOptions = wcProjectOptions;
        _wcProjectContextLazy = new(() => new WcUserContext(_wcProjectOptions, _helperMappings));

        _wcProjectMetaOptions = wcProjectMetaOptions;
        _wcProjectMetaContextLazy = new(() => new WcMetaContext(_wcProjectMetaOptions, _helperMappings));

        _wcGlobalMetaOptions = wcGlobalMetaOptions;
        _wcGlobalMetaContextLazy = new(() => new WcMetaContext(_wcGlobalMetaOptions, _helperMappings));
    }

    /// <summary>
    /// Initializes the Helper.
    /// </summary>
    /// <param name="logger"></param>
    private void InitializeHelpers(ILogger logger)
    {
        // Scans only the assembly that defines BaseHelper, so helpers declared in other assemblies
        // are never picked up.
        var helperTypes = typeof(BaseHelper).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(BaseHelper)) && !t.IsAbstract).ToList();

        foreach (var helperType in helperTypes)
        {
            try
            {
                // Each helper needs a public constructor taking an ILogger; one that fails is
                // logged and skipped, and any request for its types later ends in GetHelper's
                // NotSupportedException. A helper registered later under the same entity or legacy
                // type replaces the earlier one.
                var helperInstance = (BaseHelper)Activator.CreateInstance(helperType, logger)!;
                _helperMappings[helperInstance.EntityType] = helperInstance;
                _helperMappings[helperInstance.LegacyType] = helperInstance;

                _helpers[helperType] = helperInstance;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to initialize helper of type {HelperType}", helperType.FullName);
            }
        }
    }

    /// <summary>
    /// Retrieves a data mapper of the specified type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    private T GetHelper<T>() where T : BaseHelper
        => (T)GetHelper(typeof(T));

    /// <summary>
    /// Tries the helper class first and then the entity or legacy type, so a call with a helper
    /// class and a call with an entity type both resolve to a registered instance.
    /// </summary>
    private BaseHelper GetHelper(Type entityType)
    {
        if (_helpers.TryGetValue(entityType, out BaseHelper? helper))
        {
            return helper;
        }

        if (_helperMappings.TryGetValue(entityType, out helper))
        {
            return helper;
        }


        throw new NotSupportedException($"No helper found for entity type {entityType.FullName} in LegacyDataProvider.");
    }

    /// <summary>
    /// Dispatch uses the type's simple Name, so two types with the same name in different
    /// namespaces take the same branch. Each branch counts only rows whose deletion column is null,
    /// and reading Value here creates that context if it does not exist yet.
    /// </summary>
    private int GetCount<T>() where T : IWCv2DataEntity
    {
        Type type = typeof(T);

        return type.Name switch
        {
            nameof(ProjectEquipment) => GetHelper<ProjectEquipmentHelper>().GetCount(_wcProjectMetaContextLazy.Value.EQUIPMENT.Where(t => t.EQ_Deleted == null)),
            nameof(GlobalEquipment) => GetHelper<GlobalEquipmentHelper>().GetCount(_wcGlobalMetaContextLazy.Value.EQUIPMENT.Where(t => t.EQ_Deleted == null)),


            nameof(ProjectOperator) => GetHelper<ProjectOperatorHelper>().GetCount(_wcProjectMetaContextLazy.Value.OPERATOR.Where(t => t.OP_Deleted == null)),
            nameof(GlobalOperator) => GetHelper<GlobalOperatorHelper>().GetCount(_wcGlobalMetaContextLazy.Value.OPERATOR.Where(t => t.OP_Deleted == null)),


            nameof(ProjectParticipant) => GetHelper<ProjectParticipantHelper>().GetCount(_wcProjectMetaContextLazy.Value.PARTICIPANT.Where(t => t.P_Deleted == null)),
            nameof(GlobalParticipant) => GetHelper<GlobalParticipantHelper>().GetCount(_wcGlobalMetaContextLazy.Value.PARTICIPANT.Where(t => t.P_Deleted == null)),

            nameof(ProjectWorkGroup) => GetHelper<ProjectWorkGroupHelper>().GetCount(_wcProjectMetaContextLazy.Value.WORKGROUP.Where(t => t.WG_Deleted == null)),
            nameof(GlobalWorkGroup) => GetHelper<GlobalWorkGroupHelper>().GetCount(_wcGlobalMetaContextLazy.Value.WORKGROUP.Where(t => t.WG_Deleted == null)),

            nameof(ProjectWorkProcess) => GetHelper<ProjectWorkProcessHelper>().GetCount(_wcProjectMetaContextLazy.Value.WORKPROC.Where(t => t.WP_Deleted == null)),
            nameof(GlobalWorkProcess) => GetHelper<GlobalWorkProcessHelper>().GetCount(_wcGlobalMetaContextLazy.Value.WORKPROC.Where(t => t.WP_Deleted == null)),


            nameof(Section) => GetHelper<SectionHelper>().GetCount(_wcProjectContextLazy.Value.SECTION.Where(t => t.OBJ_Deleted == null)),
            nameof(SectionInspection) => GetHelper<SectionInspectionHelper>().GetCount(_wcProjectContextLazy.Value.SECINSP.Where(t => t.INS_Deleted == null)),
            nameof(SectionMeasurement) => GetHelper<SectionMeasurementHelper>().GetCount(_wcProjectContextLazy.Value.SECMES.Where(t => t.MES_Deleted == null)),

            _ => throw new NotSupportedException($"The entity type {type.FullName} is not supported by the LegacyDataProvider.")
        };

    }

    /// <summary>
    /// Uses the same tables and deletion filters as GetCount and passes the requested property
    /// names to the helper's projection. The cast assumes the helper returns a query of T; nothing
    /// runs against the database until the result is enumerated.
    /// </summary>
    private IQueryable<T> GetDbSet<T>(IEnumerable<string> propertyNames) where T : IWCv2DataEntity
    {
        Type type = typeof(T);

        return type.Name switch
        {
            nameof(ProjectEquipment) => (IQueryable<T>)GetHelper<ProjectEquipmentHelper>().MapWithProjection(_wcProjectMetaContextLazy.Value.EQUIPMENT.Where(t => t.EQ_Deleted == null), propertyNames),
            nameof(GlobalEquipment) => (IQueryable<T>)GetHelper<GlobalEquipmentHelper>().MapWithProjection(_wcGlobalMetaContextLazy.Value.EQUIPMENT.Where(t => t.EQ_Deleted == null), propertyNames),


            nameof(ProjectOperator) => (IQueryable<T>)GetHelper<ProjectOperatorHelper>().MapWithProjection(_wcProjectMetaContextLazy.Value.OPERATOR.Where(t => t.OP_Deleted == null), propertyNames),
            nameof(GlobalOperator) => (IQueryable<T>)GetHelper<GlobalOperatorHelper>().MapWithProjection(_wcGlobalMetaContextLazy.Value.OPERATOR.Where(t => t.OP_Deleted == null), propertyNames),


            nameof(ProjectParticipant) => (IQueryable<T>)GetHelper<ProjectParticipantHelper>().MapWithProjection(_wcProjectMetaContextLazy.Value.PARTICIPANT.Where(t => t.P_Deleted == null), propertyNames),
            nameof(GlobalParticipant) => (IQueryable<T>)GetHelper<GlobalParticipantHelper>().MapWithProjection(_wcGlobalMetaContextLazy.Value.PARTICIPANT.Where(t => t.P_Deleted == null), propertyNames),

            nameof(ProjectWorkGroup) => (IQueryable<T>)GetHelper<ProjectWorkGroupHelper>().MapWithProjection(_wcProjectMetaContextLazy.Value.WORKGROUP.Where(t => t.WG_Deleted == null), propertyNames),
            nameof(GlobalWorkGroup) => (IQueryable<T>)GetHelper<GlobalWorkGroupHelper>().MapWithProjection(_wcGlobalMetaContextLazy.Value.WORKGROUP.Where(t => t.WG_Deleted == null), propertyNames),

            nameof(ProjectWorkProcess) => (IQueryable<T>)GetHelper<ProjectWorkProcessHelper>().MapWithProjection(_wcProjectMetaContextLazy.Value.WORKPROC.Where(t => t.WP_Deleted == null), propertyNames),
            nameof(GlobalWorkProcess) => (IQueryable<T>)GetHelper<GlobalWorkProcessHelper>().MapWithProjection(_wcGlobalMetaContextLazy.Value.WORKPROC.Where(t => t.WP_Deleted == null), propertyNames),


            nameof(Section) => (IQueryable<T>)GetHelper<SectionHelper>().MapWithProjection(_wcProjectContextLazy.Value.SECTION.Where(t => t.OBJ_Deleted == null), propertyNames),
            nameof(SectionInspection) => (IQueryable<T>)GetHelper<SectionInspectionHelper>().MapWithProjection(_wcProjectContextLazy.Value.SECINSP.Where(t => t.INS_Deleted == null), propertyNames),
            nameof(SectionMeasurement) => (IQueryable<T>)GetHelper<SectionMeasurementHelper>().MapWithProjection(_wcProjectContextLazy.Value.SECMES.Where(t => t.MES_Deleted == null), propertyNames),

            _ => throw new NotSupportedException($"The entity type {type.FullName} is not supported by the LegacyDataProvider.")
        };
    }

    /// <summary>
    /// The count comes from GetCount&lt;T&gt;, which is the number of rows of T's table with a null
    /// deletion column.
    /// </summary>
    public int GetViewItemsCount<T>(IWCv2DataView<T> view) where T : class, IWCv2DataEntity, new()
    {
        return GetCount<T>();
    }

    public IAsyncEnumerable<T> GetViewItemsAsync<T>(IWCv2DataView<T> view) where T : class, IWCv2DataEntity, new()
    {
        // The cast to IAsyncEnumerable<T> holds because T is SectionMeasurement on this branch.
        if (typeof(T) == typeof(SectionMeasurement))
        {
            // Populates AssetId from SECINSP via a separate targeted lookup instead of a JOIN
            // against SECINSP in the LINQ expression.
            return (IAsyncEnumerable<T>)GetSectionMeasurementsWithAssetIdAsync(view.ProjectionBuilder!.PropertyNames);
        }

        // ProjectionBuilder must be set on the view; the null-forgiving operator means a missing
        // builder fails with a NullReferenceException here.
        var dbSet = GetDbSet<T>(view.ProjectionBuilder!.PropertyNames);

        // The query streams from the database as the caller enumerates it.
        return dbSet.AsAsyncEnumerable();
    }

    /// <summary>
    /// Every measurement is loaded into memory before the first one is yielded, so the caller
    /// receives nothing until both queries have finished.
    /// </summary>
    private async IAsyncEnumerable<SectionMeasurement> GetSectionMeasurementsWithAssetIdAsync(IEnumerable<string> propertyNames)
    {
        // 1. Load all measurements without the SECINSP JOIN
        var measurements = await GetDbSet<SectionMeasurement>(propertyNames).ToListAsync();

        // 2. Collect referenced inspection IDs
        var referencedInspectionIds = measurements
            .Where(m => m.InspectionId.HasValue)
            .Select(m => m.InspectionId!.Value)
            .Distinct()
            .ToList();

        // 3. Batch-load required inspection->asset mappings
        Dictionary<Guid, Guid> inspectionToAssetMap;
        // Skips the second query entirely when no measurement references an inspection.
        if (referencedInspectionIds.Count > 0)
        {
            // The Contains call becomes a single IN query; only the key and the section reference
            // are fetched, and deleted inspections are left out.
            var inspectionAssets = await _wcProjectContextLazy.Value.SECINSP
                .Where(t => t.INS_Deleted == null && referencedInspectionIds.Contains(t.INS_PK))
                .Select(t => new { INS_PK = t.INS_PK, INS_Section_FK = t.INS_Section_FK })
                .ToListAsync();
            // Maps inspection key to section key; for example, if measurement M has InspectionId A
            // and inspection A points to section S, M's AssetId becomes S.
            inspectionToAssetMap = inspectionAssets.ToDictionary(x => x.INS_PK, x => x.INS_Section_FK);
        }
        else
        {
            inspectionToAssetMap = [];
        }

        // 4. Enrich and yield results
        foreach (var measurement in measurements)
        {
            // Measurements with no InspectionId, or whose inspection is deleted or absent, keep
            // whatever AssetId the projection produced.
            if (measurement.InspectionId.HasValue &&
                inspectionToAssetMap.TryGetValue(measurement.InspectionId.Value, out var assetId))
            {
                measurement.AssetId = assetId;
            }
            yield return measurement;
        }
    }

    /// <summary>
    /// Resolves the helper by entity type through the entity and legacy keys of the lookup table.
    /// </summary>
    public List<LegacyEntityDataInfo> GetLegacyEntityInfos<T>() where T : class, IWCv2DataEntity, new()
    {
        BaseHelper helper = GetHelper(typeof(T));

        return helper.GetLegacyEntityInfos();
    }

    public void UpdateItem<T>(T item) where T : class, IWCv2DataEntity, new()
    {
        BaseHelper helper = GetHelper(typeof(T));
        // The Lazy wrappers are passed rather than their values, so only contexts the helper
        // actually touches get created.
        helper.UpdateItem(item, _wcProjectContextLazy, _wcProjectMetaContextLazy, _wcGlobalMetaContextLazy);

    }

    /// <summary>
    /// Reading Value here creates the chosen context if it has not been used yet.
    /// </summary>
    private DbContext GetContext(DataContextCategory category)
    {
        return category switch
        {
            DataContextCategory.Project => _wcProjectContextLazy.Value,
            DataContextCategory.ProjectMeta => _wcProjectMetaContextLazy.Value,
            DataContextCategory.GlobalMeta => _wcGlobalMetaContextLazy.Value,
            _ => throw new ArgumentOutOfRangeException(nameof(category), category, "Unknown data context category.")
        };
    }

    /// <summary>
    /// EF Core throws if T is not part of the chosen context's model, so the category must match
    /// the context that maps T.
    /// </summary>
    public IQueryable<T> GetLegacyEntitySet<T>(DataContextCategory category) where T : class, IWCv2DataEntity, new()
    {
        DbContext dbContext = GetContext(category);

        return dbContext.Set<T>();
    }

    public void AddLegacyEntity<T>(T entity, DataContextCategory category) where T : class, IWCv2DataEntity, new()
    {
        DbContext dbContext = GetContext(category);
        // Add only starts tracking; the row is written when SaveChangesLegacyAsync runs with the
        // same category.
        dbContext.Set<T>().Add(entity);
    }

    public void AddLegacyEntities<T>(IEnumerable<T> entities, DataContextCategory category) where T : class, IWCv2DataEntity, new()
    {
        DbContext dbContext = GetContext(category);
        dbContext.Set<T>().AddRange(entities);
    }

    public void RemoveLegacyEntity<T>(T entity, DataContextCategory category) where T : class, IWCv2DataEntity, new()
    {
        DbContext dbContext = GetContext(category);
        // Remove marks the entity for a real delete on save; it does not set the deletion column
        // that the read queries filter on.
        dbContext.Set<T>().Remove(entity);
    }

    public async Task SaveChangesLegacyAsync(DataContextCategory category)
    {
        DbContext dbContext = GetContext(category);
        // Saves only the selected context; pending changes in the other two remain tracked and
        // unsaved.
        await dbContext.SaveChangesAsync();
    }
}
