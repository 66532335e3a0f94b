/*
 * Wraps a CroSec as Grasshopper data and persists it inside Grasshopper documents. Write encodes
 * the value as Base64 with the shared ModelSerializer formatter under the key CroSec_bin. Read
 * prefers that key and falls back to an XML data-contract string under CroSec. Deserialization
 * errors are swallowed, leaving Value as it was, and the base Read and Write run afterwards in
 * every case.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using GH_IO.Serialization;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

namespace Quadaria.CrossSections
{
    public class GH_CrossSection : GH_Goo<CroSec>
    {
        public GH_CrossSection() { }
        public GH_CrossSection(GH_CrossSection other) : base(other.Value) { }
        public GH_CrossSection(CroSec gr) : base(gr) { }
        /// <summary>
        /// The id argument is ignored, so the wrapper starts with no value.
        /// </summary>
        public GH_CrossSection(Guid id) { }
        public override bool CastFrom(object source)
        {
            // Refuses every incoming object, so Grasshopper cannot coerce other data into a cross
            // section through this method.
            return false;
        }

        public override IGH_Goo Duplicate()
        {
            return new GH_CrossSection(this);
        }

        public override IGH_GooProxy EmitProxy()
        {
            return new GH_CrossSectionProxy(this);
        }

        public override bool Read(GH_IReader reader)
        {
            string tmp = "";
            // The binary key is tried first, so when a document holds both keys the XML string is
            // never read.
            if (reader.TryGetString("CroSec_bin", ref tmp))
            {
                IFormatter formatter = Quadaria.Utilities.ModelSerializer.GetInstance().Formatter;
                MemoryStream str_in = new MemoryStream(Convert.FromBase64String(tmp));
                try
                {
                    // If the bytes do not deserialize, the exception is discarded and Value keeps
                    // whatever it held before Read was called.
                    Value = (CroSec)formatter.Deserialize(str_in);
                }
                catch (Exception)
                {
                }
            }
            else if (reader.TryGetString("CroSec", ref tmp))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(CroSec));
                MemoryStream str_in = new MemoryStream(UTF8Encoding.UTF8.GetBytes(tmp));
                try
                {
                    Value = (CroSec)serializer.ReadObject(str_in);
                }
                catch (Exception)
                {
                }
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IWriter writer)
        {
            IFormatter formatter = Utilities.ModelSerializer.GetInstance().Formatter;
            MemoryStream str_out = new MemoryStream();
            try
            {
                // If Serialize throws, whatever the stream holds by then, possibly nothing, is
                // still Base64-encoded and written under CroSec_bin.
                formatter.Serialize(str_out, Value);
            }
            catch (Exception)
            {
            }
            string tmp = Convert.ToBase64String(str_out.ToArray());
            writer.SetString("CroSec_bin", tmp);
            return base.Write(writer);
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool IsValid
        {
            // Reads the backing field directly, so validity is whatever CroSec.IsValid reports for
            // the wrapped value.
            get { return m_value.IsValid; }
        }

        public override string TypeDescription
        {
            get { return "represents a cross section for a finite element calculation"; }
        }

        public override string TypeName
        {
            get { return "CrossSection"; }
        }

        public class GH_CrossSectionProxy : GH_GooProxy<GH_CrossSection>
        {
            public GH_CrossSectionProxy(GH_CrossSection Value)
                : base(Value) { }
        }
    }
}
