/*
 * Splits mesh loads into their point loads, element loads and underlying meshes, and passes every
 * other load through unchanged. SolveInstance reads a list of loads and a load-case pattern. Each
 * mesh load whose case name matches is expanded into three result lists, and the rest go to the
 * remainder output. Mesh conversion goes through _meshCache, which every iteration of one solution
 * shares and which is replaced when DA.Iteration is 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Quadaria.GHopper.Utilities;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.Properties;
using Grasshopper.Kernel;
using Rhino.Geometry;
using Quadaria.GHopper.Geometry;

namespace Quadaria.GHopper.Loads
{
    public class Component_DisassembleMeshLoad : GH_Component
    {
        /// <summary>
        /// Handed to every Convert call. It lives across the iterations of one solution and is
        /// replaced at iteration 0.
        /// </summary>
        private Dictionary<Quadaria.Geometry.IMesh, Rhino.Geometry.Mesh> _meshCache
        = new Dictionary<Quadaria.Geometry.IMesh, Rhino.Geometry.Mesh>();

        public Component_DisassembleMeshLoad()
          : base(Resources._DisassembleMeshLoad_Quadaria3D_, Resources._DisMLoad, Resources._ConvertsMesh_minus_LoadsToPoint_minus_AndElement_minus_Loads, CategoryName.name(), SubCategoryName.load())
        {
            Hidden = true;
        }

        public override System.Guid ComponentGuid
        {
            get { return new Guid("{9F6CA8B8-9986-44F9-BDE3-A2D11D460941}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        protected override Bitmap Icon
        {
            get { return Resources.DisassembleMeshLoad; }
        }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Load(), Resources._Mesh_minus_Load, Resources._MLoad, 
                                  Resources._MeshLoadToBeConvertedToPoint_minus_Loads, 
                                  GH_ParamAccess.list);
            // Optional load-case pattern. The supplied default applies when nothing is connected.
            pManager.AddTextParameter(Resources._LCase, Resources._LCase,
                                      Resources.LoadCaseOfTheMeshLoadsThatShallBeDisassembledByDefaultAllMeshLoadsWillBeDisassembled,
                                      GH_ParamAccess.item, string.Empty);
            Params.Input[1].Optional = true;
        }


        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Load(), Resources._Point_minus_Load, Resources._PLoad, Resources._OutputPoint_minus_Loads);
            pManager.RegisterParam(new Param_Load(), Resources._Element_minus_Load, Resources._ELoad, 
                                                     Resources._OutputElement_minus_Loads);
            pManager.Register_MeshParam(Resources._Mesh, Resources._Mesh, 
                                        Resources._MeshThatUnderliesTheMesh_minus_Load);
            pManager.RegisterParam(new Param_Load(), Resources._Load, Resources._Load, Resources.InputLoadsWhichWereNotMeshLoadsOrNotOfTheSpecifiedLoadCaseTheyHaveNotBeenDisassembled);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            List<GH_Load> ghLoads = new List<GH_Load>();
            if (!DA.GetDataList(0, ghLoads))
                return;
            List<Load> loads = FromGH.Values(ghLoads);
            
            string lCaseExpr = "";
            // Invisible characters are stripped only when GetData succeeds. The Matcher then tests
            // each load's LcName against the pattern.
            if (DA.GetData(1, ref lCaseExpr))
                lCaseExpr = StringUtil.RemoveInvisibleChars(lCaseExpr);
            Utils.Matcher matchLCase = new Utils.Matcher(lCaseExpr);

            UnitsConversionFactory.Conv();
            UnitConversion length_conv = UnitsConversionFactory.Conv().base_length;            
            // A fresh cache per solution keeps meshes converted in an earlier solution out of this
            // one, while later iterations of the same solution reuse its entries.
            if (DA.Iteration == 0)
                _meshCache = new Dictionary<Quadaria.Geometry.IMesh, Rhino.Geometry.Mesh>();

            var remainderLoads = new List<Load>();
            var pointLoads = new List<Mesh_PointLoad>();
            var elementLoads = new List<ElementLoad>();
            
            var meshes = new List<Rhino.Geometry.Mesh>();
            foreach (Load load in loads)
            {
                // Because && short-circuits, the matcher is consulted only for MeshLoad instances.
                // A non-mesh load, or a mesh load with a non-matching case, goes to the remainder
                // output.
                if ((load is MeshLoad mload) && matchLCase.matches(load.LcName))
                {

                    // The steps run in sequence. If elementLoads or the mesh conversion throws,
                    // point loads already added for this load stay in the output, but its mesh is
                    // not added.
                    try
                    {
                        pointLoads.AddRange(mload.pointLoads());
                        elementLoads.AddRange(mload.elementLoads());                        
                        meshes.Add(mload.model_unit_loads.mesh_unit_loads.mesh
                                          .Convert(_meshCache, length_conv));
                    }
                    catch (Exception ex)
                    {
                        // The failing load is reported as a warning and is not added to any
                        // output, not even the remainder list. The loop continues with the next
                        // load.
                        AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, ex.Message);
                    }
                }
                else
                    remainderLoads.Add(load);
            }

            // Output order matches RegisterOutputParams: point loads, element loads, meshes, then
            // untouched loads.
            DA.SetDataList(0, ToGH.Values(pointLoads));
            DA.SetDataList(1, ToGH.Values(elementLoads));
            DA.SetDataList(2, ToGH.Values(meshes));
            DA.SetDataList(3, ToGH.Values(remainderLoads));
        }
    }//end class
}//end namespace
