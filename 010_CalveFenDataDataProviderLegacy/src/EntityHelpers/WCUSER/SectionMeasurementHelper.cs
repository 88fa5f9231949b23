/*
 * Reads and writes section measurements stored in the legacy SECMES table. Reading projects the
 * required and requested columns without tracking, fills a new SECMES per row and copies the
 * columns onto the model. Type, status and start node are converted along the way, and a type that
 * cannot be mapped is logged. Update goes the other way: it fills in a type code and inspection
 * key when these are missing, converts the model back to columns, then adds a new row or
 * overwrites the stored one and saves.
 */
using System.Reflection;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA;
using CalveFen.Data.DataProvider.Legacy.Model;
using CalveFen.Data.Model;
using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.Model.Legacy.WCUSER;
using CalveFen.Data.Model.Project.MasterData;

using EFE = Microsoft.EntityFrameworkCore;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCUSER;

internal class SectionMeasurementHelper : BaseHelper<SectionMeasurement, SECMES>
{
    public SectionMeasurementHelper(ILogger logger) : base(logger)
    {
    }

    /// <summary>
    /// MES_Type, MES_Control and MES_StartPoint are converted by hand in both directions; the other
    /// entries are copied as they are.
    /// </summary>
    protected static readonly Dictionary<string, string> RequiredMapping = new Dictionary<string, string>
    {
        { "Id", "MES_PK" },
        { "Name", "MES_Name" },
        { "TypeCode", "MES_Type" }, // UKN/SPIR/TOF
        { "InspectionId", "MES_Inspection_FK" },
        { "Date", "MES_Date" },
        { "MeasurementStatus", "MES_Control" }, // PipelineMeasurementStatusType int-cast
        { "StartNodeId", "MES_StartPoint" }, // Guid as string
    };

    protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

    public override void ConfigureModel(EFE.ModelBuilder modelBuilder)
    {
        var entityBuilder = modelBuilder.Entity<SECMES>();
        entityBuilder.ToTable("SECMES").HasKey(x => x.MES_PK);
    }

    internal override IQueryable<SectionMeasurement> MapWithProjection(
        IQueryable<SECMES> query,
        IEnumerable<string> propertyNamesRequested)
    {
        // Requested columns are added to the required ones, each kept once.
        var propertyNames = RequiredMapping.Values.Union(propertyNamesRequested).Distinct().ToList();

        var withProjection =
            LinqExpressionHelpers.Visitors.ProjectionExpressionGenerator<SECMES>.CreateSelectExpression(
                propertyNames,
                out var fieldInfos);

        var modelEntities = query
            .AsNoTracking()
            .Select(withProjection)
            .Select(t => MapToModelEntity(t, fieldInfos, Logger));

        return modelEntities;
    }

    /// <summary>
    /// The logger is passed in because the method is static and is also called from the query's
    /// last Select.
    /// </summary>
    internal static SectionMeasurement MapToModelEntity(object projectedEntity, List<FieldInfo> fieldInfos, ILogger logger)
    {
        var modelEntity = new SectionMeasurement();
        var kvPairs = fieldInfos.Select(t =>
            new KeyValuePair<string, object?>(t.Name, t.GetValue(projectedEntity)));

        modelEntity.LegacyEntity = new SECMES();
        modelEntity.LegacyEntity.SetAllValues(kvPairs);

        foreach (var mapping in RequiredMapping)
        {
            switch (mapping.Value)
            {
                case "MES_Type":
                    // MapFromLegacyType reports failure through its return value; the model type
                    // is then left as it was and only a warning is logged with the raw value.
                    if (!modelEntity.MapFromLegacyType(modelEntity.LegacyEntity.GetValue<string>(mapping.Value)))
                        logger.LogWarning("Failed to map MES_Type value '{MesType}' to SectionMeasurementType for SectionMeasurement with Id '{SectionMeasurementId}'", modelEntity.LegacyEntity.GetValue<string>(mapping.Value), modelEntity.Id);
                    break;
                case "MES_Control":
                    // A null column becomes 0, and any stored number is cast straight to the enum,
                    // so 7 gives status value 7 whether or not it is named.
                    var measurementStatus = modelEntity.LegacyEntity.GetValue<long?>(mapping.Value) ?? default;
                    modelEntity.MeasurementStatus = (PipelineMeasurementStatusType)measurementStatus;
                    break;
                case "MES_StartPoint":
                    //Special Handler for Start Point: Given as string in Legacy must be mapped to Guid
                    var sp = modelEntity.LegacyEntity.GetValue<string>(mapping.Value);
                    // Empty or unparsable text leaves StartNodeId at the value the new model
                    // starts with.
                    if (string.IsNullOrEmpty(sp))
                        break;
                    if (Guid.TryParse(sp, out Guid resultSp))
                        modelEntity.StartNodeId = resultSp;
                    break;
                default:
                    modelEntity.SetValue(mapping.Key, modelEntity.LegacyEntity.GetValue<object>(mapping.Value));
                    break;
            }
        }

        return modelEntity;
    }

