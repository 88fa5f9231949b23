/*
 * Maps rows of the legacy EQUIPMENT table into Equipment model objects, with
 * ProjectEquipmentHelper and GlobalEquipmentHelper only fixing which model type is built.
 * MapWithProjection builds a select over the required columns plus any requested ones and runs it
 * without change tracking. Each projected row then goes through MapToModelEntity, which fills a
 * new EQUIPMENT with the projected fields and copies the required columns onto the model's Id,
 * Name and Type. ConfigureModel registers the table and its key with EF Core.
 */
using EFE = Microsoft.EntityFrameworkCore;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA;

internal class ProjectEquipmentHelper : EquipmentHelper<ProjectEquipment>
{
    public ProjectEquipmentHelper(ILogger logger) : base(logger)
    {
    }
}
internal class GlobalEquipmentHelper : EquipmentHelper<GlobalEquipment>
{
    public GlobalEquipmentHelper(ILogger logger) : base(logger)
    {
    }
}

internal abstract class EquipmentHelper<T> : BaseHelper<T, EQUIPMENT>
    where T : Equipment, new()
{
    protected EquipmentHelper(ILogger logger) : base(logger)
    {
    }

    /// <summary>
    /// Keys are model property names and values are legacy column names; the values are also the
    /// columns every projection must contain.
    /// </summary>
    protected static readonly Dictionary<string, string> RequiredMapping = new Dictionary<string, string>
    {
        {"Id", "EQ_PK"},
        {"Name", "EQ_Key"},
        {"Type", "EQ_Type"},
    };

    protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

    public override void ConfigureModel(EFE.ModelBuilder modelBuilder)
    {
        var entityBuilder = modelBuilder.Entity<EQUIPMENT>();

        entityBuilder.ToTable("EQUIPMENT").HasKey(x => x.EQ_PK);
    }

    internal override IQueryable<T> MapWithProjection(IQueryable<EQUIPMENT> query, IEnumerable<string> propertyNamesRequested)
    {
        // Union keeps each column once, so requesting EQ_Key and EQ_Desc gives EQ_PK, EQ_Key,
        // EQ_Type and EQ_Desc.
        var propertyNames = RequiredMapping.Values.Union(propertyNamesRequested).Distinct().ToList();

        // The generated field infos describe the projected object and are captured by the next
        // Select, which reads each row through them.
        var withProjection = LinqExpressionHelpers.Visitors.ProjectionExpressionGenerator<EQUIPMENT>.CreateSelectExpression(propertyNames, out var fieldInfos);

        // MapToModelEntity is a plain C# call in the last Select, so EF Core runs it on each row
        // after reading it.
        var modelEntities = query
            .AsNoTracking()
            .Select(withProjection)
            .Select(t => MapToModelEntity(t, fieldInfos));

        return modelEntities;
    }

    internal static T MapToModelEntity(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
    {
        var kvPairs = fieldInfos.Select(t =>
               new KeyValuePair<string, object?>(t.Name, t.GetValue(projectedEntity)));

        var modelEntity = new T();
        modelEntity.LegacyEntity = new EQUIPMENT();
        modelEntity.LegacyEntity.SetAllValues(kvPairs);

        // Only these three columns reach model properties; any other projected column stays on
        // LegacyEntity alone.
        foreach (var mapping in RequiredMapping)
            modelEntity.SetValue(mapping.Key, modelEntity.LegacyEntity.GetValue<object>(mapping.Value));

        return modelEntity;
    }

    protected override T Map(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
    => MapToModelEntity(projectedEntity, fieldInfos);
}
