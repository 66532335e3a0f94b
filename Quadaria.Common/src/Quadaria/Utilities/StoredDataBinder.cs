using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Binds a binary formatter only to the types that the program's stored data holds: those of the
  /// program's own assemblies and of RhinoCommon, and from the framework primitives, strings, decimals,
  /// dates, guids, enums, colours, nullables and System.Collections.Generic collections, arrays and
  /// generics of these alone. Any other type throws a SerializationException and is not instantiated.
  /// </summary>
  public class StoredDataBinder : SerializationBinder
  {
    static readonly string[] storedAssemblies = { "Quadaria", "Quadaria.Common", "RhinoCommon" };

    static readonly Type[] storedFrameworkTypes = {
      typeof(string), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid), typeof(System.Drawing.Color) };

    public override Type BindToType(string assemblyName, string typeName)
    {
      Type type = Assembly.Load(assemblyName).GetType(typeName);
      if (type == null || !IsStored(type))
        throw new SerializationException("'" + typeName + "' is no type of the program's stored data.");
      return type;
    }

    static bool IsStored(Type type)
    {
      if (type.HasElementType)
        return IsStored(type.GetElementType());
      if (type.IsGenericType && !type.GetGenericArguments().All(IsStored))
        return false;
      if (storedAssemblies.Contains(type.Assembly.GetName().Name))
        return true;
      if (type.IsPrimitive || type.IsEnum || storedFrameworkTypes.Contains(type))
        return true;
      return type.Namespace == "System.Collections.Generic" || Nullable.GetUnderlyingType(type) != null;
    }
  }
}
