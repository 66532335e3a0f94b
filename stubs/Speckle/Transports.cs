// Replacement of the Speckle server and its send/receive operations (Speckle.Core.Api, Speckle.Core.Transports): a transport that keeps the sent objects as JSON files in a local folder; no network.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Speckle.Core.Models;
using Speckle.Core.Transports;

namespace Speckle.Core.Transports
{
    public interface ITransport
    {
        void SaveObject(string id, string serializedObject);
        string GetObject(string id);
    }

    /// <summary>
    /// Keeps every object as "&lt;id&gt;.json" in a folder: the one given, else the one the
    /// SPECKLE_TRANSPORT_DIR environment variable names, else "Speckle/Transport" in the user's
    /// application data.
    /// </summary>
    public class DiskTransport : ITransport
    {
        public const string FolderSetting = "SPECKLE_TRANSPORT_DIR";

        public DiskTransport(string rootPath = null)
        {
            RootPath = rootPath ?? Environment.GetEnvironmentVariable(FolderSetting)
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Speckle", "Transport");
            Directory.CreateDirectory(RootPath);
        }

        public string RootPath { get; }

        public void SaveObject(string id, string serializedObject) => File.WriteAllText(Path.Combine(RootPath, id + ".json"), serializedObject);

        public string GetObject(string id)
        {
            string path = Path.Combine(RootPath, id + ".json");
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }
}

namespace Speckle.Core.Api
{
    /// <summary>
    /// Sends an object with every object it holds, each stored by the hash of its JSON (its id) and
    /// referred to by that id; receiving rebuilds the objects, one instance per id.
    /// </summary>
    public static class Operations
    {
        const string TypeKey = "speckle_type", ReferenceKey = "referencedId", DynamicTypesKey = "__dynamicTypes";

        /// <summary>
        /// Send here runs synchronously on a single transport and returns the id directly, whereas
        /// the SDK's Operations.Send is asynchronous and takes a list of transports.
        /// </summary>
        public static string Send(Base @object, ITransport transport) => Write(@object, transport);

        public static Base Receive(string objectId, ITransport transport) => Read(objectId, transport, new Dictionary<string, Base>());

        static IEnumerable<PropertyInfo> Properties(Type type) => type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != nameof(Base.id));

        static string Write(Base @object, ITransport transport)
        {
            // The speckle_type entry holds the assembly-qualified CLR type name here, whereas the
            // SDK writes its own speckle type string built from the Objects class names.
            var json = new JObject { [TypeKey] = @object.GetType().AssemblyQualifiedName };
            foreach (PropertyInfo p in Properties(@object.GetType()))
                json[p.Name] = ToToken(p.GetValue(@object), transport);
            var dynamicTypes = new JObject();
            foreach (string name in @object.GetDynamicMemberNames())
            {
                object value = @object[name];
                json[name] = ToToken(value, transport);
                if (value != null)
                    dynamicTypes[name] = StoredType(value.GetType()).AssemblyQualifiedName;
            }
            json[DynamicTypesKey] = dynamicTypes;
            string text = json.ToString(Formatting.None);
            using (var sha = SHA256.Create())
                @object.id = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
            transport.SaveObject(@object.id, text);
            return @object.id;
        }

        static JToken ToToken(object value, ITransport transport)
        {
            switch (value)
            {
                case null: return JValue.CreateNull();
                // Every nested Base is stored as an object of its own and replaced by a reference
                // here, whatever its DetachProperty attribute, and no list is chunked; the SDK
                // writes a nested object that is not detached inline in its parent.
                case Base b: return new JObject { [ReferenceKey] = Write(b, transport) };
                case string s: return s;
                case Enum e: return e.ToString();
                case IEnumerable items: return new JArray(items.Cast<object>().Select(i => ToToken(i, transport)));
                default: return JToken.FromObject(value);
            }
        }

        /// <summary>A sequence is stored as a list of its item type (a query result cannot be rebuilt as such).</summary>
        static Type StoredType(Type type)
        {
            if (type == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(type)) return type;
            Type item = type.IsArray ? type.GetElementType()
                : type.GetInterfaces().Concat(new[] { type }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0] ?? typeof(object);
            return typeof(List<>).MakeGenericType(item);
        }

        static Base Read(string id, ITransport transport, Dictionary<string, Base> received)
        {
            if (received.TryGetValue(id, out Base done)) return done;
            string text = transport.GetObject(id) ?? throw new KeyNotFoundException($"The transport holds no object {id}.");
            var json = JObject.Parse(text);
            var @object = (Base)Activator.CreateInstance(Type.GetType((string)json[TypeKey], true));
            @object.id = id;
            foreach (PropertyInfo p in Properties(@object.GetType()))
                if (json.TryGetValue(p.Name, out JToken token))
                    p.SetValue(@object, FromToken(token, p.PropertyType, transport, received));
            foreach (JProperty member in ((JObject)json[DynamicTypesKey]).Properties())
                @object[member.Name] = FromToken(json[member.Name], Type.GetType((string)member.Value, true), transport, received);
            received[id] = @object;
            return @object;
        }

        static object FromToken(JToken token, Type type, ITransport transport, Dictionary<string, Base> received)
        {
            if (token.Type == JTokenType.Null) return null;
            if (token is JObject o && o.TryGetValue(ReferenceKey, out JToken id)) return Read((string)id, transport, received);
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (underlying.IsEnum) return Enum.Parse(underlying, (string)token);
            if (token is JArray array && type != typeof(string))
            {
                Type listType = StoredType(type);
                Type item = listType.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(listType);
                foreach (JToken t in array)
                    list.Add(FromToken(t, item, transport, received));
                if (type.IsArray)
                {
                    Array result = Array.CreateInstance(item, list.Count);
                    list.CopyTo(result, 0);
                    return result;
                }
                return list;
            }
            return token.ToObject(type);
        }
    }
}
