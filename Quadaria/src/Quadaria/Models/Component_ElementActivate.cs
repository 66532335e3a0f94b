using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Quadaria.Utilities;
using Quadaria.Elements;

namespace Quadaria.Models
{
	/// <summary>
	/// This class provides the functionality to 
	/// activate elements within a model.
	/// </summary>
	public class Component_ElementActivate
	{
		/// <summary>
		/// Flags apply by index, and only to the first min(element count, flag count) elements. For
		/// example, with 10 elements and 4 flags, elements 4 to 9 keep their state. set_is_active
		/// is called only where a flag differs from the current state.
		/// </summary>
		public static void solve(Model model_in, List<bool> is_active, out Model model)
		{
            // Make sure the model is assembled.
            model = model_in;
            // The input model is assembled before it is cloned.
            model.fe2model();

            // Clone model.
            model = (Model)model.Clone();
			model.deepCloneFEModel();

			// Remember thread safe clone of model element
			model.cloneElements();

            // Iterate over all elements.
            for (int i = 0, n = Math.Min(model.elems.Count, is_active.Count); i < n; i++)
			{
				// Change element activity.
				if(model.elems[i].is_active != is_active[i])
					model.elems[i].set_is_active(model, is_active[i]);
			}

            model.febmodel.touch();
		}
	}
}
