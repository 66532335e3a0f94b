/*
 * Traces iso lines of shell surface results over the displaced finite element mesh. Solve joins
 * every triangle mesh of the model into one ShellMesh. For each requested result tag it builds a
 * stream from the displaced node positions and attaches that tag's nodal scalars. It then traces
 * iso lines through each seed line and at each given value using the two Create_iso_line
 * overloads. Each overload turns the stream's flow paths into polylines, and results are nested
 * per tag, then per seed, then per flow path.
 */
using System;
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Geometry;
using Quadaria.Loads.Combination;
using Quadaria.Utilities;

namespace Quadaria.Results
{
  /// <summary>
  /// Wrapper functions for calculating iso lines from finite element simulation results.
  /// </summary>
  // ------------------------------------------------------------------
  public static class IsoLines
  // ------------------------------------------------------------------
  { 
	/// <summary>
	/// Traces iso lines seeded along the segment from the line's start to its end, on scalar
	/// channel 0 of the stream, and returns one iso value and one polyline list per usable flow
	/// path. With smooth set, a path of 5 positions gives one 5-point polyline; otherwise it gives
	/// 4 two-point polylines.
	/// </summary>
	public static void Create_iso_line(Line3 line, 
																		 feb.TriStream stream,
	                                   bool smooth,
	                                   out List<double> iso_value,
	                                   out List<List<PolyLine3>> iso_line) 
	{
    Point3 start = line.PointAtStart;
    Point3 end = line.PointAtEnd;
		feb.Vec3d s = new feb.Vec3d(start.X, start.Y, start.Z);
		feb.Vec3d e = new feb.Vec3d(end.X, end.Y, end.Z);
		iso_value = new List<double>();
		iso_line = new List<List<PolyLine3>>();   
    // The returned vector is read by flow path index n, so it holds one iso value per path.
    feb.VectReal traceIsoLineRes = stream.traceIsoLine(0, s, e);
    for (int n = 0; n < stream.numberOfFlowPaths(); n++)		
		{
	    List<PolyLine3> path = new List<PolyLine3>();
      feb.VectFlowPathPos path_pos = stream.flowpath(n);
	    if (smooth)
	    {
        List<Point3> path_points = new List<Point3>(path_pos.Count);
        for (int i = 0; i < path_pos.Count; i++)
        {
          var p = path_pos[i].pos_disp;
          path_points.Add(new Point3(p.x(), p.y(), p.z()));
        }
        // A polyline needs at least two points, so a path with one position produces no geometry.
        if (path_pos.Count > 1)
        {
          var line3 = new PolyLine3(path_points);
          path.Add(line3);    
        }
	    }
	    else
	    {
	    	// Capacity is the position count, one more than the number of segments the loop adds.
	    	path.Capacity = path_pos.Count;
	    	for (int i = 0; i < path_pos.Count-1; i++)
	    	{
          var s1 = path_pos[i].pos_disp;
          var s2 = path_pos[i+1].pos_disp;
	    		Point3 p1 = new Point3(s1.x(), s1.y(), s1.z());
        	Point3 p2 = new Point3(s2.x(), s2.y(), s2.z());
          PolyLine3 line3 = new PolyLine3(p1, p2);
          path.Add(line3);
	    	}        
	    } 
	    // Paths with fewer than two positions are dropped from both outputs, which keeps
	    // iso_value[k] paired with iso_line[k].
	    if (path_pos.Count > 1)
	    {
	    	iso_value.Add(traceIsoLineRes[n]);
				iso_line.Add(path);	    	
	    }
		}	
	}

    /// <summary>
    /// The outputs are indexed as [tag][seed][flow path][polyline], with all seed lines first and
    /// then all values. A negative dLtol sets the stream's sample count, so -4 gives 4 samples and
    /// any value of 0 or more gives 0.
    /// </summary>
    public static void Solve(
        Model model, 
				double layer_pos,
				List<feb.SurfaceResultTag> _res_tags,
        List<Line3> lines,
				List<double> values,
        double dLtol,
        bool smooth,
        LoadCase loadCase,  
        Action<double> reportProgress,
        System.Threading.CancellationToken cancellationToken,
        out List<List<List<List<PolyLine3>>>> iso_lines_results,
        out List<List<List<double>>> iso_values_results
        ) 
    {
	    // Missing results only cause a throw if some tag other than thickness is requested, so
	    // thickness alone may proceed.
	    if (null == model.febmodel || !model.febmodel.displacementsReady())
	    {
	    	foreach (feb.SurfaceResultTag st in _res_tags)
	    	{
	    		if(st!=feb.SurfaceResultTag.thickness)
	    		{
	    			throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
	    		}	        			
	    	} 	    	 
	    }
	    
      // All triangle meshes must be added before finalizeConstruction, and the mesh is only
      // queried after that.
      feb.ShellMesh shellMesh = new feb.ShellMesh();
      for (int i = 0; i < model.febmodel.numberOfTriMeshes(); i++)
              shellMesh.add(model.febmodel.triMesh(i));
	    shellMesh.finalizeConstruction();
	    
      iso_lines_results = new List<List<List<List<PolyLine3>>>>();
      iso_values_results = new List<List<List<double>>>();

	    // On cancellation the outputs are already assigned and hold whatever was finished so far.
	    if (cancellationToken.IsCancellationRequested)
	      return;
	    
	    int nIntSamples = 0;
	    if (dLtol < 0)
	    	nIntSamples = -(int)dLtol;	    

	    // The configured element-to-node averaging choice is read once and then used for every
	    // tag's nodal scalars.
	    feb.ValueDistributionType valueDistrType = (feb.ValueDistributionType)
	    		Utils.valueDistributionType(
	          IniConfigData.IniConfig["nodal_mesh_results_from_elements"].Like("average"));
	    
	    int lcInd = model.lcActivation.FebLoadCaseInd(loadCase);
	    
	    foreach (feb.SurfaceResultTag _res_tag in _res_tags)
	    {	  
	    	if (cancellationToken.IsCancellationRequested)
		      	return;
	    	
	    	feb.VectVec3d displVecs = shellMesh.nodalVectorResult(
		        model.febmodel, feb.SurfaceResultTag.displaced_position, 
		        lcInd, model.dp.basic.DisplacementScale);

			    // A fresh stream per tag holds only that tag's scalars, which Create_iso_line
			    // reads as channel 0.
			    feb.TriStream stream = new feb.TriStream(shellMesh.mesh(),
			                                             displVecs, nIntSamples);
	    	
	      if (cancellationToken.IsCancellationRequested)
		      return;	    	
	    	
	      stream.addNodalScals(shellMesh.nodalScalarResult(model.febmodel,
	                                                       _res_tag,
	                                                       layer_pos,
	                                                       model.lcActivation.FebLoadCaseInd(loadCase),
	                                                      
	                                                       1,
	                                                       0,
	                                                       valueDistrType
	                                                       ));
	    
	      if (cancellationToken.IsCancellationRequested)
		      return;	 	    
	    
	      var iso_values_tag = new List<List<double>>();
        var iso_lines_tag = new List<List<List<PolyLine3>>>();
        // Progress restarts for each tag and is reported before each item. With 2 lines and 3
        // values it reports 0, 0.2, 0.4, 0.6 and 0.8; when both lists are empty nothing is
        // divided.
        int progressTotal = lines.Count + values.Count;
        int progressStep = 0;
        foreach (var line in lines)
        {
	    		reportProgress((double)progressStep/(double)progressTotal);
	    		++progressStep;
          if (cancellationToken.IsCancellationRequested)
	      		return;	
          List<double> iso_values;
          List<List<PolyLine3>> iso_lines;
          Create_iso_line(line, stream, smooth, out iso_values, out iso_lines);
          iso_values_tag.Add(iso_values);
          iso_lines_tag.Add(iso_lines);
        }
			
        foreach (var value in values)
        {
	    		reportProgress((double)progressStep/(double)progressTotal);
	    		++progressStep;
	    		if (cancellationToken.IsCancellationRequested)
		      	return;	
					List<double> iso_values;
	        List<List<PolyLine3>> iso_lines;
	        Create_iso_line(value, stream, smooth, out iso_values, out iso_lines);
	        iso_values_tag.Add(iso_values);
	        iso_lines_tag.Add(iso_lines);
        }          
        // Per-tag results are appended in the order of _res_tags, so the outer index matches the
        // tag index.
        iso_lines_results.Add( iso_lines_tag); 
        iso_values_results.Add(iso_values_tag);
      } //Surface result type loop      
      // Keeps shellMesh reachable until every stream built on its mesh has been used.
      GC.KeepAlive(shellMesh);
    }
   	
    /// <summary>
    /// Works like the line-seeded overload but traces the contour at the given scalar value, with
    /// the same two-position filter keeping both outputs parallel.
    /// </summary>
    private static void Create_iso_line(double value,
                                             feb.TriStream stream,
                                             bool smooth,
                                             out List<double> iso_value,
                                             out List<List<PolyLine3>> iso_line)
    {
  		iso_value = new List<double>();
			iso_line = new List<List<PolyLine3>>();   
      feb.VectReal traceIsoLineRes = stream.traceIsoLine(0, value);
      for (int n = 0; n < stream.numberOfFlowPaths(); n++)		
			{
	      List<PolyLine3> path = new List<PolyLine3>();
        feb.VectFlowPathPos path_pos = stream.flowpath(n);
	      if (smooth)
	      {
          List<Point3> path_points = new List<Point3>(path_pos.Count);
          for (int i = 0; i < path_pos.Count; i++)
          {
            var p = path_pos[i].pos_disp;
            path_points.Add(new Point3(p.x(), p.y(), p.z()));
          }
          if (path_pos.Count > 1)
          {
            var line3 = new PolyLine3(path_points);
            path.Add(line3);    
          }
	      }
	      else
	      {
	      	path.Capacity = path_pos.Count;
	      	for (int i = 0; i < path_pos.Count-1; i++)
	      	{
            var s1 = path_pos[i].pos_disp;
            var s2 = path_pos[i+1].pos_disp;
	      		Point3 p1 = new Point3(s1.x(), s1.y(), s1.z());
          	Point3 p2 = new Point3(s2.x(), s2.y(), s2.z());
            PolyLine3 line3 = new PolyLine3(p1, p2);
            path.Add(line3);
	      	}        
	      } 
	      if (path_pos.Count > 1)
	      {
	      	iso_value.Add(traceIsoLineRes[n]);
				  iso_line.Add(path);	    	
	      }
			}	
    }
  } //IsoLines
}
