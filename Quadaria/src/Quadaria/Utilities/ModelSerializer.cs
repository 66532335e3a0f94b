/*
 * Converts Quadaria models to and from binary, JSON and BSON. One shared BinaryFormatter is built
 * on first request, with a binder that maps types named in stored data onto the running assembly.
 * JSON and BSON use a new Newtonsoft serializer on every call, which writes type names and object
 * references so the object graph reads back with the same classes.
 */
using System;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;




using Rhino.Geometry;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Serialization;

namespace Quadaria.Utilities
{
  sealed class ActiveTypeBinder : StoredDataBinder
  {
    public override Type BindToType(string assemblyName, string typeName)
    {
      // Only the simple assembly names are compared, so a stored name with any version or culture
      // still resolves to the loaded assembly; other assemblies go to the base binder.
      if (new System.Reflection.AssemblyName(assemblyName).Name.Equals(this.GetType().Assembly.GetName().Name))
      {
        System.Reflection.Assembly assembly = this.GetType().Assembly;
        // GetType returns null if the type name is not found in this assembly.
        return assembly.GetType(typeName);
      }
      return base.BindToType(assemblyName, typeName);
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
      // Built on the first call and then reused by all later callers.
      if (instance == null)
        instance = new ModelSerializer();
      return instance;
    }

    /// <summary>
    /// Settings for JSON and BSON: a model is written through its ISerializable members, with the
    /// types named so that it reads back as the same classes.
    /// </summary>
    static JsonSerializer JsonModelSerializer()
    {
      return JsonSerializer.Create(new JsonSerializerSettings
      {
        TypeNameHandling = TypeNameHandling.All,
        PreserveReferencesHandling = PreserveReferencesHandling.Objects,
        ContractResolver = new DefaultContractResolver { IgnoreSerializableInterface = false, IgnoreSerializableAttribute = false },
        SerializationBinder = new DefaultSerializationBinder(),
      });
    }

    public static string ToJson(Quadaria.Models.Model model)
    {
      var sw = new StringWriter();
      JsonModelSerializer().Serialize(sw, model);
      return sw.ToString();
    }

    public static Quadaria.Models.Model FromJson(string json)
    {
      return JsonModelSerializer().Deserialize<Quadaria.Models.Model>(new JsonTextReader(new StringReader(json)));
    }

    public static MemoryStream ToBson(Quadaria.Models.Model model)
    {
      var ms = new MemoryStream();
      JsonModelSerializer().Serialize(new BsonWriter(ms), model);
      // The stream is returned with its position at the end of the written data, so a caller must
      // rewind it before reading it back.
      return ms;
    }

    public static Quadaria.Models.Model FromBson(Stream stream)
    {
      // Reading begins at the stream's current position.
      return JsonModelSerializer().Deserialize<Quadaria.Models.Model>(new BsonReader(stream));
    }
  }
}
