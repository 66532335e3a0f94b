/*
 * Computes utilizations for the selected model elements. The constructor builds a CheckerModel
 * from the builders and element filters, warns about builders that match no element, updates
 * forces and resolves the element list. visit then hands each element to its type-specific method.
 * Shells and membranes yield one result per mesh face, and beams and trusses one per sub-element.
 * Each of these four paths appends exactly one list to ModelUtil, empty when that dimension is
 * excluded or no checker applies, so the entries line up with the visit order.
 */
using Quadaria.CroSecChecker;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;

namespace Quadaria.CroSecChecker {
  using Geometry;
  using Results;

  /// <summary>
  /// Anhand der gegebenen Checker-Builder für Elemententypen (1 oder 2D-Element, Seil, Balken, Pfosten)
  /// wird für die gesamte Struktur die Ausnutzung ermittelt. Die Ausnutzung in 'utilization-Ergebnissen'
  /// (type "UtilizationResult_Item") abgelegt. Pro geprüftem Element soll der maximal gefundene Wert 
  /// und der sich aus diesem Wert ergebende Checker abgelegt werden.
  /// </summary>
  public class UtilChecker_Visitor : ModelElementVisitor {
    #region private fields
    private List<CheckerBuilder> _codeCheckerBuilders;
    private List<ModelElement> _elems;
    private readonly bool _withDetails;
    private CheckerModel _checkModel;
    private readonly bool _includeElem1Ds;
    private readonly bool _includeElem2Ds;

    // Ergebnisse der Auswertung: der Utilization Checker behandelt Elemente, ElementLasten, 
    // ElementRandbedingungen und ElementGleichungen.

    // Die Utilization-Ergebnisse für Elemente und ihre Lasten werden im Feld modelUtil abgelegt
    // Geprüft wird pro Element ind jeder CodeChecker und/oder pro LoadCase pro Element.
    // Ergebnis ist jeweils der größte Utilization-Wert.
    private readonly List<List<UtilizationResults_Item>> _modelUtil =
       new List<List<UtilizationResults_Item>>();
    public List<List<UtilizationResults_Item>> ModelUtil => _modelUtil;

    // Protokoll-Mitteilungen
    private string _msg = string.Empty;
    public string Message => _msg;

    #endregion

    #region constructor

    // Konstruktor
    public UtilChecker_Visitor(Model model,
                                     List<CheckerBuilder> codeCheckerBuilders,
                                     List<string> elemIds,
                                     List<Guid> elemGuids,
                                     bool withDetails,
                                     bool includeElem1Ds,
                                     bool includeElem2Ds)
       : base(model) {

      model.check_results_availability();

      _codeCheckerBuilders = codeCheckerBuilders;
      // Both filter lists become sets, so duplicates are dropped and a null list throws here
      // instead of later.
      _checkModel = new CheckerModel(model, codeCheckerBuilders, elemIds.ToHashSet(), elemGuids.ToHashSet());

      // propagate log messages
      MessageLogger log = new();
      // The warning text is only appended to Message; checking continues with the remaining
      // builders.
      if (_checkModel.UnusedCheckerBuilders.Any()) {
        log.Add(_checkModel.UnusedCheckerBuilders.Select(i => i.ToString()).ToList(),
                "There is an unused CodeChecker that does not apply to any elements:\n",
                "There are unused CodeCheckers that do not apply to any elements:\n",
                ErrorLevel.Warning,
                "\n");
        _msg += log.Warnings();
      }

      // The visit methods read forces through _checkModel, both via the accessor and via
      // CheckerBuilderForcesCache, so this update has to happen before visit is called.
      _checkModel.UpdateForces(model);

      // Indices from the checker model are mapped back to model elements, and this fixed list is
      // what visit walks.
      _elems = _checkModel.elementIdxsToCheck(elemIds, elemGuids).Select(idx =>
         model.elems[idx]).ToList();

      _withDetails = withDetails;
      _includeElem1Ds = includeElem1Ds;
      _includeElem2Ds = includeElem2Ds;
    }

    #endregion

    public void visit() {
      VisitElements(_elems);
    }


    #region ModelElementVisitor Implementations

    public override void VisitShell(ModelShell shell) {
      VisitElem2D(shell);
    }

    public override void VisitMembrane(ModelMembrane membrane) {
      VisitElem2D(membrane);
    }

