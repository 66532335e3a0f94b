using feb;
using Quadaria.Algorithms.CroSecOpti;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using LoadCaseCombination = Quadaria.Loads.Combination.LoadCaseCombination;
using Model = Quadaria.Models.Model;

namespace Quadaria.CroSecChecker
{
  /// <summary>
  /// Evaluator model consisting of element checkers and elements to be evaluated.
  /// </summary>
  public class CheckerModel
  {
    // Model index => element info
    public IReadOnlyDictionary<int, CheckerModelInfo1D> Ind2CheckerModel1DInfo => _ind2CheckerModel1DInfo;

    // Element indexes of the model.
    public IEnumerable<int> Element1DIndexes => Ind2CheckerModel1DInfo.Keys;

    // Model index => element info
    public IReadOnlyDictionary<int, CheckerModelInfo2D> Ind2CheckerModel2DInfo => _ind2CheckerModel2DInfo;

    // Element indexes of the model.
    public IEnumerable<int> Element2DIndexes => Ind2CheckerModel2DInfo.Keys;

    // Element infos
    public IEnumerable<CheckerModelInfo1D> CheckerModel1DInfos => _checkerModel1DInfos;

    /// <summary>
    /// Shell element infos in the order they were added; empty until a membrane element gets a 2D
    /// checker builder.
    /// </summary>
    public IEnumerable<CheckerModelInfo2D> CheckerModel2DInfos => _checkerModel2DInfos;

    // Checker builder => Load case combination
    public IReadOnlyDictionary<CheckerBuilder, LoadCaseCombination> CheckerBuilderLoadCaseCombination => _checkerBuilderLoadCaseCombination;

    // Unique load case combinations of the model
    public HashSet<LoadCaseCombination> LoadCaseCombinations => _checkerBuilderLoadCaseCombination.Values.ToHashSet<LoadCaseCombination>();

    // Helper collection for fast access
    private readonly Dictionary<int, CheckerModelInfo1D> _ind2CheckerModel1DInfo = new Dictionary<int, CheckerModelInfo1D>();
    private readonly Dictionary<int, CheckerModelInfo2D> _ind2CheckerModel2DInfo = new Dictionary<int, CheckerModelInfo2D>();

    // ID to index mapping
    private readonly IdMapper _elemID2Idx = new IdMapper();

    // Element guid to element index mapping
    private readonly Dictionary<Guid, List<int>> _elemGuid2Idx = new Dictionary<Guid, List<int>>();

    // CheckersModel info
    private readonly List<CheckerModelInfo1D> _checkerModel1DInfos = new List<CheckerModelInfo1D>();
    private readonly List<CheckerModelInfo2D> _checkerModel2DInfos = new List<CheckerModelInfo2D>();

    // Cache of already created element checks
    private readonly Dictionary<(CroSec, CheckerBuilderElement1D), CheckElement1D> _croSecElement1DCheckers = new Dictionary<(CroSec, CheckerBuilderElement1D), CheckElement1D>();
    /// <summary>
    /// Keyed by cross-section instance and builder, so elements sharing one cross-section object
    /// reuse one check.
    /// </summary>
    private readonly Dictionary<(CroSec, CheckerBuilderElement2D), CheckElement2D> _croSecElement2DCheckers = new Dictionary<(CroSec, CheckerBuilderElement2D), CheckElement2D>();

    // Checker builder to load case combination mapping
    private readonly Dictionary<CheckerBuilder, LoadCaseCombination> _checkerBuilderLoadCaseCombination = new Dictionary<CheckerBuilder, LoadCaseCombination>();

    // Unused checker builders
    private List<CheckerBuilder> _unusedCheckerBuilders;
    /// <summary>
    /// Holds null until init has run; afterwards it lists the builders that no element's
    /// cross-section accepted.
    /// </summary>
    public IEnumerable<CheckerBuilder> UnusedCheckerBuilders => _unusedCheckerBuilders;

