/*
 * Maps rows of the legacy OPERATOR table into Operator model objects, with ProjectOperatorHelper
 * and GlobalOperatorHelper only choosing the model type. MapWithProjection selects the required
 * columns together with the requested ones, without change tracking. MapToModelEntity turns each
 * projected row into a new OPERATOR through its field infos and copies OP_PK and OP_Name1 onto the
 * model's Id and Name. ConfigureModel maps the entity to its table and key.
 */
using System.Reflection;

using EFE = Microsoft.EntityFrameworkCore;

using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

using CalveFen.Data.Model.Abstracts;
using CalveFen.Data.Model.Global;
using CalveFen.Data.Model.Legacy.WCMETA;
using CalveFen.Data.Model.Project.MasterData;

namespace CalveFen.Data.DataProvider.Legacy.EntityHelpers.WCMETA;

internal class ProjectOperatorHelper : OperatorHelper<ProjectOperator>
{
    public ProjectOperatorHelper(ILogger logger) : base(logger)
    {
    }
}
internal class GlobalOperatorHelper : OperatorHelper<GlobalOperator>
{
    public GlobalOperatorHelper(ILogger logger) : base(logger)
    {
    }
}

internal abstract class OperatorHelper<T> : BaseHelper<T, OPERATOR> 
    where T : Operator, new()
{    protected OperatorHelper(ILogger logger) : base(logger)
    {
    }

    /// <summary>
    /// Has no Type entry, so an operator's model Type is never filled here; the values double as
    /// the minimum projected columns.
    /// </summary>
    protected static readonly Dictionary<string, string> RequiredMapping = new Dictionary<string, string>
    {
        {"Id", "OP_PK"},
        {"Name", "OP_Name1"}
    };

    protected override Dictionary<string, string> _requiredMapping => RequiredMapping;

    public override void ConfigureModel(EFE.ModelBuilder modelBuilder)
    {
        var entityBuilder = modelBuilder.Entity<OPERATOR>();
        entityBuilder.ToTable("OPERATOR").HasKey(x => x.OP_PK);
    }

    internal override IQueryable<T> MapWithProjection(IQueryable<OPERATOR> query, IEnumerable<string> propertyNamesRequested)
    {
        // Requesting OP_Name1 adds nothing, since Union drops it as a repeat; requesting OP_Text
        // gives OP_PK, OP_Name1 and OP_Text.
        var propertyNames = RequiredMapping.Values.Union(propertyNamesRequested).Distinct().ToList();
        
        var withProjection = LinqExpressionHelpers.Visitors.ProjectionExpressionGenerator<OPERATOR>.CreateSelectExpression(propertyNames, out var fieldInfos);

        var modelEntities = query
            .AsNoTracking()
            .Select(withProjection)
            .Select(t => MapToModelEntity(t, fieldInfos));

        return modelEntities;
    }

    internal static T MapToModelEntity(object projectedEntity, List<System.Reflection.FieldInfo> fieldInfos)
    {
        var modelEntity = new T();

        var kvPairs = fieldInfos.Select(t =>
            new KeyValuePair<string, object?>(t.Name, t.GetValue(projectedEntity)));
        // The field names from the projection become the column names set on the new legacy
        // entity, so the model keeps the raw row.
        modelEntity.LegacyEntity = new OPERATOR();
        modelEntity.LegacyEntity.SetAllValues(kvPairs);

        // Reads each mapped column back from LegacyEntity, so a column left out of the projection
        // gives the model its unset value.
        foreach (var mapping in RequiredMapping)
            modelEntity.SetValue(mapping.Key, modelEntity.LegacyEntity.GetValue<object>(mapping.Value));

        return modelEntity;
    }

    protected override T Map(object projectedEntity, List<FieldInfo> fieldInfos) =>
        MapToModelEntity(projectedEntity, fieldInfos);
}
