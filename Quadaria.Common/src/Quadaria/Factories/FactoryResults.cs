using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Results;
using Quadaria.Geometry;
namespace Quadaria.Factories
{
    /// <summary>
    /// Stateless factory for reading results.
    /// </summary>
    public class FactoryResults
    {
        #region Solve
        /// <summary>
        /// reads the forces from finite elements in the shell middle surface plane
        /// </summary>
        /// <param name="model">model with results</param>
        /// <param name="elem_ids">element ids</param>
        /// <param name="lc_id">load case id</param>
        /// <param name="nxx">normal forces in local x direction</param>
        /// <param name="nyy">normal forces in local y direction</param>
        /// <param name="nxy">in plane shear forces</param>
        /// <param name="mxx">bending moments about local x direction</param>
        /// <param name="myy">bending moments about local y direction</param>
        /// <param name="mxy">torsional moments</param>
        /// <param name="vx">transverse shear forces in local x direction</param>
        /// <param name="vy">transverse shear forces in local y direction</param>
        /// <param name="lcInds">load case indices</param>
        public virtual void ShellForcesLocal(Model model,
             List<string> elem_ids, string lc_id,
             out List<List<List<double>>> nxx,
             out List<List<List<double>>> nyy,
             out List<List<List<double>>> nxy,
             out List<List<List<double>>> mxx,
             out List<List<List<double>>> myy,
             out List<List<List<double>>> mxy,
             out List<List<List<double>>> vx,
             out List<List<List<double>>> vy,
             out List<List<List<int>>> lcInds)
        {
            // Null ids become one empty-string entry and are passed on to Solve in that form. The
            // three-level lists are filled by Solve, so their layout is set there.
            elem_ids = elem_ids ?? new List<string>() { string.Empty };
            Quadaria.Results.ShellForcesLocal.Solve(model, elem_ids, lc_id, out nxx, out nyy, out nxy, out mxx, out myy, out mxy, out vx, out vy, out lcInds);
        }

        #endregion

    }
}
