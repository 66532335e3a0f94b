using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements.States
{
  /// <summary>
  /// This class is a wrapper for the PointState.
  /// </summary>
  public class StateElement1D : IStateElement1D
  {
    static readonly feb.Vec3dProjector DefaultProjector = new feb.Vec3dProjector();
    public const double Tolerance = 1e-10;

    public readonly List<feb.PointState> PointStates;
    readonly IReadOnlyList<LoadCase> _loadCases;
    readonly bool _maximize;
    readonly bool _minimize;
    readonly ModelElementStraightLine _element;

    /// <summary>
    /// Builds one state per position, each holding one PointState per load case, in the order of
    /// loadCases.
    /// </summary>
    public static IEnumerable<StateElement1D> StateElement1Ds(Quadaria.Models.Model model,
                                                              IReadOnlyList<LoadCase> loadCases,
                                                              Quadaria.Elements.ModelElementStraightLine element,
                                           IEnumerable<double> positions, bool isCurveReparametrized, bool minimize = true, bool maximize = true)
    {
      // positions is enumerated again below, so a lazy sequence is evaluated twice and must yield
      // the same values both times.
      int nPositions = positions.Count();

      // Translates each load case to the index the native model uses; the order of loadCases fixes
      // the order of states returned per position.
      var febLoadCases = new feb.VectIndexes(loadCases.Select(lc => model.lcActivation.FebLoadCaseInd(lc)));
      var posVec = new feb.VectReal(positions);

      feb.Element febElemPtr = model.febmodel.element(element.fe_id);

      feb.VectPointState states;
      if (isCurveReparametrized)
      {
        states = febElemPtr.interiorStatesAtT(model.febmodel, febLoadCases, posVec, model.dp.basic.DisplayEccentricities);
      }
      else
      {
        states = febElemPtr.interiorStates(model.febmodel, febLoadCases, posVec, model.dp.basic.DisplayEccentricities);
      }

      var retValue = new List<StateElement1D>(nPositions);

      // states is flat, ordered position-major: index = posIndex * loadCases.Count +
      // loadCaseIndex. With 3 positions and 2 load cases, position 1 under load case 0 is
      // states[2]. The nested loop order must match this layout.
      int stateIndex = 0; // counter for flat index in nested loop
      for (int posIndex = 0; posIndex < nPositions; posIndex++)
      {
        var pointStates = new List<feb.PointState>(loadCases.Count);
        for (int loadCaseIndex = 0; loadCaseIndex < loadCases.Count; loadCaseIndex++)
        {
          var state = states[stateIndex++];
          // Marks each wrapped native state as owned by this managed object, so its native memory
          // is released when the wrapper is collected; the flat vector no longer controls its
          // lifetime.
          state.swigCMemOwn = true;
          pointStates.Add(state);
        }

        // All returned states share the same loadCases list and min/max flags; indices reported by
        // their result methods refer to positions in that list.
        retValue.Add(new StateElement1D(pointStates, loadCases, element, minimize, maximize));
      }

      return retValue;
    }

    /// <summary>
    /// Creates an instance of a state of a straight element. The element must
    /// contain a CroSec_Beam cross-section for most functions of this class.
    /// </summary>
    public StateElement1D(List<feb.PointState> states,
                          IReadOnlyList<LoadCase> loadCases,
                          ModelElementStraightLine element,
                          bool minimize = true,
                          bool maximize = true)
    {
      _element = element;
      _maximize = maximize;
      _minimize = minimize;
      _loadCases = loadCases;
      PointStates = states;
    }

    /// <param name="position">
    /// If <paramref name="isCurveReparametrized"/> is true then this value is a
    /// normalized parameter between 0 and 1; otherwise it is a length along the
    /// element between 0 and the element length.
    /// </param>
    /// <param name="isCurveReparametrized">
    /// Set to true if <paramref name="position"/> uses a normalized parameterization
    /// of the element; otherwise use false to describe a length along the element.
    /// </param>
    public StateElement1D(Quadaria.Models.Model model,
                          IReadOnlyList<LoadCase> loadCases,
                          ModelElementStraightLine element,
                          double position,
                          bool isCurveReparametrized,
                          bool minimize = true,
                          bool maximize = true)
    {
      // Validation runs before any field is set, so an invalid call throws without touching the
      // native model. Both local functions read the constructor parameters directly.
      ValidateLoadCases();
      ValidatePosition();

      _element = element;
      _maximize = maximize;
      _minimize = minimize;
      _loadCases = loadCases;

      PointStates = new List<feb.PointState>(loadCases.Count);

      feb.Element febElemPtr = model.febmodel.element(element.fe_id);
      foreach (var loadCase in loadCases)
      {
        int febLoadCase = model.lcActivation.FebLoadCaseInd(loadCase);

        if (isCurveReparametrized)
        {
          var state = febElemPtr.interiorStateAtT(model.febmodel, febLoadCase, position, model.dp.basic.DisplayEccentricities);
          // Each state is taken over by this wrapper so its native memory lives as long as the
          // wrapper.
          state.swigCMemOwn = true;
          PointStates.Add(state);
        }
        else
        {
          var state = febElemPtr.interiorState(model.febmodel, febLoadCase, position, model.dp.basic.DisplayEccentricities);
          state.swigCMemOwn = true;
          PointStates.Add(state);
        }
      }

      void ValidateLoadCases()
      {
        // Throws when either the model or the request has no load case; without this
        // PointStates[0] in later members would fail on an empty list.
        if (model.lcActivation.NumberOfLoadCases == 0 || loadCases.Count == 0)
        {
          throw new ArgumentException("Cannot select a load case because there are none.");
        }
      }

      void ValidatePosition()
      {
        // Domain is [0, 1] for a normalized parameter, otherwise [0, element length]; e.g. a 5 m
        // element accepts positions from 0 to 5.
        double length = isCurveReparametrized ? 1.0
                                              : element.elementLength(model);

        var domain1D = new Interval3(0, length);
        if (!domain1D.IncludesParameter(position))
        {
          throw new ArgumentOutOfRangeException("position",
                                                $"The position is outside the valid domain: {domain1D}");
        }
      }
    }

    /// <summary>
    /// Returns the number of states, e.g. the number of load cases.
    /// </summary>
    // Can't be static since C# does not support member hiding for static class members.
    public int NumberOfStates => PointStates.Count;

    /// <summary>
    /// This value is constant for each point state.
    /// </summary>
    public Point3 Position => PointStates[0].pos().ToPoint3();

    /// <summary>
    /// Gives the displaced position of the point on the element belonging 
    /// to this state.
    /// </summary>
    /// <param name="scalingFactor">
    /// The translational displacement are scaled by this factor.
    /// It allows to easier detect displacements.</param>
    public Point3 DisplacedPosition(out Vector3 displacement, double scalingFactor = 1, feb.Vec3dProjector projector = null)
    {
      projector = projector ?? DefaultProjector;

      // Each translation is projected before selection, so the chosen extreme depends on the
      // projector.
      var translations = PointStates.Select(i => projector.dir(i.dispTransGlobal()).Convert());
      int ind;
      // The selected translation is scaled after selection, so the scale does not affect which
      // load case is chosen.
      displacement = OptimumItem.Optimized(translations, _minimize, _maximize, out ind) * scalingFactor;

      // The undeformed position plus the scaled displacement; pos(0) means no displacement
      // applied.
      return PointStates[0].pos(0).ToPoint3() + displacement;
    }

    /// <summary>
    /// Gives the displaced coordinate system.
    /// </summary>
    /// <param name="local">
    /// Set it true to use the local coordinate system of the element.
    /// Set it false to rotate it about its x-axis into the principal system.</param>
    /// <param name="scalingFactor">The translational displacement are scaled by this factor. It allows to easier detect displacements.</param>
    public CoordinateSystem3 DisplacedCoordinateSystem(bool local, double scalingFactor = 1, feb.Vec3dProjector projector = null)
    {
      projector = projector ?? DefaultProjector;

      feb.PointState state;
      // With zero scaling every state gives the same undisplaced frame, so the first one is used
      // and no selection is needed.
      if (scalingFactor == 0)
      {
        state = PointStates[0];
      }
      else
      {
        // Each candidate pairs squared translation and squared rotation length; selection works on
        // these two magnitudes per load case.
        var candidates = from i in PointStates
                         select new List<double> { i.dispTransGlobal().squaredLength(),
                                                   i.dispRotGlobal().squaredLength() };

        candidates.Optimized(_minimize, _maximize, out var selectionInds);
        // Only the first selected index is used, so a single frame is returned even when minimum
        // and maximum come from different load cases.
        state = PointStates[selectionInds[0]];
      }

      var coosys = state.coosys_loc(scalingFactor);
      var retValue = coosys.Convert(state.pos(scalingFactor, projector));

      // The principal system is obtained by turning the local frame back by the angle from
      // principal to local about the x-axis.
      if (local == false)
      {
        retValue.RotateAboutxAxis(-state.phi_x_pri_to_loc());
      }

      // The origin is replaced by the displaced position from DisplacedPosition, which selects its
      // own load case from projected translations and may differ from the one used for the axes.
      retValue.Origin = DisplacedPosition(out var _, scalingFactor, projector);
      // Keeps the native coordinate system alive until after Convert has read from it.
      GC.KeepAlive(coosys);
      return retValue;
    }

    /// <summary>
    /// Same as <see cref="DisplacedCoordinateSystem"/>; however, for each element state.
    /// </summary>
    public IEnumerable<CoordinateSystem3> DisplacedCoordinateSystems(bool local,
                                                                     double scalingFactor = 1,
                                                                     feb.Vec3dProjector projector = null)
    {
      projector = projector ?? DefaultProjector;

      IEnumerable<feb.PointState> relevantPointStates;
      // With zero scaling all states are returned; otherwise only the selected extreme states,
      // possibly fewer than NumberOfStates.
      if (scalingFactor == 0)
      {
        relevantPointStates = PointStates;
      }
      else
      {
        var candidates = from i in PointStates
                         select new List<double> { i.dispTransGlobal().squaredLength(),
                                                   i.dispRotGlobal().squaredLength() };

        candidates.Optimized(_minimize, _maximize, out var selectionInds);
        // Materialized so the selected indices are resolved once, not on each enumeration of the
        // iterator.
        relevantPointStates = selectionInds.Select(i => PointStates[i]).ToList();
      }

      foreach (var state in relevantPointStates)
      {
        var coosys = state.coosys_loc(scalingFactor);
        var cs = coosys.Convert(state.pos(scalingFactor, projector));

        if (local == false)
        {
          cs.RotateAboutxAxis(-state.phi_x_pri_to_loc());
        }

        // Keeps the native coordinate system alive until the converted frame has been built.
        GC.KeepAlive(coosys);
        yield return cs;
      }
    }
    public List<double> UtilizationStressWise(out List<int> selectionInds)
    {
      // Returns empty lists when the cross-section is not CroSec_Beam; callers must handle no
      // values and no indices.
      if (!(_element.crosec is CroSec_Beam cs))
      {
        selectionInds = new List<int>();
        return new List<double>();
      }

      // Absolute values are used so compressive and tensile strengths are both positive divisors.
      var fcd = Math.Abs(_element.crosec.material.fc(0));
      var ftd = Math.Abs(_element.crosec.material.ft(0));
      var strains = feb.CroSecStrain.croSecStrains(new feb.VectPointState(PointStates), cs.A, cs.Iyy, cs.Izz, cs.Iyz);
      var util = new List<List<double>>();
      foreach (var strain in strains.ToList())
      {
        var (minSig, maxSig) = _element.crosec.GetMinMaxStrain(new Vector3(strain.eps_x(), strain.kapa_y(), strain.kapa_z()));

        var (crit, _) = minSig;
        var (crit2, _) = maxSig;

        // A negative stress is divided by the compressive strength, a positive one by the tensile
        // strength; e.g. -20 with fcd 30 gives about -0.67, keeping the sign.
        var min = crit < 0 ? crit / fcd : crit / ftd;
        var max = crit2 < 0 ? crit2 / fcd : crit2 / ftd;

        // One pair (lowest, highest) per load case, in PointStates order; the optimizer then picks
        // per column across load cases.
        util.Add(new List<double> { min, max });
      }

      return util.Optimized(_minimize, _maximize, out selectionInds);
    }
    public List<double> NormalStress(out List<int> selectionInds)
    {                        
      if (!(_element.crosec is CroSec_Beam cs))
      {
        selectionInds = new List<int>();
        return new List<double>();
      }

      // Strains come from the beam section properties A, Iyy, Izz and Iyz for all load cases at
      // once.
      var strains = feb.CroSecStrain.croSecStrains(new feb.VectPointState(PointStates), cs.A, cs.Iyy, cs.Izz, cs.Iyz);
      var norm = new List<List<double>>();
      foreach (var strain in strains.ToList())
      {
        var (minSig, maxSig) = _element.crosec.GetMinMaxStrain(new Vector3(strain.eps_x(), strain.kapa_y(), strain.kapa_z()));

        var (min, _) = minSig;
        var (max, _) = maxSig;

        norm.Add(new List<double> { min, max });
      }

      return norm.Optimized(_minimize, _maximize, out selectionInds);
    }

    public IEnumerable<feb.CroSecStrain> Strain(double EA, double EIyy, double EIzz, double EIyz, out List<int> selectionInds)
    {                                     
      // Unlike NormalStress, the stiffnesses are supplied by the caller instead of taken from the
      // cross-section.
      var strains = PointStates.Select(i => new feb.CroSecStrain(i, EA, EIyy, EIzz, EIyz)).ToList();
      var results = new List<List<double>>();
      foreach (var strain in strains)
      {
        var (minSig, maxSig) = _element.crosec.GetMinMaxStrain(new Vector3(strain.eps_x(), strain.kapa_y(), strain.kapa_z()));

        var (min, _) = minSig;
        var (max, _) = maxSig;

        results.Add(new List<double> { min, max });
      }

      results.Optimized(_minimize, _maximize, out selectionInds);
      // Returns the strains of the selected load cases only, in selection order.
      return selectionInds.Select(i => strains[i]);
    }                             
    #region results

    /// <summary>
    /// Returns the values of the element result indicated by the option.
    /// </summary>
    /// <param name="option">The option to specify the value that will be returned.</param>
    /// <remarks>
    /// Unit system: Use SI units: meters, kilonewton, radians. Any mass unit can be 
    /// used; however, results can only be calculated with consistent units.
    /// For example use meters, Newton, kilogram; however, results with
    /// meters, kilonewton, tons are wrong.</remarks>
    public IEnumerable<double> GetResult(Element1DOption option, out List<int> selectionInds)
    {
      switch (option)
      {
        case Element1DOption.Nx: // "Normalkraft"
          // force_pri indices 0 to 5 are Nx, Vy, Vz, Mt, My, Mz in the principal system.
          return (from i in PointStates select i.force_pri(0)).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.Vy: // "Querkraft in y Richtung"
          return (from i in PointStates select i.force_pri(1)).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.Vz: // "Querkraft in z Richtung"
          return (from i in PointStates select i.force_pri(2)).Optimized(_minimize, _maximize, out selectionInds);
        // Magnitude of the force vector; always non-negative, so its minimum is the smallest
        // magnitude, not the most negative force.
        case Element1DOption.RF: // "Resultante der Normal- und Querkraefte"
          return (from i in PointStates select new Vector3(i.force_pri(0),
                                                           i.force_pri(1),
                                                           i.force_pri(2)).Length).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.Mt: // "Torsionsmoment"
          return (from i in PointStates select i.force_pri(3)).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.My: // "Biegemoment bzw. x-Moment"
          return (from i in PointStates select i.force_pri(4)).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.Mz: // "Biegemoment bzw. y-Moment"
          return (from i in PointStates select i.force_pri(5)).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.RM: // "Resultante der Biegemomente und Torsionsmoment"
          return (from i in PointStates select new Vector3(i.force_pri(3),
                                                           i.force_pri(4),
                                                           i.force_pri(5)).Length).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.TransX: // "Verformung in x-Richtung"
          return (from i in PointStates select i.dispTransGlobal().x()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.TransY: // "Verformung in y-Richtung"
          return (from i in PointStates select i.dispTransGlobal().y()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.TransZ: // "Verformung in z-Richtung"
          return (from i in PointStates select i.dispTransGlobal().z()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.Trans: // "Resultierende Verschiebung"
          return (from i in PointStates select i.dispTransGlobal().Length()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.RotX: // "Verwinkelung um x-Achse"
          return (from i in PointStates select i.dispRotGlobal().x()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.RotY: // "Verwinkelung um y-Achse"
          return (from i in PointStates select i.dispRotGlobal().y()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.RotZ: // "Verwinkelung um z-Achse"
          return (from i in PointStates select i.dispRotGlobal().z()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.Rot: // "Resultierende Verwinkelung"
          return (from i in PointStates select i.dispRotGlobal().Length()).Optimized(_minimize, _maximize, out selectionInds);
        case Element1DOption.SigXX: // Normal stress
          return NormalStress(out selectionInds); 
        case Element1DOption.Util: // Utilization
          return UtilizationStressWise(out selectionInds);
        default:
          throw new InvalidEnumArgumentException("Invalid result option: " + option);
      }
    }

    /// <summary>
    /// Returns the values of the element result indicated by the option.
    /// </summary>
    /// <param name="option">The option to specify the value that will be returned.</param>
    public Vector3 GetResultVec(Element1DOption option, out int selectionInd)
    {
      IEnumerable<Vector3> values = null;

      switch (option)
      {
        case Element1DOption.RF: // "Resultante der Normal- und Querkraefte"
          values = from i in PointStates select new Vector3(i.force_pri(0),
                                                            i.force_pri(1),
                                                            i.force_pri(2));
          break;
        case Element1DOption.RM: // "Resultante der Biegemomente und Torsionsmoment"
          values = from i in PointStates select new Vector3(i.force_pri(3),
                                                            i.force_pri(4),
                                                            i.force_pri(5));
          break;
        case Element1DOption.Trans: // "Resultierende Verschiebung"
          values = from i in PointStates select i.dispTransGlobal().Convert();
          break;
        case Element1DOption.Rot: // "Resultierende Verwinkelung"
          values = from i in PointStates select i.dispRotGlobal().Convert();
          break;
        default:
          throw new InvalidEnumArgumentException("Invalid result option: " + option);
      }

      // The whole vector is optimized as one item, so a single selection index is returned.
      return values.Optimized(_minimize, _maximize, out selectionInd);
    }

    public Vector3 GetForce(out int selectionInd)
    {
      return (from i in PointStates select new Vector3(i.force_pri(0),
                                                       i.force_pri(1),
                                                       i.force_pri(2))).Optimized(_minimize, _maximize, out selectionInd);
    }

    public Vector3 GetMoment(out int selectionInd)
    {
      return (from i in PointStates select new Vector3(i.force_pri(3),
                                                       i.force_pri(4),
                                                       i.force_pri(5))).Optimized(_minimize, _maximize, out selectionInd);
    }
    public IEnumerable<Force1D> GetAllForces() => from i in PointStates
    select new Force1D(i.force_pri(0), i.force_pri(1), i.force_pri(2), i.force_pri(3), i.force_pri(4), i.force_pri(5));

    public Vector3 GetTranslation(out int selectionInd)
    {
      return (from i in PointStates select i.dispTransGlobal().Convert()).Optimized(_minimize, _maximize, out selectionInd);
    }

    public Vector3 GetRotation(out int selectionInd)
    {
      return (from i in PointStates select i.dispRotGlobal().Convert()).Optimized(_minimize, _maximize, out selectionInd);
    }

    public Vector3 GetMomentAtBasePoint(Vector3 eccentricity, out int selectionInd)
    {
      var moments = new List<Vector3>();
      for (int i = 0; i < NumberOfStates; i++)
      {
        var forcesAndMoments = PointStates[i].force_loc_vect();
        var forces = new Vector3(forcesAndMoments[0], forcesAndMoments[1], forcesAndMoments[2]);
        var localMoment = new Vector3(forcesAndMoments[3], forcesAndMoments[4], forcesAndMoments[5]);

        // Moment moved by the eccentricity: local moment minus the cross product of eccentricity
        // and force. E.g. force (0, 0, 10) with eccentricity (0, 2, 0) adds 20 to the x-moment.
        moments.Add(new Vector3(localMoment.X - forces.Y * eccentricity.Z + forces.Z * eccentricity.Y,
                                localMoment.Y + forces.X * eccentricity.Z - forces.Z * eccentricity.X,
                                localMoment.Z - forces.X * eccentricity.Y + forces.Y * eccentricity.X));
      }

      return moments.Optimized(_minimize, _maximize, out selectionInd);
    }

    public double GetResultantTranslationalDisplacements(out int selectionInd, feb.Vec3dProjector projector = null)
    {
      projector = projector ?? DefaultProjector;

      IEnumerable<double> retValue;
      List<int> selectionInds;
      // After the default is applied, projector is never null here, so the first branch is always
      // taken.
      if (projector != null)
        retValue = (from i in PointStates select i.resDispTrans(projector)).Optimized(_minimize, _maximize, out selectionInds);
      else
        retValue = (from i in PointStates select i.resDispTrans()).Optimized(_minimize, _maximize, out selectionInds);

      // Only the first selected value and index are returned.
      selectionInd = selectionInds[0];
      return retValue.First();
    }
    #endregion results
  }
}
