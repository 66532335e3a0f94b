/*
 * Colors the deformed geometry of each element with a single color derived from one scalar per
 * element. The displaced-geometry visit of the base class builds the curves and meshes; result
 * then feeds every value in ResValues into the legend and maps each element's value to a color
 * through the legend's colored number range. Elements that have no value in ResValues are left out
 * of the output.
 */
using feb;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Quadaria.Elements;
using Quadaria.Elements.States.Selectors;
using Quadaria.Geometry;
using Quadaria.Models;
using Model = Quadaria.Models.Model;

namespace Quadaria.Results;

/// <summary>
/// This class encapsulates the process of retrieving node result values from a model,
/// mapping these values onto colors based on a color legend for element surfaces or
/// *elementsCurves* having the same colors as the mapped ones.
/// </summary>
public class ElementValuesColoredParallel : ElementDisplacedGeometryVisitorParallel
{
    protected Dictionary<ModelElement, double> ResValues;
    protected ResultsLegend Legend;
    protected ConcurrentQueue<double> MaxResDisps = new();

    public ElementValuesColoredParallel(
        Model model, 
        StateSelectorSet stateSelectorSet, 
        Dictionary<ModelElement, double> resValues,
        ResultsLegend legend,
        int layerInd = 0) : base(model, stateSelectorSet, layerInd)
    {
        Legend = legend;
        ResValues = resValues;
    }

    public void result(
        out IEnumerable<(PolyLine3, Color)> element1DColors,
        out IEnumerable<(IMesh, Color)> element2DColors)
    {
        element1DColors = new List<(PolyLine3, Color)>();
        element2DColors = new List<(IMesh, Color)>();

        // All values go into the legend before any color is picked, so the color range covers
        // every element's value.
        Legend.AddRange(ResValues.Select(i => i.Value));

        Parallel.ForEach(res_meshes_.Values, (resItem) =>
        {
            foreach (var mesh in resItem)
            {
                mesh?.ComputeNormals();
            }
        });

        // As in the base result, an element's meshes take precedence over its curves.
        foreach (var resElement in res_elements_)
        {

            if (res_meshes_.TryGetValue(resElement, out var meshes_list))
            {
                if (ResValues.TryGetValue(resElement, out double resValue))
                {
                    Color color = Legend.ColoredNumberRange.ColorAt(resValue);
                    // Concat chains lazy sequences, so the returned enumerables grow per element
                    // and are evaluated only when the caller enumerates them; each element's color
                    // is captured in its own local.
                    element2DColors = element2DColors.Concat(
                        meshes_list.Select(i => (i, color))
                    );
                }
                continue;
            }
            if (_resCurves.TryGetValue(resElement, out var curves_list))
            {
                if (ResValues.TryGetValue(resElement, out double resValue))
                {
                    Color color = Legend.ColoredNumberRange.ColorAt(resValue);
                    element1DColors = element1DColors.Concat(
                        curves_list.Select(i => (i, color))
                    );
                }
                continue;
            }
        }
    }
}
