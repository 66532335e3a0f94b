using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.Utilities;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Quadaria.Materials
{
    /// <summary>
    /// This class provides a Goo wrapper for the 'FemMaterial' class.
    /// </summary>
    public class GH_FemMaterial : GH_Goo<FemMaterial>
    {
        public GH_FemMaterial() { }

        /// <summary>
        /// Duplicate relies on this constructor. It passes the wrapped FemMaterial reference as it
        /// stands.
        /// </summary>
        public GH_FemMaterial(GH_FemMaterial other) : base(other.Value) { }

        public GH_FemMaterial(FemMaterial gr) : base(gr) { }

        /// <summary>
        /// Returns whether the wrapped material is valid.
        /// </summary>
        public override bool IsValid
        {
            get { return m_value.IsValid; }
        }

        /// <summary>
        /// This name will appear in the error/remark/warning messages for parameters
        /// holding this object.
        /// </summary>
        public override string TypeDescription
        {
            get { return "represents a material for a finite element calculation"; }
        }

        /// <summary>
        /// Safely duplicate this instance as an IGH_Goo.
        /// </summary>
        /// <returns></returns>
        public override IGH_Goo Duplicate()
        {
            return new GH_FemMaterial(this);
        }

        /// <summary>
        /// Convert an object to a string representation.
        /// </summary>
        /// <returns>A string representation of this Goo object.</returns>
        public override string ToString()
        {
            return "Material: " + Value.ToString();
        }

        /// <summary>
        /// The name is a single capitalized word with no spaces that can be used by a user
        /// to identify the type of this instance. For instance, the Brep object identifies
        /// itself as 'Brep' and the Mesh object identifies itself as 'Mesh'.
        /// </summary>
        public override string TypeName
        {
            get { return "Material"; }
        }

        /// <summary>
        /// Attempt a cast from arbitrary object to GH_FemMaterial instance.
        /// </summary>
        public override bool CastFrom(object source)
        {
            // No conversion from other types is accepted here. A bare FemMaterial is instead
            // wrapped by Param_FemMaterial.PreferredCast.
            return false;
        }

        /// <summary>
        /// Creates a goo proxy for this instance.
        /// </summary>
        public override IGH_GooProxy EmitProxy()
        {
            return new GH_MaterialDataProxy(this);
        }

        /// <summary>
        /// Implement this method to support de-serialization of the native type.
        /// You'll probably want to handle 'invalid' data situations.
        /// </summary>
        /// <param name="reader">Serialization input stream.</param>
        /// <returns>Returns true on succesfull read of serialized type.</returns>
        /// <exception cref="System.IO.IOException">Thrown when IO errors occur.</exception>
        /// <exception cref="Grasshopper.Kernel.Data.GH_SerializationException">Thrown when there are contents or format errors.</exception>
        public override bool Read(GH_IReader reader)
        {
            string content = "";
            // The binary key is checked first. The DataContract XML key is read only when no
            // binary entry exists, and Write only ever produces the binary key.
            if (reader.TryGetString("FemMaterial_bin", ref content))
            {
                var formatter = ModelSerializer.GetInstance().Formatter;
                var stream = new System.IO.MemoryStream(Convert.FromBase64String(content));
                // A failed binary deserialization is swallowed. Value then keeps whatever it held
                // before, and Read still returns the base result.
                try
                {
                    this.Value = (FemMaterial)formatter.Deserialize(stream);
                }
                catch (Exception) { }
            }
            else if (reader.TryGetString("FemMaterial", ref content))
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(FemMaterial));
                var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(content));
                // Unlike the binary branch, exceptions from ReadObject propagate to the caller.
                this.Value = (FemMaterial)serializer.ReadObject(stream);
            }

            // If neither key is present, Value is left unchanged.
            return base.Read(reader);
        }

        /// <summary>
        /// Implement this method to support serialization of the native type.
        /// You'll probably want to handle 'invalid' data situations.
        /// </summary>
        /// <param name="writer">Serialization output stream.</param>
        /// <returns>Returns true on succesfull write of serialized type.</returns>
        /// <exception cref="System.IO.IOException">Thrown when IO errors occur.</exception>
        public override bool Write(GH_IWriter writer)
        {
            var formatter = ModelSerializer.GetInstance().Formatter;
            var stream = new System.IO.MemoryStream();
            
            // A failed serialization is swallowed. Whatever bytes reached the stream are still
            // written under the key, and a later Read then fails silently in its own catch.
            try
            {
                formatter.Serialize(stream, this.Value);
            }
            catch (Exception) { }

            // Base64 turns the binary payload into text so it can be stored with SetString.
            var modelData = Convert.ToBase64String(stream.ToArray());
            writer.SetString("FemMaterial_bin", modelData);
            
            return base.Write(writer);
        }

        public class GH_MaterialDataProxy : GH_GooProxy<GH_FemMaterial>
        {
            public GH_MaterialDataProxy(GH_FemMaterial Value) : base(Value) { }
        }
    }
}
