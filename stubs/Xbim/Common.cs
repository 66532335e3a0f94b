// Replacement of Xbim.Common: the entity base, item sets, the entity collection and the schema metadata of the IFC store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xbim.Common.Step21;

namespace Xbim.Common
{
    public interface IPersist { }

    public interface IPersistEntity : IPersist
    {
        int EntityLabel { get; }
        IModel Model { get; }
    }

    /// <summary>A value of an EXPRESS defined type (measure, label, ...).</summary>
    public interface IExpressValueType
    {
        object Value { get; }
        Type UnderlyingSystemType { get; }
    }

    public interface IModel
    {
        IStepFileHeader Header { get; }
        IEntityCollection Instances { get; }
    }

    public interface ITransaction : IDisposable
    {
        void Commit();
    }

    public interface IItemSet<T> : IList<T>
    {
        /// <summary>The nested set at the index, created (with the ones before it) when missing.</summary>
        T GetAt(int index);
        void AddRange(IEnumerable<T> values);
    }

    public class ItemSet<T> : List<T>, IItemSet<T>
    {
        public T GetAt(int index)
        {
            while (Count <= index)
                Add((T)Activator.CreateInstance(typeof(ItemSet<>).MakeGenericType(typeof(T).GetGenericArguments())));
            return this[index];
        }
    }

    public interface IEntityCollection : IEnumerable<IPersistEntity>
    {
        int Count { get; }
        T New<T>() where T : IPersistEntity;
        T New<T>(Action<T> init) where T : IPersistEntity;
        IPersistEntity New(Type t);
        IEnumerable<T> OfType<T>();
        IEnumerable<T> Where<T>(Func<T, bool> condition);
        T FirstOrDefault<T>(Func<T, bool> condition = null);
        IPersistEntity this[int label] { get; }
    }

    /// <summary>The entities of one model in label order.</summary>
    public class EntityCollection : IEntityCollection
    {
        readonly SortedDictionary<int, IPersistEntity> _entities = new SortedDictionary<int, IPersistEntity>();
        readonly IModel _model;
        int _nextLabel = 1;

        public EntityCollection(IModel model) { _model = model; }

        public int Count => _entities.Count;
        public IPersistEntity this[int label] => _entities.TryGetValue(label, out var e) ? e : null;

        public T New<T>() where T : IPersistEntity => (T)New(typeof(T));
        public T New<T>(Action<T> init) where T : IPersistEntity
        {
            T entity = New<T>();
            init?.Invoke(entity);
            return entity;
        }

        public IPersistEntity New(Type t) => Add((PersistEntity)Activator.CreateInstance(t), _nextLabel);

        internal PersistEntity Add(PersistEntity entity, int label)
        {
            entity.Attach(_model, label);
            _entities[label] = entity;
            _nextLabel = Math.Max(_nextLabel, label + 1);
            return entity;
        }

        public IEnumerable<T> OfType<T>() => _entities.Values.OfType<T>();
        public IEnumerable<T> Where<T>(Func<T, bool> condition) => OfType<T>().Where(condition);
        public T FirstOrDefault<T>(Func<T, bool> condition = null) => OfType<T>().FirstOrDefault(condition ?? (_ => true));
        public IEnumerator<IPersistEntity> GetEnumerator() => _entities.Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// An entity keeps its explicit attributes by position (the order of the schema), so that the
    /// STEP writer and reader handle every entity type alike. Values read from a file stay raw until
    /// a property asks for them in its own type.
    /// </summary>
    public abstract class PersistEntity : IPersistEntity
    {
        object[] _values = new object[0];

        public int EntityLabel { get; private set; }
        public IModel Model { get; private set; }
        public ExpressType ExpressType => new ExpressType(GetType());

        internal void Attach(IModel model, int label)
        {
            Model = model;
            EntityLabel = label;
        }

        /// <summary>The number of explicit attributes of the entity type, the length of its record in a file.</summary>
        protected virtual int AttributeCount => 0;

        internal object[] Values
        {
            get
            {
                Ensure(AttributeCount - 1);
                return _values;
            }
        }

        internal void SetRaw(List<object> values) => _values = values.ToArray();

        void Ensure(int index)
        {
            if (_values.Length <= index)
                Array.Resize(ref _values, index + 1);
        }