    // Discontinuity point parameters
    static readonly List<Element1DOption> DiscontinuityOptions = new List<Element1DOption>() { Element1DOption.Nx, Element1DOption.Vy, Element1DOption.Vz, Element1DOption.Mt, Element1DOption.My, Element1DOption.Mz };

    /// <summary>
    /// Public optimization counters; this class only initializes them and never reads them.
    /// </summary>
    public int currentOptiIterIdx = 0;
    public int maxOptiIter = 0;

    /// <summary>
    /// Initialize an instance with the specified model, checker builders, element IDs, and element GUIDs, and retrieve the corresponding processed model.
    /// </summary>
    /// <param name="inModel">The input model to be processed.</param>
    /// <param name="checkerBuilders">The builders used for creating checkers.</param>
    /// <param name="elemIds">The set of element IDs to be considered.</param>
    /// <param name="elemGuids">The set of element GUIDs to be considered.</param>
    /// <param name="model">When this method returns, contains the processed model.</param>
    public CheckerModel(Model inModel, List<CheckerBuilder> checkerBuilders, HashSet<string> elemIds, HashSet<Guid> elemGuids, out Model model)
    {
      // This overload works on a clone, so checks and optimization never change the caller's model
      // or cross-sections.
      model = init(inModel, checkerBuilders, elemIds, elemGuids, cloneCrossSections: true);
    }

    /// <summary>
    /// Initialize an instance with the specified model, checker builders, element identifiers, and element GUIDs.
    /// </summary>
    /// <param name="inModel">The input model to be initialized.</param>
    /// <param name="checkerBuilders">A list of checker builders to be used.</param>
    /// <param name="elemIds">A set of element identifiers.</param>
    /// <param name="elemGuids">A set of element GUIDs.</param>
    public CheckerModel(Model inModel, List<CheckerBuilder> checkerBuilders, HashSet<string> elemIds, HashSet<Guid> elemGuids)
    {
      // Initialize the model and related elements without cloning cross sections.
      init(inModel, checkerBuilders, elemIds, elemGuids, cloneCrossSections: false);
    }

