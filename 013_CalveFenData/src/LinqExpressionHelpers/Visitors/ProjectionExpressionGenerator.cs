/*
 * Builds and caches a LINQ selector that copies a chosen list of properties of T into an instance
 * of a runtime-generated type with one public field per property. CreateSelectExpression looks up
 * a key derived from the property names, and on a miss emits the type, binds each field to the
 * matching property, and stores the lambda together with the ordered field list. Callers get those
 * fields back so they can read the projected values by position.
 */
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;

namespace CalveFen.Data.LinqExpressionHelpers.Visitors;

public static class ProjectionExpressionGenerator<T> where T : class
{
    /// <summary>
    /// Static per closed generic type, so each T has its own cache; access is guarded by a lock on
    /// the dictionary.
    /// </summary>
    private static readonly Dictionary<string, KeyValuePair<Expression<Func<T, object>>, List<FieldInfo>>> _cachedSelectExpressions = new();

    private static bool TryGetCachedSelectExpression(string key, out KeyValuePair<Expression<Func<T, object>>, List<FieldInfo>> selectExpression)
    {
        lock (_cachedSelectExpressions)
            return _cachedSelectExpressions.TryGetValue(key, out selectExpression);
    }

    /// <summary>
    /// Lookup and store take the lock separately, so two callers missing the same key can both
    /// build an entry; the later store replaces the earlier one.
    /// </summary>
    private static void SetCachedSelectExpression(string key, Expression<Func<T, object>> selectExpression, List<FieldInfo> typeFieldsInfo)
    {
        lock (_cachedSelectExpressions)
            _cachedSelectExpressions[key] = new KeyValuePair<Expression<Func<T, object>>, List<FieldInfo>>(selectExpression, typeFieldsInfo);
    }


    /// <summary>
    /// For ["Id", "Name"] the key is "ID,NAME", the result is t =&gt; new DynamicType { Id = t.Id,
    /// Name = t.Name }, and typeFieldsInfo holds the Id and Name fields in that order.
    /// </summary>
    public static Expression<Func<T, object>> CreateSelectExpression(
        IEnumerable<string> propertyNames,
        out List<FieldInfo> typeFieldsInfo)
    {
        string[] propertyNamesArray = propertyNames.ToArray();
        // Key keeps the caller's order and is upper-cased, so a different order gets its own
        // cached expression and field list.
        string orderedProperties = string.Join(",",
            (from t in propertyNamesArray
             select t.ToUpper()));

        if (TryGetCachedSelectExpression(orderedProperties, out KeyValuePair<Expression<Func<T, object>>, List<FieldInfo>> cachedSelectExpression))
        {
            typeFieldsInfo = cachedSelectExpression.Value;
            return cachedSelectExpression.Key;
        }

        typeFieldsInfo = new List<FieldInfo>();
        ParameterExpression parameter = Expression.Parameter(typeof(T), "t");
        // Names with no matching property resolve to null and are skipped when the type is built,
        // so the ArgumentException below is what reports them.
        Type anonymousType = CreateAnonymousType(propertyNamesArray.Select(n => typeof(T).GetProperty(n)));
        MemberAssignment[] memberAssignments = new MemberAssignment[propertyNamesArray.Length];
        for (int i = 0; i < propertyNamesArray.Length; i++)
        {
            string propertyName = propertyNamesArray[i];
            PropertyInfo propertyInfo = typeof(T).GetProperty(propertyName) ?? throw new ArgumentException($"Property '{propertyName}' does not exist on type '{typeof(T).Name}'.");
            // The field has the property's name because GenerateField is given propertyInfo.Name.
            FieldInfo fieldInfo = anonymousType.GetField(propertyName);
            typeFieldsInfo.Add(fieldInfo);
            // The lambda is typed Func<T, object>, which only needs MemberInit to produce a
            // reference type; the generated class satisfies that.
            memberAssignments[i] = Expression.Bind(fieldInfo, Expression.Property(parameter, propertyInfo));
        }

        NewExpression newExpression = Expression.New(anonymousType);
        Expression<Func<T, object>> selectExpression = Expression.Lambda<Func<T, object>>(
            Expression.MemberInit(newExpression, memberAssignments), parameter);

        SetCachedSelectExpression(orderedProperties, selectExpression, typeFieldsInfo);

        return selectExpression;
    }

    private static Type CreateAnonymousType(IEnumerable<PropertyInfo> properties)
    {
        TypeBuilder typeBuilder = GetTypeBuilder();
        foreach (PropertyInfo propertyInfo in properties)
        {
            if (propertyInfo != null)
            {
                GenerateField(typeBuilder, propertyInfo.Name, propertyInfo.PropertyType);
            }
        }

        return typeBuilder.CreateType() ?? throw new InvalidOperationException("The projection type could not be created.");
    }

    private static TypeBuilder GetTypeBuilder()
    {
        // Each call defines a new dynamic assembly, so every cache miss produces a distinct type
        // even though the name repeats.
        string typeName = @"DynamicType";
        AssemblyName assemblyName = new AssemblyName(typeName);
        AssemblyBuilder assemblyBuilder = AssemblyBuilder.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
        ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(typeName);
        return moduleBuilder.DefineType(typeName, TypeAttributes.Public);
    }

    private static void GenerateField(TypeBuilder typeBuilder, string fieldName, Type fieldType) => typeBuilder.DefineField(fieldName, fieldType, FieldAttributes.Public);
}
