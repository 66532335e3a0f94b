using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

using System.Drawing;

using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Utilities;

using Grasshopper;
using Grasshopper.Kernel;
using Rhino.Geometry;

namespace Quadaria.Loads
{
    /// <summary>
    /// Uniformly distributed load acting on a beam.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UniformlyDistLoad : ElementLoad {

        /// <summary>
        /// Load in direction of default orientation (see also 
        /// <see cref="q_orient"/>. )
        /// </summary>
        [DataMember]
        private Vector3d _q;

        /// <summary>
        /// The parameterless constructor leaves _q at the zero vector.
        /// </summary>
        [SuppressMessage("Microsoft.Usage",
          "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public UniformlyDistLoad() { }

        /// <summary>
        /// Create an element load from beam id, load, load orientation,
        /// and loadcase.
        /// </summary>
        /// <param name="beam_id">Id of the beam(s) on which to apply
        ///   the load.</param>
        /// <param name="q">Load in direction of orientation
        ///   (see <see cref="q_orient"/>)</param>
        /// <param name="q_orient">Orientation on the global, local, or
        ///   projected coordinate axes.</param>
        /// <param name="loadcase">Number of distinct loadcase</param>
        public UniformlyDistLoad(
          string beam_id,
          Vector3d q,
          LoadOrientation q_orient,
          int loadcase) : base(beam_id, loadcase) {
            _q = q;
            _q_orient = q_orient;
        }

        /// <summary>
        /// Create an element load from another
        /// element load.
        /// </summary>
        /// <param name="other">Element load from which to copy
        ///   properties.</param>
        public UniformlyDistLoad(UniformlyDistLoad other) : base(other) {
            _q = other._q;
            _q_orient = other._q_orient;
        }

        /// <summary>
        /// Uniformly distributed load in direction of default orientation.
        /// </summary>
        public Vector3d Load {
            get {
                return _q;
            }
        }
        private feb.Vec3d _fe_q {
            get {
                return new feb.Vec3d(_q.X, _q.Y, _q.Z);
            }
        }

        /// <summary>
        /// Returns this uniformly distributed element load as
        /// a new load scaled by a scale factor.
        /// </summary>
        /// <param name="scale">scale for the result</param>
        /// <returns>this scaled by scale</returns>
        public object scaledBy(double scale) {
            // Only _q is replaced; the beam id, load case and orientation come from the clone.
            UniformlyDistLoad result = (UniformlyDistLoad)Clone();
            // The vector is multiplied component-wise, e.g. (0,0,-2) scaled by 1.5 gives (0,0,-3).
            result._q = new Vector3d(_q * scale);
            return result;
        }

        /// <summary>
        /// Converts element load into string for display in GH.
        /// </summary>
        /// <returns>String representing load.</returns>
        public override string toString() {
            string orient_str = "";
            // Any orientation other than these three leaves the label empty.
            switch (_q_orient) {
                case LoadOrientation.global:
                    orient_str = "global"; break;
                case LoadOrientation.local:
                    orient_str = "local"; break;
                case LoadOrientation.proj:
                    orient_str = "proj."; break;
            }

            UnitsConversionFactory unit_conv = UnitsConversionFactories.Conv();
            UnitConversion unit_UDkNm = unit_conv.kN_m();
            string display_string = "UniformlyDistrLoad: Beam Id("
              + _beam_id + ") q=("
              + unit_UDkNm.toUnit(_q) + ")" + unit_UDkNm.unitB + " "
              + orient_str + " LC[" + _loadcase + "]";

            return display_string;
        }

        /// <summary>
        /// Render the element load in the GH Viewport.
        /// </summary>
        /// <param name="elem">Element which shall be displayed</param>
        /// <param name="args">Appropriate argument object from GH
        ///   which contains Rhino display pipeline.
        /// </param>
        /// <param name="model">Model from which the assembled
        ///   loading results are taken.</param>
        /// <param name="lc">Loadcase that should be visualized.</param>
        /// <param name="force_scale">Scale factor for the displayed load.</param>
        /// <param name="with_numbers">Draw numbers as well?</param>
        /// <param name="load_number_fmt">Format for
        ///   load numbers in display.</param>
        /// <param name="t">Transformation used for 2D rendering of text.</param>
        /// <param name="offset">Offset used for drawing 2D text.</param>
        public override void preview(
            Quadaria.Elements.ModelElement elem,
            IGH_PreviewArgs args,
            Quadaria.Models.Model model,
            int lc,
            double force_scale,
            bool with_numbers,
            string load_number_fmt,
            Transform t,
            int offset)
        {
            // A load case of -1 on either side acts as a wildcard: lc == -1 draws every load, and
            // a load with _loadcase == -1 is drawn for every lc.
            if (lc != -1 && (lc != _loadcase && _loadcase != -1)) return;
            
            Color col = charColor();

            // Both end points are shifted by the element's total eccentricity, so the load is
            // drawn on the offset axis.
            Vector3d eccentricity = elem.totalEccentricity(model);

            Point3d pi = model.nodes[elem._node_inds[0]].pos + eccentricity;
            Point3d pk = model.nodes[elem._node_inds[1]].pos + eccentricity;

            if (_q_orient == LoadOrientation.local) {
                feb.Element feElem = model.febmodel.element(elem.fe_id);
                // Local loads are turned into global vectors with the element's local axes: global
                // = e1*qx + e2*qy + e3*qz.
                Vector3d[] loc_cosy = elem.localCoSys(feElem);
                Vector3d global_load = loc_cosy[0] * _q.X + loc_cosy[1] * _q.Y + loc_cosy[2] * _q.Z;
                global_load = global_load * force_scale;

                // origins of lines representing load
                Point3d start_i = pi - global_load;
                Point3d start_k = pk - global_load;

                // - hat lower line of load parallelogram
                Line line = new Line(start_i, start_k);
                args.Display.DrawLine(line, col);
                // - hat upper line of load parallelogram
                line = new Line(pi, pk);
                args.Display.DrawLine(line, col);
                // - hat left arrow of load parallelogram
                line = new Line(start_i, global_load);
                args.Display.DrawArrows(loadArrows(model, elem, start_i, start_k, global_load), col);

                if (with_numbers)
                  Utils.drawAnnotation(args, 0.5 * (start_i + start_k), t,
                                       load_number_fmt, _q.Length, col,
                                       offset);
            }
            else if (_q_orient == LoadOrientation.global) {
                Vector3d global_load =
                  new Vector3d(_q);
                global_load = global_load * force_scale;

                // origins of lines representing load
                Point3d start_i = pi - global_load;
                Point3d start_k = pk - global_load;

                // - hat lower line of load parallelogram
                Line line = new Line(start_i, start_k);
                args.Display.DrawLine(line, col);
                // - hat upper line of load parallelogram
                line = new Line(pi, pk);
                args.Display.DrawLine(line, col);
                // - hat left arrow of load parallelogram
                line = new Line(start_i, global_load);
                args.Display.DrawArrows(loadArrows(model, elem, start_i, start_k, global_load), col);

                if (with_numbers)
                  Utils.drawAnnotation(args, 0.5 * (start_i + start_k), t,
                                       load_number_fmt, _q.Length, col,
                                       offset);
            }
            else {
                // For projected loads each nonzero global component gets its own diagram, so a
                // load with two nonzero components draws two parallelograms.
                for (int idir = 0; idir < 3; ++idir) {
                    if(_q[idir] != 0) {
                        // draw a vertical surface load diagram
                        Point3d start_i = pi; // starting point
                        Point3d start_k = pk; // ending point
                        double lowest_vertical_pos = 0.0;
                        // Both ends are moved to one level along that axis, so the diagram sits
                        // flat across the beam's extent. For a negative load this is the larger
                        // coordinate; for a positive load it is the smaller one.
                        if (_q[idir] < 0) {
                            lowest_vertical_pos = Math.Max(start_i[idir], start_k[idir]);
                        }
                        else {
                            lowest_vertical_pos = Math.Min(start_i[idir], start_k[idir]);
                        }
                        start_i[idir] = lowest_vertical_pos;
                        start_k[idir] = lowest_vertical_pos;
                        Vector3d global_load = new Vector3d(0.0, 0.0, 0.0);
                        global_load[idir] = _q[idir]*force_scale;
                        // origins of lines representing load
                        Point3d start_load_i = start_i - global_load;
                        Point3d start_load_k = start_k - global_load;

                        // - hat lower line of load parallelogram
                        Line line = new Line(start_load_i, start_load_k);
                        args.Display.DrawLine(line, col);
                        // - hat upper line of load parallelogram
                        line = new Line(start_i, start_k);
                        args.Display.DrawLine(line, col);
                        // - hat left arrow of load parallelogram
                        line = new Line(start_load_i, global_load);
                        args.Display.DrawArrows(loadArrows(model, elem, start_load_i, start_load_k, global_load), col);

                        // The annotation shows the full load magnitude |q|, not the component
                        // drawn in this pass.
                        if (with_numbers)
                            Utils.drawAnnotation(args, 0.5*(start_load_i + start_load_k), t,
                                load_number_fmt, _q.Length, col,
                                offset);
                    }
                }
            }
        }

        /// <summary>
        /// Maximal absolute value of this load at any point on the beam.
        /// Used to scale load arrows in 3D rendering.
        /// </summary>
        /// <returns>Max absolute value of this uniformly
        /// distributed load.
        /// </returns>
        public override double maxAbsLoad() { return _q.Length; }

        // Returns arrows for expressing uniformly distributed load.
        private Line[] loadArrows(
            Quadaria.Models.Model model,
            Quadaria.Elements.ModelElement elem,
            Point3d pi,
            Point3d pk,
            Vector3d dir) {

            // quit on degenerate load line
            if (pi == pk)
                return new Line[] { };

            // get number of crosssections of the beam
            int num_crosec = ((ModelElementStraightLine)elem).nCroSec(model);

            // do not show arrows on degenerate beam
            if (num_crosec < 2) return new Line[] { };

            // Create lines to be drawn
            Line[] lines = new Line[num_crosec];
            // num_crosec arrows are evenly spaced and include both ends, e.g. 5 cross sections
            // give steps of a quarter of the line.
            Vector3d delta_step = (pk - pi) / (num_crosec - 1);
            for (int icr = 0; icr < num_crosec; ++icr) {
                // create load arrow line
                lines[icr] = new Line(pi, dir);

                // adjust staring point
                pi += delta_step;
            }
            return lines;
        }

        public override void
        addToElement(feb.Element fe_elem, uint lc) {
            feb.LoadUniformlyDistributed ld =
              new feb.LoadUniformlyDistributed(_fe_q, fe_orient);
            // Ownership of the native load object passes to fe_elem; turning off SWIG ownership
            // stops the managed wrapper from freeing it a second time.
            ld.swigCMemOwn = false;
            fe_elem.add(lc, ld);
        }

        /// <summary>
        /// Add this load to the beams selected by its identifier.
        /// </summary>
        public override void addToElement(
            List<ModelElement> elems,
            ItemSelector elem_id2ind) {
            // Elements that match the beam id but are not ModelBeam are skipped without any
            // message.
            List<int> inds = elem_id2ind.select(beamId);
            foreach (int i in inds) {
                // select straight elements by filtering elements
                if (elems[i] is ModelBeam) {
                    elems[i].add(this);
                }
            }
        }

        public override Color charColor() { return Color.OliveDrab; }
    }
}
