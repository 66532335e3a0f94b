/*
 * Takes a model and runs an intersection analysis on its finite-element model, connecting elements
 * according to a limit distance, a snap length and optional limits. It then maps the result back
 * into model elements. The work is done on a Clone of the input model, whose FE model is
 * deep-cloned before the analysis touches it. A non-empty beam identifier makes the component
 * create a connecting beam element from the first two FE nodes and hand it to the analysis. After
 * mapping back, joints whose id matches a newly added element are attached to that element, and
 * the FE model is rebuilt before output.
 */
using System;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Properties;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Loads.Combination;

namespace Quadaria.GHopper.Elements {
  public class Component_ElementFelting : GH_Component {
    /// <summary>
    /// These defaults are used both as registration defaults and as fallbacks when GetData reads
    /// nothing.
    /// </summary>
    private static int default_start_ind = 0;
    private static int default_max_intersects = -1;
    private static double default_limit_dist = 0.01;
    private static double default_min_length = 0.015;
    private static double default_max_length = -1;
    private static string default_beamId = string.Empty;

    public Component_ElementFelting()
      : base(Resources._ElementFelting_Quadaria3D_,
        Resources._ElemFelting,
        Resources._FeltsElementsOfAModel,
        CategoryName.name(),
        SubCategoryName.utilities()) {
      Hidden = true;
    }

    public override Guid ComponentGuid {
      get { return new Guid("{26BB24DA-AE0D-46B8-9393-1632C15782AB}"); }
    }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.secondary; }
    }

    protected override Bitmap Icon { get { return Resources.ElementIntersection; } }

    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      UnitConversion No = UnitsConversionFactory.Conv().m();
      pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelOnWhichToApplyTheMappings, GH_ParamAccess.item);
      pManager.AddNumberParameter(Resources._LimitDistance, Resources._LimDist, string.Format(Resources._LimitDistanceOfTwoElementsIn0BelowWhichTheyWillBeConnected, No.unitB), GH_ParamAccess.item, default_limit_dist);
      // Every input after the model is optional and has a default, so only the model has to be
      // connected.
      pManager[1].Optional = true;
      pManager.AddNumberParameter(Resources._SnapLength, Resources._SnapLen, string.Format(Resources._MinimumLengthOfResultingPiecesOfElementsIn0, No.unitB), GH_ParamAccess.item, default_min_length);
      pManager[2].Optional = true;
      pManager.AddNumberParameter(Resources._MaximumElementLength, Resources._MaxELen, string.Format(Resources._MaximumLengthOfElements0ThatTakePartInTheFeltingProcedureIf0NoLimitExists, No.unitB), GH_ParamAccess.item, default_max_length);
      pManager[3].Optional = true;
      pManager.AddIntegerParameter(Resources._StartingElementIndex, Resources._StartInd, Resources._StartingIndexOfElementsThatTakePartInTheFeltingIf0AllElementsTakePart, GH_ParamAccess.item, default_start_ind);
      pManager[4].Optional = true;
      pManager.AddIntegerParameter(Resources._MaximumNumberOfConnections, Resources._MaxNCon, Resources._MaximumNumberOfConnectionsToBeAddedIf0NoLimitExists, GH_ParamAccess.item, default_max_intersects);
      pManager[5].Optional = true;
      pManager.AddTextParameter(Resources._BeamIdentifier, Resources._BeamId, Resources._IdentifierOfTheElementForConnectingTheBeamSetsIfEqualToThenNeighboringBeamsWillSnapTogetherToTheMidd, GH_ParamAccess.item, default_beamId);
      pManager[6].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelWithIntersectedElements);
    }

    protected override void SolveInstance(IGH_DataAccess DA) {
      UnitConversion No = UnitsConversionFactory.Conv().m();
      // input data
      GH_Model gh_model = null;
      DA.GetData(0, ref gh_model);
      // Without a model, the method returns and produces no output.
      if (gh_model == null) return;

      double limit_dist = default_limit_dist;
      DA.GetData(1, ref limit_dist);
      // Unlike the element-set component, toBase is applied whether or not a value was read, so
      // the defaults also pass through the conversion. The same holds for min_length and
      // max_length below.
      limit_dist = No.toBase(limit_dist);

      double min_length = default_min_length;
      DA.GetData(2, ref min_length);
      min_length = No.toBase(min_length);

      double max_length = default_max_length;
      DA.GetData(3, ref max_length);
      max_length = No.toBase(max_length);

      GH_Integer gh_start_ind = new GH_Integer(default_start_ind);
      DA.GetData(4, ref gh_start_ind);
      GH_Integer gh_max_intersects = new GH_Integer(default_max_intersects);
      DA.GetData(5, ref gh_max_intersects);
      GH_String beamIdentifier = new GH_String(default_beamId);
      DA.GetData(6, ref beamIdentifier);

      // compute
      Model model = gh_model.Value.Clone();
      // model.febmodel is deep-cloned on the copy before the analysis and the mapping steps below
      // work on it.
      model.deepCloneFEModel();
      feb.IntersectionAnalysis analysis;
      // A non-empty identifier creates a beam element with node indices 0 and 1. Its finite
      // element is built from the first two nodes of the FE model.
      if (beamIdentifier.Value != string.Empty) {
        ModelElementStraightLine newElement = model.createFemBeam(beamIdentifier.Value);
        newElement.SetNodeInds(new int[2] { 0, 1 });
        var nodes = new System.Collections.Generic.List<feb.Node>();
        // This check must run before node(0) and node(1) are read. With fewer than two nodes, the
        // component reports an error and outputs nothing.
        if (model.febmodel.numberOfNodes() < 2) {
          AddRuntimeMessage(
              GH_RuntimeMessageLevel.Error,
              "There are less than two nodes in the model. Element felting is not possible under these circumstances."
              );
          return;
        }
        nodes.Add(model.febmodel.node(0));
        nodes.Add(model.febmodel.node(1));
        // Casting through object makes this a runtime cast, which throws InvalidCastException if
        // finite_element returns something that is not a feb.ElementStraightLine.
        analysis = new feb.IntersectionAnalysis(
            (feb.ElementStraightLine)(object)newElement.finite_element(
                model.febmodel,
                nodes,
                model.lcActivation.NumberOfLoadCases,
                -model.id_num(beamIdentifier.Value) - 1
                )
            );
      }
      else
        analysis = new feb.IntersectionAnalysis();
      // The arguments are, in order: start index, limit distance, snap length, maximum number of
      // connections and maximum element length. The integers are passed as read, and the lengths
      // are in base units.
      analysis.intersect(
          model.febmodel,
          gh_start_ind.Value,
          limit_dist,
          min_length,
          gh_max_intersects.Value,
          max_length
          );
      model.femodelWasMapped();
      model.fe2model();
      // nElements is taken between the two fe2model calls, so the loop below treats elements at or
      // beyond that count, those present only after the second call, as new.
      int nElements = model.elems.Count;
      model.fe2model();
      // Each new element receives every joint whose matchId accepts its id. A new element matching
      // several joints gets all of them.
      for (int i = nElements; i < model.elems.Count; ++i) {
        foreach (Joint joint in model.joints)
          if (joint.matchId(model.elems[i].id) == true)
            joint.addTo(model.elems[i]);
      }
      // The FE model is rebuilt after joints are attached, so the output model reflects the new
      // elements and their joints.
      model.buildFEModel(true);

      // store results
      DA.SetData(0, new GH_Model(model));
    }
  }
}
