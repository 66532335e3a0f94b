/*
 * Fills the first surface of the input Brep with truss members of a chosen pattern and outputs
 * them as line trees, together with local Y and Z orientation vectors and an angle energy per U
 * subdivision. SolveInstance first checks the license, then reads eleven inputs and builds one
 * Truss from them. It runs relaxation on that Truss only when the relax flag is set, and then
 * takes energy, geometry and orientations from the same Truss. Before each solution,
 * BeforeSolveInstance keeps a value list attached to the type input offering the seven patterns.
 * The context menu can expand that list into a check list and re-solve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Quadaria.GHopper.Models;
using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.Utilities.SurfaceToTruss;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Special;
using Quadaria.Properties;

namespace Quadaria.GHopper.Utilities
{
  public class Component_SurfaceToTruss : GH_Component
  {
    public Component_SurfaceToTruss():
      base(Resources.SurfaceToTrussQuadaria3DSurf2Truss,
           Resources.Surf2Truss,
           Resources.PopulatesASurfaceWithATrussTheDefaultMainDirectionIsU,
        CategoryName.name(),
        SubCategoryName.utilities())
    {
      string hint = Resources.SurfaceToTrussQuadaria3DSurf2Truss;
    }

    /// <summary>
    /// These defaults are used both when registering the tolerance and damping inputs and as
    /// fallbacks in SolveInstance, so an unconnected input behaves the same either way.
    /// </summary>
    static double lTol_default = 0.0001;
    static double dFac_default = 0.8;

    protected override void RegisterInputParams(GH_InputParamManager pManager)
    {
      pManager.AddSurfaceParameter(Resources._Surface, Resources.S, 
        Resources.SurfaceForCreatingTruss, GH_ParamAccess.item);
      pManager.AddIntegerParameter(Resources.TrussType, Resources._Type,
        Resources.TypeOfTrussToBeGenerated1PrattTruss2WarrenTruss3WarrenTrussWithVerticals4KTruss5Diamond6DiamondStraight7VierendeelTruss, 
        GH_ParamAccess.item);
      pManager.AddIntegerParameter(Resources.NumberOfSubdivisions, Resources.NSub,
        Resources.NumberOfTrussSubdivisionsInSurfaceUDirection,
        GH_ParamAccess.item);
      pManager.AddBooleanParameter(Resources.FlipUDirection, Resources.FlipU,
        Resources.FLipTheUDirectionForPopulatingTheSurfaceWithTrussPatterns,
        GH_ParamAccess.item, false);
      // Each Optional flag is set by index right after its Add call, because Params.Input[n] only
      // exists once the (n+1)-th input has been registered. The indices 3 to 10 therefore depend
      // on the order of the Add calls.
      Params.Input[3].Optional = true;
      pManager.AddBooleanParameter(Resources.FlipVDirection, Resources.FlipV,
        Resources.FLipTheVDirectionForPopulatingTheSurfaceWithTrussPatterns,
        GH_ParamAccess.item, false);
      Params.Input[4].Optional = true;
      pManager.AddBooleanParameter(Resources.SwapUVDirections, Resources.SwapUV,
        Resources.ExchangeUAndVDirectionsForPopulatingTheSurfaceWithTrussPatterns,
        GH_ParamAccess.item, false);
      Params.Input[5].Optional = true;
      pManager.AddBooleanParameter(Resources.RelaxAngles, Resources.Relax,
        Resources.AdaptThePositionOfTheTrussCellsSoThatTheAnglesBetweenTrussMembersAreAsLargeAsPossible,
        GH_ParamAccess.item, false);
      Params.Input[6].Optional = true;
      pManager.AddVectorParameter(Resources.TargetPostDirection, Resources.TargetDir,
        Resources.DirectionOfTheVerticalLinesOfTheTrussAtTheEndsOfTheTrussCellsDoesNotApplyInCaseTheVectorLengthIsZero,
        GH_ParamAccess.item, new Rhino.Geometry.Vector3d());
      Params.Input[7].Optional = true;
      // The default of 30 iterations is repeated as the fallback in SolveInstance and must be kept
      // in step with it.
      pManager.AddIntegerParameter(Resources.MaximumRelaxationIterations, Resources._MaxIter,
        Resources.MaximumNumberOfIterationsForTheDynamicRelaxationOfTheInternalTrussAngles,
        GH_ParamAccess.item, 30);
      Params.Input[8].Optional = true;
      pManager.AddNumberParameter(Resources.LengthTolerance, Resources.LTol,
        Resources.ToleranceForFindingADynamicRelaxationSolution, 
        GH_ParamAccess.item, lTol_default);
      Params.Input[9].Optional = true;
      pManager.AddNumberParameter(Resources.DampingFactor, Resources.DFac,
        Resources.FactorForScalingTheMaximumParameterChangeFromOneIterationToTheNext,
        GH_ParamAccess.item, dFac_default);
      Params.Input[10].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      pManager.Register_StringParam(Resources._Info, Resources._I_2,
        Resources.InformationRegardingTheDynamicRelaxationProcess);
      pManager.Register_LineParam(Resources._Lines, Resources._L,
        Resources.AxisLinesOfTheTruss);
      pManager.Register_VectorParam(Resources.YOrientations, Resources._Y_minus_Ori,
        Resources.LocalYOrientationsOfTheTrussElements);
      pManager.Register_VectorParam(Resources._Z_minus_Orientations, Resources._Z_minus_Ori,
        Resources.LocalZOrientationsOfTheTrussElements);
      pManager.Register_DoubleParam(Resources.SpecificEnergy, Resources._Energy,
        Resources.AngleEnergyOfTheResultingTrussPerTrussCell);
    }

    protected override void SolveInstance(IGH_DataAccess DA)
    {
      // A license lookup error throws, which aborts this solution before any input is read.
      feb.LicenseValidation lic = Quadaria.Licenses.License.getLicense("214183235", "livelink");
      if (lic.error_flg())
      {
        throw new Exception(lic.error_msg());
      }
      if ( lic.supportHasExpired(3) )
      {
        LicenseUtil.ThrowLicenseNeedsUpgradeFor("Surface To Truss");
      }

      // DA.GetData leaves a preset value untouched when an input has no data, so the optional
      // inputs are initialised with the same defaults used at registration. Surface, type and
      // subdivision count have no such defaults.
      GH_Surface G_S = new GH_Surface();
      DA.GetData(0, ref G_S);
      GH_Integer G_type = new GH_Integer();
      DA.GetData(1, ref G_type);
      GH_Integer G_nU = new GH_Integer();
      DA.GetData(2, ref G_nU);
      GH_Boolean G_flipU = new GH_Boolean(false);
      DA.GetData(3, ref G_flipU);
      GH_Boolean G_flipV = new GH_Boolean(false);
      DA.GetData(4, ref G_flipV);
      GH_Boolean G_swapUV = new GH_Boolean(false);
      DA.GetData(5, ref G_swapUV);
      GH_Boolean G_relax = new GH_Boolean(false);
      DA.GetData(6, ref G_relax);
      GH_Vector G_tgtPldir = new GH_Vector(new Rhino.Geometry.Vector3d());
      DA.GetData(7, ref G_tgtPldir);
      GH_Integer G_relMaxIt = new GH_Integer(30);
      DA.GetData(8, ref G_relMaxIt);
      GH_Number G_LTol = new GH_Number(lTol_default);
      DA.GetData(9, ref G_LTol);
      GH_Number G_dFac = new GH_Number(dFac_default);
      DA.GetData(10, ref G_dFac);

      // Only the first surface of the input Brep is used; any further surfaces are ignored.
      Truss tr = new Truss(G_S.Value.Surfaces[0], G_type.Value, G_nU.Value,
                           G_flipU.Value, G_flipV.Value, G_swapUV.Value, G_relax.Value, G_tgtPldir.Value);

      string infoStr = string.Empty;
      // When relaxation is off, relax is not called and the Info output stays an empty string.
      if ( G_relax.Value )
      {
        tr.relax(out infoStr, G_relMaxIt.Value, 0.1, G_dFac.Value, G_LTol.Value);
      }
      // The total angle energy is divided by the U subdivision count to give energy per cell, e.g.
      // a total of 12 with 4 subdivisions yields 3.
      double angleEnergy = tr.AngleEnergy()/G_nU.Value;

      List<List<Rhino.Geometry.Line>> lines = tr.Geometry();
      // ortns[0] holds the Y orientations and ortns[1] the Z orientations. Each is grouped like
      // lines, so ortns[k][i][j] belongs to lines[i][j].
      List<List<List<Rhino.Geometry.Vector3d>>> ortns =
        TrussUtils.LineOrientations(G_S.Value.Surfaces[0], lines);

      // Group i of lines and its two orientation lists all go to branch {path;i}, so item j in
      // matching branches of the three trees refers to the same member.
      GH_Path path = DA.ParameterTargetPath(0);
      GH_Structure<GH_Line> vlines = new GH_Structure<GH_Line>();
      GH_Structure<GH_Vector> vYorts = new GH_Structure<GH_Vector>();
      GH_Structure<GH_Vector> vZorts = new GH_Structure<GH_Vector>();
      for ( int i = 0; i < lines.Count; i++)
      {
        vlines.AppendRange(lines[i].Select<Rhino.Geometry.Line,GH_Line>(item=>new GH_Line(item)).ToList(), path.AppendElement(i));
        vYorts.AppendRange(ortns[0][i].Select<Rhino.Geometry.Vector3d, GH_Vector>(item => new GH_Vector(item)).ToList(), path.AppendElement(i));
        vZorts.AppendRange(ortns[1][i].Select<Rhino.Geometry.Vector3d, GH_Vector>(item => new GH_Vector(item)).ToList(), path.AppendElement(i));
      }

      // Output indices follow the registration order: info, lines, Y orientations, Z orientations,
      // energy.
      DA.SetData(0, new GH_String(infoStr));
      DA.SetDataTree(1, vlines);
      DA.SetDataTree(2, vYorts);
      DA.SetDataTree(3, vZorts);
      DA.SetData(4, angleEnergy);
    }

    protected override Bitmap Icon => Resources.SurfaceToTruss;

    protected override void AppendAdditionalComponentMenuItems(System.Windows.Forms.ToolStripDropDown menu)
    {
      base.AppendAdditionalComponentMenuItems(menu);
      Menu_AppendItem(menu, "Expand ValueLists", this.ExpandValueLists);
    }

    protected override void BeforeSolveInstance()
    {
      base.BeforeSolveInstance();

      // Input 1 is the truss type; each display name pairs with the integer at the same position,
      // so "Pratt Truss" sends 1 and "Vierendeel Truss" sends 7.
      UIWidgets.ValueListUtils.updateValueLists(this, 1,
          new List<string> {"Pratt Truss", "Warren Truss", "Warren Truss with verticals",
                      "K-Truss", "Diamond", "Diamond Straight", "Vierendeel Truss"},
          new List<int>              {1, 2, 3, 4, 5, 6, 7},
          GH_ValueListMode.DropDown);
    }

    private void ExpandValueLists(object sender, EventArgs e)
    {

        // The value list is switched to check-list mode, and ExpireSolution(true) recomputes so
        // the change takes effect at once.
        UIWidgets.ValueListUtils.ExpandValueList(this, 1, GH_ValueListMode.CheckList);
      ExpireSolution(true);
    }

    public override GH_Exposure Exposure => GH_Exposure.secondary;

    public override Guid ComponentGuid => new Guid("7F7CBA1C-6253-462D-95E8-766007E1628B");
  }
}