    /// <summary>
    /// Order matters: ID and GUID maps are filled before builders resolve their elements, and
    /// elements are cloned before the 1D and 2D infos capture them.
    /// </summary>
    private Model init(Model inModel, List<CheckerBuilder> checkerBuilders, IEnumerable<string> elemIds, IEnumerable<Guid> elemGuids, bool cloneCrossSections)
    {
      // Clone the original model and its FE representation
      Model model = inModel;
      // Without cloning, checkers are keyed by the caller's own cross-section objects.
      if (cloneCrossSections)
      {
        model = model.Clone();
        model.deepCloneFEModel();
      }

      // Obtain builder elements.
      List<BuilderElement> builderElems = model.elems.Select(i => i.BuilderElement()).ToList();

      // Enliste model GUID and IDs.
      ModelBuilder.ElementsEnlistGuids(_elemGuid2Idx, builderElems);
      // Beam sets are passed so a set ID can resolve to the indexes of its member elements.
      ModelBuilder.ElementsEnlistIds(_elemID2Idx, builderElems, model.beamsets);

      // Assign checkers to elements.
      var elemCheckerBuilders = new Dictionary<int, List<CheckerBuilder>>();
      // A builder whose combination name is missing stops the whole setup; nothing is skipped
      // quietly.
      foreach (var checkerBuilder in checkerBuilders)
      {
        // Find LC Combination
        if (model.lcActivation.TryGetLoadCaseCombination(checkerBuilder.LCCombiName, out var lcCombi))
        {
          _checkerBuilderLoadCaseCombination[checkerBuilder] = lcCombi;
        }
        else
        {
          throw new InvalidOperationException($"Load case combination '{checkerBuilder.LCCombiName}' for checker builder '{checkerBuilder}' not found.");
        }

        // Find element Idxs which this checker builds use use for checking 
        List<int> elemIdxs = checkerBuilder.ElementIds.SelectMany(i => _elemID2Idx.Select(i)).ToList();

        // If limit to only a few element is specified
        if (elemIds.Any() || elemGuids.Any())
        {
          // Take only those elements whose IDs and guids are listed in the given element IDs and guids.
          HashSet<int> elemIdxsHash = elemIdxs.ToHashSet();
          // Only indexes the builder already targets survive, so the filter narrows the selection
          // and never widens it.
          var elemIdxsCheck = elemIds.SelectMany(i => _elemID2Idx.Select(i)).Where(elemIdxsHash.Contains).ToList();
          // Indexing the dictionary directly means a GUID that is not in the model throws
          // KeyNotFoundException.
          var elemIdxsGuidCheck = elemGuids.SelectMany(i => _elemGuid2Idx[i]).Where(elemIdxsHash.Contains).ToList();
          // An element matched by both ID and GUID appears twice, so its builder list receives
          // that builder twice.
          elemIdxsCheck.AddRange(elemIdxsGuidCheck);
          elemIdxs = elemIdxsCheck;
        }

        // Assign this checker to the element which falls within the builders criteria e.g. belongs to same set of elements, built db columns etc.
        foreach (var elemIdx in elemIdxs)
        {
          // Collects every builder per element so one info can carry all builders for that
          // element.
          if (!elemCheckerBuilders.TryGetValue(elemIdx, out var forElementCheckBuilders))
          {
            forElementCheckBuilders = new List<CheckerBuilder>();
            elemCheckerBuilders[elemIdx] = forElementCheckBuilders;
          }

          forElementCheckBuilders.Add(checkerBuilder);
        }
      }

      // If the cross section is rebuilt clone elements in the model/ Otherwise it causes
      // cross section sharing problems between the equilibrium model and the checker model.
      if (cloneCrossSections)
      {
        // Elements are cloned again here so each checked element holds its own cross-section;
        // otherwise an optimization step would change the cross-section shared with the
        // equilibrium model.
        model.cloneElements();

        // Assign cloned elements and cloned cross sections.
        // Only the cloned cross sections will be checked and optimized.
        foreach (var item in elemCheckerBuilders)
        {
          int elemIdx = item.Key;
          // Only elements that have builders get their own cross-section copy; the others keep the
          // cloned model's shared instances.
          model.elems[elemIdx] = model.elems[elemIdx].Clone();
          model.elems[elemIdx].crosec = model.elems[elemIdx].crosec.Clone();
        }
      }

      // Buckling lengths are only computed when at least one 1D builder exists;
      // AddElement1DChecker returns before using it otherwise.
      BucklingLength bucklingLength = null;
      if (checkerBuilders.OfType<CheckerBuilderElement1D>().Any())
      {
        bucklingLength = new BucklingLength(model.febmodel);
      }

      // Set up the model checkers so that they are one-to-one mapped with the model elements.
      HashSet<CheckerBuilder> usedCheckerBuilders = new HashSet<CheckerBuilder>();
      // Copies into a fresh List so the indexed writes below work whatever collection type elems
      // held.
      model.elems = new List<ModelElement>(model.elems); // ensure the underlying element collection is a list.
      foreach (var elemCheckerBuilder in elemCheckerBuilders)
      {
        var checkers = elemCheckerBuilder.Value;

        int elemIdx = elemCheckerBuilder.Key;
        // An element matching neither type gets no info, and its builders may end up unused.
        if (model.elems[elemIdx] is ModelElementStraightLine beam)
        {
          AddElement1DChecker(model, checkers, usedCheckerBuilders, elemIdx, beam, bucklingLength);
        }

        if (model.elems[elemIdx] is ModelMembrane membrane)
        {
          AddElement2DChecker(model, checkers, usedCheckerBuilders, elemIdx, membrane);
        }
      }

      // A builder counts as used only if some element's cross-section accepted it.
      _unusedCheckerBuilders = checkerBuilders.Where(cb => !usedCheckerBuilders.Contains(cb)).ToList();
      return model;
    }

