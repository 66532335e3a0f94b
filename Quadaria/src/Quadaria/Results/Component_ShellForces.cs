using System.Collections.Generic;
using System;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Quadaria.Supports;
using Quadaria.Loads;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.CrossSections;


namespace Quadaria.Results {
  public class Component_ShellForces {
    /// <summary>
    /// Calculates principal resultant values in a point (principal bending  and membrane forces (N11, N22 and M11, M22)) for each shell of the model.
    /// Results are organised in paths where each path contain a list with values corresponding to the principal bending  and membrane forces (N11, N22 and M11, M22) in one shell
    /// </summary>
    /// <param name="model"></param>
    /// <param name="M1"></param>
    /// <param name="M2"></param>
    /// <param name="N1"></param>
    /// <param name="N2"></param>
    /// <exception cref="Exception"></exception>
    public static void solve(Quadaria.Models.Model model
                , out List<List<double>> N1
                , out List<List<double>> N2
                , out List<List<double>> M1
                , out List<List<double>> M2
      ) {

      // Stops before any visitor runs if there are no displacements to read results from. The
      // exception text is what the user sees.
      if (model.febmodel == null || !model.febmodel.displacementsReady()) {
        string ms = "There are no calculated results available for the model. Did you forget to calculate the model?";
        throw new Exception(ms);
      }
      ShellsPrincipalResultantsValues shellsPrincipalResultantsValues = 
                      new ShellsPrincipalResultantsValues(model);
      // The visitor collects values element by element, and the outputs are filled only after the
      // visit is complete.
      model.visitElements(shellsPrincipalResultantsValues);

      // Each output has one inner list per shell, as described in the summary above.
      shellsPrincipalResultantsValues.result(out N1, out N2, out M1, out M2);
    }
  }
}
