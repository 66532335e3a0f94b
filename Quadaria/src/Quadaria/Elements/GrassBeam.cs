/*
 * GrassBeam is a serializable straight-line element that builds a text summary of itself and draws
 * itself in the Grasshopper preview. Its constructors hand either two node indices or two points
 * to the base class; snapElement in the base later turns points into node indices. ToString reads
 * many inherited properties and formats lengths and forces through unit conversions. Preview draws
 * one line, using the node list when one is given and the stored points otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Runtime;
using System.Runtime.Serialization;

using Grasshopper.Kernel.Types;
using Grasshopper.Kernel;
using Rhino.Geometry;

using feb;

using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Utilities;
using Quadaria.Nodes;
using Quadaria.Materials;

namespace Quadaria.Elements
{
    /// <summary>
    /// With DataContract serialization, only members marked DataMember are written, so any new
    /// field needs that attribute to persist.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GrassBeam : GrassElementStraightLine
    {
        /// <summary>
        /// Stored and serialized with the element; Clone copies only this reference, so a clone
        /// shares the same joint object.
        /// </summary>
        [DataMember]
        public CroSec_Joint joint;


        //##--- Functions

        #region ## Functions

        public GrassBeam()
        {}

        /// <summary>
        /// The base creates a two-entry _node_inds list and leaves _points null.
        /// </summary>
        public GrassBeam(int vtx1, int vtx2) : base(vtx1, vtx2)
        {}

        /// <summary>
        /// The base snapNodes later replaces these points with nearest node indices from the
        /// kd-tree and empties _points.
        /// </summary>
        public GrassBeam(Point3d p1, Point3d p2)
            : base(p1, p2)
        {}

        #endregion


        //##--- Properties

        #region ## Properties

        #endregion


        //##--- Interface implementations

        #region ## Interface implementations

        #region ## ICloneable

        public override object Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the joint and the _node_inds and
            // _points lists; changing a list's contents through one object changes it for the
            // other.
            return this.MemberwiseClone();
        }
        #endregion


        #region ## Object Overloads

        /// <summary>
        /// Produces a semicolon-separated summary, starting with "Beam" when bending_stiff is set
        /// and "Truss" otherwise.
        /// </summary>
        public override string ToString()
        {
            // Heights, thicknesses and eccentricities go through the cm conversion, buckling
            // lengths through m, and nII through kN.
            UnitsConversionFactory ucf = UnitsConversionFactories.Conv();
            UnitConversion uc = ucf.cm();
            UnitConversion uc_force = ucf.m();
            UnitConversion uc_fload = ucf.kN();

            string str = "";
            if (bending_stiff)
                str = "Beam ";
            else
                str = "Truss ";
            str += "'" + id + "';";

            //Nodes
            if (_node_inds != null && _node_inds.Count > 1)
                str += " from:" + _node_inds[0] + ";to:" + _node_inds[1] + ";";
            else if (_points != null && _points.Count > 1)
                str += " from:(" + _points[0] + ");to:(" + _points[1] + ");";


            //Modified Height
            str += " mod.height:";
            // A value of zero or less counts as not set and prints "-".
            if (modified_height > 0.0)
                str += uc.toUnit(modified_height) + uc.unitB + ";";
            else
                str += "-;";

            //Modified Thickness
            str += " mod.thickness:";
            if (modified_thick > 0.0)
                str += uc.toUnit(modified_thick) + uc.unitB + ";";
            else
                str += "-;";

            //Activity Flag
            if (this.is_active)
                str += " active;";
            else
                str += " inactive;";

            //Eccentricity in local coordinate system
            str += " ecce-loc:";
            Vector3d ecc_loc = ecce_loc;
            str += "(" + uc.toUnit(ecc_loc.X) 
                   + "/" + uc.toUnit(ecc_loc.Y)
                   + "/" + uc.toUnit(ecc_loc.Z)
                   + ")" + uc.unitB + ";";

            //Eccentricity in global coordinate systems
            str += " ecce-glo:";
            Vector3d ecc_glob = ecce_glo;
            str += "(" + uc.toUnit(ecc_glob.X)
                   + "/" + uc.toUnit(ecc_glob.Y)
                   + "/" + uc.toUnit(ecc_glob.Z)
                   + ")" + uc.unitB + ";";

            //Buckling
            str += " Buckling:";
            if (canBuckle)
                str += "on;";
            else
                str += "off;";

            // Buckling Length y
            str += " BklLenY:";
            // The base defaults buckling lengths to -1, so an element without one prints "-".
            if (buckling_length_y > 0)
                str += uc_force.toUnit(buckling_length_y) + uc_force.unitB + ";";
            else
                str += "-;";

            // Buckling Length z
            str += " BklLenZ:";
            if (buckling_length_z > 0)
                str += uc_force.toUnit(buckling_length_z) + uc_force.unitB + ";";
            else
                str += "-;";


            // nII is always printed, even when zero.
            str += " nII:" + uc_fload.toUnit(nII) + uc_fload.unitB + ";";

            // Orientation
            //--- x_orient
            {
                str += " X-ori:";
                // Orientation components are printed raw because they are directions, not lengths.
                Vector3d x_orient = x_ori;
                str += "(" + x_orient.X + "/" + x_orient.Y + "/" + x_orient.Z + ");";
            }

            //--- z_orient
            {
                str += " Z-ori:";
                Vector3d z_orient = z_ori;
                str += "(" + z_orient.X + "/" + z_orient.Y + "/" + z_orient.Z + ");";
            }

            // alpha
            string alpha_str = "" + alpha + "[deg];";
              str += " alpha:" + alpha_str;

            return str;
        }
        #endregion

        #endregion

        #region ## implements GrassElement

        public override void preview(
            IGH_PreviewArgs args,
            List<Node> vertices,
            bool selected)
        {
            // The base is_active also returns false when both node indices or both points
            // coincide, so degenerate elements are never drawn.
            if (!is_visible || !is_active)
                return;

            System.Drawing.Color drw_color;
            if (selected)
                drw_color = args.WireColour_Selected;
            else
                drw_color = args.WireColour;

            // With no vertex list, the stored points are drawn; otherwise endpoints are looked up
            // through nodeInds, which must be valid positions in vertices.
            if (vertices == null)
            {
                if (points != null)
                    args.Display.DrawLine(points[0], points[1], drw_color);
            }
            else
                args.Display.DrawLine(
                    vertices[nodeInds[0]].pos,
                    vertices[nodeInds[1]].pos,
                    drw_color);
        }
        #endregion

    }
}
