using System.Collections.Generic;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.Models;


namespace Quadaria.Results {
  public class Component_PrincipalStressLines : Component_PrincipalMomentLines {
    /// <summary>
    /// Calculates the 1st and 2nd principal stress lines of the model for the load in a layer at position layer_pos.
    /// The calculation is done by integrating the strain field over mesh using the model displacement
    /// field. 
    /// The layer is specified by its position relative to the midsurface: 
    /// -1.0 is at the bottom of the shell cross-section, 1.0 at the top
    /// </summary>
    /// <param name="model"></param>
    /// <param name="layer_pos"></param>
    /// <param name="lines"></param>
    /// <param name="princ_lines_res"></param>
    /// <param name="dLtol"></param>
    /// <param name="dAtol"></param>
    /// <param name="max_iter"></param>
    /// <param name="superimp_factors"></param>
    public static void solve(Quadaria.Models.Model model
                , double layer_pos
                , List<Line> lines
                , double dLtol
                , double dAtol
                , uint max_iter
                , feb.VectReal superimp_factors
                , out List<List<List<List<Line>>>> princ_lines_res) {

      // The order here sets the order of the result lists: index 0 is the first principal
      // direction and index 1 the second.
      var eval_ops = new List<feb.Surface3DVecEvalStrategy>();
      // 0u is passed to both evaluators, so both directions are traced with the same setting at
      // layer_pos.
      eval_ops.Add(new feb.Surface3dFirstPrincipalStress(0u, layer_pos));
      eval_ops.Add(new feb.Surface3dSecondPrincipalStress(0u, layer_pos));

      // The line tracing is shared with the moment-line component. Only the evaluated quantity
      // differs.
      principal_lines(model, lines, dLtol, dAtol, max_iter, superimp_factors
                                        , eval_ops, out princ_lines_res);
    } //solve


  } //Component_PrincipalStressLines
} //namespace Quadaria.Results
