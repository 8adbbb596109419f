using System;
using System.Collections.Generic;
using System.Reflection;

namespace Valtanix.Utility
{
    public static class ReflectionUtility
    {
        /// <summary>
        /// Finds a type by its full name in any loaded assembly, or returns null.
        /// </summary>
        public static Type GetType(string fullName)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                var type = assembly.GetType(fullName);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }

        /// <summary>
        /// Creates an instance of the type, also through a parameterless constructor that is not public.
        /// </summary>
        public static object CreateInstance(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        public static bool IsListOrArray(this Type type)
        {
            return type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>));
        }

        /// <summary>
        /// Returns the element type of an array or of a generic list.
        /// </summary>
        public static Type GetArrayTypeElementType(this Type type)
        {
            return type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
        }

        /// <summary>
        /// Returns the instance fields, public and not, of the type and of all its base classes, base classes first.
        /// </summary>
        public static List<FieldInfo> GetAllFieldsForType(this Type type)
        {
            var fields = new List<FieldInfo>();
            for (var currentType = type; currentType != null; currentType = currentType.BaseType)
            {
                fields.InsertRange(0, currentType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            }

            return fields;
        }
    }
}
