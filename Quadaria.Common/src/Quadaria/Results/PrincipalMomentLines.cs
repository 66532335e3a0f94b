/*
 * Traces principal direction lines over the displaced shell mesh. principal_lines builds one
 * ShellMesh and one stream of displaced node positions. It adds one nodal vector field per
 * evaluation strategy, then for each seed line and strategy traces direction paths and stores them
 * as chains of line segments. solve supplies the first and second principal curvature strategies,
 * and other classes reuse principal_lines with their own strategies.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Loads;
using Quadaria.Loads.Combination;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating principal lines from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class PrincipalMomentLines
  // ------------------------------------------------------------------
  {
    /// <summary>
    /// Create principal lines from the result of a finite element analysis.
    /// Principal line directions are generated at the points within @lines 
    /// up to a max tolerance @dLtol.
    /// </summary>
	  public static void principal_lines(
	  	Model model,
	  	List<Line3> lines,
	  	double dLtol,
	  	double dAtol,
      int maxIter,
      LoadCase loadCase,
	  	List<feb.Surface3DVecEvalStrategy> resStrats,
	    Action<double> reportProgress,
      System.Threading.CancellationToken cancellationToken,
	  	out List<List<List<List<Line3>>>> res
		)
		{
	    if (null == model.febmodel || !model.febmodel.displacementsReady())
	      throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
	            
      feb.ShellMesh shellMesh = new feb.ShellMesh();
      for (int i=0 ; i<model.febmodel.numberOfTriMeshes() ; i++)      	
        shellMesh.add(model.febmodel.triMesh(i));
      shellMesh.finalizeConstruction();
        
			res = new List<List<List<List<Line3>>>>();
	    if (cancellationToken.IsCancellationRequested)
	      return;

			int lc_ind = model.lcActivation.FebLoadCaseInd(loadCase); 
	    feb.VectVec3d displVecs = shellMesh.nodalVectorResult(
	        model.febmodel, feb.SurfaceResultTag.displaced_position, lc_ind, model.dp.basic.DisplacementScale);
	    if (cancellationToken.IsCancellationRequested)
	      return;
		    
  	  // The third tolerance scales with model size, so a characteristic length of 10 gives 1e-9.
  	  feb.TriStream stream = new feb.TriStream(
  	  										shellMesh.mesh(), displVecs, 
  	  										500, 
  	  										model.characteristicLength()* (double)1e-10, 
  	  										dAtol);  
  	  if (cancellationToken.IsCancellationRequested)
	      return;
	    
	    // Fields are added in the order of resStrats, so trace index i0 refers to strategy i0's
	    // field. Each strategy's result list is created here so res[i0] exists before tracing.
	    foreach (feb.Surface3DVecEvalStrategy rst in resStrats)
      {
	      if (cancellationToken.IsCancellationRequested)
	        return;
	      
	      feb.VectVec3d vv = shellMesh.nodalPrincipalResult(model.febmodel, rst,
	        model.lcActivation.FebLoadCaseInd(loadCase), 1);
	      
	      stream.addNodalVecs(vv);

        var lines_rst = new List<List<List<Line3>>>();
        res.Add(lines_rst);
      }

      int n_lines = lines.Count;
      int i_count = 0;
      foreach (var line in lines)
      {
			// Progress is the fraction of seed lines started, so 4 lines report 0, 0.25, 0.5 and
			// 0.75.
			reportProgress((double)i_count/(double)n_lines);
  		++i_count;

        if (cancellationToken.IsCancellationRequested)
	        return;
	      
	      feb.Vec3d vline_start = line.PointAtStart.vec3d;
				feb.Vec3d vline_end = line.PointAtEnd.vec3d;
        
        // Each trace replaces the stream's flow paths, so they are read out right after tracing
        // and before the next strategy.
        for(int i0=0; i0<resStrats.Count; i0++)
        {
          var lines_res_strat = new List<List<Line3>>(2);
          res[i0].Add(lines_res_strat);
          bool closedLoop = true;
          stream.traceNodalDirections(i0, vline_start, vline_end, dLtol, maxIter, closedLoop);
          for (int i2 = 0; i2 < stream.numberOfFlowPaths(); i2++)
          {
            feb.VectFlowPathPos pos_path = stream.flowpath(i2); 
            var line_path = new List<Line3>(pos_path.Count - 1);            
            // Each consecutive pair of positions becomes one segment, so a path with one position
            // adds an empty segment list rather than being skipped.
            for (int i1 = 0; i1 < pos_path.Count - 1; i1++)
            {
              var s1 = pos_path[i1].pos_disp;
              var s2 = pos_path[i1+1].pos_disp;
              var p1 = new Point3(s1.x(), s1.y(), s1.z());
              var p2 = new Point3(s2.x(), s2.y(), s2.z());
              var p_line = new Line3(p1, p2);
              line_path.Add(p_line);
            }
            lines_res_strat.Add(line_path);
          }
        }
      }
      GC.KeepAlive(shellMesh);
    }

    /// <summary>
    /// Traces first and second principal curvature direction lines, with one strategy each at
    /// argument 0, so res[0] and res[1] hold the two families.
    /// </summary>
    public static void solve(
    	Model model,  
    	LoadCase lcSuperImp,
    	List<Line3> lines,
    	double dLtol,
	  	double dAtol,
      int max_iter, 
      Action<double> reportProgress,
      System.Threading.CancellationToken cancellationToken,
      out List<List<List<List<Line3>>>> princ_lines_res
      )
    {
      var resStrats = new List<feb.Surface3DVecEvalStrategy>();
      resStrats.Add(new feb.Surface3dFirstPrincipalKapa(0));
      resStrats.Add(new feb.Surface3dSecondPrincipalKapa(0));
      principal_lines(
	    	model,
	    	lines,
	    	dLtol,
	    	dAtol,
	    	max_iter,
	    	lcSuperImp,
	    	resStrats,
	    	reportProgress,
	    	cancellationToken,
	    	out princ_lines_res
			);
    }
  }
}
