/*
 * Registers a Grasshopper input unit that builds one beam from two node indexes plus an optional
 * color, identifier, cross-section and local Z-orientation, and solves it by reading those inputs
 * and handing them to IndexToBeam.solve. registerEvaluationUnits declares six inputs whose
 * positions SolveInstance reads by number (0 index A, 1 index B, 2 color, 3 identifier, 4
 * cross-section, 5 Z-orientation), so reordering the registrations requires changing both methods.
 * Element Guids come from the owning component's generator.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using System;
using System.Drawing;

namespace Quadaria.GHopper.Elements
{
  public class SubComponent_IndexToBeam : SubComponent
  {
    public SubComponent_IndexToBeam(
        IGH_Component component) : base(component)
    {}

    /// <summary>
    /// Fallbacks shared by registration and solving: an empty identifier, and start and end node
    /// indexes 0 and 1.
    /// </summary>
    static readonly string default_id = string.Empty;
    static readonly int default_indA = 0;
    static readonly int default_indB = 1;

    public override string name()
    {
      return "IndexToBeam";
    }

    public override string display_name()
    {
      return Properties.Resources._IndToBeam;
    }

    /// <summary>
    /// Register all evaluation units of a subcomponent at the EvaluationUnitManager
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit evaluationUnit = new EvaluationUnit(
        name(),
        display_name(),
        Properties.Resources._CreatesBeamsWithDefaultPropertiesFromGivenNodeIndexes)
        { Icon = Properties.Resources.IndexToBeam };

      mngr.RegisterUnit(evaluationUnit);

      Param_Integer p_a = new Param_Integer();
      evaluationUnit.RegisterInputParam(
        p_a,
        Properties.Resources._IndexA,
        Properties.Resources._IA,
        Properties.Resources._IndexOfStartingPointOfBeam,
        GH_ParamAccess.item,
        new GH_Integer(default_indA));

      Param_Integer p_b = new Param_Integer();
      evaluationUnit.RegisterInputParam(
        p_b,
        Properties.Resources._IndexB,
        Properties.Resources._IB,
        Properties.Resources._IndexOfEndpointOfBeam,
        GH_ParamAccess.item,
        new GH_Integer(default_indB));

      Param_Colour p_color = new Param_Colour();
      evaluationUnit.RegisterInputParam(
        p_color,
        Properties.Resources._Color,
        Properties.Resources._Color,
        Properties.Resources._ColorOfTheBeam,
        GH_ParamAccess.item);

      Param_String p_id = new Param_String();
      evaluationUnit.RegisterInputParam(
        p_id,
        Properties.Resources._Identifier,
        Properties.Resources._Id,
        Properties.Resources._IdentifierOfBeamInModelNeedNotBeUnique,
        GH_ParamAccess.item,
        new GH_String(default_id));

      Param_CrossSection p_crosec_type = new Param_CrossSection();
      evaluationUnit.RegisterInputParam(
        p_crosec_type,
        Properties.Resources._Cross_minus_Section,
        Properties.Resources._CroSec,
        Properties.Resources._Cross_minus_SectionOfTheBeam,
        GH_ParamAccess.item);

      Param_Vector p_z_ori = new Param_Vector();
      evaluationUnit.RegisterInputParam(
        p_z_ori,
        Properties.Resources._Z_minus_Orientation,
        Properties.Resources._Z_minus_Ori,
        Properties.Resources._NewOrientationOfTheLocalZ_minus_AxisOfBeamIfTheVectorHasZeroLengthTheDefaultOrientationRemainsInPlac,
        GH_ParamAccess.item);

      GH_ExtendableMenu optionsMenu = new GH_ExtendableMenu(0, "menu_IndexToBeam");
      optionsMenu.Name = "Options";
      optionsMenu.Collapse();
      evaluationUnit.AddMenu(optionsMenu);
      // Marks inputs 1 through 5 optional, so only index A (input 0) stays required.
      for (int i = 1; i < 6; i++)
      {
        evaluationUnit.Inputs[i].Parameter.Optional = true;
      }

      // Only the Z-orientation input (index 5) is placed in the collapsed Options menu; the other
      // inputs stay on the component face.
      for (int i = 5; i < 6; i++)
      {
        optionsMenu.RegisterInputPlug(evaluationUnit.Inputs[i]);
      }
    }

    /// <summary>
    /// Main solve subroutine of a subcomponent
    /// </summary>
    public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
    {
      msg = string.Empty;
      // Neither msg nor level is changed later in this method.
      level = GH_RuntimeMessageLevel.Warning;

      // Query input
      GH_Integer gIndA = new GH_Integer(default_indA);
      // Each query starts from its default-constructed wrapper, so the registered defaults (0 for
      // A, 1 for B) also apply here.
      DA.GetData(0, ref gIndA);
      GH_Integer gIndB = new GH_Integer(default_indB);
      DA.GetData(1, ref gIndB);
      GH_Vector gZOri = new GH_Vector();
      // Stays null unless a Z-orientation vector is supplied, so IndexToBeam.solve can tell an
      // unset orientation from a given one.
      Quadaria.Geometry.Vector3? z_ori = null;
      if (DA.GetData(5, ref gZOri))
       z_ori = ToSynoRo.Convert(gZOri.Value);
      GH_Colour gCol = new GH_Colour();
      // Null unless a color is supplied.
      Color? col = null;
      if (DA.GetData(2, ref gCol))
        col = (gCol.Value);
      GH_String gId = new GH_String(default_id);
      DA.GetData(3, ref gId);
      // Falls back to the shared default beam cross-section when input 4 provides nothing.
      GH_CrossSection gCroSec = new GH_CrossSection(CroSec_Default.Instance().beam);
      DA.GetData(4, ref gCroSec);
      CroSec croSec = gCroSec.Value;

      // Create
      BuilderBeam element;
      // The cast requires BaseComponent to be a Component_CreateLineElement; with any other owner
      // the cast throws InvalidCastException.
      IndexToBeam.solve(
        gIndA.Value,
        gIndB.Value,
        z_ori,
        col,
        StringUtil.RemoveInvisibleChars(gId.Value),
        croSec,
        ((Component_CreateLineElement)(object)BaseComponent).GuidGenerator,
        out element);

      // Nothing is written to output 0 when solve yields no element.
      if (element != null)
        DA.SetData(0, new GH_Element(element));
    }    // Solve
  }       // class SubComponent_IndexToBeam
}
