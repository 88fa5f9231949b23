using System.Reflection;
using CalveFen.Api.FeatureInterfaces.Data;

namespace CalveFen.Api.FeatureInterfaces;

/// <summary>
/// Configures Protobuf serialization settings for the application.
/// </summary>
public static class ProtobufConfig
{
    /// <summary>
    /// Gets the data contract type property mappings.
    /// </summary>
    /// <returns>A dictionary mapping data contract types to their property mappings.</returns>
    public static Dictionary<Type, Dictionary<int, string>> GetDataContractTypePropertyMappings()
    {
        //this dictionary will be used by the serialization framework and deserialize everything were class names and property names match
        //in this dictionary the concrete type is used as key and the key is not a proper interface because the deserialization framework doesn't like it.
        var mappings = new Dictionary<Type, Dictionary<int, string>>();

        // Entity mappings are added first, so an exchange-model or attributed type with the same
        // Type key overwrites them; later additions win.
        ProtobufDataConfig.AddDataEntityTypes(mappings);

        //add all the data exchange models, ignore class names
        AddDataExchangeModelTypes(mappings);

        // Only types in this assembly carrying ApiDataContract are picked up; a new contract class
        // without the attribute gets no mapping at all.
        var allDataContractTypes = typeof(ProtobufConfig).Assembly.GetTypes().Where(t => t.GetCustomAttributes<ApiDataContractAttribute>().Any()).ToArray();
        //create types from all classes decorated with ApiDataContract 
        foreach (var typeToCreate in allDataContractTypes)
        {
            // Properties without ApiDataMember are left out of the map and so are never carried
            // over the wire.
            var allPropertiesWithOrder = typeToCreate.GetProperties().Where(t => t.GetCustomAttributes<ApiDataMemberAttribute>().Any()).ToArray();
            var propertyOrderDict = new Dictionary<int, string>();

            foreach (var propertyInfo in allPropertiesWithOrder)
            {
                var memberAttribute = propertyInfo.GetCustomAttributes<ApiDataMemberAttribute>().First();
                // Two properties sharing an Order value do not throw: the one reflected later
                // silently replaces the earlier, so orders must be unique per type.
                propertyOrderDict[memberAttribute.Order] = propertyInfo.Name;
            }

            //add to dictionary
            mappings[typeToCreate] = propertyOrderDict;
        }

        return mappings;
    }

    private static void AddDataExchangeModelTypes(Dictionary<Type, Dictionary<int, string>> mappings)
    {
        // Get the assembly from any data exchange model type
        var dataExchangeModelAssembly = typeof(TORLATIX.ValvaRia.DataExchange.Models.BaseAccessDataExchangeModel).Assembly;

        // Process all non-attribute types
        foreach (var type in dataExchangeModelAssembly.GetTypes().Where(t => !typeof(Attribute).IsAssignableFrom(t)))
        {
            // Only read-write properties take part; get-only or set-only ones are skipped and do
            // not consume a number.
            var properties = type.GetProperties().Where(t => t.CanWrite && t.CanRead).ToArray();
            var propertyOrderDict = new Dictionary<int, string>();

            // Assign sequential integer order - just needs consistency between serialize/deserialize
            for (int i = 0; i < properties.Length; i++)
            {
                var propertyInfo = properties[i];
                // Numbers come from reflection order, e.g. properties A, B, C become 1, 2, 3.
                // Adding or reordering a property shifts later numbers, so both ends must use the
                // same build of the model assembly.
                propertyOrderDict[i + 1] = propertyInfo.Name; // Using 1-based ordering
            }

            mappings[type] = propertyOrderDict;
        }
    }
}
