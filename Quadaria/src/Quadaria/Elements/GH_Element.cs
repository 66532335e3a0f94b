/*
 * Wraps a GrassElement as Grasshopper goo so elements can pass between components, be duplicated,
 * be shown through a proxy and be stored in a document. Write serializes the element with the
 * shared formatter from ModelSerializer and stores it as base64 under "Element_bin". Read restores
 * from that key first, or falls back to data-contract XML under "Element" when only that key
 * exists. Both then hand over to the base class for its own stored data.
 */
using System;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Utilities;

using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Materials;
using Quadaria.CrossSections;

namespace Quadaria.Elements
{
    /// <summary>
    /// Class representing a GH element.
    /// </summary>
    public class GH_Element : GH_Goo<GrassElement>
    {
        public GH_Element()
        {
        }

        /// <summary>
        /// Wraps the element held by other; Duplicate uses this to build its copy.
        /// </summary>
        public GH_Element(GH_Element other)
            : base(other.Value)
        {
        }

        public GH_Element(GrassElement ed)
            : base(ed)
        {
        }

        public override bool CastFrom(object source)
        {
            // No conversion into this goo is offered here; Param_Element.PreferredCast wraps raw
            // GrassElement values instead.
            return false;
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_Element(this);
        }

        #region proxy 
        public class GH_ElementProxy : GH_GooProxy<GH_Element>
        {
            public GH_ElementProxy(GH_Element Value)
                : base(Value)
            {
            }
        }

        public override IGH_GooProxy EmitProxy()
        {
            return new GH_ElementProxy(this);
        }
        #endregion

        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            string element = "";
            // If neither key is present, Value is left as it was and only the base class data is
            // read.
            if (reader.TryGetString("Element_bin", ref element))
            {
                //Pulls index binary code out of xml
                IFormatter formatter = ModelSerializer.GetInstance().Formatter;
                MemoryStream stream = new MemoryStream(Convert.FromBase64String(element));
                try
                {
                    // A failed binary deserialization makes Read return false without calling
                    // base.Read.
                    this.Value = (GrassElement)formatter.Deserialize(stream);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else if(reader.TryGetString("Element", ref element))
            {
                    //Pulls element xml
                    DataContractSerializer serializer = new DataContractSerializer(typeof(GrassElement));
                    MemoryStream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(element));
                    // Exceptions from ReadObject are not caught here and reach the caller.
                    this.Value = (GrassElement)serializer.ReadObject(stream);
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            //Get the stream of element
            IFormatter formatter = ModelSerializer.GetInstance().Formatter;
            MemoryStream stream = new MemoryStream();
            try
            {
                // If serialization throws, Write returns false and neither the element nor the
                // base data is stored.
                formatter.Serialize(stream, this.Value);
            }
            catch (Exception)
            {
                return false;
            }

            //Write stream to xml in base64 format
            string element = Convert.ToBase64String(stream.ToArray());
            // Only the binary form is ever written, so data saved by Write is read back through
            // the "Element_bin" branch.
            writer.SetString("Element_bin", element);
            return base.Write(writer);
        }

        public override string ToString()
        {
            return this.m_value.ToString();
        }

        public override bool IsValid
        {
            get { return m_value.IsValid; }
        }

        public override string TypeDescription
        {
            get { return "A finite element to be assembled into a model"; }
        }

        public override string TypeName
        {
            get { return "Element"; }
        }
    }
}
