/*
 * StateElement2D keeps two kinds of data: for each load case, a cache of per-position scalar
 * results keyed by StateElement2DResultsPosition, and for each result position, the indices of the
 * load cases that lead it. The constructor maps every load case to its feb index and creates one
 * empty cache per load case. SetLeadingLoadCase then fills the leading lists, either with all load
 * cases or by comparing a chosen result across them. GetResultsMinMax and GetResultsMinMaxAll read
 * values through the abstract GetResults and reduce them over each position's leading cases
 * according to the minimize and maximize flags. StateElement2DElemental supplies one result per
 * mesh face, fetching and caching scalars from the fe mesh and picking stress resultants from the
 * leading load cases.
 */
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using System.Linq;
using System.ComponentModel;
using System;
using Quadaria.Utilities;

namespace Quadaria.Elements.States
{
    public abstract class StateElement2D : IStateElement2D
    {
        protected readonly Quadaria.Models.Model _model;
        protected readonly ModelMembrane _membrane;
        protected readonly IReadOnlyList<LoadCase> _loadCases;
        protected readonly List<int> _febLoadCaseInds;
        protected readonly bool _maximize;
        protected readonly bool _minimize;

        protected List<Dictionary<StateElement2DResultsPosition, List<Vector3>>> _resultVectors  = new List<Dictionary<StateElement2DResultsPosition, List<Vector3>>>();
        /// <summary>
        /// One dictionary per load case, indexed like _loadCases; GetResults and
        /// LeadingLoadCaseIndSelection store lists here, and a cache hit depends on how
        /// StateElement2DResultsPosition compares as a dictionary key.
        /// </summary>
        protected List<Dictionary<StateElement2DResultsPosition, List<double>>>  _resultScalars  = new List<Dictionary<StateElement2DResultsPosition, List<double>>>();
        /// <summary>
        /// Per result position, these are indices into _loadCases, not feb indices; the list stays
        /// empty until SetLeadingLoadCase runs, so the stress resultant methods yield nothing
        /// before then.
        /// </summary>
        protected List<IReadOnlyList<int>>                                       _leadingLoadCaseInds = new List<IReadOnlyList<int>>();

        protected StateElement2D(Model model, IReadOnlyList<LoadCase> loadCases, ModelMembrane membrane, bool minimize, bool maximize)
        {
            _model = model;
            _membrane = membrane;
            // Built in the same order as loadCases, so index i names the same case in
            // _febLoadCaseInds and _loadCases.
            _febLoadCaseInds = loadCases.Select(i => model.lcActivation.FebLoadCaseInd(i)).ToList();
            _loadCases = loadCases;
            _minimize = minimize;
            _maximize = maximize;
            // One empty cache per load case lets later code index _resultScalars directly by
            // loadCaseInd.
            for (int i = 0; i < loadCases.Count; i++)
            {
                _resultVectors.Add(new Dictionary<StateElement2DResultsPosition, List<Vector3>>());
                _resultScalars.Add(new Dictionary<StateElement2DResultsPosition, List<double>>());
            }
        }

        /// <summary>
        /// Returns the feb load case indices of the leading load cases for each result
        /// </summary>
        public List<List<int>> febLeadingLoadCaseInds => _leadingLoadCaseInds.Select(item => item.Select(i => _febLoadCaseInds[i]).ToList()).ToList();
        #region methods
        public abstract IEnumerable<IStateNode> nodeStates();

        /// <summary>
        /// The number of result positions
        /// </summary>
        public abstract int numberOfResults();

        /// <summary>
        /// With None, every position is led by all load cases: 3 load cases and 2 faces give
        /// [[0,1,2],[0,1,2]], with one list instance shared by all positions. Any other option
        /// compares that result across load cases.
        /// </summary>
        public void SetLeadingLoadCase(Element2DResultOption leadingResultOption = Element2DResultOption.None)
        {
            // The argument only sets capacity; the list starts empty and is rebuilt from scratch
            // on each call.
            _leadingLoadCaseInds = new List<IReadOnlyList<int>>(numberOfResults());
            if (leadingResultOption == Element2DResultOption.None)
            {
                List<int> activeLCInds = Enumerable.Range(0, _loadCases.Count).Select(i => i).ToList();
                for (int resultInd = 0; resultInd < numberOfResults(); resultInd++)
                {
                    _leadingLoadCaseInds.Add(activeLCInds);
                }
                return;
            }
            LeadingLoadCaseIndSelection(leadingResultOption, _membrane);
        }

