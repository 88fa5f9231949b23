namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Marks properties for serialization in Protobuf and specifies their order.
/// Used in combination with ApiDataContractAttribute and ProtobufConfig for serialization configuration. 
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class ApiDataMemberAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ApiDataMemberAttribute"/> class.
    /// </summary>
    /// <param name="order">The order of the property for serialization.</param>
    public ApiDataMemberAttribute(int order)
    {
        // The value becomes the field number in ProtobufConfig's map; it must be unique within the
        // declaring class and stay fixed once peers depend on it.
        Order = order;
    }

    /// <summary>
    /// Gets the order of the property for serialization.
    /// </summary>
    public int Order { get; }
}
