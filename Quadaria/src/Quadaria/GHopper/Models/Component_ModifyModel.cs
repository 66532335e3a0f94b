/*
 * A Grasshopper component, created hidden, that takes a model and an optional list of points. It
 * passes both to ModelModifier.Modify and outputs the returned model in a new GH_Model. Without a
 * model on input 0, SolveInstance returns before reading the points or setting any output.
 */
using System;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using System.Collections.Generic;
using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Models
{
  /// <summary>
  /// Modifies a model
  /// </summary>
  public class Component_ModifyModel : GH_Component
  {
    public Component_ModifyModel()
      : base(" " + Properties.Resources._ModifyModel_Quadaria3D_,
             Properties.Resources._Modify,
             Properties.Resources._ModifiesAFiniteElementModelAccordingToGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_,
             CategoryName.name(),
             SubCategoryName.model())
    { this.Hidden = true; }
    /// <summary>
    /// Grasshopper identifies saved instances of this component by this GUID, so it must not
    /// change.
    /// </summary>
    public override Guid ComponentGuid
    { get { return new Guid("{F9F4B8CC-27EF-4FF3-9D69-E4060C35CD2E}"); } }
    public override GH_Exposure Exposure
    { get { return GH_Exposure.primary; } }
    protected override System.Drawing.Bitmap Icon
    { get { return Properties.Resources.ModifyModel; } }
    protected override void RegisterInputParams
      (GH_InputParamManager pManager)
    {
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      pManager.AddParameter(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModelToModify, GH_ParamAccess.item);
      pManager.AddPointParameter(Properties.Resources._Point, Properties.Resources._Pt, Properties.Resources._ListOfPointsWhichOverwritesTheModelSNodePositions, GH_ParamAccess.list);
      // Index 1 is the point list added above. Marking it optional lets the component run with no
      // points connected.
      this.Params.Input[1].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      UnitsConversionFactory.Conv().kg();
      pManager.RegisterParam(new Param_Model(), Properties.Resources._Model, Properties.Resources._Model, Properties.Resources._ModifiedModel);
    }
    protected override void SolveInstance(IGH_DataAccess DA)
    {
      GH_Model gh_mod = null;
      if (!DA.GetData(0, ref gh_mod)) return;
      var mod = gh_mod.Value;

      var gh_pts = new List<GH_Point>();
      // The return value is ignored. With nothing connected the list stays empty, and an empty
      // point list goes to Modify.
      DA.GetDataList(1, gh_pts);

      var pts = FromGH.Values(gh_pts);

      // The result is wrapped in a new GH_Model rather than stored back into gh_mod.
      var gh_mod_new = new GH_Model(Quadaria.Models.ModelModifier.Modify(mod, pts));

      DA.SetData(0, gh_mod_new);
    }
  }
}