        public abstract IEnumerable<double> GetResults(StateElement2DResultsPosition stateElement2DResultsPosition, int loadCaseInd);

        /// <summary>
        /// Returns a single result based on leading load combination for each position in the results
        /// </summary>
        public IEnumerable<double> GetResultsMinMax(StateElement2DResultsPosition stateElement2DResultsPosition)
        {
            // This is an iterator: all load cases are evaluated on the first MoveNext, and
            // _leadingLoadCaseInds is read during enumeration, so a SetLeadingLoadCase call made
            // before enumerating still takes effect.
            List<List<double>> loadCaseResults = Enumerable.Range(0, _loadCases.Count).Select(loadCaseInd => GetResults(stateElement2DResultsPosition, loadCaseInd).ToList()).ToList();
            // With one load case the leading lists are not read, so this path works even before
            // SetLeadingLoadCase.
            if (_loadCases.Count == 1)
                for (int resultInd = 0; resultInd < numberOfResults(); resultInd++)
                    yield return loadCaseResults[0][resultInd];
            else
                for (int resultInd = 0; resultInd < numberOfResults(); resultInd++)
                {
                    // Needs a leading list for each of the numberOfResults positions, otherwise
                    // indexing throws.
                    if (_leadingLoadCaseInds[resultInd].Count == 1)
                    {
                        yield return loadCaseResults[_leadingLoadCaseInds[resultInd][0]][resultInd];
                        continue;
                    }
                    // Leading values 3 and -5 give -5 when both flags are set, 3 with maximize
                    // only, and -5 otherwise.
                    if (_maximize)
                    {
                        if (_minimize)
                        {
                            // Starting at 0 with a strict comparison keeps the first of equal
                            // magnitudes with its sign: 4 then -4 gives 4, and all-zero values
                            // give 0.
                            double maxAbsValue = 0.0;
                            foreach (int leadingLCInd in _leadingLoadCaseInds[resultInd])
                                if (Math.Abs(loadCaseResults[leadingLCInd][resultInd]) > Math.Abs(maxAbsValue))
                                    maxAbsValue = loadCaseResults[leadingLCInd][resultInd];
                            yield return maxAbsValue;
                        }
                        else
                        {
                            double maximum = Double.MinValue;
                            foreach (int leadingLCInd in _leadingLoadCaseInds[resultInd])
                                if (loadCaseResults[leadingLCInd][resultInd] > maximum)
                                    maximum = loadCaseResults[leadingLCInd][resultInd];
                            yield return maximum;
                        }
                    }
                    else
                    {
                        // Also taken when neither flag is set, whereas GetResultsMinMaxAll returns
                        // every leading value in that case.
                        double minimum = Double.MaxValue;
                        foreach (int leadingLCInd in _leadingLoadCaseInds[resultInd])
                            if (loadCaseResults[leadingLCInd][resultInd] < minimum)
                                minimum = loadCaseResults[leadingLCInd][resultInd];
                        yield return minimum;
                    }
                }
        }

        /// <summary>
        /// Returns all results based on all envelope LCs (for when you want non local maxima)
        /// </summary>
        public IEnumerable<IEnumerable<double>> GetResultsMinMaxAll(StateElement2DResultsPosition stateElement2DResultsPosition)
        {
            List<List<double>> loadCaseResults = Enumerable.Range(0, _loadCases.Count).Select(loadCaseInd => GetResults(stateElement2DResultsPosition, loadCaseInd).ToList()).ToList();
            // Uses the same reduction as GetResultsMinMax, but each position yields a list: one
            // value after a reduction, or all leading values when neither flag is set.
            if (_loadCases.Count == 1)
                for (int resultInd = 0; resultInd < numberOfResults(); resultInd++)
                    yield return new List<double>() { loadCaseResults[0][resultInd] };
            else
                for (int resultInd = 0; resultInd < numberOfResults(); resultInd++)
                {
                    if (_leadingLoadCaseInds[resultInd].Count == 1)
                    {
                        yield return new List<double>() { loadCaseResults[_leadingLoadCaseInds[resultInd][0]][resultInd] };
                        continue;
                    }
                    if (_maximize)
                    {
                        if (_minimize)
                        {
                            double maxAbsValue = 0.0;
                            foreach (int leadingLCInd in _leadingLoadCaseInds[resultInd])
                                if (Math.Abs(loadCaseResults[leadingLCInd][resultInd]) > Math.Abs(maxAbsValue))
                                    maxAbsValue = loadCaseResults[leadingLCInd][resultInd];
                            yield return new List<double>() { maxAbsValue };
                        }
                        else
                        {
                            double maximum = Double.MinValue;
                            foreach (int leadingLCInd in _leadingLoadCaseInds[resultInd])
                                if (loadCaseResults[leadingLCInd][resultInd] > maximum)
                                    maximum = loadCaseResults[leadingLCInd][resultInd];
                            yield return new List<double>() { maximum };
                        }
                    }
                    else if (_minimize)
                    {
                        double minimum = Double.MaxValue;
                        foreach (int leadingLCInd in _leadingLoadCaseInds[resultInd])
                            if (loadCaseResults[leadingLCInd][resultInd] < minimum)
                                minimum = loadCaseResults[leadingLCInd][resultInd];
                        yield return new List<double>() { minimum };
                    }
                    else
                    {
                        // The copy is needed because the Select runs later, and a lambda capturing
                        // the for variable would see its value after the loop moved on.
                        int ind = resultInd;
                        yield return _leadingLoadCaseInds[resultInd].Select(leadingLCInd => loadCaseResults[leadingLCInd][ind]);
                    }
                }
        }

