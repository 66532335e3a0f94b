/*
 * A beam editor that plugs into a host component as a SubComponent. registerEvaluationUnits
 * registers one EvaluationUnit named "Beam" with sixteen optional inputs and places most of them
 * in collapsed Geometry, Orientation and 2nd Order menus. SolveInstance takes the connected beam,
 * or a new ModifierBeam, and clones it. It writes each supplied input onto the clone after unit
 * conversion and returns the element on output 0. A lateral-torsional buckling length at input 11
 * puts NII at 12 and the orientation inputs at 13 to 15. The message and level that SolveInstance
 * reports stay empty and Warning on every path.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using SynoRo;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Properties;
using Quadaria.GHopper.Geometry;
using Quadaria.Elements;
using Quadaria.Algorithms;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Special;
using Quadaria.Utilities;
using Grasshopper.Kernel.Parameters;

namespace Quadaria.GHopper.Elements.Deprecated
{
    public class SubComponent_ModifyBeam_4_OBSOLETE : SubComponent
    {
        /// <summary>
        /// The host component is passed straight to the SubComponent base, and this constructor
        /// adds no state of its own.
        /// </summary>
        public SubComponent_ModifyBeam_4_OBSOLETE(IGH_Component component) : base(component)
        {
        }

        /// <summary>
        /// name() and display_name() both return "Beam", and registerEvaluationUnits passes them as
        /// the unit's name and display name.
        /// </summary>
        public override string name()
        {
            return "Beam";
        }

        public override string display_name()
        {
            return "Beam";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            //  distinct the units
            UnitsConversionFactory ucuf = UnitsConversionFactory.Conv();
            UnitConversion ucu_length_cm = ucuf.cm();
            UnitConversion ucu_length_m = ucuf.m();
            UnitConversion ucu_load = ucuf.kN();

            EvaluationUnit unit = new EvaluationUnit(
                name(),
                display_name(),
                "Modifies beams on the fly or crawls around the model and modifies beams there.", null)
            {
                Icon = Resources.ModifyBeam
            };
            // The unit is registered with the manager first, and its inputs are then attached to
            // the same unit object. Inputs[i] below therefore refers to the i-th parameter
            // registered on it.
            mngr.RegisterUnit(unit);

            unit.RegisterInputParam(new Param_Element(), "Beam", "Beam",
                "Beam to modify on the fly or no input if modification shall " +
                "take place in the model based on the identifier.",
                GH_ParamAccess.item);
            // Each Optional flag is set right after its parameter is registered, so Inputs[i] must
            // match the registration count. An added parameter shifts every later index, the menu
            // plugs and the GetData calls in SolveInstance.
            unit.Inputs[0].Parameter.Optional = true;

            // This is a Param_String, and SolveInstance assigns its text unchanged to beamObj.id
            // without parsing it as an index or pattern.
            unit.RegisterInputParam(new Param_String(), "Beam identifier|Index", "BeamId|Ind",
                "New Identifier for the given beam or identifier or index of the " +
                "beam in the model which should be modified. Use a regular" +
                " expression to modify more than one beam. Regular expressions start with '&'.",
                GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(), "Height[cm]", "Height",
                "Height " + ucu_length_cm.unitB + " of cross-section to given value in " +
                "centimeter if >0.",
                GH_ParamAccess.item);
            unit.Inputs[2].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(), "Thickness[cm]", "Thickness",
                "Thickness " + ucu_length_cm.unitB + " of walls of cross-section if >0.",
                GH_ParamAccess.item);
            unit.Inputs[3].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Boolean(), "Active", "Active",
                "If true the beam is active in structure.",
                GH_ParamAccess.item);
            unit.Inputs[4].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Boolean(), "Bending", "Bending",
                "If 'True' the beam has bending stiffness. Otherwise it is a " +
                "truss.",
                GH_ParamAccess.item);
            unit.Inputs[5].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Vector(),
                "local eccentricity " + ucuf.cm().unitB, "Ecce-loc",
                "Vector of eccentricity in " + ucuf.cm().unitB + " of cross section centroid with " +
                "respect to beam axis" +
                " in local beam coordinates.",
                GH_ParamAccess.item);
            unit.Inputs[6].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Vector(),
                "global eccentricity " + ucuf.cm().unitB, "ecce-glo",
                "Vector of eccentricity in " + ucuf.cm().unitB + " of cross section centroid with " +
                "respect to beam axis" +
                " in global coordinates.",
                GH_ParamAccess.item);
            unit.Inputs[7].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Boolean(), "Consider Buckling", "Buckling",
                "If true cross section optimization of the element is done considering buckling. " +
                "Deactivating buckling can be useful for simulating slender elements " +
                "which you want to pretension in reality but not in the numerical model.",
                GH_ParamAccess.item);
            unit.Inputs[8].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(),
                "Buckling Length Y" + ucu_length_m.unitB, "BklLenY",
                "Buckling length " + ucu_length_m.unitB + " of element in local Y-direction if > 0.",
                GH_ParamAccess.item);
            unit.Inputs[9].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(),
                "Buckling Length Z" + ucu_length_m.unitB, "BklLenZ",
                "Buckling length " + ucu_length_m.unitB + " of element in local Z-direction if > 0.",
                GH_ParamAccess.item);
            unit.Inputs[10].Parameter.Optional = true;
            // The lateral-torsional buckling length takes index 11, which moves NII,
            // X-Orientation, Z-Orientation and Alpha to indices 12 to 15.
            unit.RegisterInputParam(new Param_Number(),
                "Buckling Length LT" + ucu_length_m.unitB, "BklLenLT",
                "Buckling length " + ucu_length_m.unitB + " of element for lateral torsional buckling if > 0.",
                GH_ParamAccess.item);
            unit.Inputs[11].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(), "NII" + ucu_load.unitB, "NII",
                "Normal force " + ucu_load.unitB + " that induces second order theory effects. In case " +
                "of trusses or beams it is an axial normal force. Tension is positive, compression negative.",
                GH_ParamAccess.item);
            unit.Inputs[12].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Vector(), "X-Orientation", "X-Ori",
                "Set X-Orientation of the beam: Flips X-axis of the beam if it points in" +
                " opposite direction to this vector.",
                GH_ParamAccess.item);
            unit.Inputs[13].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Vector(), "Z-Orientation", "Z-Ori",
                "New orientation of the local Z-axis of beam.",
                GH_ParamAccess.item);
            unit.Inputs[14].Parameter.Optional = true;
            unit.RegisterInputParam(new Param_Number(), "Alpha [deg]", "Alpha",
                "Rotation angle about local X-axis [deg] in addition to " +
                "orientation given by orientation vector.",
                GH_ParamAccess.item);
            unit.Inputs[15].Parameter.Optional = true;

            // Menus group inputs by index, and each starts collapsed. Geometry receives height,
            // thickness and both eccentricities (2, 3, 6, 7), while inputs 0, 1, 4 and 5 (beam,
            // identifier, active, bending) are registered with no menu.
            GH_ExtendableMenu menu_geo = new GH_ExtendableMenu(0, "menu_geometry")
            {
                Name = "Geometry"
            };
            menu_geo.Collapse();
            unit.AddMenu(menu_geo);
            menu_geo.RegisterInputPlug(unit.Inputs[2]);
            menu_geo.RegisterInputPlug(unit.Inputs[3]);
            menu_geo.RegisterInputPlug(unit.Inputs[6]);
            menu_geo.RegisterInputPlug(unit.Inputs[7]);

            GH_ExtendableMenu menu_ori = new GH_ExtendableMenu(1, "menu_orientation")
            {
                Name = "Orientation"
            };
            menu_ori.Collapse();
            unit.AddMenu(menu_ori);
            // Orientation receives inputs 13 to 15, which are X-Orientation, Z-Orientation and
            // Alpha.
            menu_ori.RegisterInputPlug(unit.Inputs[13]);
            menu_ori.RegisterInputPlug(unit.Inputs[14]);
            menu_ori.RegisterInputPlug(unit.Inputs[15]);

            GH_ExtendableMenu menu_iiorder = new GH_ExtendableMenu(0, "menu_iiorder")
            {
                Name = "2nd Order"
            };
            menu_iiorder.Collapse();
            unit.AddMenu(menu_iiorder);
            // 2nd Order receives the buckling flag, the three buckling lengths and NII, which are
            // inputs 8 to 12.
            menu_iiorder.RegisterInputPlug(unit.Inputs[8]);
            menu_iiorder.RegisterInputPlug(unit.Inputs[9]);
            menu_iiorder.RegisterInputPlug(unit.Inputs[10]);
            menu_iiorder.RegisterInputPlug(unit.Inputs[11]);
            menu_iiorder.RegisterInputPlug(unit.Inputs[12]);
        }

        /// <summary>
        /// Inputs are read in index order. When DA.GetData returns false, the corresponding
        /// property keeps the value already on the cloned beam.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess DA, out string msg, out GH_RuntimeMessageLevel level)
        {
            // msg is never filled and level is never changed below, so every path, including the
            // early return, reports an empty Warning.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            //  Units setting
            UnitsConversionFactory ucuf = UnitsConversionFactory.Conv();
            UnitConversion ucu_length_cm = ucuf.cm();
            UnitConversion ucu_length_m = ucuf.m();
            UnitConversion ucu_load = ucuf.kN();

            GH_Element beamIn = null;
            // get beam from components input
            if (!DA.GetData(0, ref beamIn))
            {
                //  no beam from components input
                beamIn = new GH_Element(new ModifierBeam());
            }

            BuilderElementStraightLine beamObj = beamIn.Value as BuilderElementStraightLine;
            // An element that is not a BuilderElementStraightLine makes the as-cast yield null,
            // and the method returns without setting output 0.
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
                // Only strictly positive values are applied, for both height and the thickness
                // below. For example, 25 is converted from centimetres by toBase, while 0 leaves
                // the cloned value.
                if (height_cm > 0)
                    beamObj.modified_height = ucu_length_cm.toBase(height_cm);
            }

            double thick_cm = 0;
            if (DA.GetData(3, ref thick_cm))
            {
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
            // scales it from centimetres. The global eccentricity follows the same path.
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
            // Zero or positive lengths in metres are applied, and a negative value such as -2 is
            // skipped.
            if (DA.GetData(9, ref BklLenY) && BklLenY >= 0)
                beamObj.BucklingLength_Set(BuilderElementStraightLine.BucklingDir.bklY,
                    ucu_length_m.toBase(BklLenY));

            // set buckling length z
            double BklLenZ = 0;
            if (DA.GetData(10, ref BklLenZ) && BklLenZ >= 0)
                beamObj.BucklingLength_Set(BuilderElementStraightLine.BucklingDir.bklZ,
                    ucu_length_m.toBase(BklLenZ));

            // set buckling length lt
            double BklLenLT = 0;
            // The lateral-torsional length uses BucklingDir.bklLT and the same non-negative rule
            // as the Y and Z lengths.
            if (DA.GetData(11, ref BklLenLT) && BklLenLT >= 0)
                beamObj.BucklingLength_Set(BuilderElementStraightLine.BucklingDir.bklLT,
                    ucu_length_m.toBase(BklLenLT));

            // get the NII 
            double nIIin = 0;
            // NII is read from index 12 here and converted from kN without any sign check. Any
            // supplied value, including 0, replaces nII.
            if (DA.GetData(12, ref nIIin))
                beamObj.nII = ucu_load.toBase(nIIin);

            //  extract orientation
            IBuilderElementOrientationWriter gh_bodyOr = beamObj.Ori.Writer;

            // read the new x-orientation and orient the beams x-axis in along this vector
            GH_Vector gh_newXori = null;
            // The orientation inputs are written to the writer taken from beamObj.Ori.Writer, and
            // its Reader is assigned back to Ori after the alpha step.
            if (DA.GetData(13, ref gh_newXori))
                gh_bodyOr.XOri = ToSynoRo.Convert(gh_newXori.Value);

            // read the new z-orientation and set the beams orientation with respect to this vector
            GH_Vector gh_newZori = null;
            if (DA.GetData(14, ref gh_newZori))
            {
                Quadaria.Geometry.Vector3 vec = ToSynoRo.Convert(gh_newZori.Value);
                // A zero-length Z vector gives no direction and is ignored, which keeps the
                // previous ZOri.
                if (vec.Length != 0)
                    gh_bodyOr.ZOri = vec;
            }

            // read alpha
            double alpha = 0;
            // Degrees are converted to radians by Utils.ToRad, so 45 becomes about 0.7854.
            if (DA.GetData(15, ref alpha))
                gh_bodyOr.Alpha = Utils.ToRad(alpha);

            // set beams orientation
            beamObj.Ori = gh_bodyOr.Reader;

            // The orientation edits reach the beam through the Reader assignment just above, and
            // output 0 then wraps the edited clone.
            DA.SetData(0, new GH_Element(beamObj));
        }
    }
}