        protected T Get<T>(int index)
        {
            Ensure(index);
            object value = _values[index];
            if (value is Selected s)
                value = s.Value;
            if (value == null)
                return default(T);
            if (value is T t)
                return t;
            T converted = (T)StepValue.Convert(value, typeof(T));
            Set(index, converted);
            return converted;
        }

        protected void Set<T>(int index, T value)
        {
            Ensure(index);
            // A defined-type value in a SELECT attribute is written with its type name.
            _values[index] = value is IExpressValueType && !typeof(T).IsValueType ? new Selected(value) : (object)value;
        }

        protected ItemSet<T> Items<T>(int index)
        {
            Ensure(index);
            if (_values[index] is ItemSet<T> set)
                return set;
            set = (ItemSet<T>)StepValue.Convert(_values[index] ?? new List<object>(), typeof(ItemSet<T>));
            _values[index] = set;
            return set;
        }

        /// <summary>The relations of type T whose attribute (single or set) holds this entity.</summary>
        protected IEnumerable<T> Inverse<T>(Func<T, object> attribute)
            => Model.Instances.OfType<T>().Where(r => {
                object v = attribute(r);
                return ReferenceEquals(v, this) || (v is IEnumerable e && !(v is string) && e.Cast<object>().Contains(this));
            });

        public override string ToString() => "#" + EntityLabel + "=" + GetType().Name.ToUpperInvariant();
    }

    /// <summary>A defined-type value held in a SELECT attribute.</summary>
    internal sealed class Selected
    {
        public readonly object Value;
        public Selected(object value) { Value = value; }
    }

    public sealed class ExpressType
    {
        public ExpressType(Type type) { Type = type; }
        public Type Type { get; }
        public string Name => Type.Name;
        public string ExpressName => Type.Name.ToUpperInvariant();
    }

    /// <summary>The entity types of one schema by their upper-case EXPRESS names.</summary>
    public sealed class ExpressMetaData
    {
        // Entities that IFC2x3 does not have; the IFC4 classes are used for every other IFC2x3 name
        // that has no class of its own in Xbim.Ifc2x3.
        static readonly HashSet<string> Ifc4Only = new HashSet<string> {
            "IFCSTRUCTURALCURVEACTION", "IFCSTRUCTURALSURFACEACTION", "IFCSTRUCTURALLOADCASE", "IFCTRIANGULATEDFACESET",
            "IFCCARTESIANPOINTLIST3D", "IFCCARTESIANPOINTLIST2D", "IFCINDEXEDPOLYCURVE", "IFCMATERIALPROFILESET",
            "IFCMATERIALPROFILE", "IFCMATERIALPROFILESETUSAGE", "IFCMATERIALPROPERTIES", "IFCPROFILEPROPERTIES" };

        readonly Dictionary<string, ExpressType> _types = new Dictionary<string, ExpressType>();

        ExpressMetaData(XbimSchemaVersion schema)
        {
            Type[] types = typeof(ExpressMetaData).Assembly.GetTypes()
                .Where(t => typeof(PersistEntity).IsAssignableFrom(t) && !t.IsAbstract && t.Namespace != null).ToArray();
            foreach (Type t in types.Where(t => t.Namespace.StartsWith("Xbim.Ifc4.")))
                if (schema == XbimSchemaVersion.Ifc4 || !Ifc4Only.Contains(t.Name.ToUpperInvariant()))
                    _types[t.Name.ToUpperInvariant()] = new ExpressType(t);
            if (schema == XbimSchemaVersion.Ifc2X3)
                foreach (Type t in types.Where(t => t.Namespace.StartsWith("Xbim.Ifc2x3.")))
                    _types[t.Name.ToUpperInvariant()] = new ExpressType(t);
        }

        static readonly Dictionary<XbimSchemaVersion, ExpressMetaData> Schemas = new Dictionary<XbimSchemaVersion, ExpressMetaData>();

        public static ExpressMetaData GetMetadata(XbimSchemaVersion schema)
        {
            lock (Schemas)
            {
                if (!Schemas.TryGetValue(schema, out ExpressMetaData m))
                    Schemas[schema] = m = new ExpressMetaData(schema);
                return m;
            }
        }

        public bool TryGetExpressType(string name, out ExpressType type) => _types.TryGetValue(name.ToUpperInvariant(), out type);
    }
}
