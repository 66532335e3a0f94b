/*
 * Defines the inputs for modifying a beam element and, in an older component, applies them.
 * SubComponent_ModifyBeam registers an evaluation unit with seventeen optional inputs, then files
 * most of them into collapsible Geometry, Orientation and 2nd Order menus.
 * Component_BeamModify_0_OBSOLETE registers fifteen optional inputs and one output. Its
 * SolveInstance clones the incoming straight-line element, or wraps a new beam modifier when no
 * element arrives, and overwrites only the properties whose inputs carry data, converting lengths
 * and forces to base units. Input indices differ between the two classes, so each must be read
 * against its own registration order.
 */
using System;
using System.Linq;

using Rhino;
using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Parameters;
using Rhino.Geometry.Collections;

using Quadaria.Utilities;
using Quadaria.CrossSections;
using Quadaria.GHopper.Elements;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Elements.GUI
{
    /// <summary>
    /// Registers the Beam evaluation unit of a component assembled from sub components, defining
    /// inputs and menus here without applying any data.
    /// </summary>
    public class SubComponent_ModifyBeam : SubComponent
    {
        /// <summary>
        /// The returned string is also passed as the unit's name, so name and
        /// registerEvaluationUnits stay tied together.
        /// </summary>
        public override string name()
        {
            return "Beam";
        }
        public override void registerEvaluationUnits(EvaluationUnitManager mngr)
        {
            // The conversion objects supply the unit labels appended to input names and
            // descriptions: cm for sizes, eccentricities and lg, m for buckling lengths and kN for
            // the normal force.
            UnitsConversionFactory convFactory = UnitsConversionFactories.Conv();
            UnitConversion convCM = convFactory.cm();
            UnitConversion convM = convFactory.m();
            UnitConversion convKN = convFactory.kN();

            // The unit takes name() as its identifier and the Modify_Beam icon, and its last
            // argument is left null.
            EvaluationUnit unit = new EvaluationUnit(
                name(), 
                "Modify Beam",
                "Modifies beams on the fly or crawls around the model and modifies beams there.",
                null);
            unit.Icon = Properties.Resources.Modify_Beam;
            mngr.RegisterUnit(unit);

            // Index 0 is the element to change; per its description, when nothing is connected the
            // identifier at index 1 selects beams in the model instead.
            unit.RegisterInputParam(
                new Param_Element(),
                 "Beam", "Beam",
                 "Beam to modify on the fly or no input if modification shall take place in the model based on the identifier.",
                 GH_ParamAccess.item);
            // Every input is marked optional, so the unit runs with any subset connected. Indices
            // follow registration order, and the menus below depend on them.
            unit.Inputs[0].Parameter.Optional = true;

            
            // Index 1 serves as both the new id of a connected beam and the selector for beams in
            // the model, where patterns begin with '&'.
            unit.RegisterInputParam(
                new Param_String(),
                "Beam identifier", "BeamId",
                "New Identifier for the given beam or identifier of the beam in the model which should be modified. Use a regular expression to modify more than one beam. Regular expressions start with '&'.",
                GH_ParamAccess.item);
           unit.Inputs[1].Parameter.Optional = true;

            
            // Indices 2 and 3 take sizes in cm and count only when greater than zero, according to
            // their descriptions.
            unit.RegisterInputParam(
                new Param_Number(),
                "Height[cm]", "Height",
                "Height " + convCM.unitB + " of cross-section to given value in centimeter if >0.",
                GH_ParamAccess.item);
            unit.Inputs[2].Parameter.Optional = true;

            
            unit.RegisterInputParam(
                new Param_Number(),
                "Thickness[cm]", "Thickness",
                "Thickness " + convCM.unitB + " of walls of cross-section if >0.",
                GH_ParamAccess.item);
            unit.Inputs[3].Parameter.Optional = true;

            
            // Indices 4 and 5 switch the beam on or off and choose between bending stiffness and
            // truss behaviour.
            unit.RegisterInputParam(
                new Param_Boolean(),
                "Active", "Active",
                "If true the beam is active in structure.",
                GH_ParamAccess.item);
            unit.Inputs[4].Parameter.Optional = true;

            
            unit.RegisterInputParam(
                new Param_Boolean(),
                "Bending", "Bending",
                "If true the beam has bending stiffness. Otherwise it is a truss.",
                GH_ParamAccess.item);
            unit.Inputs[5].Parameter.Optional = true;

            
            // Indices 6 and 7 give the centroid offset from the beam axis, in local and in global
            // coordinates.
            unit.RegisterInputParam(
                new Param_Vector(),
                "local eccentricity " + convFactory.cm().unitB, "ecce-loc",
                "Vector of eccentricity in " + convFactory.cm().unitB + " of cross section centroid with respect to beam axis in local beam coordinates.",
                GH_ParamAccess.item);
            unit.Inputs[6].Parameter.Optional = true;

            
            unit.RegisterInputParam(
                new Param_Vector(),
                "global eccentricity " + convFactory.cm().unitB, "ecce-glo",
                "Vector of eccentricity in " + convFactory.cm().unitB + " of cross section centroid with respect to beam axis in global coordinates.",
                GH_ParamAccess.item);
            unit.Inputs[7].Parameter.Optional = true;

            
            // Indices 8 to 13 make up the 2nd Order menu: the buckling switch, three buckling
            // lengths in m, the load distance lg and the normal force NII.
            unit.RegisterInputParam(
                new Param_Boolean(),
                "Consider Buckling", "Buckling",
                "If true cross section optimization of the element is done considering buckling. Deactivating buckling can be useful for simulating slender elements which you want to pretension in reality but not in the numerical model.",
                GH_ParamAccess.item);
            unit.Inputs[8].Parameter.Optional = true;

            
            unit.RegisterInputParam(
                new Param_Number(),
                "Buckling Length Y" + convM.unitB, "BklLenY",
                "Buckling length " + convM.unitB + " of element in local Y-direction if > 0.",
                GH_ParamAccess.item);
            unit.Inputs[9].Parameter.Optional = true;

            
            unit.RegisterInputParam(
                new Param_Number(),
                "Buckling Length Z" + convM.unitB, "BklLenZ",
                "Buckling length " + convM.unitB + " of element in local Z-direction if > 0.",
                GH_ParamAccess.item);
            unit.Inputs[10].Parameter.Optional = true;

            
            // Index 11 is the lateral torsional buckling length; the obsolete component below has
            // no such input.
            unit.RegisterInputParam(
                new Param_Number(),
                "Buckling Length LT" + convM.unitB, "BklLenLT",
                "Buckling length " + convM.unitB + " of element for lateral torsional buckling if > 0.",
                GH_ParamAccess.item);
            unit.Inputs[11].Parameter.Optional = true;

            
            // Index 12, lg, is given in cm, and its sign carries meaning: positive when the load
            // points towards the shear center.
            unit.RegisterInputParam(
                new Param_Number(),
                "lg" + convCM.unitB, "lg",
                "Distance of transverse load " + convCM.unitB + " from the center of shear of the cross section. Is positive if the load points towards the shear center and acts destabilizing for lateral torsional buckling.",
                GH_ParamAccess.item);
            unit.Inputs[12].Parameter.Optional = true;

            
            // Index 13 uses positive values for tension and negative values for compression.
            unit.RegisterInputParam(
                new Param_Number(),
                "NII" + convFactory.kN().unitB, "NII",
                "Normal force " + convFactory.kN().unitB + " that induces second order theory effects. In case of trusses or beams it is an axial normal force. Tension is positive, compression negative.",
                GH_ParamAccess.item);
           unit.Inputs[13].Parameter.Optional = true;

           
           // Indices 14 to 16 set orientation: X-ori only flips the axis, Z-ori replaces the local
           // Z direction and Alpha adds a rotation in degrees.
           unit.RegisterInputParam(
                new Param_Vector(),
                "X-ori", "X-ori",
                "Set X-Orientation of the beam: Flips X-axis of the beam if it points in opposite direction to this vector.",
                GH_ParamAccess.item);
           unit.Inputs[14].Parameter.Optional = true;

           
           unit.RegisterInputParam(
                new Param_Vector(),
                "Z-ori", "Z-ori",
                "New orientation of the local Z-axis of beam.",
                GH_ParamAccess.item);
           unit.Inputs[15].Parameter.Optional = true;

           
           unit.RegisterInputParam(
                new Param_Number(),
                "Alpha [deg]", "Alpha",
                "Rotation angle about local X-axis [deg] in addition to orientation given by orientation vector.",
                GH_ParamAccess.item);
           unit.Inputs[16].Parameter.Optional = true;

           // Each menu starts collapsed, and Geometry holds height, thickness and both
           // eccentricities, at indices 2, 3, 6 and 7.
           GH_ExtendableMenu geometryMenu = new GH_ExtendableMenu();
           geometryMenu.Name = "Geometry";
           geometryMenu.Collapse();
           unit.AddMenu(geometryMenu);
           geometryMenu.RegisterInputPlug(unit.Inputs[2]);
           geometryMenu.RegisterInputPlug(unit.Inputs[3]);
           geometryMenu.RegisterInputPlug(unit.Inputs[6]);
           geometryMenu.RegisterInputPlug(unit.Inputs[7]);

           // Orientation holds indices 14, 15 and 16.
           GH_ExtendableMenu orientationMenu = new GH_ExtendableMenu();
           orientationMenu.Name = "Orientation";
           orientationMenu.Collapse();
           unit.AddMenu(orientationMenu);
           orientationMenu.RegisterInputPlug(unit.Inputs[14]);
           orientationMenu.RegisterInputPlug(unit.Inputs[15]);
           orientationMenu.RegisterInputPlug(unit.Inputs[16]);

           // 2nd Order holds indices 8 to 13, which leaves indices 0, 1, 4 and 5 outside every
           // menu.
           GH_ExtendableMenu secondOrderMenu = new GH_ExtendableMenu();
           secondOrderMenu.Name = "2nd Order";
           secondOrderMenu.Collapse();
           unit.AddMenu(secondOrderMenu);
           secondOrderMenu.RegisterInputPlug(unit.Inputs[8]);
           secondOrderMenu.RegisterInputPlug(unit.Inputs[9]);
           secondOrderMenu.RegisterInputPlug(unit.Inputs[10]);
           secondOrderMenu.RegisterInputPlug(unit.Inputs[11]);
           secondOrderMenu.RegisterInputPlug(unit.Inputs[12]);
           secondOrderMenu.RegisterInputPlug(unit.Inputs[13]);

        }
    }

    /// <summary>
    /// A standalone component for the same task. GH_Exposure.hidden keeps it off the toolbar, and
    /// without the lateral torsional buckling length and lg inputs, NII sits at index 11 and
    /// orientation at 12 to 14.
    /// </summary>
    public class Component_BeamModify_0_OBSOLETE : GH_Component
    {
        public Component_BeamModify_0_OBSOLETE()
            : base("Modify Beam (quadaria)", "Modify Beam",
                "Modifies beams on the fly or crawls around the model and modifies beams there.",
                "Quadaria", "Model")
        { }

        /// <summary>
        /// Registration order fixes the indices that SolveInstance reads. Each parameter is made
        /// optional right after it is added, through Params.Input at the same index.
        /// </summary>
        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
        {
            UnitsConversionFactory convFactory = UnitsConversionFactories.Conv();
            UnitConversion convCM = convFactory.cm();
            UnitConversion convM = convFactory.m();
            UnitConversion convKN = convFactory.kN();

            pManager.AddParameter(new Param_Element(), "Beam", "Beam", "Beam to modify on the fly or no input if modification shall take place in the model based on the identifier.", GH_ParamAccess.item);
            Params.Input[0].Optional = true;
            pManager.AddTextParameter("Beam identifier", "BeamId", "New Identifier for the given beam or identifier of the beam in the model which should be modified. Use a regular expression to modify more than one beam. Regular expressions start with '&'.", GH_ParamAccess.item);
            Params.Input[1].Optional = true;
            pManager.AddNumberParameter("Height[cm]", "Height", "Height " + convCM.unitB + " of cross-section to given value in centimeter if >0.", GH_ParamAccess.item);
            Params.Input[2].Optional = true;
            pManager.AddNumberParameter("Thickness[cm]", "Thickness", "Thickness " + convCM.unitB + " of walls of cross-section if >0.", GH_ParamAccess.item);
            Params.Input[3].Optional = true;
            pManager.AddBooleanParameter("Active", "Active", "If true the beam is active in structure.", GH_ParamAccess.item);
            Params.Input[4].Optional = true;
            pManager.AddBooleanParameter("Bending", "Bending", "If true the beam has bending stiffness. Otherwise it is a truss.", GH_ParamAccess.item);
            Params.Input[5].Optional = true;
            pManager.AddVectorParameter("local eccentricity " + convFactory.cm().unitB, "ecce-loc", "Vector of eccentricity in " + convFactory.cm().unitB + " of cross section centroid with respect to beam axis in local beam coordinates.", GH_ParamAccess.item);
            Params.Input[6].Optional = true;
            pManager.AddVectorParameter("global eccentricity " + convFactory.cm().unitB, "ecce-glo", "Vector of eccentricity in " + convFactory.cm().unitB + " of cross section centroid with respect to beam axis in global coordinates.", GH_ParamAccess.item);
            Params.Input[7].Optional = true;
            pManager.AddBooleanParameter("Consider Buckling", "Buckling", "If true cross section optimization of the element is done considering buckling. Deactivating buckling can be useful for simulating slender elements which you want to pretension in reality but not in the numerical model.", GH_ParamAccess.item);
            Params.Input[8].Optional = true;
            pManager.AddNumberParameter("Buckling Length Y" + convM.unitB, "BklLenY", "Buckling length " + convM.unitB + " of element in local Y-direction if > 0.", GH_ParamAccess.item);
            Params.Input[9].Optional = true;
            pManager.AddNumberParameter("Buckling Length Z" + convM.unitB, "BklLenZ", "Buckling length " + convM.unitB + " of element in local Z-direction if > 0.", GH_ParamAccess.item);
            Params.Input[10].Optional = true;
            // Unlike the sub component, this NII description also covers shells, as an isotropic
            // in-plane force state.
            pManager.AddNumberParameter("NII" + convKN.unitB, "NII", "Normal force " + convKN.unitB + " that induces second order theory effects. In case of trusses or beams it is an axial normal force, in case of shells an isotropic in-plane force state.", GH_ParamAccess.item);
            Params.Input[11].Optional = true;
            pManager.AddVectorParameter("X-ori", "X-ori", "Set X-Orientation of the beam: Flips X-axis of the beam if it points in opposite direction to this vector.", GH_ParamAccess.item);
            Params.Input[12].Optional = true;
            pManager.AddVectorParameter("Z-ori", "Z-ori", "New orientation of the local Z-axis of beam.", GH_ParamAccess.item);
            Params.Input[13].Optional = true;
            pManager.AddNumberParameter("Alpha [deg]", "Alpha", "Rotation angle about local X-axis [deg] in addition to orientation given by orientation vector.", GH_ParamAccess.item);
            Params.Input[14].Optional = true;
        }

        /// <summary>
        /// The single output carries either the modified beam or, with no element input, a beam
        /// modifier.
        /// </summary>
        protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), "Element", "Elem", "Modified beam or beam modifier.");
        }

        /// <summary>
        /// Each input is read only when it has data, so unconnected inputs leave the cloned
        /// element's values unchanged.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory convFactory = UnitsConversionFactories.Conv();
            UnitConversion convCM = convFactory.cm();
            UnitConversion convM = convFactory.m();
            UnitConversion convKN = convFactory.kN();

            GH_Element ghGirder = null;
            // With no element input, a new GrassBeamModifier is wrapped instead, so the output is
            // a modifier rather than a concrete beam.
            if (!DA.GetData(0, ref ghGirder)) 
            {
                ghGirder = new GH_Element(new GrassBeamModifier());
            }
            // If the element is not a GrassElementStraightLine, the method returns without setting
            // any output.
            GrassElementStraightLine oldGirder = ghGirder.Value as GrassElementStraightLine;
            if (oldGirder == null) 
            {
                return;
            }

            // All changes below are written to girder, the clone, and not to oldGirder.
            GrassElementStraightLine girder = (GrassElementStraightLine)oldGirder.Clone();

            GH_String ghGirderID = new GH_String();
            if (DA.GetData(1, ref ghGirderID)) 
                girder.id = ghGirderID.Value;

            // Height and thickness are applied only above zero, so 0 or a negative value keeps the
            // current size; an input of 20 is stored as convCM.toBase(20).
            double height = 0;
            if (DA.GetData(2, ref height))
                if (height > 0)
                    girder.modified_height = convCM.toBase(height);

            double thick = 0;
            if (DA.GetData(3, ref thick))
                if (thick > 0)
                    girder.modified_thick = convCM.toBase(thick);

            GH_Boolean ghGirderAlive = new GH_Boolean();
            if (DA.GetData(4, ref ghGirderAlive))
                girder.is_active = ghGirderAlive.Value;

            GH_Boolean ghGirderBending = new GH_Boolean();
            if (DA.GetData(5, ref ghGirderBending))
                girder.bending_stiff = ghGirderBending.Value;

            // Eccentricity vectors are converted as whole vectors from cm to base units.
            GH_Vector ghGirderEccLoc = null;
            if (DA.GetData(6, ref ghGirderEccLoc))
                girder.ecce_loc = convCM.toBase(ghGirderEccLoc.Value);

            GH_Vector ghGirderEccGlo = null;
            if (DA.GetData(7, ref ghGirderEccGlo))
                girder.ecce_glo = convCM.toBase(ghGirderEccGlo.Value);


            GH_Boolean ghCanBuckle = new GH_Boolean();
            if (DA.GetData(8, ref ghCanBuckle))
                girder.canBuckle = ghCanBuckle.Value;

            // Buckling lengths are accepted from zero upward, so 0 is stored, and only negative
            // values are ignored.
            double bklLenY = 0;
            if (DA.GetData(9, ref bklLenY))
                if (bklLenY >= 0)
                    girder.buckling_length_y = convM.toBase(bklLenY);

            double bklLenZ = 0;
            if (DA.GetData(10, ref bklLenZ))
                if (bklLenZ >= 0)
                    girder.buckling_length_z = convM.toBase(bklLenZ);

            // NII is converted from kN with no sign check, so a negative compression value stays
            // negative.
            double nII = 0;
            if (DA.GetData(11, ref nII))
                girder.nII = convKN.toBase(nII);

            // X-ori is stored as given, with no unit conversion or length check.
            GH_Vector ghGirderXOri = null;
            if (DA.GetData(12, ref ghGirderXOri))
                girder.x_ori = ghGirderXOri.Value;

            GH_Vector ghGirderZOri = null;
            // A zero-length Z-ori is ignored, because it gives no direction.
            if (DA.GetData(13, ref ghGirderZOri))
                if (ghGirderZOri.Value.Length > 0)
                    girder.z_ori = ghGirderZOri.Value;

            double alpha = 0;
            // The angle is given in degrees and is not subject to length unit conversion.
            if (DA.GetData(14, ref alpha))
                girder.alpha = alpha;

            // The clone goes out on output index 0 inside a new GH_Element.
            DA.SetData(0, new GH_Element(girder));
        }

        /// <summary>
        /// Grasshopper recognizes the component by this fixed Guid, so it must stay the same for
        /// saved definitions that use the component to find it.
        /// </summary>
        public override Guid ComponentGuid
        {
            get { return new Guid("{A3E45D94-9966-4611-AC2B-AE9AFD14857E}"); }
        }

        public override GH_Exposure Exposure
        {
            get { return GH_Exposure.hidden; }
        }

        /// <summary>
        /// Uses the same icon as the Beam sub component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get { return Properties.Resources.Modify_Beam; }
        }
    }
}
