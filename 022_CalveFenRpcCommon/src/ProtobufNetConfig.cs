/*
 * Registers types with protobuf-net's default runtime model from maps of field number to member
 * name, so types without protobuf attributes can be serialised. The dictionary-of-types and
 * generic overloads both pass each type to the Type overload, which ignores null input and types
 * the model already defines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf.Meta;

namespace CalveFen.Rpc.Common
{
    public static class ProtobufNetConfig
    {
        public static void ConfigureDataContractTypes(Dictionary<Type, Dictionary<int, string>> mappings)
        {
            if (mappings == null)
            {
                return;
            }

            foreach (KeyValuePair<Type, Dictionary<int, string>> mapping in mappings)
            {
                ConfigureDataContractType(mapping.Key, mapping.Value);
            }
        }

        public static void ConfigureDataContractType<T>(Dictionary<int, string> mappings) where T : class
        {
            ConfigureDataContractType(typeof(T), mappings);
        }

        public static void ConfigureDataContractType(Type type, Dictionary<int, string> mappings)
        {
            if (type == null || mappings == null)
            {
                return;
            }

            // A type that is already defined keeps its existing layout and later mappings for it
            // are ignored, so the first registration wins.
            if (RuntimeTypeModel.Default.IsDefined(type))
            {
                return;
            }

            // With applyDefaultBehaviour false, the members come only from the map. Ordering by
            // key adds fields in number order, so {2:"B",1:"A"} adds field 1 first, then field 2.
            MetaType metaType = RuntimeTypeModel.Default.Add(type, applyDefaultBehaviour: false);
            foreach (KeyValuePair<int, string> mapping in mappings.OrderBy(t => t.Key))
            {
                metaType.Add(mapping.Key, mapping.Value);
            }
        }
    }
}
