using System;
using System.Collections.Generic;

using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities;
using System.Text.RegularExpressions;
using Quadaria.Elements;
using Grasshopper.Kernel.Data;

namespace Quadaria.Elements.GUI
{
    /// <summary>
    /// This class provides an Grasshopper component that selects elements.
    /// </summary>
    public class Component_SelectElem : GH_Component
    {
        /// <summary>
        /// Each implementation of GH_Component must provide a public 
        /// constructor without any arguments.
        /// Category represents the Tab in which the component will appear, 
        /// Subcategory the panel. If you use non-existing tab or panel names, 
        /// new tabs/panels will automatically be created.
        /// </summary>
        public Component_SelectElem()
            : base("Select Element (quadaria)", "Select",
            "Selects elements according to given criteria and puts all incoming beams in two groups: selected or rejected.",
            "Quadaria", "Model")
        {
            // Hidden hides this component's preview by default.
            Hidden = true;
        }

        /// <summary>
        /// Registers all the input parameters for this component.
        /// </summary>
        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // List access gives one SolveInstance call per branch, with the whole branch as the
            // element list.
            pManager.AddParameter(new Param_Element(), "Elements", "Elems", "List of elements to select from.", GH_ParamAccess.list);
            // Identifiers are matched against each element's id by the ItemSelector below.
            pManager.AddTextParameter("Element identifiers", "Ids", "List of identifiers of elements which shall be used for selection.", GH_ParamAccess.list);
        }

        /// <summary>
        /// Registers all the output parameters for this component.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Quadaria.Elements.Param_Element(), "Selected elements", "SElem", "Selected elements");
            pManager.RegisterParam(new Quadaria.Elements.Param_Element(), "Rejected elements", "RElem", "Rejected elements");
        }

        /// <summary>
        /// Kept between calls so a later iteration can reuse the selector built for an earlier one.
        /// </summary>
        private List<GH_Element> _in_gh_beams_prev_iteration;  // incoming structures
        private ItemSelector _elem_select_prev_iteration = null;       

        /// <summary>
        /// This is the method that actually does the work.
        /// </summary>
        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Get incoming structural members.
			List<GH_Element> in_gh_beams = new List<GH_Element>();
            // If either input yields no data, the method returns without setting either output.
            if (!DA.GetDataList(0, in_gh_beams))
                return;

            // Get identifiers of elements which are to be selected.
			List<GH_String> in_ele_ids = new List<GH_String>();
            if (!DA.GetDataList(1, in_ele_ids))
                return;

            // Normalize identifiers of selected elements.
            List<string> sel_ele_ids = new List<string>();
            // Characters outside 0x20 to 0x7F are removed, and identifiers left empty are dropped,
            // so they never take part in the match.
            for(int i = 0; i < in_ele_ids.Count; i++)
            {
                string s = in_ele_ids[i].Value;
                s = Regex.Replace(s, "[^\x20-\x7F]", "");
                if (s != "")
                    sel_ele_ids.Add(s);
            }

            // Maps element ids to positions in in_gh_beams, so select returns indices into that
            // list.
            ItemSelector elem_sel;
            // Check, if new item selector vector needs to be assembled.
            if (DA.Iteration == 0 || !in_gh_beams.Equals(_in_gh_beams_prev_iteration))
            {
                // Make new item selector on element ids.
                elem_sel = new ItemSelector();
                // Each element is enlisted under its position, e.g. the third element under index
                // 2.
                for (int i = 0; i < in_gh_beams.Count; i++)
                    elem_sel.enlist(in_gh_beams[i].Value.id, i);

                // Remember data on current iteration.
                _in_gh_beams_prev_iteration = in_gh_beams;
                // Selector and list are stored together so the reused selector always refers to
                // the list it was built from.
                _elem_select_prev_iteration = elem_sel;
            }
            else
            {
                // Reusing the stored selector is only valid while its indices still match
                // in_gh_beams.
                elem_sel = _elem_select_prev_iteration;
            }

            // Get in indices selected elements.
            List<int> sel_ele_inds = elem_sel.select(sel_ele_ids);
            

            // Store selected elements in data tree
            var sel_gh_beams = new DataTree<GH_Element>();
            // Store rejected elements in data tree
            var rej_gh_beams = new DataTree<GH_Element>();

            // Get input parameter data path.
            GH_Path pth = DA.ParameterTargetPath(0);
            
            // Sort element indices 
            sel_ele_inds.Sort();
            // simulate end of sorted list
            sel_ele_inds.Add(-1);

            //loop trough selected element indices
            int i_s = 0;
            // loop trough all elements
            for (int i = 0; i < in_gh_beams.Count; i++)
            {
                // Each element gets its own branch: the input path with the element index
                // appended, e.g. {0} becomes {0;3} for element 3, so both outputs keep the
                // original positions.
                GH_Path el_pth = pth.AppendElement(i);  

                // if element has been selected
                // Estimate if selector_ind(i_s) == i
                if( sel_ele_inds[i_s] == i)
                {
                    // i_s advances only on a match. The -1 at the end never equals a valid index,
                    // so i_s cannot pass the last entry. The walk relies on the sorted indices
                    // being distinct and within 0 to Count-1.
                    i_s++;
                    sel_gh_beams.Add(in_gh_beams[i], el_pth);
                }
                else
                {
                    // Every element goes to exactly one of the two outputs.
                    rej_gh_beams.Add(in_gh_beams[i], el_pth);
                }
            }

            // Assign data tree to output parameter.
            DA.SetDataTree(0, sel_gh_beams);            
            // Both outputs are always set once the inputs were read, even when empty.
            DA.SetDataTree(1, rej_gh_beams);
        }

        /// <summary>
        /// Provides an Icon for every component
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        {
            get
            {
                return Properties.Resources.QuadariaIcon_SelectBeam;
            }
        }

        /// <summary>
        /// Gets the unique ID for this component.
        /// </summary>
        public override Guid ComponentGuid
        {
            // Saved definitions refer to the component by this GUID, so it must never change.
            get { return new Guid("{63CE504A-EA13-4F2D-B38E-B563A0F59CFF}"); }
        }

        public override GH_Exposure Exposure
        {
            // Tertiary exposure places the component in the third section of its panel.
            get { return GH_Exposure.tertiary; }
        }
    }
}
