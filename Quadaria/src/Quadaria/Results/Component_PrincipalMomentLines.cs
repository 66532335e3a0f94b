/*
 * Traces principal curvature lines over the displaced shell meshes of a computed model. For each
 * input line, both first and second principal curvature fields are followed. solve selects the two
 * curvature strategies and delegates to principal_lines. That method merges all triangle meshes
 * into one shell mesh, registers one nodal vector field per strategy on a TriStream, and traces
 * flow paths starting from each line. Results are nested by strategy, then input line, then flow
 * path, then line segment.
 */
using System;
using System.Collections.Generic;

using Quadaria.Utilities;

using Quadaria.Results;
using Quadaria.Geometry;
using Quadaria.Supports;
using Quadaria.Models;

using GH_IO.Serialization;
using Grasshopper.Kernel;

using Rhino.Geometry;

namespace Quadaria.Results {
    public class Component_PrincipalMomentLines {

        public static void solve(
            Quadaria.Models.Model model,
            List<Line> lines,
            double dLtol,
            double dAtol,
            uint max_iter,
            feb.VectReal superimp_factors,
            out List<List<List<List<Line>>>> princ_lines_res) {

            List<feb.Surface3DVecEvalStrategy> res_strat = new List<feb.Surface3DVecEvalStrategy>();
            // The order of this list fixes the outer index of the result: 0 for the first
            // principal direction, 1 for the second.
            res_strat.Add(new feb.Surface3dFirstPrincipalKapa(0u));
            res_strat.Add(new feb.Surface3dSecondPrincipalKapa(0u));

            principal_lines(
                model,
                lines,
                dLtol,
                dAtol,
                max_iter,
                superimp_factors,
                res_strat,
                out princ_lines_res);
        }

        protected static void principal_lines(
            Quadaria.Models.Model model,
            List<Line> lines,
            double dLtol,
            double dAtol,
            uint max_iter,
            feb.VectReal superimp_factors,
            List<feb.Surface3DVecEvalStrategy> res_strat,
            out List<List<List<List<Line>>>> res) 
        {
            // Tracing needs displacements, so a model that has not been calculated raises an
            // exception before any work is done.
            if (model.febmodel == null || (!model.febmodel.displacementsReady())) {
                throw new Exception("There are no calculated results available for the model. Did you forget to calculate the model?");
            }

            feb.ShellMesh mesh = new feb.ShellMesh();
            for (uint itri = 0; itri < model.febmodel.numberOfTriMeshes(); ++itri) {
                mesh.add(model.febmodel.triMesh(itri));
            }
            // finalizeConstruction is called after every triangle mesh has been added and before
            // any result is queried.
            mesh.finalizeConstruction();

            res = new List<List<List<List<Line>>>>();

            // Flow paths run over the displaced geometry, using the model's displacement
            // superposition factors. The curvature fields use superimp_factors instead.
            feb.VectVec3d displacements = mesh.nodalVectorResult(feb.SurfaceResultTag.displaced_position, model.superimpFacsDisplacements);
            feb.TriStream tristream = new feb.TriStream(mesh.mesh(), displacements, 500u, 1e-8, dAtol);

            for (int ic = 0; ic < res_strat.Count; ++ic) {
                feb.VectVec3d principal_values = new feb.VectVec3d();
                principal_values = mesh.nodalPrincipalResult(res_strat[ic], superimp_factors);
                // Each added field takes the next index, which is the same ic later passed to
                // traceNodalDirections.
                tristream.addNodalVecs(principal_values);
                List<List<List<Line>>> c = new List<List<List<Line>>>();
                res.Add(c);
            }

            foreach (Line line in lines) {
                feb.Vec3d feb_line_p1 = new feb.Vec3d(line.FromX, line.FromY, line.FromZ);
                feb.Vec3d feb_line_p2 = new feb.Vec3d(line.ToX, line.ToY, line.ToZ);
                for (int ic = 0; ic < res_strat.Count; ++ic) {
                    List<List<Line>> princ_lines_c = new List<List<Line>>();
                    res[ic].Add(princ_lines_c);
                    bool cw_random = true;
                    // Each trace replaces the previous flow paths, so the paths are copied out
                    // right after the call for each strategy.
                    tristream.traceNodalDirections((uint)ic, feb_line_p1, feb_line_p2, dLtol, max_iter, cw_random);
                    for (int i = 0; i < tristream.numberOfFlowPaths(); ++i) {
                        feb.VectFlowPathPos flowpath = tristream.flowpath((uint)i);
                        List<Line> princ_lines = new List<Line>(flowpath.Count - 1);
                        // A path of n positions becomes n - 1 segments between consecutive
                        // displaced positions.
                        for (int j = 0; j < (flowpath.Count - 1); ++j) {
                            feb.Vec3d p1 = flowpath[j].pos_disp;
                            feb.Vec3d p2 = flowpath[j + 1].pos_disp;
                            Point3d pt1 = new Point3d(p1.x(), p1.y(), p1.z());
                            Point3d pt2 = new Point3d(p2.x(), p2.y(), p2.z());
                            Line line_segment = new Line(pt1, pt2);
                            princ_lines.Add(line_segment);
                        }
                        princ_lines_c.Add(princ_lines);
                    }
                }
            }
            // The native mesh is released explicitly once all paths have been copied into Rhino
            // lines.
            mesh.Dispose();
        }
    }
}
