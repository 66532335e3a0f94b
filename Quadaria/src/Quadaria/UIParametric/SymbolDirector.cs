/*
 * Turns a Model's joints, loads, supports and support reactions into lists of symbol geometry;
 * each inner list is one symbol made by an ISymbolBuilder. Callers set the Show flags and then
 * call ConstructSymbols, which resets all four lists and fills only the enabled ones. Before the
 * first call the Get properties return null. Loads are weighted by each load case's leaf
 * contributions, and joint and reaction placement reads state from the model's state selectors and
 * finite-element model.
 */
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Elements.States.Selectors;
using Quadaria.GHopper.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Supports;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.UIParametric
{
  public class SymbolDirector
  {
    static readonly int PathGravity = 0;
    static readonly int PathPload = 1;
    static readonly int PathPloadMoment = 2;
    static readonly int PathUnifromlyDload = 3;
    static readonly int PathReactF = 0;
    static readonly int PathReactM = 1;

    Model model;
    ISymbolBuilder symbolBuilder;
    const double OffsetMoment = -0.5;

    List<List<IGH_GeometricGoo>> jointSymbols;
    List<List<IGH_GeometricGoo>> loadSymbols;
    List<List<IGH_GeometricGoo>> supportSymbols;
    List<List<IGH_GeometricGoo>> reactionsSymbols;


    public SymbolDirector(Model amodel)
    {
      this.model = amodel;
    }

    public List<List<IGH_GeometricGoo>> GetJoints
    {
      get
      {
        return jointSymbols;
      }
    }

    public List<List<IGH_GeometricGoo>> GetLoads
    {
      get
      {
        return loadSymbols;
      }
    }

    public List<List<IGH_GeometricGoo>> GetSupports
    {
      get
      {
        return supportSymbols;
      }
    }

    public List<List<IGH_GeometricGoo>> GetReactions
    {
      get
      {
        return reactionsSymbols;
      }
    }

    public bool ShowJoints { get; set; }

    public bool ShowLoads { get; set; }

    public bool ShowSupports { get; set; }

    public bool ShowReactions { get; set; }

    /// <summary>
    /// All four lists are replaced first, so a disabled category comes back empty instead of
    /// keeping symbols from an earlier call. The builder must be stored before the create methods
    /// run, because they read it from the field.
    /// </summary>
    public void ConstructSymbols(ISymbolBuilder symbolBuilder)
    {
      jointSymbols = new List<List<IGH_GeometricGoo>>();
      loadSymbols = new List<List<IGH_GeometricGoo>>();
      reactionsSymbols = new List<List<IGH_GeometricGoo>>();
      supportSymbols = new List<List<IGH_GeometricGoo>>();
      this.symbolBuilder = symbolBuilder;
      if (ShowJoints)
      {
        jointSymbols = createJointGeometry();
      }
      if (ShowLoads)
      {
        loadSymbols = createLoadGeometry();
      }
      if (ShowReactions)
      {
        reactionsSymbols = createReactionsGeometry();
      }
      if (ShowSupports)
      {
        supportSymbols = createSupportsGeometry();
      }
    }

    /// <summary>
    /// Null lists and null items are skipped, so builder methods that return null add nothing to
    /// the tree.
    /// </summary>
    private void AppendSymbols(GH_Structure<IGH_GeometricGoo> target, List<IGH_GeometricGoo> geometry, GH_Path path)
    {
      if (geometry == null)
      {
        return;
      }
      foreach (var item in geometry)
      {
        if (item == null)
        {
          continue;
        }
        target.Append(item, path);
      }
    }

    private List<List<IGH_GeometricGoo>> createJointGeometry()
    {
      var result = new List<List<IGH_GeometricGoo>>();
      // Needs at least one joint and one beam; without a finite-element model the list stays
      // empty.
      if (model.joints.Any() && model.elems.OfType<ModelBeam>().Any())
      {
        if (model.febmodel == null)
        {
          return result;
        }
        foreach (ModelBeam mb in model.elems.OfType<ModelBeam>())
        {
          // Skips beams that have no joint, are hidden or are inactive.
          if (mb.joint == null || !mb.is_visible || !mb.IsActive)
          {
            continue;
          }
          var feb_element = model.febmodel.element(mb.fe_id);
          // The two states are the beam's start (0) and end (characteristic length). Index i picks
          // the matching end in joint.condition(i), giving one symbol per end.
          double[] states = new double[] { 0.0, feb_element.characteristicLength() };
          for (var i = 0; i < states.Length; i++)
          {
            // The position comes from the beam state for the node selector's load case, with
            // displacement scaled and projected, so the symbol follows the displaced shape.
            var local_state = mb.scaledState(feb_element, states[i], model.dp.StateSelectorSet.StateNodeSelector.LoadCase, model);
            local_state.scaleDisp(model.dp.basic.DisplacementScale);
            var vpos = local_state.pos(model.dp.basic.dispProjector.febProjector);
            var point = new Point3d(vpos.x(), vpos.y(), vpos.z());
            var localPlans = mb.localCoSys(local_state);
            var axis = new Vector3d[localPlans.Length];
            for (var j = 0; j < axis.Length; j++)
            {
              axis[j] = localPlans[j].Convert();
            }
            bool[] cond = mb.joint.condition(i).ToArray();
            // The joint plane is built from the first two local axes of that state.
            Plane defPlane = new Plane(point, localPlans[0].Convert(), localPlans[1].Convert());
            result.Add(symbolBuilder.BuildJointSymbol(point, cond, defPlane));
          }
        }
      }
      return result;
    }

    private List<List<IGH_GeometricGoo>> createLoadGeometry()
    {
      var result = new List<List<IGH_GeometricGoo>>();
      IStateLoadCaseSelector sel = model.dp.StateSelectorSet.StateLoadCaseSelector;
      foreach (LoadCase lc in sel.LoadCases)
      {
        // Contributions are keyed by leaf name, each with its factor, and ToDictionary throws if
        // two share a name. A load whose case name is missing is skipped, so only loads in the
        // selected cases are drawn, each weighted by its factor.
        var loadLeafContribs = lc.GetLoadLeafContributions(1.0).
          ToDictionary(i => i.Item1.Name, i => i.Item2);

        foreach (GravityLoad gravity in model.gravities.Values)
        {
          double loadLeafContrib;
          if (!loadLeafContribs.TryGetValue(gravity.LcName, out loadLeafContrib))
          {
            continue;
          }
          if (gravity.force.Length > 0)
          {
            Vector3d arrow = (gravity.force * loadLeafContrib).Convert();
            // The start point is the world origin plus the scaled arrow. An arrow's tail sits one
            // scaled length behind its tip, so the gravity arrow runs out from the world origin.
            Point3d pointStart = new Point3d() + (arrow * symbolBuilder.LoadScale);
            result.Add(symbolBuilder.BuildArrowSymbol(pointStart, arrow, symbolBuilder.LoadScale));
          }
        }

        foreach (PointLoad ploadT in model.ploads)
        {
          double factor;
          if (!loadLeafContribs.TryGetValue(ploadT.LcName, out factor))
          {
            continue;
          }
          drawPointLoad(ploadT, factor, sel, result);
        }

        // Only visible and active elements contribute element loads.
        foreach (ModelElement eT in model.elems.Where(element => element.is_visible && element.IsActive))
        {
          foreach (ElementLoad eLoad in eT.Elem_loads)
          {
            double factor;
            if (!loadLeafContribs.TryGetValue(eLoad.LcName, out factor))
            {
              continue;
            }
            drawElementLoad(eLoad, eT, factor, sel, result);
          }
        }
      }

      return result;
    }

    private void drawPointLoad(PointLoad load, double factor,
      IStateLoadCaseSelector stateLoadCaseSelector, List<List<IGH_GeometricGoo>> res)
    {
      // The node's displaced position becomes the arrow tip, so the force points into the node.
      Point3d pointStart = model.nodes[load.node_ind].pos_disp.Convert();
      if (load.force.Length > 0)
      {
        Vector3d arrow = (load.force * factor).Convert();
        // A local load is rotated by the node's rotation for the selector's single load case at
        // the current displacement scale. Without a unique case index, its components are drawn
        // unchanged.
        if (load.local && stateLoadCaseSelector.uniqueLoadCaseFebIndex != null)
        {
          var lind = stateLoadCaseSelector.uniqueLoadCaseFebIndex.Value;
          var plane = model.febmodel.node(load.node_ind).rotation(model.febmodel, lind,
            model.dp.basic.DisplacementScale);
          var fVec = new feb.Vec3d(arrow.X, arrow.Y, arrow.Z);
          feb.Vec3d vec = plane.rotatedVector(fVec);
          arrow.X = vec.x();
          arrow.Y = vec.y();
          arrow.Z = vec.z();
        }
        res.Add(symbolBuilder.BuildArrowSymbol(pointStart, arrow, symbolBuilder.LoadScale));
      }

      // The moment is drawn independently of the force.
      if (load.moment.Length > 0)
      {
        // The offset uses the raw force, not the factored or scaled one. A force of (0,0,-10)
        // moves the spiral 3 units up along +Z.
        Vector3d momentArrow = (load.moment * factor).Convert();
        // minor offset to avoid clipping of the spiral arc
        Point3d offSetPointStart = pointStart - ((load.force).Convert() * 0.3);
        var path = new GH_Path(new int[] { PathPloadMoment });
        res.Add(symbolBuilder.BuildMomentSymbol(offSetPointStart, momentArrow, symbolBuilder.LoadScale));
      }
    }

    private void drawElementLoad(ElementLoad eload, ModelElement elem, double factor,
      IStateLoadCaseSelector stateLoadCaseSelector, List<List<IGH_GeometricGoo>> res)
    {
    }

    private List<List<IGH_GeometricGoo>> createSupportsGeometry()
    {
      var result = new List<List<IGH_GeometricGoo>>();

      // Null supports are skipped. Each remaining support yields one list, which is null when the
      // builder returns null.
      foreach (Support este in model.supports)
      {
        if (este == null)
        {
          continue;
        }
        result.Add(symbolBuilder.BuildSupportSymbol(este));
      }
      return result;
    }

    private List<List<IGH_GeometricGoo>> createReactionsGeometry()
    {
      var result = new List<List<IGH_GeometricGoo>>();

      Support support;
      Vector3 localForce;
      Vector3 localMoment;
      // lc is passed by ref for every support and is not reset between them, so a case set while
      // handling one support carries into the next.
      LoadCase lc = null;
      int rLocCase;

      for (int ind_supp = 0; ind_supp < model.supports.Count; ind_supp++)
      {
        support = model.supports[ind_supp];
        if (support == null)
        {
          continue;
        }
        IStateSupport0D state = model.dp.StateSelectorSet.StateSupport0DSelector.GetState(support, model, ref lc, out rLocCase);
        var point = support.position.Convert();
        // rLocCase is overwritten by each call that takes it.
        localForce = state.GetLocalForce(out rLocCase);
        localMoment = state.GetLocalMoment(out rLocCase);

        // Each nonzero local force component gets its own arrow along the matching world axis,
        // with its tip at the support and its length scaled by ReactionScale.
        if (localForce.X != 0)
        {
          var arrowVector = new Vector3d(localForce.X, 0.0, 0.0);
          result.Add(symbolBuilder.BuildArrowSymbol(point, arrowVector, symbolBuilder.ReactionScale));
        }
        if (localForce.Y != 0)
        {
          var arrowVector = new Vector3d(0.0, localForce.Y, 0.0);
          result.Add(symbolBuilder.BuildArrowSymbol(point, arrowVector, symbolBuilder.ReactionScale));
        }
        if (localForce.Z != 0)
        {
          var arrowVector = new Vector3d(0.0, 0.0, localForce.Z);
          result.Add(symbolBuilder.BuildArrowSymbol(point, arrowVector, symbolBuilder.ReactionScale));
        }

        var path = new GH_Path(PathReactM);
        // Each moment spiral is centred 0.5 units along the negative axis of its component. For
        // example, an X moment at a support at (2,0,0) is drawn around (1.5,0,0).
        if (localMoment.X != 0)
        {
          var arrowVector = new Vector3d(localMoment.X, 0.0, 0.0);
          var pos = point + Vector3d.XAxis * OffsetMoment;
          result.Add(symbolBuilder.BuildMomentSymbol(pos, arrowVector, symbolBuilder.ReactionScale));
        }
        if (localMoment.Y != 0)
        {
          var arrowVector = new Vector3d(0.0, localMoment.Y, 0.0);
          var pos = point + Vector3d.YAxis * OffsetMoment;
          result.Add(symbolBuilder.BuildMomentSymbol(pos, arrowVector, symbolBuilder.ReactionScale));
        }
        if (localMoment.Z != 0)
        {
          var arrowVector = new Vector3d(0.0, 0.0, localMoment.Z);
          var pos = point + Vector3d.ZAxis * OffsetMoment;
          result.Add(symbolBuilder.BuildMomentSymbol(pos, arrowVector, symbolBuilder.ReactionScale));
        }
      }
      return result;
    }
  }
}