        #endregion

        /// <summary>
        /// The derived class can set the leading load_combination metric from this method.
        /// It sets the indices of the leading load cases for each result position.
        /// </summary>
        protected void LeadingLoadCaseIndSelection(Element2DResultOption leadingResultOption, ModelMembrane membrane)
        {
            // One list per load case, holding the value that decides leadership at each position.
            List<List<double>> resultVals = new List<List<double>>();

            for (int loadCaseInd = 0; loadCaseInd < _loadCases.Count; loadCaseInd++)
            {
                // for layer results the values at the top and bottom are combined into one list
                if (StateElement2DResults.layerResults.Contains(leadingResultOption))
                {
                    StateElement2DResultsPosition posMax = new StateElement2DResultsPosition(leadingResultOption, 0, 1.0);
                    List<double> scalarValsMax = GetResults(posMax, loadCaseInd).ToList();
                    // Stored in the cache so that GetResults in StateElement2DElemental, called
                    // later for the same position and load case, returns this list without
                    // querying the fe mesh again.
                    _resultScalars[loadCaseInd][posMax] = scalarValsMax;
                    StateElement2DResultsPosition posMin = new StateElement2DResultsPosition(leadingResultOption, 0, -1.0);
                    List<double> scalarValsMin = GetResults(posMin, loadCaseInd).ToList();
                    _resultScalars[loadCaseInd][posMin] = scalarValsMin;

                    if (_maximize && _minimize)
                    {
                        resultVals.Add((from i in scalarValsMax.Zip(scalarValsMin, (i, j) => Math.Abs(i) > Math.Abs(j) ? i : j) select i).ToList());
                    }
                    else
                    {
                        resultVals.Add(_maximize ? (from i in scalarValsMax.Zip(scalarValsMin, (i, j) => i > j ? i : j) select i).ToList() : (from i in scalarValsMax.Zip(scalarValsMin, (i, j) => i < j ? i : j) select i).ToList());
                    }
                }
                else
                {
                    // Non-layer results are read once, at ZRel 0.0 on layer 0.
                    StateElement2DResultsPosition pos = new StateElement2DResultsPosition(leadingResultOption, 0, 0.0);
                    List<double> scalarVals = GetResults(pos, loadCaseInd).ToList();
                    _resultScalars[loadCaseInd][pos] = scalarVals;
                    resultVals.Add(scalarVals);
                }

            }

            // Positions are counted from the first load case, so at least one load case is
            // required and every load case must give a list of the same length.
            int meshCompCount = resultVals[0].Count;
            _leadingLoadCaseInds = new List<IReadOnlyList<int>>(meshCompCount);

            // A value within 1e-8 of the current best (signed difference) joins the leading list,
            // and a larger magnitude replaces it. Values 0, 5, 5.000000001, -7 give [0], then [1],
            // then [1,2], then [3]. A 5 followed by a -5 keeps only the first, since their
            // difference is 10.
            if (_maximize && _minimize)
            {
                for (int i = 0; i < meshCompCount; i++)
                {
                    List<int> leadingLCInds = new List<int>();
                    // Starting at 0 makes a zero value a tie, so a position where every load case
                    // gives 0 is led by all of them.
                    double maxAbsVal = 0.0;
                    for (int lcInd = 0; lcInd < _loadCases.Count; lcInd++)
                    {
                        if (Math.Abs(resultVals[lcInd][i] - maxAbsVal) < 1e-8)
                            leadingLCInds.Add(lcInd);
                        else if (Math.Abs(resultVals[lcInd][i]) > Math.Abs(maxAbsVal))
                        {
                            maxAbsVal = resultVals[lcInd][i];
                            leadingLCInds = new List<int> { lcInd };
                        }
                    }
                    _leadingLoadCaseInds.Add(leadingLCInds);
                }
            }
            else if (_maximize)
            {
                // Ties within 1e-8 are collected in ascending order: values 2, 3, 3 give [1,2].
                for (int i = 0; i < meshCompCount; i++)
                {
                    List<int> leadingLCInds = new List<int>();
                    double maxVal = Double.MinValue;
                    for (int lcInd = 0; lcInd < _loadCases.Count; lcInd++)
                    {
                        if (Math.Abs(resultVals[lcInd][i] - maxVal) < 1e-8)
                            leadingLCInds.Add(lcInd);
                        else if (resultVals[lcInd][i] > maxVal)
                        {
                            maxVal = resultVals[lcInd][i];
                            leadingLCInds = new List<int> { lcInd };
                        }
                    }
                    _leadingLoadCaseInds.Add(leadingLCInds);
                }
            }
            else
            {
                // Also used when neither flag is set; scanning from the last load case lists ties
                // in descending order, so values 4, 1, 1 give [2,1].
                for (int i = 0; i < meshCompCount; i++)
                {
                    List<int> leadingLCInds = new List<int>();
                    double minVal = Double.MaxValue;
                    for (int lcInd = _loadCases.Count - 1; lcInd > -1; lcInd--)
                    {
                        if (Math.Abs(resultVals[lcInd][i] - minVal) < 1e-8)
                            leadingLCInds.Add(lcInd);
                        else if (resultVals[lcInd][i] < minVal)
                        {
                            minVal = resultVals[lcInd][i];
                            leadingLCInds = new List<int> { lcInd };
                        }
                    }
                    _leadingLoadCaseInds.Add(leadingLCInds);
                }
            }
        }
        public abstract IEnumerable<Force2D> LocalStressResultants();
        public abstract IEnumerable<Force2D> PrincipalStressResultants();
    }

