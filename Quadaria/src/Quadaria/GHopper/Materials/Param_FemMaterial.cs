/*
 * Grasshopper parameter that carries GH_FemMaterial values between components and stores them with
 * the definition. Plain FemMaterial objects are wrapped on input, and any other data is refused.
 * Both prompts return cancel, so values arrive only through wires or stored data.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using System;
using System.Collections.Generic;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.GUI.HTML;
using Grasshopper.Kernel.Special;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Materials {
  public class Param_FemMaterial : GH_PersistentParam<GH_FemMaterial> {
    public Param_FemMaterial()
      : base(new GH_InstanceDescription("Material (Quadaria3D)", "Material",
          "Material for static calculations",
          CategoryName.name(), SubCategoryName.parameter())) {
    }

    public override Guid ComponentGuid => new Guid("{93BB7127-45CA-4AC0-BEB9-B7C0DE219B5B}");
    public override GH_Exposure Exposure => GH_Exposure.secondary;
    protected override System.Drawing.Bitmap Icon => Properties.Resources.Material;
    /// <summary>
    /// Builds the help page shown for this parameter, adding a remark that lists which properties
    /// make up a material.
    /// </summary>
    protected override string HtmlHelp_Source() {
      GH_HtmlFormatter htmlFormatter = new GH_HtmlFormatter(this) {
        Title = "Material (Quadaria3D)",
        Description = "Contains material properties.",
        ContactURI = "info@vendor.example"
      };
      htmlFormatter.AddRemark(
        "In Quadaria3D a material is defined by Young's Modulus, "
        + "shear modulus, specific weight, thermal expansion coefficient and yield strength.",
        GH_HtmlFormatterPalette.Neutral, GH_HtmlFormatterPalette.HighAlert);

      return htmlFormatter.HtmlFormat();
    }

    protected override GH_FemMaterial InstantiateT() => new GH_FemMaterial();

    /// <summary>
    /// A FemMaterial is wrapped without copying; for any other object null is returned.
    /// </summary>
    protected override GH_FemMaterial PreferredCast(object data) {
      if (!(data is Quadaria.Materials.FemMaterial m))
        return null;
      return new GH_FemMaterial(m);
    }

    /// <summary>
    /// Cancelling both prompts turns down manual entry of materials.
    /// </summary>
    protected override GH_GetterResult Prompt_Plural(ref List<GH_FemMaterial> values) {
      return GH_GetterResult.cancel;
    }

    protected override GH_GetterResult Prompt_Singular(ref GH_FemMaterial value) {
      return GH_GetterResult.cancel;
    }
  }

}
