/*
 * Describes the "ForceFlow" sub-component: it registers an evaluation unit with seven inputs and
 * one line output for force flow lines in shells. The inputs are layer, global force directions,
 * positions for those directions, sources given as lines or points, segment length, maximum
 * segment angle and angular offset theta. The static fields supply defaults for the optional
 * inputs.
 */
using System.Collections.Generic;

using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Results;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;

using Rhino.Geometry;

using RC = System.Runtime.Serialization.CollectionDataContractAttribute;
using RM = System.Runtime.Serialization.DataMemberAttribute;


namespace Quadaria.Results.GUI
{
  public class SubComponent_ForceFlowLines : SubComponent
  {
    /// <summary>
    /// The default layer of 0 lies between -1 (lower side) and +1 (upper side) of the shell.
    /// </summary>
    static int default_layer_pos = 0;
    static double default_max_sec_len = 0.5;
    static double default_dAtol = 5.0;
    static double default_theta = 0.0;

    /// <summary>
    /// The returned name is also used as the unit's registered name below.
    /// </summary>
    public override string name()
    {
      return "ForceFlow";
    }

    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit subcomp = new EvaluationUnit
         ( this.name()
         , "ForceFlow"
         , "Returns force flow line in shell in the global direction provided "
       + "at intersection point of given line with shell. "
       + "The considered loadcase is that set at the nearest upstream ModelView-component."
         , null);
      subcomp.Icon = Quadaria.Properties.Resources.QuadariaIcon_ShellForceFlowLines;
      // The unit is registered before its parameters are added.
      mngr.RegisterUnit(subcomp);

      // The conversion is used only for the length unit label in the segment length name and
      // description.
      UnitsConversionFactory ucf = UnitsConversionFactories.Conv();
      UnitConversion lcf = ucf.m();

      subcomp.RegisterInputParam
      ( new Param_Number()
      , "Layer", "Layer"
      , "Layer for which stresses/strains shall be calculated. -1 designates the lower, +1 the upper side of the shell."
      , GH_ParamAccess.item
      , new GH_Number(default_layer_pos) );
      // Optional flags are set by input position, so they depend on the registration order; inputs
      // 1 (ForceDirs) and 3 (Sources) stay required.
      subcomp.Inputs[0].Parameter.Optional = true;

      subcomp.RegisterInputParam
      (new Param_Vector()
      , "Global Force Directions"
      , "ForceDirs"
      , "List of global directions of force for which flow lines shall be generated. Get projected to elements in case of curved shell geometry and then renders approximate results."
      , GH_ParamAccess.list );

      subcomp.RegisterInputParam
      (new Param_Vector()
      , "Global Force Direction Position"
      , "ForceDirPos"
      , "List of points where force directions are given.The force direction selected for an element is equal to the direction closest to the element center."
      , GH_ParamAccess.list);
      subcomp.Inputs[2].Parameter.Optional = true;

      subcomp.RegisterInputParam
      ( new Param_GenericObject()
      , "List of sources of force flow lines (Lines|Points)"
      , "Sources"
      , "List of lines that intersect the shell or points close to"
      + " it that define the source of a force flow line."
      , GH_ParamAccess.list);

      subcomp.RegisterInputParam
        (new Param_Number()
        , "Segment Length " + lcf.unitB
        , "Seg-L"
        , "Approximate length of the segments of the stream lines " + lcf.unitB + "."
        , GH_ParamAccess.item
        , new GH_Number(default_max_sec_len) );
      subcomp.Inputs[4].Parameter.Optional = true;

      subcomp.RegisterInputParam
        ( new Param_Number()
        , "dA [deg]"
        , "dA"
        , "Approximate maximum angle between the segments of the stream lines [deg]."
        , GH_ParamAccess.item
        , new GH_Number(default_dAtol) );
      subcomp.Inputs[5].Parameter.Optional = true;

      subcomp.RegisterInputParam
        ( new Param_Number()
        , "Theta [deg]"
        , "Theta"
        , "Angular deviation of displayed lines from flow lines [deg]."
        , GH_ParamAccess.item
        , new GH_Number(default_theta) );
      subcomp.Inputs[6].Parameter.Optional = true;

      subcomp.RegisterOutputParam
      ( new Param_Line()
      , "Lines"
      , "Lines"
      ,
      "flow lines resulting from the superposition of load-cases as prescribed in the ModelView-component.");
    }
  }
}
