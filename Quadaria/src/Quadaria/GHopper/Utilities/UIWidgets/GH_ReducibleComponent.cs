/*
 * Lets a Grasshopper component hide its unconnected optional inputs and unconnected outputs, and
 * restore them later at their former positions. Hidden parameters are unregistered and kept with
 * their old index in two lists, so showing them reinserts each one where it was. The hidden state
 * is saved in the document and reapplied before each solve. Subclasses read and write data through
 * the Try helpers, which skip any parameter that is currently hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.GHopper.Models;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
	public abstract class GH_ReducibleComponent : GH_Component
	{
		/// <summary>
		/// Records that the user chose hidden mode. It stays true while parameters are briefly
		/// shown for serialization, so hiding can be reapplied later.
		/// </summary>
		protected bool paramsHidden;

		/// <summary>
		/// Entries are added from right to left, so the stored indices run in descending order.
		/// </summary>
		protected List<(int, IGH_Param)> HiddenInputParams { get; private set; } = new List<(int, IGH_Param)>();

		protected List<(int, IGH_Param)> HiddenOutputParams { get; private set; } = new List<(int, IGH_Param)>();

		protected internal GH_ReducibleComponent(string sName, string sAbbreviation, string sDescription, string sCategory, string sSubCategory) : base(sName, sAbbreviation, sDescription, sCategory, sSubCategory)
		{
		}

		public override bool Read(GH_IReader reader)
		{
			var result = base.Read(reader);
			paramsHidden = reader.GetBoolean("ParamsHidden");

			return result;
		}

		public override bool Write(GH_IWriter writer)
		{
			// Keep the flag now, because the show call below resets it to false and the saved
			// value must be the user's choice.
			var wasHidden = paramsHidden;

			// All parameters are registered again first, so the base writer saves the full
			// parameter set. The null event arguments skip redraw notifications during saving.
			if (wasHidden)
				ShowAllParams(this, null);

			var result = base.Write(writer);

			writer.SetBoolean("ParamsHidden", wasHidden);

			if (wasHidden)
				HideUnusedParams(this, null);

			return result;
		}

		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
		{
			base.AppendAdditionalComponentMenuItems(menu);
			
			Menu_AppendItem(menu, "Hide unused parameters", HideUnusedParams, CanRemoveParams(), false);
			Menu_AppendItem(menu, "Show all parameters", ShowAllParams, CanShowParams(), false);
		}

		protected override void BeforeSolveInstance()
		{
			base.BeforeSolveInstance();
			// CanRemoveParams is false while anything is already hidden, so this only hides again
			// after a full show. For example, after Read the lists are empty and every parameter
			// is registered, so the hidden layout is rebuilt here.
			if (paramsHidden && CanRemoveParams())
				HideUnusedParams(this, new EventArgs());
		}

		protected virtual bool CanShowParams()
		{
			return HiddenInputParams.Count != 0 || 
			       HiddenOutputParams.Count != 0;
		}

		protected virtual bool CanRemoveParams()
		{
			return (Params.Input.Any(p => p.SourceCount == 0) || 
			        Params.Output.Any(p => p.Recipients.Count == 0)) &&
			       !CanShowParams();
		}
		
		protected virtual void HideUnusedParams(GH_ParameterSide side)
		{
			var parameters = side == GH_ParameterSide.Input ? Params.Input : Params.Output;

			//Hide from right to left so that the indices of the remaining parameters are not changed
			for (var i = parameters.Count - 1; i >= 0; i--)
			{
				// Parameters of this model type are never hidden on either side.
				if(parameters[i] is Param_Model) continue;
			
				if (side == GH_ParameterSide.Input)
				{
					// A connected input, or one that is required, stays visible.
					if (parameters[i].SourceCount == 0 && parameters[i].Optional)
					{
						//the incoming order is not guaranteed, thus we save the index and a reference to the parameter
						HiddenInputParams.Add((i, parameters[i]));
						Params.UnregisterInputParameter(parameters[i]);
					}
				}
				else
				{
					if (parameters[i].Recipients.Count == 0)
					{
						//the incoming order is not guaranteed, thus we save the index and a reference to the parameter
						HiddenOutputParams.Add((i, parameters[i]));
						Params.UnregisterOutputParameter(parameters[i]);
					}
				}
			}
		}

		protected virtual void ShowAllParams(GH_ParameterSide side)
		{
			// Reversing gives ascending indices. Example: from [0,1,2,3], indices 3 and 1 were
			// removed, leaving [0,2]. Inserting at 1 gives [0,1,2], and then inserting at 3 gives
			// [0,1,2,3].
			foreach (var (index, param) in Enumerable.Reverse(side == GH_ParameterSide.Input ? HiddenInputParams : HiddenOutputParams))
			{
				if (side == GH_ParameterSide.Input)
					Params.RegisterInputParam(param, index);
				else
					Params.RegisterOutputParam(param, index);
			}

			if (side == GH_ParameterSide.Input)
				HiddenInputParams = new List<(int, IGH_Param)>();
			else
				HiddenOutputParams = new List<(int, IGH_Param)>();
		}

		protected bool TryGetData<T>(IGH_DataAccess da, string name, ref T data)
		{
			// A hidden name returns false without any read, so the caller keeps its default value.
			return !HiddenInputParams.Any(p => p.Item2.Name == name) && da.GetData(name, ref data);
		}
		
		protected bool TryGetDataList<T>(IGH_DataAccess da, string name, ref List<T> data)
		{
			return !HiddenInputParams.Any(p => p.Item2.Name == name) && da.GetDataList(name, data);
		}

		protected bool TryGetDataTree<T>(IGH_DataAccess da, string name, ref GH_Structure<IGH_Goo> data)
		{
			return !HiddenInputParams.Any(p => p.Item2.Name == name) && da.GetDataTree(name, out data);
		}
		
		protected bool TrySetData<T>(IGH_DataAccess da, string name, T data)
		{
			return !HiddenOutputParams.Any(p => p.Item2.Name == name) && da.SetData(name, data);
		}
		
		protected bool TrySetDataList<T>(IGH_DataAccess da, string name, IEnumerable<T> data)
		{
			return !HiddenOutputParams.Any(p => p.Item2.Name == name) && da.SetDataList(name, data);
		}
		
		protected bool TrySetDataTree<T>(IGH_DataAccess da, string name, IGH_DataTree data)
		{
			// The output is found by its name at its current position, which changes as other
			// parameters are hidden.
			return !HiddenOutputParams.Any(p => p.Item2.Name == name) && da.SetDataTree(Params.IndexOfOutputParam(name), data);
		}
		

		protected bool TrySetDataTree<T>(IGH_DataAccess da, string name, IGH_Structure data)
		{
			return !HiddenOutputParams.Any(p => p.Item2.Name == name) && da.SetDataTree(Params.IndexOfOutputParam(name), data);
		}

		private void HideUnusedParams(object sender, EventArgs e)
		{
			// Without an owning document nothing changes, and the flag is left as it was.
			if (OnPingDocument() == null) return;

			HideUnusedParams(GH_ParameterSide.Input);
			HideUnusedParams(GH_ParameterSide.Output);

			// Only menu and solve calls pass non-null arguments. The Write path passes null, so no
			// change notification or redraw happens during saving.
			if (e != null)
			{
				Params.OnParametersChanged();
				OnDisplayExpired(true);
			}

			paramsHidden = true;
		}

		private void ShowAllParams(object sender, EventArgs e)
		{
			if (OnPingDocument() == null) return;

			ShowAllParams(GH_ParameterSide.Input);
			ShowAllParams(GH_ParameterSide.Output);

			if (e != null)
			{
				Params.OnParametersChanged();
				OnDisplayExpired(true);
			}

			paramsHidden = false;
		}
	}
}
