/*
 * Takes a beam element, copies it and sets two eccentricity vectors on the copy, one in the beam's
 * local axes and one in global coordinates, then outputs the copy as a new element. The vectors
 * are entered in the display unit reported by the unit conversion's cm entry and are turned into
 * base units before they are stored. A non-beam element stops the solve with an error, and an
 * unconnected vector input counts as zero.
 */
using System;
using System.Drawing;
using Grasshopper.Kernel;
using Quadaria.GHopper.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;

namespace Quadaria.GHopper.Elements
{
    public class Component_Beam_Eccent : GH_Component
    {
        #region constructor
        /// <summary>
        /// Each implementation of GH_Component must have a public constructor 
        /// without any arguments.
        /// The constructor must be public to be visible for Grasshopper.
        /// The constructor has no arguments to enable the component to be 
        /// instantiated when plugged into a Grasshopper document.
        /// </summary>
        public Component_Beam_Eccent()
            : base(Resources._EccentricityOnBeam_Quadaria3D_, 
                   Resources._Eccent_minus_Beam,
                   Resources._SetsTheEccentricityOfACrossSectionRelativeToTheElementAxisInGlobalCoordinates,
                   CategoryName.name(), 
                   SubCategoryName.crosec())
        {
            // Hidden switches off the viewport preview of this component's output when it is first
            // placed.
            Hidden = true;
        } // method constructor

        public override Guid ComponentGuid => new Guid("{B789AE25-73DE-4A9E-A9A3-E2C905F0C5B6}");

        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override Bitmap Icon => Resources.EccentricityOnBeam;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            var conv = UnitsConversionFactory.Conv();
            pManager.AddParameter(new Param_Element(), Resources._Beam, Resources._Beam, 
                Resources._BeamToAddEccentricityTo, GH_ParamAccess.item);
            pManager.AddVectorParameter(string.Format(Resources._LocalEccentricity0, conv.cm().unitB), 
                Resources._EcceLoc, 
                string.Format(Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInLocalBeamCoordinates, conv.cm().unitB), 
                GH_ParamAccess.item);
            // The local vector is optional; when it is unconnected, the zero vector set up at the
            // start of SolveInstance stays in place.
            Params.Input[1].Optional = true;
            pManager.AddVectorParameter(string.Format(Resources._GlobalEccentricity0, conv.cm().unitB),
                Resources._EcceGlo, 
                string.Format(Resources._VectorOfEccentricityIn0WithRespectToBeamAxisInGlobalCoordinates, conv.cm().unitB), 
                GH_ParamAccess.item);
            // The global vector is optional in the same way, so a user can give one vector, both,
            // or neither.
            Params.Input[2].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Param_Element(), Resources._Beam, Resources._Beam, Resources._BeamWithEccentricity);
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Both vectors start at zero because a failed GetData leaves the start value
            // untouched, so an unconnected input yields no eccentricity on that side.
            var locEccent = new Grasshopper.Kernel.Types.GH_Vector(new Vector3d(0.0, 0.0, 0.0));
            var gloEccent = new Grasshopper.Kernel.Types.GH_Vector(new Vector3d(0.0, 0.0, 0.0));

            GH_Element ghelem = null;
            if (!DA.GetData(0, ref ghelem)) {
                return;
            }
            // Only BuilderBeam values are accepted. Any other element ends this iteration with an
            // error naming the iteration index, for example 'Element with index 2: is not a beam.'
            // for the third item, and no output is set.
            if (!((ghelem.Value) is Quadaria.Elements.BuilderBeam)) {
                string msg = "Element with index " + DA.Iteration.ToString() + ": is not a beam.";
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return;
            }

            DA.GetData(1, ref locEccent);
            DA.GetData(2, ref gloEccent);

            // The edits go to a clone and not to the element object held by input 0.
            Quadaria.Elements.BuilderBeam beam = (Quadaria.Elements.BuilderBeam)ghelem.Value.Clone();
            var conv = UnitsConversionFactory.Conv().cm();
            // toBase turns each vector from the cm display unit into the base unit. Both fields
            // are overwritten on every run, so the output beam carries exactly these two vectors,
            // with zero for an unconnected input.
            beam.ecce_loc = conv.toBase(locEccent.Value.Convert());
            beam.ecce_glo = conv.toBase(gloEccent.Value.Convert());
            DA.SetData(0, new GH_Element(beam));
        } //method SolveInstance

        #endregion constructor
    }
}