    /// <summary>
    /// Indices of the model elements with the given ID.
    /// </summary>
    /// <param name="elemID">Element ID to be checked</param>
    public IEnumerable<int> elementIdxsToCheck(string elemID)
    {
      return _elemID2Idx.Select(elemID);
    }


    /// <summary>
    /// Unlike the constructor filter, this returns IDs and GUIDs concatenated without checking
    /// builder targets; an unknown GUID throws.
    /// </summary>
    public IEnumerable<int> elementIdxsToCheck(List<string> elemIDs, List<Guid> elemGuids = null)
    {
      if (elemGuids != null)
        return _elemID2Idx.Select(elemIDs).Concat(elemGuids.SelectMany(guid => _elemGuid2Idx[guid]));
      else
      {
        return _elemID2Idx.Select(elemIDs);
      }
    }

    /// <summary>
    /// Runs infos in parallel; each info rebuilds only its own caches, and the shared dictionaries
    /// are only read here.
    /// </summary>
    public void UpdateForces(Model model)
    {
      _checkerModel1DInfos.AsParallel().ForAll(info => info.UpdateForces(model, this));
      _checkerModel2DInfos.AsParallel().ForAll(info => info.UpdateForces(model, this));
    }

    /// <summary>
    /// Pre-builds checks for every cross-section in the family of each cached cross-section, so
    /// optimization can swap sizes without building checks on the fly. Keys are copied first
    /// because the cache grows inside the loop.
    /// </summary>
    public void AddCroSecToCheckersMapping(CroSecFamilyFactory croSecFamilyFactory)
    {
      foreach (var key in _croSecElement1DCheckers.Keys.ToList())
      {
        var croSec = key.Item1;
        var builder = key.Item2;

        // The cast throws if a 1D cache key is not a beam cross-section.
        if (croSecFamilyFactory.TryGetFamily((CroSec_Beam)croSec, out var croSecFamily))
        {
          var beamCroSecs = croSecFamily.Items.Select(croSecItem => (CroSec_Beam)croSecItem.CroSec);
          foreach (var beamCroSec in beamCroSecs)
          {
            if (!_croSecElement1DCheckers.TryGetValue((beamCroSec, builder), out var checker))
            {
              if (builder.Accept(beamCroSec))
              {
                checker = builder.Build(beamCroSec);
                // A null from Build is not cached, so the same cross-section is tried again on the
                // next call.
                if (checker != null)
                {
                  _croSecElement1DCheckers[(beamCroSec, builder)] = checker;
                }
              }
            }
          }
        }
      }

      foreach (var key in _croSecElement2DCheckers.Keys.ToList())
      {
        var croSec = key.Item1;
        var builder = key.Item2;

        if (croSecFamilyFactory.TryGetFamily((CroSec_Shell)croSec, out var croSecFamily))
        {
          var shellCroSecs = croSecFamily.Items.Select(croSecItem => (CroSec_Shell)croSecItem.CroSec);
          foreach (var shellCroSec in shellCroSecs)
          {
            if (!_croSecElement2DCheckers.TryGetValue((shellCroSec, builder), out var checker))
            {
              if (builder.Accept(shellCroSec))
              {
                checker = builder.Build(shellCroSec);
                if (checker != null)
                {
                  _croSecElement2DCheckers[(shellCroSec, builder)] = checker;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Creates one info per beam and caches one check per accepted cross-section and builder pair.
    /// </summary>
    public void AddElement1DChecker(Model model, List<CheckerBuilder> elemCheckerBuilders, HashSet<CheckerBuilder> usedCheckerBuilders, int elemIdx, ModelElementStraightLine elem1D, BucklingLength bklLen)
    {
      List<CheckerBuilderElement1D> elemCheckerBuilders1D = elemCheckerBuilders.OfType<CheckerBuilderElement1D>().ToList();
      if (!elemCheckerBuilders1D.Any())
      {
        return;
      }

      // Assemble values to be used to create discontinuity points.
      const double Epsilon = 1e-6;

      // Retrieve discontinuity point input arguments.
      double minDist = elemCheckerBuilders1D.Min(i => i.MaxDistance);
      // Sample count minus one gives intervals; for example 5 samples give 4 iterations, and 1 or
      // 0 samples are raised to 1.
      int iters = elemCheckerBuilders1D.Max(i => i.NSamples) - 1;
      // Use at least one iteration.
      iters = Math.Max(iters, 1);

      // Create a checker info
      int fe_id = elem1D.fe_id;

      var elem = new StructureElement1D(model, elemIdx, new List<ModelElementStraightLine> { elem1D }, bklLen.bklLengthY(fe_id), bklLen.bklLengthZ(fe_id), bklLen.bklLengthLT(fe_id));
      var positions = DiscontinuityEnhancedPoint1D.GetParametrizedPositions(model, elem1D, DiscontinuityOptions, minDist, iters, Epsilon).ToList();
      CheckerModelInfo1D info = new CheckerModelInfo1D(elem, elemCheckerBuilders1D, positions);
      _checkerModel1DInfos.Add(info);
      _ind2CheckerModel1DInfo[elem.idx] = info;

      // Check if a checker is already created for this cross section type
      foreach (var checkerBuilder in elemCheckerBuilders1D)
      {
        if (checkerBuilder.Accept(elem1D.crosec))
        {
          usedCheckerBuilders.Add(checkerBuilder);

          // Builders that optimize directly count as used, but get no cached check.
          if (checkerBuilder.SupportsDirectOptimization == false)
          {
            if (!TryGetChecker(elem1D.crosec, checkerBuilder, out var checker))
            {
              checker = checkerBuilder.Build(elem1D.crosec);
              if (checker != null)
              {
                _croSecElement1DCheckers[(elem1D.crosec, checkerBuilder)] = checker;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Shell counterpart of AddElement1DChecker, without sample positions or buckling lengths.
    /// </summary>
    public void AddElement2DChecker(Model model, List<CheckerBuilder> elemCheckerBuilders, HashSet<CheckerBuilder> usedCheckerBuilders, int elemIdx, ModelMembrane elem2D)
    {
      List<CheckerBuilderElement2D> elemCheckerBuilders2D = elemCheckerBuilders.OfType<CheckerBuilderElement2D>().ToList();
      if (!elemCheckerBuilders2D.Any())
      {
        return;
      }

      // Create a checker info
      int fe_id = elem2D.fe_id;
      var elem = new StructureElement2D(model, elem2D);
      var info = new CheckerModelInfo2D
      {
        Element = elem,
        CheckerBuilders = elemCheckerBuilders2D,
      };
      _checkerModel2DInfos.Add(info);
      _ind2CheckerModel2DInfo[elem.idx] = info;

      // Check if a checker is already created for this cross section type
      foreach (var checkerBuilder in elemCheckerBuilders2D)
      {
        if (checkerBuilder.Accept(elem2D.crosec))
        {
          usedCheckerBuilders.Add(checkerBuilder);

          if (checkerBuilder.SupportsDirectOptimization == false)
          {
            if (!TryGetChecker(elem2D.crosec, checkerBuilder, out var checker))
            {
              checker = checkerBuilder.Build(elem2D.crosec);
              if (checker != null)
              {
                _croSecElement2DCheckers[(elem2D.crosec, checkerBuilder)] = checker;
              }
            }
          }
        }
      }
    }

    public bool TryGetChecker(CroSec croSec, CheckerBuilderElement1D builder, out CheckElement1D checker)
    {
      return _croSecElement1DCheckers.TryGetValue((croSec, builder), out checker); 
    }

    public bool TryGetChecker(CroSec croSec, CheckerBuilderElement2D builder, out CheckElement2D checker)
    {
      return _croSecElement2DCheckers.TryGetValue((croSec, builder), out checker);
    }
  }
}
