/*
 * Shared settings for result retrievers: the section geometry, the selectors that reduce load
 * cases, and a tolerance. Model and MeshGroup are read through the stored geometry at each access.
 * IsValid is virtual so derived settings can add their own conditions.
 */
using Quadaria.Elements.States.Selectors;
using Quadaria.Models;
using System.Collections.Generic;

namespace Quadaria.Results.ShellSection
{
    public class ResultsRetrieverInfo
    {
        readonly ShellSectionGeometry _shellsectionGeometry;
        readonly IReadOnlyList<IStateSection2DSelector> _stateSelectors;
        readonly double _tolerance;

        public ResultsRetrieverInfo(ShellSectionGeometry shellSectionGeometry, IReadOnlyList<IStateSection2DSelector> stateSelectors, double tolerance)
        {
            _shellsectionGeometry = shellSectionGeometry;
            _stateSelectors = stateSelectors;
            _tolerance = tolerance;
        }

        public Model Model => _shellsectionGeometry.Model;
        public feb.ShellMesh MeshGroup => _shellsectionGeometry.MeshGroup;
        public IReadOnlyList<IStateSection2DSelector> StateSelectors => _stateSelectors;
        public double Tolerance => _tolerance;
        public virtual bool IsValid =>
            Model != null && MeshGroup != null && StateSelectors != null;
    }
}
