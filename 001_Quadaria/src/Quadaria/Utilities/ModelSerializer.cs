using System;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;




using Rhino.Geometry;

namespace Quadaria.Utilities
{
  sealed class ActiveTypeBinder : SerializationBinder
  {
    public override Type BindToType(string assemblyName, string typeName)
    {
      if (this.GetType().Assembly.FullName.Equals(assemblyName))
      {
        System.Reflection.Assembly ass = this.GetType().Assembly;
        return ass.GetType(typeName);
      }
      return null;
    }

  }

  public class ModelSerializer
  {
    static ModelSerializer instance;

    IFormatter formatter;
    public IFormatter Formatter
    {
      get { return formatter; }
    }

    ModelSerializer()
    {
      formatter = new BinaryFormatter();
      formatter.Binder = new ActiveTypeBinder();
    }

    public static ModelSerializer GetInstance()
    {
      if (instance == null)
        instance = new ModelSerializer();
      return instance;
    }

  }
}
