/*
 * Collects principal directions of surface results for the selected elements under the given
 * superimp_factors. solve swaps the given factors into the model's superimpFacsStates, asks
 * model.dp for pairs of principal vectors in three passes (normal forces, moments, shear) and then
 * puts the saved factors back.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Rhino.Geometry;
using Quadaria.Models;


namespace Quadaria.Results
{
    public class Component_PrincipalForcesDirs
    {
        public static void solve(
            Model model,
            string elem_id,
            feb.VectReal superimp_factors,
            out List<Rhino.Geometry.Point3d> princ_origins,
            out List<Rhino.Geometry.Vector3d> princ_n1,
            out List<Rhino.Geometry.Vector3d> princ_n2,
            out List<Rhino.Geometry.Vector3d> princ_m1,
            out List<Rhino.Geometry.Vector3d> princ_m2,
            out List<Rhino.Geometry.Vector3d> v1,
            out List<Rhino.Geometry.Vector3d> v2
        )
        {
            // Fails before any model state is touched when there is no FE model or its
            // displacements are not ready.
            if (model.febmodel == null || !model.febmodel.displacementsReady())
                throw new Exception("There are no calculated results available for the model. " +
                                    "Did you forget to calculate the model?");

            // save superimp states and set the given ones
            feb.VectReal resultant_supFacs = model.superimpFacsStates;
            // The given factors are set before collecting so that every pass uses them; the saved
            // value is put back after the last pass.
            model.superimpFacsStates = superimp_factors;

            // allocations
            princ_origins = new List<Point3d>();
            princ_m1 = new List<Vector3d>();
            princ_m2 = new List<Vector3d>();
            princ_n1 = new List<Vector3d>();
            princ_n2 = new List<Vector3d>();
            v1 = new List<Vector3d>();
            v2 = new List<Vector3d>();

            // collect values
            List<int> elem_ids = model.element_selector.select(elem_id);
            // Each pass appends to the origin list; it is cleared after the first and second
            // passes, so only the origins from the last (vRes) pass are returned.
            model.dp.collectPrincResultants(model, elem_ids, princ_origins, princ_n1, princ_n2, feb.SurfaceResultTag.nRes);
            princ_origins.Clear();

            model.dp.collectPrincResultants(model, elem_ids, princ_origins, princ_m1, princ_m2, feb.SurfaceResultTag.mRes);
            princ_origins.Clear();

            // The shear pass fills v1 and v2 and leaves its origins in princ_origins for the
            // caller.
            model.dp.collectPrincResultants(model, elem_ids, princ_origins, v1, v2, feb.SurfaceResultTag.vRes);

            // reset superimp states
            model.superimpFacsStates = resultant_supFacs;
        }
    }
}