    public class StateElement2DElemental : StateElement2D
    {
        public StateElement2DElemental(Model model, IReadOnlyList<LoadCase> loadCases, ModelMembrane membrane, bool minimize, bool maximize)
            : base(model, loadCases, membrane, minimize, maximize)
        { }

        /// <summary>
        /// Always throws, because elemental results carry no node states.
        /// </summary>
        public override IEnumerable<IStateNode> nodeStates()
        {
            throw new NotImplementedException("There are no nodal results for elemental shell results.");
        }

        /// <summary>
        /// One result per mesh face, which sets how many positions every reduction walks.
        /// </summary>
        public override int numberOfResults()
        {
            return _membrane.mesh.Faces.Count;
        }

        public override IEnumerable<double> GetResults(StateElement2DResultsPosition stateElement2DResultsPosition, int loadCaseInd)
        {
            int febLoadCaseInd = _febLoadCaseInds[loadCaseInd];

            // The cached list itself is returned, so a caller that changes it changes the cache.
            if (_resultScalars[loadCaseInd].TryGetValue(stateElement2DResultsPosition, out List<double> vals))
            {
                return vals;
            }
            else
            {
                LoadCase lc = _loadCases[loadCaseInd];
                // An option missing from febSurfaceResultTags throws InvalidEnumArgumentException
                // rather than returning an empty result.
                if (StateElement2DResults.febSurfaceResultTags.TryGetValue(stateElement2DResultsPosition.ResultOption, out feb.SurfaceResultTag tag))
                {
                    List<double> results = new List<double>(_membrane.feMesh(_model.febmodel).elementScalarResult(
                        _model.febmodel, tag, stateElement2DResultsPosition.ZRel, febLoadCaseInd, 1, stateElement2DResultsPosition.LayerInd));
                    // Later calls with an equal position and load case return this list.
                    _resultScalars[loadCaseInd][stateElement2DResultsPosition] = results;
                    return results;
                }
                else throw new InvalidEnumArgumentException("Invalid result option: " + stateElement2DResultsPosition.ResultOption.ToString());
            }
        }

