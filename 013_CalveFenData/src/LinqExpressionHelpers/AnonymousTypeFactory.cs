/*
 * Generates a public class at runtime with one object-typed property per requested name, each
 * backed by a private field and plain get/set accessors. All generated types live in one
 * process-wide dynamic module that can only run, not be saved. They are cached by their ordered
 * property names, so a repeated request returns the same type.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Reflection.Emit;

namespace CalveFen.Data.LinqExpressionHelpers
{
    public static class AnonymousTypeFactory
    {
        // thread-safe type cache
        private static readonly ConcurrentDictionary<string, Type> TypeCache = new();
        
        private static readonly ModuleBuilder ModuleBuilder = 
            AssemblyBuilder.DefineDynamicAssembly(
                new AssemblyName("DynamicAnonymousTypes"), 
                AssemblyBuilderAccess.Run)
                .DefineDynamicModule("MainModule");

        public static Type CreateType(IEnumerable<string> propertyNames)
        {
            var propertyArray = propertyNames as string[] ?? propertyNames.ToArray();

            // create cache key
            var cacheKey = string.Join("|", propertyArray);
            
            // return cached type if available
            if (TypeCache.TryGetValue(cacheKey, out var cachedType))
            {
                return cachedType;
            }

            // define new type if not cached
            var typeBuilder = ModuleBuilder.DefineType(
                $"AnonType_{Guid.NewGuid():N}", 
                TypeAttributes.Public);

            foreach (var propertyName in propertyArray)
            {
                var field = typeBuilder.DefineField("_" + propertyName, typeof(object), FieldAttributes.Private);

                var property = typeBuilder.DefineProperty(
                    propertyName,
                    PropertyAttributes.HasDefault,
                    typeof(object),
                    null);

                // getter
                var getter = typeBuilder.DefineMethod(
                    "get_" + propertyName,
                    MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                    typeof(object),
                    Type.EmptyTypes);

                // Getter body: load this, read the backing field, return it.
                var getIl = getter.GetILGenerator();
                getIl.Emit(OpCodes.Ldarg_0);
                getIl.Emit(OpCodes.Ldfld, field);
                getIl.Emit(OpCodes.Ret);

                // setter
                var setter = typeBuilder.DefineMethod(
                    "set_" + propertyName,
                    MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig,
                    null,
                    [typeof(object)]);

                // Setter body: load this and the incoming value, then store the value into the
                // backing field.
                var setIl = setter.GetILGenerator();
                setIl.Emit(OpCodes.Ldarg_0);
                setIl.Emit(OpCodes.Ldarg_1);
                setIl.Emit(OpCodes.Stfld, field);
                setIl.Emit(OpCodes.Ret);

                // Linking the accessors makes reflection report the property as readable and
                // writable.
                property.SetGetMethod(getter);
                property.SetSetMethod(setter);
            }

            // No constructor is defined, so the created type gets a default parameterless one.
            var anonType = typeBuilder.CreateType();
            
            // cache the type
            TypeCache[cacheKey] = anonType;

            return anonType;
        }
    }
}
