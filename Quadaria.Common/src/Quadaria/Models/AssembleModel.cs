using System.Collections.Generic;
using System.Linq;
using Quadaria.CroSecChecker;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Joints;

namespace Quadaria.Models
{
  public static class AssembleModel
  {
    /// <summary>
    /// Creates a Quadaria Model from lists of structural und load information.
    /// </summary>
    /// <param name="inPoints"> The positions of new nodes are specified in this list.</param>
    /// <param name="inElems"> The new elements are given in this list.</param>
    /// <param name="inSupports"> The supports placed on the nodes are passed in this list.</param>
    /// <param name="inLoads"> The loads for the model are given here.</param>
    /// <param name="inCroSecs"> Cross-sections applied for the assembly are given here.</param>
    /// <param name="inMaterials"> Materials applied for the assembly are given here.</param>
    /// <param name="inBeamSets"> Element sets to be assigned.</param>
    /// <param name="limitDist"> Distance in meters. If a point is further away from the currently known positions 
    ///      of nodes, then a new node is created. Otherwise the point is assumed to be at the same location 
    ///      as the closest existing node.</param>
    /// <param name="model"> The assembled model instance of type Quadaria.Models.Model.</param>
    /// <param name="info"> Information.</param>
    /// <param name="mass"> The mass of the structural system in kg.</param>
    /// <param name="cog"> The cog of the structural system in m.</param>
    /// <param name="msg"> Warning and error messages</param>
    /// <param name="runtimeWarning"> It is true if there are any warning messages.</param>
    /// <output> A model instance of type Quadaria.Models.Model.</output>
    public static void solve(IEnumerable<Point3> inPoints,IEnumerable<BuilderElement> inElems, IEnumerable<Support> inSupports, 
      IEnumerable<Load> inLoads, IEnumerable<CroSec> inCroSecs, IEnumerable<FemMaterial> inMaterials, IEnumerable<ElemSet> inBeamSets, 
      IEnumerable<Joint> inJoints, double limitDist,
      out Model model ,out string info,out double mass, out Point3 cog, 
      out string msg, out bool runtimeWarning)
    {
      // Out values are set before delegating so they stay defined when no warning occurs.
      msg = string.Empty;
      runtimeWarning = false;

      solve(inPoints, inElems, inSupports, inLoads, inCroSecs, inMaterials, inBeamSets, inJoints, limitDist,
        out model, out info, out mass, out cog, out MessageLogger logger);

      // --- Handle warning messages ---
      if (logger.HasMessage())
      {
        // Appends the logger text so callers get warnings as a string plus a flag instead of a
        // logger.
        msg += logger.message();
        runtimeWarning = true;
      }
    }

    /// <summary>
    /// Creates a Quadaria Model from lists of structural und load information.
    /// </summary>
    /// <param name="inPoints"> The positions of new nodes are specified in this list.</param>
    /// <param name="inElems"> The new elements are given in this list.</param>
    /// <param name="inSupports"> The supports placed on the nodes are passed in this list.</param>
    /// <param name="inLoads"> The loads for the model are given here.</param>
    /// <param name="inCroSecs"> Cross-sections applied for the assembly are given here.</param>
    /// <param name="inMaterials"> Materials applied for the assembly are given here.</param>
    /// <param name="inBeamSets"> Element sets to be assigned.</param>
    /// <param name="limitDist"> Distance in meters. If a point is further away from the currently known positions 
    ///      of nodes, then a new node is created. Otherwise the point is assumed to be at the same location 
    ///      as the closest existing node.</param>
    /// <param name="model"> The assembled model instance of type Quadaria.Models.Model.</param>
    /// <param name="info"> Information.</param>
    /// <param name="mass"> The mass of the structural system in kg.</param>
    /// <param name="cog"> The cog of the structural system in m.</param>
    /// <param name="logger"> Warning and error messages.</param>
    /// <output> A model instance of type Quadaria.Models.Model.</output>
    public static void solve(
      IEnumerable<Point3> inPoints,
      IEnumerable<BuilderElement> inElems,
      IEnumerable<Support> inSupports,
      IEnumerable<Load> inLoads,
      IEnumerable<CroSec> inCroSecs,
      IEnumerable<FemMaterial> inMaterials,
      IEnumerable<ElemSet> inBeamSets,
      IEnumerable<Joint> inJoints,
      double limitDist,
      out Model model,
      out string info,
      out double mass,
      out Point3 cog,
      out MessageLogger logger) =>
      solve(
        inPoints,
        inElems,
        inSupports,
        inLoads,
        inCroSecs,
        inMaterials,
        inBeamSets,
        inJoints,
        new List<CheckerBuilder>(),
        limitDist,
        out model,
        out info,
        out mass,
        out cog,
        out logger);

