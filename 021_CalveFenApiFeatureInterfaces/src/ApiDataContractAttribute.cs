namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// api data contract
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ApiDataContractAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ApiDataContractAttribute"/> class.
    /// </summary>
    public ApiDataContractAttribute()
    {
    }
}
