/*
 * Computes principal force and moment directions for shells as a Grasshopper component. It reads
 * an analyzed model and a list of shell identifiers, then runs PrincipalForcesDirs.solve once per
 * identifier, using the load case stored on the model's 2D-element state selector. It converts the
 * results to kN/m and kNm/m and writes anchor points, the two principal normal-force vectors and
 * the two principal moment vectors into data trees. Each shell that solves without an exception
 * gets its own branch, and the model is passed on at output 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;

using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Results;
using Quadaria.Loads;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.GHopper.Loads;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Supports;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using GH_IO.Serialization;
using Quadaria.Properties;

namespace Quadaria.GHopper.Results.Deprecated
{
	public class Component_PrincipalForcesDirs_GUI_0_OBSOLETE : GH_Component
    {
        public Component_PrincipalForcesDirs_GUI_0_OBSOLETE()
            : base("Principal Force Directions on Shells (Quadaria3D)", "PrincForceDir",
          "Calculates principal section force directions for each element of a shell. The considered loadcase is that set at the nearest upstream ModelView-component.",
          CategoryName.name(),
          SubCategoryName.results())
        { }

        /// <summary>
        /// The GUID identifies this component in saved Grasshopper documents, so changing it stops
        /// existing definitions from finding the component.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{D3FBAD48-2627-4EB6-9DD7-367393B07C7F}");

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar ribbon while documents that already
        /// contain it still load.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Resources.ShellVecResults_Force;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);
            pManager.AddTextParameter(
                "Elem Ids",
                "ElemIds",
                "Identifier of a shells for which "+
                "the principal resultant forces shall be calculated. "+
                "By default the whole structure is included.",
                GH_ParamAccess.list,
                default_elemId
                );
            // Makes the identifier list optional so the component can solve with only a model
            // connected, in which case the registered default is supplied.
            Params.Input[1].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // SolveInstance writes outputs 0 to 5 in the order registered here, so adding or
            // reordering an output means changing the SetData calls to match.
            pManager.RegisterParam(
                new Param_Model(),
                "Analyzed model",
                "Model",
                "Model with calculated displacements");
            pManager.Register_PointParam(
                "Points",
                "P",
                "List of the anchor points of the principal resultant forces vector fields."
                );
            pManager.Register_VectorParam(
                "First principal normal force",
                "N1",
                "First principal normal force in global coordinates on the deformed structure. "+
                "Path-structure: Shell/Element/{nx, ny, nz}[kN/m].");
            pManager.Register_VectorParam(
                "Second principal normal force",
                "N2",
                "Second principal normal force in global coordinates on the deformed structure. " +
                "Path-structure: Shell/Element/{nx, ny, nz}[kN/m].");
            pManager.Register_VectorParam(
                "First principal moment",
                "M1",
                "First principal moment in global coordinates on the deformed structure. "+
                "Path-structure: Shell/Element/{mx, my, mz}[kNm/m].");
            pManager.Register_VectorParam(
                "Second principal moment",
                "M2",
                "Second principal moment in global coordinates on the deformed structure. " +
                "Path-structure: Shell/Element/{mx, my, mz}[kNm/m].");
        }

        /// <summary>
        /// Default handed to the identifier input when nothing is connected.
        /// </summary>
        static string default_elemId = string.Empty;

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Converters from the library's base units to the kN/m and kNm/m named in the output
            // descriptions: N handles normal forces and shears, M handles moments and torsion.
            UnitsConversionFactory unitsConv = UnitsConversionFactory.Conv();
            UnitConversion N = unitsConv.kN_m();
            UnitConversion M = unitsConv.kNm_m();

            GH_Model ghModel = null;
            // Without a model there is nothing to evaluate, so the solve ends quietly and no
            // outputs are set.
            if (!DA.GetData(0, ref ghModel))
            {
                return;
            }

            Quadaria.Models.Model model = ghModel.Value;
            // A model that cannot yet yield displacements is reported as a warning carrying the
            // model's own explanation, and no outputs are set.
            if (!model.fitForDisplacementCalculation())
            {
                AddRuntimeMessage(
                    GH_RuntimeMessageLevel.Warning,
                    ghModel.Value.fitForDisplacementsCalculationMsg());
                return;
            }

            List<GH_String> ghElemIds = new List<GH_String>();
            DA.GetDataList<GH_String>(1, ghElemIds);

            DataTree<GH_Point> pointsTree = new DataTree<GH_Point>();
            DataTree<GH_Vector> firstPrincNFlow3DTree = new DataTree<GH_Vector>();
            DataTree<GH_Vector> secPrincNFlow3DTree = new DataTree<GH_Vector>();
            DataTree<GH_Vector> firstPrincMomFlow3DTree = new DataTree<GH_Vector>();
            DataTree<GH_Vector> secPrincMomFlow3DTree = new DataTree<GH_Vector>();

            // Unwraps the Grasshopper strings into plain identifiers; their order fixes the order
            // of the branches below.
            List<string> elemIds = FromGH.Values(ghElemIds);

            // These lists are passed out and replaced on every call, so they hold only the
            // results of the current shell.
            IList<Point3> points = new List<Point3>();
            IList<Vector3> firstPrincNFlow3D = new List<Vector3>();
            IList<Vector3> firstPrincMomFlow3D = new List<Vector3>();
            IList<Vector3> secPrincNFlow3D = new List<Vector3>();
            IList<Vector3> secPrincMomFlow3D = new List<Vector3>();
            IList<Vector3> maxShearVec = new List<Vector3>();
            IList<Vector3> minShearVec = new List<Vector3>();
            IList<double> maxShear = new List<double>();
            IList<double> minShear = new List<double>();
            IList<double> maxTorsion = new List<double>();
            IList<double> minTorsion = new List<double>();
            
            // All branches hang below the target path of the model input, which keeps results of
            // different model iterations apart.
            GH_Path ghpath = DA.ParameterTargetPath(0);
            int index = 0;

            foreach (string elemId in elemIds)
            {
                // A failure for one shell is reported and skipped, so the remaining identifiers
                // are still solved.
                try
                {
                    // The load case comes from the model itself, so the result depends on which
                    // case was stored on it before the model reached this component.
                    PrincipalForcesDirs.solve(
                        model,
                        elemId,
                        model.dp.StateSelectorSet.StateElement2DSelector.LoadCase,
                        out points,
                        out firstPrincNFlow3D,
                        out secPrincNFlow3D,
                        out firstPrincMomFlow3D,
                        out secPrincMomFlow3D,
                        out maxShearVec,
                        out minShearVec,
                        out maxShear,
                        out minShear,
                        out maxTorsion,
                        out minTorsion);
                }
                catch (Exception ex)
                {
                    // The message carries the solve iteration number and the exception text;
                    // continue also skips the branch-index increment below.
                    string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                    AddRuntimeMessage(
                        GH_RuntimeMessageLevel.Error,
                        msg);
                    continue;
                }

                // convert results into desired units
                firstPrincNFlow3D = N.toUnit(firstPrincNFlow3D);
                secPrincNFlow3D = N.toUnit(secPrincNFlow3D);
                firstPrincMomFlow3D = M.toUnit(firstPrincMomFlow3D);
                secPrincMomFlow3D = M.toUnit(secPrincMomFlow3D);
                maxShear = N.toUnit(maxShear);
                minShear = N.toUnit(minShear);
                maxTorsion = M.toUnit(maxTorsion);
                minTorsion = M.toUnit(minTorsion);

                // The branch index counts only shells that solved: for identifiers A, B, C where B
                // throws, A lands in {path;0} and C in {path;1}.
                GH_Path gHPath = ghpath.AppendElement(index);
                // Walks the anchor points and takes the vector at the same position from each
                // result list, so those lists must be at least as long as points.
                for(int i=0; i<points.Count; i++)
                {
                    pointsTree.Add(new GH_Point(ToRhino.Convert(points[i])), gHPath);
                    firstPrincMomFlow3DTree.Add(new GH_Vector(ToRhino.Convert(firstPrincMomFlow3D[i])), gHPath);
                    firstPrincNFlow3DTree.Add(new GH_Vector(ToRhino.Convert(firstPrincNFlow3D[i])), gHPath);
                    secPrincMomFlow3DTree.Add(new GH_Vector(ToRhino.Convert(secPrincMomFlow3D[i])), gHPath);
                    secPrincNFlow3DTree.Add(new GH_Vector(ToRhino.Convert(secPrincNFlow3D[i])), gHPath);
                }
                index++;
            }

            // Output 0 re-wraps the incoming model value; the trees go to outputs 1 to 5 in the
            // registration order.
            DA.SetData(0, new GH_Model(model));
            DA.SetDataTree(1, pointsTree);
            DA.SetDataTree(2, firstPrincNFlow3DTree);
            DA.SetDataTree(3, secPrincNFlow3DTree);
            DA.SetDataTree(4, firstPrincMomFlow3DTree);
            DA.SetDataTree(5, secPrincMomFlow3DTree);
        }
    }
}