    public override void VisitBeam(ModelBeam beam) {
      VisitElem1D(beam);
    }

    public override void VisitTruss(ModelTruss truss) {
      VisitElem1D(truss);
    }

    #endregion

    #region private methods
    protected void VisitElem2D(ModelMembrane elem) {

      List<UtilizationResults_Item> resultsElem = new List<UtilizationResults_Item>();

      // An excluded element still adds an empty list, so ModelUtil keeps one entry per visited
      // element.
      if (!_includeElem2Ds) {
        _modelUtil.Add(resultsElem);
        return;
      }

      CheckerModelInfo2D checkerInfo = _checkModel.Ind2CheckerModel2DInfo[elem.ind];
      CroSec_Shell croSec = (CroSec_Shell)elem.crosec;
      if (!checkerInfo.GetCheckers(_checkModel, croSec).Any()) {
          _modelUtil.Add(resultsElem);
          return;
      }
      // Each face starts from a blank item and keeps the result with the largest absolute
      // utilization over all builders. A face where no builder yields a checker keeps the blank
      // item.
      foreach (int faceIdx in Enumerable.Range(0, elem.mesh.Faces.Count)) {
        UtilizationResults_Item maxForFace = new(elem.ind, _withDetails);
        var accessor = new Algorithms.CroSecOpti.CroSecOpti_Element2D_ModelAccessor_Individual(checkerInfo, faceIdx);
        foreach (var cb in checkerInfo.CheckerBuilders) {
          // Builders with no checker for this cross section are skipped without a message.
          if (_checkModel.TryGetChecker(croSec, cb, out var checker)) {
            var forces = accessor.Forces(cb, model, _checkModel);
            UtilizationResults_Item res = checker.Check(croSec, forces, _withDetails, faceIdx);
            // Comparison by magnitude with a strict greater-than means -1.2 replaces 0.9, and on
            // equal magnitude the earlier result stays.
            if (Math.Abs(res.util) > Math.Abs(maxForFace.util)) {
              maxForFace = res;
            }
          }
        }
        resultsElem.Add(maxForFace);
      }

      _modelUtil.Add(resultsElem);
    }

    /// <summary>
    /// Berechnet die Ausnutzung für alle 1D-Elemente gemaäß der CheckerBuilder
    /// </summary>
    /// <param name="elem">Betrachtetes Element</param>
    protected void VisitElem1D(ModelTruss elem) {

      // Ausnutzungsergebnisse auf Elementebene.
      List<UtilizationResults_Item> resultsElem =
         new List<UtilizationResults_Item>();

      if (!_includeElem1Ds) {
        _modelUtil.Add(resultsElem);
        return;
      }

      CheckerModelInfo1D checkerInfo = _checkModel.Ind2CheckerModel1DInfo[elem.ind];
      // Checkers are looked up per sub-element cross section, but Check receives the parent
      // element and not the sub-element.
      foreach (ModelElement subelem in checkerInfo.Element.SubElems) {
        UtilizationResults_Item maxForSubelem =
          new UtilizationResults_Item(subelem.ind, _withDetails);

        CroSec crosec = subelem.crosec;
        var checkers = checkerInfo.GetCheckers(_checkModel, crosec);
        if (!checkers.Any()) {
          resultsElem.Add(maxForSubelem);
          continue;
        }

        // The cache must hold an entry for every checker's builder, or the indexer below throws
        // KeyNotFoundException.
        IReadOnlyDictionary<CheckerBuilderElement1D, IEnumerable<Quadaria.Elements.States.Force1DIterator>>
          checkerForces = checkerInfo.CheckerBuilderForcesCache;

        // Every checker runs on each force iterator cached for its builder. The sub-element keeps
        // the result of largest absolute utilization, e.g. -1.3 replaces 1.1.
        foreach (var checker in checkers)
          foreach (var force1DIterator in checkerForces[checker.Builder]) {
            UtilizationResults_Item res =
              checker.Check(checkerInfo.Element, force1DIterator, _withDetails);

            if (Math.Abs(res.util) > Math.Abs(maxForSubelem.util))
              maxForSubelem = res;
          }

        resultsElem.Add(maxForSubelem);
      }
      _modelUtil.Add(resultsElem);
    }
    #endregion
  }
}
