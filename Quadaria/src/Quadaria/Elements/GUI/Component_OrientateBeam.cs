using System;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino;
using Rhino.Geometry;

using Quadaria.Properties;
using Quadaria.Elements;
using Quadaria.Utilities;
using Quadaria.Materials;
using Grasshopper.Kernel.Types;
using feb;

namespace Quadaria.Elements.GUI
{
	/// <summary>
	/// Grasshopper component that takes as an input one bar and orients it 
	/// in space according to an input vector.
	/// </summary>
	public class Component_OrientateBeam : GH_Component
	{
		// default necessary if the optional yOri-input is left blank
		static double default_dalpha = 0.0;

		/// <summary>
		/// Initializes a new instance of the Component_OrientateBeam class.
		/// </summary>
		public Component_OrientateBeam()
			: base("Orientate Beam (quadaria)", "Orientate", "Sets the local Z-axis according to a given vector and adds a rotation angle DAlpha [deg] about longitudinal axis."+
								"Flips beam direction according to given x-vector.", "Quadaria", "Model")
		{
			Hidden = true;
		}

		/// <summary>
		/// Registers all the input parameters for this component.
		/// </summary>
		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			pManager.AddParameter(new Param_Element(), "Beam", "Beam", "Beam to modify.", GH_ParamAccess.item);
			
			pManager.AddVectorParameter("X-Orientation", "X-ori", "Set X-Orientation of the beam: Flips X-axis of the beam if it points in opposite direction to this vector.", GH_ParamAccess.item);
			Params.Input[1].Optional = true;
			
			pManager.AddVectorParameter("Z-Orientation", "Z-ori", "New orientation of the local Z-axis of beam.", GH_ParamAccess.item);
			Params.Input[2].Optional = true;
			
			pManager.AddNumberParameter("Alpha [deg]", "Alpha", "Rotation angle about local X-axis [deg] in addition to orientation given by orientation vector.", GH_ParamAccess.item, default_dalpha);
			Params.Input[3].Optional = true;
		}

		/// <summary>
		/// Registers all the output parameters for this component.
		/// </summary>
		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_Element(), "Beam", "Beam", "Modified beam");
		}

		/// <summary>
		/// This function is called every time something changes in the input or the 
		/// component settings.
		/// <param name="DA">
		/// DataAccess class provides methods to retrieve input values and set output values.
		/// </param>
		/// </summary>
		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// Create new elements based on inputs:
			GH_Element gbeam = null;
			if (!DA.GetData(0, ref gbeam))
				return;
			string message;
			// Only a GrassBeam can be reoriented; any other element is reported as an error for
			// its iteration index.
			GrassBeam beam = gbeam.Value as GrassBeam;
			if (beam == null){
				message = "Element with index " + DA.Iteration + ": is not a beam.";
				RhinoApp.WriteLine(message);
				AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
				return;
			}

			GH_Vector xori = null;
			DA.GetData(1, ref xori);

			GH_Vector zori = null;
			DA.GetData(2, ref zori);

			double dalpha = default_dalpha;
			DA.GetData(3, ref dalpha);

			// Orient the beam:
			GrassBeam newbeam = (GrassBeam)beam.Clone();
			if (zori != null)
			{
				Rhino.Geometry.Vector3d vz = zori.Value;
				double length = vz.Length;

				// A zero-length vector gives no direction, so the component reports an error and
				// outputs nothing.
				if (length == 0)
				{
					message = "Orientation vector of beam with index " + DA.Iteration + " has zero length";
					RhinoApp.WriteLine(message);
					AddRuntimeMessage(GH_RuntimeMessageLevel.Error, message);
					return;
				}
				newbeam.z_ori= vz;
			}
			if (xori != null)
			{
				Rhino.Geometry.Vector3d vx = xori.Value;
				newbeam.x_ori = vx;
			}
			// Alpha is always assigned, so a missing input resets the rotation to 0 instead of
			// keeping the beam's existing alpha.
			newbeam.alpha = dalpha;

			// Assign the new element to the output parameter.
			DA.SetData(0, new GH_Element(newbeam));
		}

		/// <summary>
		/// Provides an Icon for the component.
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{
			get
			{
				return Resources.QuadariaIcon_OrientBeam;
			}
		}

		public override Guid ComponentGuid
		{
			// The GUID identifies the component in saved definitions and must not change.
			get { return new Guid("{2F154740-111F-4E7D-8030-9F9A75B689C8}"); }
		}

		public override GH_Exposure Exposure
		{
			get { return GH_Exposure.tertiary; }
		}
	}
}