    protected override SectionMeasurement Map(object projectedEntity, List<FieldInfo> fieldInfos) =>
    MapToModelEntity(projectedEntity, fieldInfos, Logger);

    /// <summary>
    /// Writes the model back to the row, first the plain entries (Id, Name, InspectionId, Date) and
    /// then the three converted columns.
    /// </summary>
    private static void MapToLegacyEntity(SectionMeasurement modelEntity, SECMES legacyEntity)
    {
        // Standard Mappings
        var explicitlyMapped = new HashSet<string> { "MES_Type", "MES_Control", "MES_StartPoint" };
        foreach (var mapping in RequiredMapping.Where(m => !explicitlyMapped.Contains(m.Value)))
            legacyEntity.SetValue(mapping.Value, modelEntity.GetValue<object>(mapping.Key));

        // A missing type code is stored as UKN, matching the fallback Update uses.
        legacyEntity.MES_Type = modelEntity.TypeCode?.ToString() ?? "UKN";
        legacyEntity.MES_Control = (long)modelEntity.MeasurementStatus;
        // A null StartNodeId clears the column.
        legacyEntity.MES_StartPoint = modelEntity.StartNodeId?.ToString();
    }

    /// <summary>
    /// Needs the project context; a null argument fails when its Value is read.
    /// </summary>
    public override void Update(SectionMeasurement item,
        Lazy<WcUserContext>? wcProjectContextLazy = null,
        Lazy<WcMetaContext>? wcProjectMetaContextLazy = null,
        Lazy<WcMetaContext>? wcGlobalMetaContextLazy = null)
    {
        // Update Entity Type Code
        if (string.IsNullOrEmpty(item.TypeCode))
            item.TypeCode = item.Type switch
            {
                PipelineMeasurementType.SpiralloToF => "TOF",
                PipelineMeasurementType.Spirallo => "SPIR",
                _ => "UKN"
            };

        // Created here so both the insert path and the copy of values onto an existing row have a
        // legacy entity to work from.
        item.LegacyEntity ??= new SECMES();

        var wcContext = wcProjectContextLazy!.Value;

        // Update Inspection FK
        var result = wcContext.SECMES.FirstOrDefault(x => x.MES_PK == item.Id);
        if (result != null) // Already existing DB-Entry is updated, no Inspection FK assumed - get from existing entry
            item.InspectionId = result.MES_Inspection_FK; 
        else
            item.InspectionId = (from m in wcContext.SECMES
                join i in wcContext.SECINSP on m.MES_Inspection_FK equals i.INS_PK
                where i.INS_Section_FK == item.AssetId && m.MES_Deleted == null && i.INS_Deleted == null
                orderby i.INS_StartDate descending, i.INS_TimeStamp descending
                select m.MES_Inspection_FK).FirstOrDefault() ?? 
               wcContext.SECINSP.Where(i => i.INS_Section_FK == item.AssetId && i.INS_Deleted == null)
                   .OrderByDescending(i => i.INS_StartDate)
                   .ThenByDescending(i => i.INS_TimeStamp).Select(i => i.INS_PK).FirstOrDefault();

        // Mapping has to run after InspectionId is resolved, because the generic mapping copies it
        // into MES_Inspection_FK.
        // The existing row is tracked from the query above, so it is updated in place and no second
        // instance with the same key is attached. It takes the values the legacy row carries, then
        // the mapped ones; columns the legacy row leaves unset keep their stored values.
        if (result == null)
        {
            MapToLegacyEntity(item, item.LegacyEntity);
            wcContext.SECMES.Add(item.LegacyEntity);
        }
        else
        {
            foreach (var value in item.LegacyEntity.GetAllValues().ToList())
                result.SetValue(value.Key, value.Value);
            MapToLegacyEntity(item, result);
        }

        // Saves the insert or update in one call; a database error surfaces from here to the
        // caller.
        wcContext.SaveChanges();
    }
}
