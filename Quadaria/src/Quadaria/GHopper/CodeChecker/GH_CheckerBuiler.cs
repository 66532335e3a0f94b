/*
 * Wraps a CheckerBuilder as Grasshopper goo so it can pass between components and be saved with a
 * document. Write stores the builder as base64 binary from the shared ModelSerializer formatter
 * under CodeChecker_bin. Read tries that key first and otherwise an XML DataContract string under
 * CodeChecker. Conversion failures are swallowed, which leaves Value as it was, and the base Read
 * and Write still run afterwards.
 */
using Grasshopper.Kernel.Types;
using Quadaria.CroSecChecker;
using Quadaria.CrossSections;
using Quadaria.Utilities;
using System;
using System.IO;

namespace Quadaria.GHopper.CodeChecker
{
    public class GH_CheckerBuiler : GH_Goo<CheckerBuilder>
    {
        public class GH_CodeCheckerProxy : GH_GooProxy<GH_CheckerBuiler>
        {
            public GH_CodeCheckerProxy(GH_CheckerBuiler Value) : base(Value) { }
        }

        public GH_CheckerBuiler() : base()
        { }

        /// <summary>
        /// Duplicate builds through this constructor, handing over other.Value.
        /// </summary>
        public GH_CheckerBuiler(GH_CheckerBuiler other) : base(other.Value) { }
        public GH_CheckerBuiler(CheckerBuilder gr) : base(gr) { }
        /// <summary>
        /// Reported valid even when Value is null.
        /// </summary>
        public override bool IsValid => true;
        public override string TypeDescription => "Represents a code checker for structural elements.";
        public override string TypeName => "CodeChecker";

        /// <summary>
        /// No conversion is accepted here; a bare CheckerBuilder is wrapped by
        /// Param_CheckerBuilder.PreferredCast instead.
        /// </summary>
        public override bool CastFrom(object source) => false;        

        public override IGH_Goo Duplicate() => new GH_CheckerBuiler(this);
        public override IGH_GooProxy EmitProxy()
        {
            return new GH_CodeCheckerProxy(this);
        }


        public override bool Read(GH_IO.Serialization.GH_IReader reader)
        {
            // Read if attribute exists (o.k. if it doesn't)
            string binCodeChecker = String.Empty;
            // The binary key takes priority. The XML key is tried only when it is absent, and if
            // neither key is present Value is left unchanged.
            if (reader.TryGetString("CodeChecker_bin", ref binCodeChecker))
            {
                System.Runtime.Serialization.IFormatter serializationFormatter = ModelSerializer.GetInstance().Formatter;

                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(binCodeChecker)))
                {
                    try
                    {
                        this.Value = (CheckerBuilder)serializationFormatter.Deserialize(ms);
                    }
                    catch (Exception )
                    {
                    }
                }               
            }
            else if (reader.TryGetString("CodeChecker", ref binCodeChecker))
            {
                // Reads DataContract XML text. Write never produces this key, only the binary one.
                System.Runtime.Serialization.DataContractSerializer dc = new System.Runtime.Serialization.DataContractSerializer(typeof(CheckerBuilder));
                using (MemoryStream m = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(binCodeChecker)))
                {
                    try
                    {
                        this.Value = (CheckerBuilder)dc.ReadObject(m);
                    }
                    catch (Exception ) { }

                }
            }
            return base.Read(reader);
        }

        public override bool Write(GH_IO.Serialization.GH_IWriter writer)
        {
            var serializationFormatter = Quadaria.Utilities.ModelSerializer.GetInstance().Formatter;

            using (var ms = new MemoryStream())
            {
                try
                {
                    // With a null Value nothing is serialized, so the bytes of an empty stream are
                    // encoded and written.
                    if(this.Value is not null)
                        serializationFormatter.Serialize(ms, this.Value);
                }
                catch (Exception ){ }

                var base64 = System.Convert.ToBase64String(ms.ToArray());

                writer.SetString("CodeChecker_bin", base64);
            }

            return base.Write(writer);
        }

        public override string ToString()
        {
            // Gives a fixed message instead of throwing when there is no builder.
            if (this.Value is null)
                return "Null reference to CrossSection";
            else
                return this.Value.ToString();
        }
    }
}
