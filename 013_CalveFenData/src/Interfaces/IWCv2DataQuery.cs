using System.Linq.Expressions;
using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Interfaces;

/// <summary>
/// Represents a query for querying data of a specific type in the WCv2 database.
/// </summary>
public interface IWCv2DataQuery
{
    
    /// <summary>
    /// Gets the base data set of the query.
    /// </summary>
    public IWCv2DataSet BaseDataSet { get; }
}

/// <summary>
/// Represents a query for querying data of a specific type in the WCv2 database.
/// </summary>
/// <typeparam name="T">The type of data to query.</typeparam>
public interface IWCv2DataQuery<T> : IQueryable<T>, IWCv2DataQuery
    where T : class, IWCv2DataEntity, new()
{
    /// <summary>
    /// Gets the data set of the query.
    /// </summary>
    public IWCv2DataSet<T> DataSet { get; }

    /// <summary>
    /// Specifies the properties to include in the query result.
    /// </summary>
    /// <param name="propertyNames">The names of the properties to include.</param>
    /// <returns>The modified query.</returns>
    IWCv2DataQuery<T> WithProperties(params string[] propertyNames);
}
