/*
 * A Grasshopper component that edits one straight-line beam element on each solve. SolveInstance
 * takes the connected beam, or a new ModifierBeam when the Beam input is empty, and works on its
 * clone. It overwrites only the properties whose optional inputs carry data. Lengths arrive in
 * centimetres or metres and forces in kilonewtons, and each is converted to base units before it
 * is stored. Orientation changes are collected on the beam's orientation writer and handed back
 * through its Reader before the element goes to the single output. The input indices used in
 * SolveInstance depend on the registration order in RegisterInputParams.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Algorithms;
using System;
using System.Drawing;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class Component_BeamModify_0_OBSOLETE : GH_Component
    {
        public Component_BeamModify_0_OBSOLETE()
            : base("Modify Beam (Quadaria3D)", "Modify Beam",
            "Modifies beams on the fly or crawls around the model and modifies beams there.",
            CategoryName.name(),
            SubCategoryName.model())
        {
        }

        /// <summary>
        /// This GUID identifies the component type in saved Grasshopper definitions, so it must
        /// stay constant for existing files to resolve to this class.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{A3E45D94-9966-4611-AC2B-AE9AFD14857E}");

        /// <summary>
        /// Hidden exposure keeps the component off the toolbar panels, but definitions that already
        /// contain it can still create it.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.hidden;

        protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.ModifyBeam;

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            // These conversion objects are fetched here only for their unitB labels, which go into
            // parameter names and descriptions. ucu_length_m labels the buckling lengths and
            // ucu_load labels the normal force.
            UnitsConversionFactory ucuf = UnitsConversionFactory.Conv();
            UnitConversion ucu_length_cm = ucuf.cm();
            UnitConversion ucu_length_m = ucuf.m();
            UnitConversion ucu_load = ucuf.kN();

            pManager.AddParameter(new Param_Element(), "Beam", "Beam",
                "Beam to modify on the fly or no input if modification shall " +
                "take place in the model based on the identifier.",
                GH_ParamAccess.item);
            // Each input is marked optional right after it is added, so Params.Input[i] must equal
            // the number of parameters registered before it. Inserting a parameter anywhere shifts
            // every later index, both here and in the GetData calls of SolveInstance.
            Params.Input[0].Optional = true;
            pManager.AddTextParameter("Beam identifier", "BeamId",
                "New Identifier for the given beam or identifier of the " +
                "beam in the model which should be modified. Use a regular" +
                " expression to modify more than one beam. Regular expressions start with '&'.",
                GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Height[cm]", "Height",
                "Height " + ucu_length_cm.unitB + " of cross-section to given value in " +
                "centimeter if >0.",
                GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Thickness[cm]", "Thickness",
                "Thickness " + ucu_length_cm.unitB + " of walls of cross-section if >0.",
                GH_ParamAccess.item);
            Params.Input[3].Optional = true;
            pManager.AddBooleanParameter("Active", "Active",
                "If true the beam is active in structure.",
                GH_ParamAccess.item);
            Params.Input[4].Optional = true;
            pManager.AddBooleanParameter("Bending", "Bending",
                "If 'True' the beam has bending stiffness. Otherwise it is a " +
                "truss.",
                GH_ParamAccess.item);
            Params.Input[5].Optional = true;
            pManager.AddVectorParameter("local eccentricity " + ucuf.cm().unitB, "Ecce-loc",
                "Vector of eccentricity in " + ucuf.cm().unitB + " of cross section centroid with " +
                "respect to beam axis" +
                " in local beam coordinates.",
                GH_ParamAccess.item);
            Params.Input[6].Optional = true;
            pManager.AddVectorParameter("global eccentricity " + ucuf.cm().unitB, "Ecce-glo",
                "Vector of eccentricity in " + ucuf.cm().unitB + " of cross section centroid with " +
                "respect to beam axis" +
                " in global coordinates.",
                GH_ParamAccess.item);
            Params.Input[7].Optional = true;
            pManager.AddBooleanParameter("Consider Buckling", "Buckling",
                "If true cross section optimization of the element is done considering buckling. " +
                "Deactivating buckling can be useful for simulating slender elements " +
                "which you want to pretension in reality but not in the numerical model.",
                GH_ParamAccess.item);
            Params.Input[8].Optional = true;
            pManager.AddNumberParameter("Buckling Length Y" + ucu_length_m.unitB, "BklLenY",
                "Buckling length " + ucu_length_m.unitB + " of element in local Y-direction if > 0.", 
                GH_ParamAccess.item);
            Params.Input[9].Optional = true;
            pManager.AddNumberParameter("Buckling Length Z" + ucu_length_m.unitB, "BklLenZ",
                "Buckling length " + ucu_length_m.unitB + " of element in local Z-direction if > 0.",
                GH_ParamAccess.item);
            Params.Input[10].Optional = true;
            pManager.AddNumberParameter("NII" + ucu_load.unitB, "NII",
                "Normal force " + ucu_load.unitB + " that induces second order theory effects. In case " +
                "of trusses or beams it is an axial normal force, in case " +
                "of shells an isotropic in-plane force state.",
                GH_ParamAccess.item);
            Params.Input[11].Optional = true;
            pManager.AddVectorParameter("X-ori", "X-ori",
                "Set X-Orientation of the beam: Flips X-axis of the beam if it points in" +
                " opposite direction to this vector.",
                GH_ParamAccess.item);
            Params.Input[12].Optional = true;
            pManager.AddVectorParameter("Z-ori", "Z-ori",
                "New orientation of the local Z-axis of beam.",
                GH_ParamAccess.item);
            Params.Input[13].Optional = true;
            pManager.AddNumberParameter("Alpha [deg]", "Alpha",
                "Rotation angle about local X-axis [deg] in addition to " +
                "orientation given by orientation vector.",
                GH_ParamAccess.item);
            Params.Input[14].Optional = true;
        }

        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            // The single output carries the edited element, whether it came from the Beam input or
            // is a freshly created ModifierBeam.
            pManager.RegisterParam(new Param_Element(), "Element", "Elem",
                "Modified beam or beam modifier.");
        }
        /// <summary>
        /// Inputs are read in index order. DA.GetData returns false when an input has no data, and
        /// in that case the matching property keeps the value the cloned beam already had.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {

            //  Units setting
            UnitsConversionFactory ucuf = UnitsConversionFactory.Conv();
            UnitConversion ucu_length_cm = ucuf.cm();
            UnitConversion ucu_length_m = ucuf.m();
            UnitConversion ucu_load = ucuf.kN();

            // When input 0 is empty, a new ModifierBeam becomes the object that the remaining
            // inputs are written to.
            GH_Element beamIn = null;
            //  get beam from components input
            if (!DA.GetData(0, ref beamIn))
            {
                //  no beam from components input
                beamIn = new GH_Element(new ModifierBeam());
            }

            BuilderElementStraightLine beamObj = beamIn.Value as BuilderElementStraightLine;
            // For an element that is not a BuilderElementStraightLine, the as-cast yields null and
            // the solve ends without setting output 0, so the output stays empty for this
            // iteration.
            if (beamObj == null)
            {
                return;
            }

            // All later assignments go to the object Clone returns, not to the instance held in
            // the input data.
            beamObj = beamObj.Clone() as BuilderElementStraightLine;

            //  get identifier
            GH_String gh_id = new GH_String();
            if (DA.GetData(1, ref gh_id))
            {
                beamObj.id = gh_id.Value;
            }

            double height_cm = 0;
            if (DA.GetData(2, ref height_cm))
            {
                // Only strictly positive heights are applied, so 0 or -5 leaves modified_height as
                // it was cloned. A height of 30 is passed to toBase as centimetres before it is
                // stored.
                if (height_cm > 0)
                    beamObj.modified_height = ucu_length_cm.toBase(height_cm);
            }

            double thick_cm = 0;
            if (DA.GetData(3, ref thick_cm))
            {
                // Wall thickness follows the same rule as height: a positive centimetre value is
                // converted, and zero or negative input is ignored.
                if (thick_cm > 0)
                    beamObj.modified_thick = ucu_length_cm.toBase(thick_cm);
            }

            //  activate element
            GH_Boolean gh_isActive = new GH_Boolean();
            if (DA.GetData(4, ref gh_isActive))
                beamObj.is_active = gh_isActive.Value;

            //  set bending
            GH_Boolean gh_hasBending = new GH_Boolean();
            if (DA.GetData(5, ref gh_hasBending))
                beamObj.bending_stiff = gh_hasBending.Value;

            // set local eccentricity
            GH_Vector gh_eccLoc = null;
            // ToSynoRo.Convert turns the Rhino vector into the library's Vector3, and toBase then
            // scales it from centimetres to base length units. The global eccentricity below takes
            // the same path into ecce_glo.
            if (DA.GetData(6, ref gh_eccLoc))
                beamObj.ecce_loc = ucu_length_cm.toBase(ToSynoRo.Convert(gh_eccLoc.Value));
            // set global eccentricity
            GH_Vector gh_eccGlo = null;
            if (DA.GetData(7, ref gh_eccGlo))
                beamObj.ecce_glo = ucu_length_cm.toBase(ToSynoRo.Convert(gh_eccGlo.Value));

            //  consider Buckling
            GH_Boolean gh_ConsBuckl = new GH_Boolean();
            if (DA.GetData(8, ref gh_ConsBuckl))
                beamObj.canBuckle = gh_ConsBuckl.Value;

            // set buckling length y
            double BklLenY = 0;
            // Buckling lengths are given in metres, and both zero and positive values are applied.
            // A negative value such as -1 is skipped and leaves the cloned setting in place.
            if (DA.GetData(9, ref BklLenY) && BklLenY >= 0)
                beamObj.BucklingLength_Set(BuilderElementStraightLine.BucklingDir.bklY, ucu_length_m.toBase(BklLenY));

            // set buckling length z
            double BklLenZ = 0;
            if (DA.GetData(10, ref BklLenZ) && BklLenZ >= 0)
                beamObj.BucklingLength_Set(BuilderElementStraightLine.BucklingDir.bklZ, ucu_length_m.toBase(BklLenZ));

            // get the NII 
            double nIIin = 0;
            // The normal force is converted from kN without any sign or range check, so any
            // supplied number, including 0, replaces nII.
            if (DA.GetData(11, ref nIIin))
                beamObj.nII = ucu_load.toBase(nIIin);

            //  extract orientation
            IBuilderElementOrientationWriter gh_bodyOr = beamObj.Ori.Writer;

            // read the new x-orientation and orient the beams x-axis in along this vector
            GH_Vector gh_newXori = null;
            // XOri, ZOri and Alpha are set on the writer taken from beamObj.Ori.Writer. The result
            // is installed on the beam by assigning the writer's Reader back to Ori after the
            // alpha step.
            if (DA.GetData(12, ref gh_newXori))
                gh_bodyOr.XOri = ToSynoRo.Convert(gh_newXori.Value);

            // read the new z-orientation and set the beams orientation with respect to this vector
            GH_Vector gh_newZori = null;
            if (DA.GetData(13, ref gh_newZori))
            {
                Quadaria.Geometry.Vector3 vec = ToSynoRo.Convert(gh_newZori.Value);
                // A zero-length vector such as (0,0,0) gives no direction for the local Z-axis, so
                // it is ignored and the previous ZOri stays.
                if (vec.Length != 0)
                    gh_bodyOr.ZOri = vec;
            }

            // read alpha
            double alpha = 0;
            // Alpha is entered in degrees and stored in radians through Utils.ToRad, so 90 becomes
            // about 1.5708.
            if (DA.GetData(14, ref alpha))
                gh_bodyOr.Alpha = Utils.ToRad(alpha);

            // set beams orientation
            beamObj.Ori = gh_bodyOr.Reader;

            // Output 0 receives a new GH_Element that wraps the edited clone.
            DA.SetData(0, new GH_Element(beamObj));
        }
    }
}
