/*
 * Grasshopper goo wrapper that lets Support objects pass through parameters and be saved in
 * definition files. Write always stores the value as a base64 string under the key "Support_bin",
 * using the shared ModelSerializer formatter. Read tries that key first and otherwise falls back
 * to a DataContract XML form under "Support". Text, validity and type queries are passed on to the
 * wrapped Support.
 */
using System;
using System.IO;
using System.Text;

using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using GH_IO.Serialization;

namespace Quadaria.Supports
{
    /// <summary>
    /// Support goo.
    /// </summary>
    public class GH_Support : GH_Goo<Support>
    {
        public GH_Support()
        { }

        public GH_Support(GH_Support other)
            : base(other.Value)
        { }

        public GH_Support(Support gr)
            : base(gr)
        { }

        public override bool CastFrom(object source)
        {
            // No conversion from other types is accepted here; Param_Support.PreferredCast wraps
            // bare Support objects instead.
            return false;
        }

        public override IGH_Goo Duplicate()
        {
            // The copy constructor hands the same Value to the base class.
            return new GH_Support(this);
        }

        public override IGH_GooProxy EmitProxy()
        {
            return new GH_SupportProxy(this);
        }

        public override bool Read(GH_IReader reader)
        {
            string s = "";
            if (reader.TryGetString("Support_bin", ref s))
            {
                var formatter = Utilities.ModelSerializer.GetInstance().Formatter;
                var stream = new MemoryStream(Convert.FromBase64String(s));
                // A failed binary deserialization is swallowed, and Value keeps whatever it held
                // before the read.
                try
                {
                    this.Value = (Support)formatter.Deserialize(stream);
                }
                catch (Exception)
                {
                    //warning support source file corrupted
                }
            }
            else if (reader.TryGetString("Support", ref s))
            {
                // Fallback for the DataContract XML form, which is decoded from UTF-8 before
                // reading.
                var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(Support));
                var stream = new MemoryStream(Encoding.UTF8.GetBytes(s));
                this.Value = (Support)serializer.ReadObject(stream);
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IWriter writer)
        {
            var formatter = Utilities.ModelSerializer.GetInstance().Formatter;
            var stream = new MemoryStream();
            try
            {
                formatter.Serialize(stream, this.Value);
            }
            catch (Exception)
            {
                // could not serialize
            }
            // If serialization threw, the exception has been dropped and whatever the stream
            // holds, possibly nothing, is still written under the key.
            string s = Convert.ToBase64String(stream.ToArray());
            writer.SetString("Support_bin", s);
            return base.Write(writer);
        }

        public class GH_SupportProxy : GH_GooProxy<GH_Support>
        {
            public GH_SupportProxy(GH_Support Value)
               : base(Value)
            { }
        }

        public override string ToString()
        {
            return this.m_value.toString();
        }

        public override bool IsValid
        {
            get { return m_value.IsValid; }
        }

        public override string TypeDescription
        {
            get { return "represents a support in a finite element model"; }
        }

        public override string TypeName
        {
            get { return "Support"; }
        }
    }
}
