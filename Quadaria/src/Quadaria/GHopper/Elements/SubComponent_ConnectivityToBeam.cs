using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Loads;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;


namespace Quadaria.GHopper.Elements
{
  public class SubComponent_ConnectivityToBeam : SubComponent
  {
    public SubComponent_ConnectivityToBeam(
        IGH_Component component) : base(component)
    {}

    static string default_id = string.Empty;
    static Vector3d default_z_ori = new Vector3d(0, 0, 1);

    public override string name()
    {
      return "ConnectivityToBeam";
    }

    public override string display_name()
    {
      return Properties.Resources._ConToBeam;
    }

    /// <summary>
    /// Register all evaluation units of a subcomponent at the EvaluationUnitManager
    /// </summary>
    public override void registerEvaluationUnits(EvaluationUnitManager mngr)
    {
      EvaluationUnit evaluationUnit = new EvaluationUnit(
        name(),
        display_name(),
        Properties.Resources._CreatesBeamsWithDefaultPropertiesFromGivenConnectivityDiagram)
        { Icon = Properties.Resources.ConnectivityToBeam };

      mngr.RegisterUnit(evaluationUnit);

      Param_Integer p_connectivity = new Param_Integer();
      evaluationUnit.RegisterInputParam(
        p_connectivity,
        Properties.Resources._Connectivity,
        Properties.Resources._C,
        Properties.Resources._InputConnectivityDiagram,
        GH_ParamAccess.tree);

      Param_Colour p_color = new Param_Colour();
      evaluationUnit.RegisterInputParam(
        p_color,
        Properties.Resources._Color,
        Properties.Resources._Color,
        Properties.Resources._ColorOfTheBeam,
        GH_ParamAccess.list);

      Param_String p_id = new Param_String();
      evaluationUnit.RegisterInputParam(
        p_id,
        Properties.Resources._Identifier,
        Properties.Resources._Id,
        Properties.Resources._IdentifierOfTheBeamInTheModelNeedNotBeUnique,
        GH_ParamAccess.list,
        new GH_String(default_id));

      Param_CrossSection p_crosec_type = new Param_CrossSection();
      evaluationUnit.RegisterInputParam(
        p_crosec_type,
        Properties.Resources._Cross_minus_Section,
        Properties.Resources._CroSec,
        Properties.Resources._Cross_minus_SectionOfTheBeam,
        GH_ParamAccess.list);

      Param_Vector p_z_ori = new Param_Vector();
      evaluationUnit.RegisterInputParam(
        p_z_ori,
        Properties.Resources._Z_minus_Orientation,
        Properties.Resources._Z_minus_Ori,
        Properties.Resources._NewOrientationOfTheLocalZ_minus_AxisOfBeamIfTheVectorHasZeroLengthTheDefaultOrientationRemainsInPlac,
        GH_ParamAccess.list);

      GH_ExtendableMenu optionsMenu = new GH_ExtendableMenu(0, "menu_IndexToBeam");
      optionsMenu.Name = "Options";
      optionsMenu.Collapse();
      evaluationUnit.AddMenu(optionsMenu);

      for (int i = 1; i < 5; i++)
      {
        evaluationUnit.Inputs[i].Parameter.Optional = true;
      }

      for (int i = 4; i < 5; i++)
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
      level = GH_RuntimeMessageLevel.Remark;

#if (DEBUG == false)
      try
      {
#endif
        GH_Structure<GH_Integer> ind_start_end;
        if (!DA.GetDataTree(0, out ind_start_end)) return;
        if (ind_start_end == null) { return; }

        // Collections for Inputs
        List<GH_Vector> z_oris = new List<GH_Vector>();
        List<GH_String> ids = new List<GH_String>();
        List<GH_Colour> cols = new List<GH_Colour>();
        List<GH_CrossSection> croSecs = new List<GH_CrossSection>();

        // Query input
        if (DA.GetDataList(4, z_oris))
          Quadaria.Utilities.Utils.blowUp(z_oris, ind_start_end.DataCount);
        if (DA.GetDataList(1, cols))
          Utils.blowUp(cols, ind_start_end.DataCount);
        List<Color> colors = FromGH.Values(cols);
        if (!DA.GetDataList(2, ids))
        {
          ids.Add(new GH_String(default_id));
        }
        Quadaria.Utilities.Utils.blowUp(ids, ind_start_end.DataCount);
        if (!DA.GetDataList(3, croSecs))
          croSecs.Add(new GH_CrossSection(CroSec_Default.Instance().beam));
        Quadaria.Utilities.Utils.blowUp(croSecs, ind_start_end.DataCount);

        // Resulted elements will be strored in this Tree
        GH_Structure<GH_Element> elements = new GH_Structure<GH_Element>();

        int countPair = 0;
        // Iterate through paths
        for (int p = 0; p < ind_start_end.PathCount; p++)
        {
          var endpoints = ind_start_end.get_DataList(p);
          int endpointsCount = endpoints.Count;
          for (int b = 0; b < endpointsCount; b++)
          {
            int ep = endpoints[b].Value;
            if (ep <= p) { continue; }
            // Factory: BuilderBeam
            BuilderBeam element = new BuilderBeam(
              Guid.NewGuid(),
              p,
              ep)
            {
              id = StringUtil.RemoveInvisibleChars(ids[countPair].Value)
            };
            if (countPair < colors.Count)
              element.color = colors[countPair];
            if (countPair < z_oris.Count)
            {
              Vector3 z_ori = ToSynoRo.Convert(z_oris[countPair].Value);
              double dMag = z_ori.Length;
              if (dMag != 0)
              {
                var w = element.Ori.Writer;
                w.ZOri = z_ori / dMag;
                element.Ori = w.Reader;
              }
            }
            element.crosec = croSecs[countPair].Value;
            elements.Append(new GH_Element(element), ind_start_end.get_Path(p));
            countPair++;
          } // endpoint
        }   // path
        DA.SetDataTree(0, elements);
#if (DEBUG == false)
      }
      catch (Exception exc)
      {
        msg = exc.Message;
        level = GH_RuntimeMessageLevel.Error;
      }
#endif
    }    // Solve
  }       // class SubComponent_ConnectivityToBeam
}
