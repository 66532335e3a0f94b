using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using System.Windows.Forms;
using System.Drawing;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI;
using Grasshopper.GUI.HTML;
using Quadaria.GUI;
using Quadaria.Utilities;

namespace Quadaria.Materials
{
    public class Param_FemMaterial : GH_PersistentParam<GH_FemMaterial>
    {
        #region Constructors

        public Param_FemMaterial()
            : base(new GH_InstanceDescription(
                                    nickname: "Material",
                                    name: "Material (quadaria)",
                                    description: "Material for static calculations",
                                    category: "Quadaria",
                                    subcategory: " Params"))
        { }

        #endregion Constructors


        #region override methods

        protected override string HtmlHelp_Source()
        {
            GH_HtmlFormatter formatter = new GH_HtmlFormatter(this);
            formatter.Title = "Material (quadaria)";
            formatter.Description = "Contains material properties.";
            formatter.ContactURI = "info@structural-plugin.example";
            formatter.AddRemark("In quadaria a material is defined by Young's Modulus, shear modulus, specific weight, thermal expansion coefficient and yield strength.", GH_HtmlFormatterPalette.Neutral);
            return formatter.HtmlFormat();
        }

        /// <summary>
        /// Set One / Set Multiple from the parameter menu always cancel. Materials only arrive
        /// through wires or existing persistent data.
        /// </summary>
        protected override GH_GetterResult Prompt_Plural(ref List<GH_FemMaterial> values)
        {
            return GH_GetterResult.cancel;
        }

        protected override GH_GetterResult Prompt_Singular(ref GH_FemMaterial value)
        {
            return GH_GetterResult.cancel;
        }

        /// <summary>
        /// Returns a default instance of a GH_FemMaterial.
        /// </summary>
        /// <returns></returns>
        protected override GH_FemMaterial InstantiateT()
        {
            // The returned goo wraps no material. It is only an empty container for the
            // persistent-parameter machinery to fill.
            return new GH_FemMaterial();
        }

        /// <summary>
        /// This method should return a cast valid GH_FemMaterial if possible, null otherwise.
        /// Some parameter implementations always present their data sources as GH_ObjectWrapper
        /// instances. This method allows you to cast 'pure' data to your native type.
        /// </summary>
        protected override GH_FemMaterial PreferredCast(object data)
        {
            // Only a bare FemMaterial is converted. Anything else yields null and falls back to
            // the regular cast path, where GH_FemMaterial.CastFrom rejects everything.
            if (data is FemMaterial)
            {
                return new GH_FemMaterial((FemMaterial)data);
            }
            return null;
        }

        // A unique ID for this component. Do not change this ID after release.
        public override Guid ComponentGuid
        {
            // This GUID is stored in definitions that use the parameter. Changing it breaks
            // loading of those files.
            get { return new Guid("{93BB7127-45CA-4AC0-BEB9-B7C0DE219B5B}"); }
        }

        public override GH_Exposure Exposure
        {
            get
            {
                return GH_Exposure.primary;
            }
        }

        protected override Bitmap Icon
        {
            get
            {
                return Properties.Resources.material;
            }
        }

        #endregion override methods
    }
}