        public override IEnumerable<Force2D> LocalStressResultants()
        {
            feb.ShellMesh feMesh = _model.febmodel.triMesh(_membrane.fe_id);
            // One resultants collection per load case, in _loadCases order, so a leading index
            // selects its collection directly.
            List<feb.VectSurface3DResultants> elementResultants = _febLoadCaseInds.Select(lcInd => feMesh.elementResultants(_model.febmodel, lcInd, 1.0)).ToList();
            int elemInd = 0;
            // With one load case the leading lists only count faces, so the number of Force2D
            // values yielded equals _leadingLoadCaseInds.Count.
            if (elementResultants.Count == 1)
            {
                foreach (IReadOnlyList<int> leadingLCInds in _leadingLoadCaseInds)
                {
                    var normal = elementResultants[0][elemInd].N().Convert();
                    var shear = elementResultants[0][elemInd].V().Convert();
                    var moment = elementResultants[0][elemInd].M().Convert();
                    yield return new Force2D(normal, moment, shear);
                    elemInd++;
                }
            }
            else
            {
                foreach (IReadOnlyList<int> leadingLCInds in _leadingLoadCaseInds)
                {
                    if (leadingLCInds.Count == 1)
                    {
                        var normal = elementResultants[leadingLCInds[0]][elemInd].N().Convert();
                        var shear = elementResultants[leadingLCInds[0]][elemInd].V().Convert();
                        var moment = elementResultants[leadingLCInds[0]][elemInd].M().Convert();
                        yield return new Force2D(normal, moment, shear);
                    }
                    else
                    {
                        // With several leading cases, normal, shear and moment are each reduced by
                        // Optimized over their own candidates, independently of one another, and
                        // the chosen index is discarded.
                        IEnumerable<Vector3> normals = leadingLCInds.Select(leadingLCInd => elementResultants[leadingLCInd][elemInd].N().Convert());
                        IEnumerable<Vector3> shears = leadingLCInds.Select(leadingLCInd => elementResultants[leadingLCInd][elemInd].V().Convert());
                        IEnumerable<Vector3> moments = leadingLCInds.Select(leadingLCInd => elementResultants[leadingLCInd][elemInd].M().Convert());
                        var normal = normals.Optimized(_minimize, _maximize, out int _);
                        var shear = shears.Optimized(_minimize, _maximize, out int _);
                        var moment = moments.Optimized(_minimize, _maximize, out int _);
                        yield return new Force2D(normal, moment, shear);
                    }
                    elemInd++;
                }
            }
        }

        /// <summary>
        /// Uses the same selection as LocalStressResultants, except that normal and moment go
        /// through princ() before Convert, while shear is used as is.
        /// </summary>
        public override IEnumerable<Force2D> PrincipalStressResultants()
        {
            feb.ShellMesh feMesh = _model.febmodel.triMesh(_membrane.fe_id);
            List<feb.VectSurface3DResultants> elementResultants = _febLoadCaseInds.Select(lcInd => feMesh.elementResultants(_model.febmodel, lcInd, 1.0)).ToList();
            int elemInd = 0;
            if (elementResultants.Count == 1)
            {
                foreach (IReadOnlyList<int> leadingLCInds in _leadingLoadCaseInds)
                {
                    var normal = elementResultants[0][elemInd].N().princ().Convert();
                    var shear = elementResultants[0][elemInd].V().Convert();
                    var moment = elementResultants[0][elemInd].M().princ().Convert();
                    yield return new Force2D(normal, moment, shear);
                    elemInd++;
                }
            }
            else
            {

                foreach (IReadOnlyList<int> leadingLCInds in _leadingLoadCaseInds)
                {
                    if (leadingLCInds.Count == 1)
                    {
                        var normal = elementResultants[leadingLCInds[0]][elemInd].N().princ().Convert();
                        var shear = elementResultants[leadingLCInds[0]][elemInd].V().Convert();
                        var moment = elementResultants[leadingLCInds[0]][elemInd].M().princ().Convert();
                        yield return new Force2D(normal, moment, shear);
                    }
                    else
                    {
                        IEnumerable<Vector3> normals = leadingLCInds.Select(leadingLCInd => elementResultants[leadingLCInd][elemInd].N().princ().Convert());
                        IEnumerable<Vector3> shears = leadingLCInds.Select(leadingLCInd => elementResultants[leadingLCInd][elemInd].V().Convert());
                        IEnumerable<Vector3> moments = leadingLCInds.Select(leadingLCInd => elementResultants[leadingLCInd][elemInd].M().princ().Convert());
                        var normal = normals.Optimized(_minimize, _maximize, out int _);
                        var shear = shears.Optimized(_minimize, _maximize, out int _);
                        var moment = moments.Optimized(_minimize, _maximize, out int _);
                        yield return new Force2D(normal, moment, shear);
                    }
                    elemInd++;
                }
            }
        }
    }
}
