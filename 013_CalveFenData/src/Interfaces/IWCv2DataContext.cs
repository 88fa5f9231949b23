using CalveFen.Data.Model.Interfaces;

namespace CalveFen.Data.Interfaces;

/// <summary>
/// Represents the categories of data context.
/// </summary>
public enum DataContextCategory
{
    /// <summary>
    /// Represents the project data context category.
    /// </summary>
    Project,
    
    /// <summary>
    /// Represents the project meta data context category.
    /// </summary>
    ProjectMeta,
    
    /// <summary>
    /// Represents the global meta data context category.
    /// </summary>
    GlobalMeta
}

/// <summary>
/// Represents a data context interface.
/// </summary>
public interface IWCv2DataContext
{
    /// <summary>
    /// Gets the data provider for the data context.
    /// </summary>
    IWCv2DataProvider DataProvider { get; }

    /// <summary>
    /// Gets the data set for the specified entity type.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <returns>The data set for the specified entity type.</returns>
    IWCv2DataSet<T> GetDataSet<T>() where T : class, IWCv2DataEntity, new();
}