    /// <summary>
    /// Creates a Quadaria Model from lists of structural und load information.
    /// </summary>
    /// <param name="inPoints"> The positions of new nodes are specified in this list.</param>
    /// <param name="inElems"> The new elements are given in this list.</param>
    /// <param name="inSupports"> The supports placed on the nodes are passed in this list.</param>
    /// <param name="inLoads"> The loads for the model are given here.</param>
    /// <param name="inCroSecs"> Cross-sections applied for the assembly are given here.</param>
    /// <param name="inMaterials"> Materials applied for the assembly are given here.</param>
    /// <param name="inBeamSets"> Element sets to be assigned.</param>
    /// <param name="limitDist"> Distance in meters. If a point is further away from the currently known positions 
    ///      of nodes, then a new node is created. Otherwise the point is assumed to be at the same location 
    ///      as the closest existing node.</param>
    /// <param name="model"> The assembled model instance of type Quadaria.Models.Model.</param>
    /// <param name="info"> Information.</param>
    /// <param name="mass"> The mass of the structural system in kg.</param>
    /// <param name="cog"> The cog of the structural system in m.</param>
    /// <param name="msg"> Warning and error messages</param>
    /// <param name="runtimeWarning"> It is true if there are any warning messages.</param>
    /// <output> A model instance of type Quadaria.Models.Model.</output>
    public static void solve(
      IReadOnlyList<Point3> inPoints,
      IReadOnlyList<BuilderElement> inElems,
      IReadOnlyList<Support> inSupports,
      IReadOnlyList<Load> inLoads,
      IReadOnlyList<CroSec> inCroSecs,
      IReadOnlyList<FemMaterial> inMaterials,
      IReadOnlyList<ElemSet> inBeamSets,
      IReadOnlyList<Joint> inJoints,
      IReadOnlyList<CheckerBuilder> inCheckerBuilders,
      double limitDist,
      out Model model,
      out string info,
      out double mass,
      out Point3 cog,
      out string msg,
      out bool runtimeWarning)
    {
      msg = string.Empty;
      runtimeWarning = false;

      // IReadOnlyList arguments pass to the IEnumerable overload; this only adapts the message
      // output.
      solve(inPoints, inElems, inSupports, inLoads, inCroSecs, inMaterials, inBeamSets, inJoints,
        inCheckerBuilders, limitDist, out model, out info, out mass, out cog, out MessageLogger logger);

      // --- Handle warning messages ---
      if (logger.HasMessage())
      {
        msg += logger.message();
        runtimeWarning = true;
      }
    }

    /// <summary>
    /// Creates a Quadaria Model from lists of structural und load information.
    /// </summary>
    /// <param name="inPoints"> The positions of new nodes are specified in this list.</param>
    /// <param name="inElems"> The new elements are given in this list.</param>
    /// <param name="inSupports"> The supports placed on the nodes are passed in this list.</param>
    /// <param name="inLoads"> The loads for the model are given here.</param>
    /// <param name="inCroSecs"> Cross-sections applied for the assembly are given here.</param>
    /// <param name="inMaterials"> Materials applied for the assembly are given here.</param>
    /// <param name="inBeamSets"> Element sets to be assigned.</param>
    /// <param name="limitDist"> Distance in meters. If a point is further away from the currently known positions 
    ///      of nodes, then a new node is created. Otherwise the point is assumed to be at the same location 
    ///      as the closest existing node.</param>
    /// <param name="model"> The assembled model instance of type Quadaria.Models.Model.</param>
    /// <param name="info"> Information.</param>
    /// <param name="mass"> The mass of the structural system in kg.</param>
    /// <param name="cog"> The cog of the structural system in m.</param>
    /// <param name="logger"> Warning and error messages.</param>
    /// <output> A model instance of type Quadaria.Models.Model.</output>
    public static void solve(
      IEnumerable<Point3> inPoints,
      IEnumerable<BuilderElement> inElems,
      IEnumerable<Support> inSupports,
      IEnumerable<Load> inLoads,
      IEnumerable<CroSec> inCroSecs,
      IEnumerable<FemMaterial> inMaterials,
      IEnumerable<ElemSet> inBeamSets,
      IEnumerable<Joint> inJoints,
      IEnumerable<CheckerBuilder> inCheckerBuilders,
      double limitDist,
      out Model model,
      out string info,
      out double mass,
      out Point3 cog,
      out MessageLogger logger)
    {
      // Duplicate materials (by FemMaterial equality) merge into one entry whose element-ID list
      // gathers all their IDs.
      var materialMap = new Dictionary<FemMaterial, List<string>>();
      foreach (var inMat in inMaterials)
      {
        // A duplicate's element IDs are added to the already cloned material's list, not to the
        // caller's object.
        if (materialMap.TryGetValue(inMat, out var beamIds))
        {
          beamIds.AddRange(inMat.elemIds);
          continue;
        }

        // Cloning and cloneBeamIDs keep the caller's materials and their ID lists unchanged by the
        // merging below.
        var clonedMaterial = (FemMaterial)inMat.Clone();
        clonedMaterial.cloneBeamIDs();
        // The stored list is the clone's own elemIds, so AddRange on it updates the material
        // passed to the builder.
        materialMap.Add(clonedMaterial, clonedMaterial.elemIds);
      }

      var materials = new List<FemMaterial>();
      materials.AddRange(materialMap.Keys);

      var modelBuilder = new ModelBuilder(limitDist);
      model = modelBuilder.build(
        inPoints,
        materials,
        inCroSecs,
        inSupports,
        inLoads,
        inElems,
        inBeamSets,
        inJoints,
        inCheckerBuilders,
        out logger);

      // Element loads the builder could not attach are reported as a warning, not an error.
      int nBuilderElementsWithUnusedElementLoads = modelBuilder.unused_loads_inds_.Count;
      if (nBuilderElementsWithUnusedElementLoads > 0)
        if (nBuilderElementsWithUnusedElementLoads == 1)
          logger.Add("There is one unused element load.");
        else
          logger.Add($"There are {nBuilderElementsWithUnusedElementLoads} unused element loads.");

      // info ends with all logger messages, including the unused-load warning added above.
      info = modelBuilder.info + logger.message();

      // Mass and centre of gravity are computed after assembly, so they include every built
      // element.
      model.massAndCOG(model, out mass, out cog);
    }

  }
}
