/*
 * Builds beam elements from a connectivity tree in which branch i lists the node indices linked to
 * node i. SolveInstance reads the tree and the optional per-beam lists for Z-orientation, colour,
 * identifier and cross-section. It then walks every branch and item in order, creating one
 * BuilderBeam for each pair whose second index is larger than the branch position. A running
 * counter numbers the created beams and picks the matching entry from each per-beam list, so list
 * entry k belongs to the k-th beam created. The component is hidden from the toolbar.
 */
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using Vector3 = Quadaria.Geometry.Vector3;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class Component_ConnectivityToBeam_2_OBSOLETE : GH_Component
    {
        /// <summary>
        /// Default identifier, used both as the registered default of the Id input and as the
        /// single fallback entry when that input yields no data.
        /// </summary>
        private static string default_id = string.Empty;
        private static Vector3d default_z_ori = new Vector3d(0, 0, 1);

        public Component_ConnectivityToBeam_2_OBSOLETE()
          : base(Resources._ConnectivityToBeam_Quadaria3D_,
                Resources._ConToBeam,
                Resources._CreatesBeamsWithDefaultPropertiesFromGivenConnectivityDiagram,
                CategoryName.name(), SubCategoryName.model())
        {
            // Turns off the viewport preview of this component's output; the Exposure property
            // below separately keeps it off the toolbar.
            Hidden = true;
        }

        public override Guid ComponentGuid
        {
            // Grasshopper matches saved components by this GUID, so it must stay fixed for
            // existing definitions to find this component.
            get { return new Guid("{DA8B4854-5C1C-4581-AC53-A02C05F9D40F}"); }
        }

        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Resources.ConnectivityToBeam;
            }
        }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Registration order fixes the input indices 0 to 4 that SolveInstance reads and that
            // the Optional flags below refer to.
            pManager.AddIntegerParameter(Resources._Connectivity, Resources._C, 
              Resources._InputConnectivityDiagram,
              GH_ParamAccess.tree);
            pManager.AddVectorParameter(Resources._Z_minus_Orientation, Resources._Z_minus_Ori,
              Resources._NewOrientationOfTheLocalZ_minus_AxisOfBeamIfTheVectorHasZeroLengthTheDefaultOrientationRemainsInPlac,
              GH_ParamAccess.list);
            pManager[1].Optional = true;
            pManager.AddColourParameter(Resources._Color,
              Resources._Color, Resources._ColorOfTheBeam,
              GH_ParamAccess.list);
            pManager[2].Optional = true;
            pManager.AddTextParameter(Resources._Identifier,
              Resources._Id, Resources._IdentifierOfTheBeamInTheModelNeedNotBeUnique,
              GH_ParamAccess.list, default_id);
            pManager[3].Optional = true;
            pManager.AddParameter(
              new Param_CrossSection(),
              Resources._Cross_minus_Section,
              Resources._CroSec,
              Resources._Cross_minus_SectionOfTheBeam,
              GH_ParamAccess.list);
            pManager[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
              new Param_Element(),
              Resources._Element,
              Resources._Elem,
              Resources._BeamGroupedAccordingToConnectivity);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            GH_Structure<GH_Integer> ghs_connect = new GH_Structure<GH_Integer>();
            // Without a connectivity tree nothing can be built, so the solve ends with no output
            // set.
            if (!DA.GetDataTree(0, out ghs_connect)) return;
            if (ghs_connect == null) return;

            List<GH_Vector> ghls_zori = new List<GH_Vector>();
            List<GH_String> ghls_id = new List<GH_String>();
            List<GH_Colour> ghls_col = new List<GH_Colour>();
            List<GH_CrossSection> ghls_crosec = new List<GH_CrossSection>();
            DA.GetDataList(1, ghls_zori);
            // Colours are passed to Utils.blowUp only when some were supplied; otherwise ls_col
            // stays empty and no colour is assigned to any beam.
            if (DA.GetDataList(2, ghls_col)) Utils.blowUp(ghls_col, ghs_connect.DataCount);
            IReadOnlyList<Color> ls_col = FromGH.Values(ghls_col);
            // Identifier and cross-section fall back to one default entry when their input yields
            // nothing. Both lists are then indexed by counter for every beam, unlike colour and
            // orientation, whose use is guarded by the list length.
            if (!DA.GetDataList(3, ghls_id))
                ghls_id.Add(new GH_String(default_id));
            Utils.blowUp(ghls_id, ghs_connect.DataCount);
            if (!DA.GetDataList(4, ghls_crosec))
                ghls_crosec.Add(new GH_CrossSection(CroSec_Default.Instance().beam));
            Utils.blowUp(ghls_crosec, ghs_connect.DataCount);
            DataTree<GH_Element> building_blocks = new DataTree<GH_Element>();
            int counter = 0;
            // i is the branch position, not the path label, so node numbers come from the order of
            // branches in the tree.
            for (int i = 0; i < ghs_connect.PathCount; i++)
            {
                for (int j = 0; j < ghs_connect.get_DataList(i).Count; j++)
                {
                    int i_j = ghs_connect.get_DataList(i)[j].Value;
                    // Keeps one beam per node pair: with branches {1,2}, {0,2}, {0,1} for nodes 0,
                    // 1, 2, only (0,1), (0,2) and (1,2) pass. Self-references and negative indices
                    // are skipped, and a pair listed only in the larger node's branch produces no
                    // beam.
                    if (i_j <= i)
                        continue;
                    BuilderBeam beam = new BuilderBeam(i, i_j) {
                        id = Quadaria.Utilities.StringUtil.RemoveInvisibleChars(ghls_id[counter].Value)
                    };
                    // Colour and orientation lists may be shorter than the beam count; beams past
                    // their end keep whatever BuilderBeam sets.
                    if (counter < ls_col.Count)
                        beam.color = ls_col[counter];
                    if (counter < ghls_zori.Count)
                    {
                        Vector3 zori = ToSynoRo.Convert(ghls_zori[counter].Value);
                        double zori_length = zori.Length;
                        // A zero-length vector leaves the existing orientation; any other is
                        // normalised, so (0,0,5) becomes (0,0,1).
                        if (zori_length != 0)
                        {
                            // The new Z-orientation is written through the orientation's writer,
                            // and the writer's Reader is assigned back to beam.Ori so that the
                            // beam carries it.
                            IBuilderElementOrientationWriter orientation_writer = beam.Ori.Writer;
                            orientation_writer.ZOri = zori / zori_length;
                            beam.Ori = orientation_writer.Reader;
                        }
                    }
                    beam.crosec = ghls_crosec[counter].Value;
                    building_blocks.Add(new GH_Element(beam));
                    // counter advances only when a beam is created, keeping list entries aligned
                    // with beams rather than with connectivity items.
                    ++counter;
                }
            }
            DA.SetDataTree(0, building_blocks);
        }
    }
}
