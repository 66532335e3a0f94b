// Replacement of Xbim.Ifc.IfcStore: an in-memory IFC model that is saved to and opened from IFC (ISO 10303-21) files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xbim.Common;
using Xbim.Common.Step21;
using Xbim.IO;

namespace Xbim.IO
{
    public enum XbimStoreType { InMemoryModel, EsentDatabase }
}

namespace Xbim.Ifc
{
    public class XbimEditorCredentials
    {
        public string ApplicationFullName { get; set; }
        public string ApplicationDevelopersName { get; set; }
        public string ApplicationIdentifier { get; set; }
        public string ApplicationVersion { get; set; }
        public string EditorsFamilyName { get; set; }
        public string EditorsGivenName { get; set; }
        public string EditorsOrganisationName { get; set; }
    }

    public class IfcStore : IModel, IDisposable
    {
        readonly StepFileHeader _header = new StepFileHeader();
        readonly EntityCollection _instances;

        IfcStore(XbimSchemaVersion schema)
        {
            SchemaVersion = schema;
            // A schema this store does not know is read with the IFC4 entity classes.
            Metadata = ExpressMetaData.GetMetadata(schema == XbimSchemaVersion.Ifc2X3 ? schema : XbimSchemaVersion.Ifc4);
            _instances = new EntityCollection(this);
        }

        public XbimSchemaVersion SchemaVersion { get; }
        public ExpressMetaData Metadata { get; }
        public IEntityCollection Instances => _instances;
        public IStepFileHeader Header => _header;
        public IModel Model => this;

        public static IfcStore Create(XbimEditorCredentials credentials, XbimSchemaVersion schema, XbimStoreType storeType)
        {
            // The storeType argument is ignored, so every store lives in memory, whereas xBIM's
            // IfcStore keeps the model in an Esent database when asked for EsentDatabase.
            var store = new IfcStore(schema);
            store._header.FileSchema.Schemas.Add(schema == XbimSchemaVersion.Ifc4 ? "IFC4" : "IFC2X3");
            if (credentials != null)
            {
                store._header.FileName.AuthorName.Add(credentials.EditorsFamilyName);
                store._header.FileName.Organization.Add(credentials.EditorsOrganisationName);
                store._header.FileName.OriginatingSystem = credentials.ApplicationFullName;
                store._header.FileName.PreprocessorVersion = credentials.ApplicationVersion;
            }
            return store;
        }

        /// <summary>Reads an IFC file; the schema named in its header decides the entity classes.</summary>
        public static IfcStore Open(string path)
        {
            var header = new StepFileHeader();
            var records = new List<(int Label, string Name, List<object> Values)>();
            StepReader.Read(File.ReadAllText(path), header, (label, name, values) => records.Add((label, name, values)));

            string schemaName = header.FileSchema.Schemas.FirstOrDefault() ?? "IFC4";
            XbimSchemaVersion schema = schemaName.StartsWith("IFC2X3", StringComparison.OrdinalIgnoreCase) ? XbimSchemaVersion.Ifc2X3
                : schemaName.StartsWith("IFC4", StringComparison.OrdinalIgnoreCase) ? XbimSchemaVersion.Ifc4 : XbimSchemaVersion.Unsupported;
            var store = new IfcStore(schema);
            store._header.FileDescription.Description.Clear();
            foreach (string d in header.FileDescription.Description) store._header.FileDescription.Description.Add(d);
            store._header.FileName.Name = header.FileName.Name;
            foreach (string a in header.FileName.AuthorName) store._header.FileName.AuthorName.Add(a);
            foreach (string o in header.FileName.Organization) store._header.FileName.Organization.Add(o);
            store._header.FileName.PreprocessorVersion = header.FileName.PreprocessorVersion;
            store._header.FileName.OriginatingSystem = header.FileName.OriginatingSystem;
            store._header.FileSchema.Schemas.Add(schemaName);

            // Entities of types this schema does not hold are skipped; references to them read as unset.
            var created = new List<(PersistEntity Entity, List<object> Values)>();
            foreach (var record in records)
                if (store.Metadata.TryGetExpressType(record.Name, out ExpressType type))
                    created.Add((store._instances.Add((PersistEntity)Activator.CreateInstance(type.Type), record.Label), record.Values));
            foreach (var (entity, values) in created)
                entity.SetRaw(values.Select(v => store.Resolve(v)).ToList());
            return store;
        }

        object Resolve(object raw)
        {
            switch (raw)
            {
                case StepRef r: return _instances[r.Label];
                case StepTyped t: return new StepTyped(t.Name, Resolve(t.Raw));
                case List<object> list: return list.Select(Resolve).ToList();
                default: return raw;
            }
        }

        public ITransaction BeginTransaction(string name) => new Transaction();

        public void SaveAsIfc(Stream stream)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            StepWriter.Write(writer, _header, _instances);
            writer.Flush();
        }

        public void SaveAs(string path)
        {
            // Whatever the path's extension, STEP text is written here, whereas xBIM's SaveAs
            // picks the format, such as ifcXML or zipped IFC, from the extension when none is
            // given.
            using (FileStream stream = File.Create(path))
                SaveAsIfc(stream);
        }

        public void Dispose() { }

        /// <summary>Changes are made in place, so a transaction only marks the bounds of an edit.</summary>
        sealed class Transaction : ITransaction
        {
            /// <summary>
            /// Commit records nothing and Dispose undoes nothing, so an edit left uncommitted stays
            /// in the model, whereas xBIM rolls back a transaction disposed without a commit.
            /// </summary>
            public void Commit() { }
            public void Dispose() { }
        }
    }
}
