/*
 * Wraps the first-order small-deflection solver as a Grasshopper component that does not appear on
 * the toolbar. SolveInstance takes one model and checks it twice: first the license, then whether
 * it is ready for a displacement calculation. It then calls AnalyzeThI.solve, which returns
 * per-load-case lists and a calculated model. The output labels and the returned numbers go
 * through the same unit converters, so each value matches the unit shown in its name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Grasshopper.Kernel;
using GH_IO.Serialization;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Algorithms;
using Quadaria.Licenses;
using Quadaria.Utilities;
using System.Drawing;
using Rhino;

namespace Quadaria.GHopper.Algorithms.Deprecated
{
	[ComponentVersion(introduced: "0.9.6")]
	public class Component_AnalyzeThI_0_OBSOLETE : GH_Component
	{
		public Component_AnalyzeThI_0_OBSOLETE()
			: base(" AnalyzeThI (Quadaria3D)",
						"AnalyzeThI",
						"Calculates the deflections of a given model using first order theory for small deflections.",
						GHopper.Utilities.CategoryName.name(),
						GHopper.Utilities.SubCategoryName.algorithms())

		{
			// Disables the viewport preview. Together with the hidden exposure below, this keeps
			// the component out of view while saved definitions that contain it can still load it.
			Hidden = true;
		}


		public override Guid ComponentGuid
		{
			// Saved definitions find this component by this fixed value, so changing it would stop
			// existing files from resolving it.
			get { return new Guid("{FDD3C0AC-28A6-4F8E-A9A6-700A44F98F9C}"); }
		}

		public override GH_Exposure Exposure { get { return GH_Exposure.hidden; } }
		protected override System.Drawing.Bitmap Icon
		{
			get { return Quadaria.Properties.Resources.AnalyseThI; }
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			pManager.AddParameter(new Param_Model(), "Model", "Model", "Model for which to calculate deflections", GH_ParamAccess.item);
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			UnitsConversionFactory conv = UnitsConversionFactory.Conv();

			pManager.RegisterParam(new Param_Model(), "Calculated model", "Model", "Model with displacements calculated");
			// The unit suffix comes from the same converter that SolveInstance applies to the
			// values, so label and number stay consistent.
			pManager.Register_DoubleParam("Maximum displacement " + conv.m().unitB, "Disp", "Maximum displacement " + conv.m().unitB + " of each load-case of the model at end-points and mid-points of elements");
			pManager.Register_DoubleParam("Resulting force of gravity " + conv.kN().unitB, "G", "Resulting force of gravity " + conv.kN().unitB + " of each load-case of the model");
			pManager.Register_DoubleParam("Elastic energy " + conv.kNm().unitB, "Energy", "Internal elastic energy " + conv.kNm().unitB + " of each load-cases of the model");
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// model
			GH_Model gh_mod = null;
			// Without a model on input 0 the run ends silently and leaves every output empty.
			if (!DA.GetData(0, ref gh_mod)) return;
			Model mod = gh_mod.Value;
			string license_message;
			bool check = License.license_is_valid(mod, out license_message);
			if (!check)
			{
				this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, license_message);
				return;
			}
			// A model that fails this check never reaches the solver, and the model's own message
			// explains the reason.
			if (!mod.fitForDisplacementCalculation())
			{
				this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, gh_mod.Value.fitForDisplacementsCalculationMsg());
				return;
			}

			IReadOnlyList<double> max_displacements;
			IReadOnlyList<double> gravities;
			IReadOnlyList<double> compliances;
			string message;
			try
			{
				// The last out argument overwrites mod, so output 0 carries the calculated model
				// rather than the input.
				AnalyzeThI.solve(mod,
						out max_displacements, out gravities, out compliances,
						out message, out mod);
				// An empty message means the solver has nothing to report. Any other text is shown
				// as a warning, and the outputs are still set.
				if (message != string.Empty) { this.AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, message); }
			}
			catch (Exception e)
			{
				// When the solver throws, the method returns before any SetData call, so nothing
				// is set on any output this run.
				this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
				return;
			}

			UnitsConversionFactory conv = UnitsConversionFactory.Conv();
			DA.SetData(0, new GH_Model(mod));
			DA.SetDataList(1, conv.m().toUnit(max_displacements));
			DA.SetDataList(2, conv.kN().toUnit(gravities));
			DA.SetDataList(3, conv.kNm().toUnit(compliances));
		}
	}
}
