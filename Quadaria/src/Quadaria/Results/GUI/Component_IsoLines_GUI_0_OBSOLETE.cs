/*
 * Grasshopper component that draws iso-lines of one selected surface result on the model's shells
 * and outputs the curves together with the value each curve belongs to. The property is chosen
 * with a radio-button group in the component's extendable menu. Its state lives in the private
 * bool flags: Setup builds the buttons from the flags, OnComponentLoaded copies the button states
 * back into the flags, and the group's change handler rewrites the flags and expires the solution.
 * SolveInstance first resyncs the flags, then reads model, sources, segment length, smoothing and
 * layer, calls Component_IsoLines.solve, and spreads the nested result into data trees keyed by
 * iteration path.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;


using Rhino.Geometry;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;

using UI=Quadaria.Utilities.UIWidgets;
using Quadaria.Utilities;
using Quadaria.Models;
using Quadaria.Results;
using feb;

namespace Quadaria.Results.GUI
{
	public class Component_IsoLines_GUI_0_OBSOLETE : UI.GH_ExtendableComponent
	{	
		/// <summary>
		/// These defaults have no initializer, so they start at 0, 0.0 and false; they seed both
		/// the optional input defaults and the fallback values in SolveInstance.
		/// </summary>
		private static int default_layer_pos;
        private static double default_seg_len;
		private static bool default_smooth;
		
		public Component_IsoLines_GUI_0_OBSOLETE()
			: base("Iso-lines on shells (quadaria)", "IsoLines",
					"Returns iso-lines of scalar values (e.g. principal stress, displacement, utilization) on the shells of the model. " +
					"The considered loadcase is that set at the nearest upstream ModelView-component.",
					"Quadaria", "Results")
		{
		}
		
		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{		
            // The length conversion is used here only for the unit label appended to the
            // segment-length parameter name.
            UnitsConversionFactory cf = UnitsConversionFactories.Conv();
            UnitConversion ucLen = cf.m();

			pManager.AddParameter(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements", GH_ParamAccess.item);			
			pManager.AddNumberParameter("Layer", "Layer", 
                "Layer for which stresses/strains shall be calculated. "
		      + "-1 designates the lower, +1 the upper side of the shell.", 
                GH_ParamAccess.item, Component_IsoLines_GUI_0_OBSOLETE.default_layer_pos);
			// Index 1 is the Layer parameter just added; being optional lets GetData leave
			// layer_pos at its default.
			Params.Input[1].Optional = true;
			pManager.AddGenericParameter("List of sources of force flow lines (Lines|Points)", "Sources",
                "List of lines that intersect the shell or points close to it that define the source of a force flow line.",
                GH_ParamAccess.list);
			// The value typed in is in the displayed length unit; SolveInstance converts it to the
			// base unit before use.
			pManager.AddNumberParameter("Segment Length "+ucLen.unitB, "Seg-L", "Approximate length of the segments of the iso-lines "+ucLen.unitB+".",
                GH_ParamAccess.item, default_seg_len);
			pManager.AddBooleanParameter("Smoothing", "Smooth", "If 'true' force flow lines output are splines otherwise lists of straight lines.",
				GH_ParamAccess.item, default_smooth);
		}
		
		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_Model(), "Analyzed model", "Model", "Model with calculated displacements");
			pManager.Register_CurveParam("L", "Lines", "Iso-lines: There are two halves per line which meet at the intersection point.");
            pManager.Register_DoubleParam("V", "Value", "Value of the selected property at the corresponding iso-line. There are two values per iso-line in order to match the structure of the iso-line output.");
		}
		
		#region UI
		/// <summary>
		/// The buttons exist only after Setup has run; OnComponentLoaded reads their Active state
		/// and so relies on that order.
		/// </summary>
		private UI.MenuRadioButton _sig1Check, _sig2Check, _utilCheck, _dispCheck, _thickCheck, _m1Check, _m2Check; 
        private bool _sig1, _sig2, _util, _thick, _m1, _m2;
        /// <summary>
        /// Displacement starts as the selected property, since all other flags start false.
        /// </summary>
        private bool _disp=true;

		protected override void OnComponentLoaded()
		{
			base.OnComponentLoaded ();
			this._sig1 = _sig1Check.Active;
            this._sig2 = _sig2Check.Active;
            this._util = _utilCheck.Active;
            this._disp = _dispCheck.Active;
            this._thick = _thickCheck.Active;
            this._m1 = _m1Check.Active;
            this._m2 = _m2Check.Active;
		}

		/// <summary>
		/// User interface of the iso-lines component.
		/// </summary>
		/// <param name="attr">Attributs of this component.</param>
		protected override void Setup (UI.GH_ExtendableComponentAttributes attr)
		{	
            UnitsConversionFactory cf = UnitsConversionFactories.Conv();
            UnitConversion ucLen = cf.m();
            UnitConversion ucStr = cf.kN_cm2();
            UnitConversion ucMom = cf.kN();

			attr.MinWidth = 112;

			// Pixel layout: y_cbs and dy_cbs are the row spacing, dx1 offsets a button from its
			// label, dx2 offsets the second column.
			int y_gap_cbs = 13;
			int y_cbs = 15;
			int dy_cbs = 15;
			int dy_text = 5;
			int y_end = 3;
			int dx1 = 33; 
			int dx2 = 55;

// property menu.
			UI.GH_MenuPanel pm = new UI.GH_MenuPanel(); 
			pm.Pivot = new PointF(3, y_gap_cbs + dy_text);
			// Five rows (Sig1/Sig2, m1/m2, Util, Disp, Thick): 5 * 15 + 5 + 3 = 83 pixels.
			pm.Height = 5 * dy_cbs + dy_text + y_end;
			pm.AdjustWidth = true;
			pm.Name = "property selection";
			pm.Header = "Widgets to select property for iso-plots";

			UI.GH_ExtendableMenu mprop = new UI.GH_ExtendableMenu();
			mprop.Name = "property";
			mprop.Header  = "Widgets to select property for iso-plots";
			// The menu is a little taller than its panel: 83 + 2 * 5 - 2 = 91 pixels.
			mprop.Height = pm.Height + 2 * dy_text - 2;

			UI.MenuStaticText sig1 = new UI.MenuStaticText();
	        sig1.Pivot = new PointF(2, dy_text);
	        sig1.Text="Sig1";

	        _sig1Check = new UI.MenuRadioButton(10, 10);
			// Each button sits dx1 = 33 pixels right of its label and one pixel lower.
			_sig1Check.Pivot = new PointF(sig1.Pivot.X + dx1, sig1.Pivot.Y + 1);
			_sig1Check.Name = "first principal stress";
	        _sig1Check.Header = "display first principal stress as iso-line "+ucStr.unitB+".";
	        _sig1Check.Active = _sig1;

	        UI.MenuStaticText sig2 = new UI.MenuStaticText();
	        // The second column starts dx2 = 55 pixels right of the first label, on the same row.
	        sig2.Pivot = new PointF(sig1.Pivot.X + dx2, sig1.Pivot.Y);
	        sig2.Text="Sig2";

	        _sig2Check = new UI.MenuRadioButton(10, 10);
			_sig2Check.Pivot = new PointF(sig2.Pivot.X + dx1, sig2.Pivot.Y + 1);
			_sig2Check.Name = "second principal stress";
	        _sig2Check.Header = "display second principal stress as iso-line "+ucStr.unitB+".";
	        _sig2Check.Active = _sig2;

	        UI.MenuStaticText m1 = new UI.MenuStaticText();
	        m1.Pivot = new PointF(2, sig1.Pivot.Y + y_cbs);
	        m1.Text="m1";

	        _m1Check = new UI.MenuRadioButton(10, 10);
			_m1Check.Pivot = new PointF(m1.Pivot.X + dx1, m1.Pivot.Y + 1);
			_m1Check.Name = "first principal stress";
	        _m1Check.Header = "display first principal moment as iso-line "+ucMom.unitB+".";
	        _m1Check.Active = _m1;

	        UI.MenuStaticText m2 = new UI.MenuStaticText();
	        m2.Pivot = new PointF(m1.Pivot.X + dx2, m1.Pivot.Y);
	        m2.Text="m2";

	        _m2Check = new UI.MenuRadioButton(10, 10);
			_m2Check.Pivot = new PointF(m2.Pivot.X + dx1, m2.Pivot.Y + 1);
			_m2Check.Name = "second principal stress";
	        _m2Check.Header = "display second principal moment as iso-line "+ucMom.unitB+".";
	        _m2Check.Active = _m2;

	        UI.MenuStaticText util = new UI.MenuStaticText();
	        util.Pivot = new PointF(2, m1.Pivot.Y + dy_cbs);
	        util.Text="Util";

	        _utilCheck = new UI.MenuRadioButton(10, 10);
			_utilCheck.Pivot = new PointF(util.Pivot.X + dx1, util.Pivot.Y + 1);
			_utilCheck.Name = "utilization";
	        _utilCheck.Header = "display of utilization as iso-line.";
	        _utilCheck.Active = _util;

	        UI.MenuStaticText disp = new UI.MenuStaticText();
	        disp.Pivot = new PointF(2, util.Pivot.Y + dy_cbs);
	        disp.Text="Disp";

	        _dispCheck = new UI.MenuRadioButton(10, 10);
			_dispCheck.Pivot = new PointF(disp.Pivot.X + dx1, disp.Pivot.Y + 1);
			_dispCheck.Name = "resultant displacements";
	        _dispCheck.Header = "display first resultant displacements as iso-line "+ucLen.unitB+".";
	        _dispCheck.Active = _disp;

	        UI.MenuStaticText thick = new UI.MenuStaticText();
	        thick.Pivot = new PointF(2, disp.Pivot.Y + dy_cbs);
	        thick.Text="Thick";

	        _thickCheck = new UI.MenuRadioButton(10, 10);
			_thickCheck.Pivot = new PointF(thick.Pivot.X + dx1, thick.Pivot.Y + 1);
			_thickCheck.Name = "thickness";
	        _thickCheck.Header = "display of shell thicknesses as iso-line.";
	        _thickCheck.Active = _thick;

	        // With MaxActive and MinActive both 1, the group is set up to keep exactly one
	        // property selected.
	        UI.MenuRadioButtonGroup propertyPlotGrp = new UI.MenuRadioButtonGroup();
			propertyPlotGrp._valueChanged += _propertyPlotGrp__valueChanged;
			propertyPlotGrp.MaxActive = 1;
			propertyPlotGrp.MinActive = 1;
			// The order of AddButton calls fixes the pattern indices read in
			// _propertyPlotGrp__valueChanged (sig1 0, sig2 1, util 2, disp 3, thick 4, m1 5, m2
			// 6); reordering here requires the same change there.
			propertyPlotGrp.AddButton(_sig1Check);
			propertyPlotGrp.AddButton(_sig2Check);
			propertyPlotGrp.AddButton(_utilCheck);
			propertyPlotGrp.AddButton(_dispCheck);
			propertyPlotGrp.AddButton(_thickCheck);
			propertyPlotGrp.AddButton(_m1Check);
			propertyPlotGrp.AddButton(_m2Check);

			pm.AddControl(propertyPlotGrp);
			pm.AddControl(sig1);
			pm.AddControl(sig2);
			pm.AddControl(util);
			pm.AddControl(disp);
			pm.AddControl(thick);
			pm.AddControl(m1);
			pm.AddControl(m2);

			mprop.AddControl(pm);
			attr.AddMenu(mprop);
		}
		
		/// <summary>
		/// This callback acts as a reaction upon changes performed via the user interface.
		/// </summary>
		/// <remarks>
		/// Whenever the property selection sends a signal of being &quot;Changed&quot;,
		/// this callback takes over the selected property and expires the solution
		/// so that the new solution is calculated.
		/// </remarks>
		/// <param name="sender">The control of the component which sent the "Changed" signal.</param>
		/// <param name="e">The event data.</param>
		private void _propertyPlotGrp__valueChanged(object sender, EventArgs e)
		{
			UI.MenuRadioButtonGroup mgb = (UI.MenuRadioButtonGroup)sender;
			// The pattern has one entry per button in the order they were added to the group.
			List<bool> pattern = mgb.GetPattern();
            _sig1 = pattern[0];
			_sig2 = pattern[1];
            _util = pattern[2];
            _disp = pattern[3];
            _thick = pattern[4];
            _m1 = pattern[5];
            _m2 = pattern[6];
			
            // Expiring with recompute set to true makes Grasshopper run SolveInstance again with
            // the new flags.
            this.ExpireSolution(true);
		}
		#endregion
		
		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
		/// <param name="DA">The DA object is used to retrieve from inputs and store in outputs.</param>
		protected override void SolveInstance (IGH_DataAccess DA)
		{
            UnitsConversionFactory cf = UnitsConversionFactories.Conv();
            UnitConversion ucLen = cf.m();
            UnitConversion ucThick = cf.cm();
            UnitConversion ucStress = cf.kN_cm2();
            UnitConversion ucMom = cf.kN();
            UnitConversion ucLoad = cf.unit();

//1 READ INPUTS, RUN OPTIONAL CHECKS
			OnComponentLoaded ();

			// model (the base mesh) ...
			GH_Model ghmod = null;
			DA.GetData (0, ref ghmod);
			// Without a model there is nothing to intersect, so no outputs are set.
			if (ghmod == null)
				return;
			
			// start pos ns for iso-lines ...
			List<IGH_Goo> ghgoob = new List<IGH_Goo>();
			// The source list is required; if it cannot be read the component produces nothing.
			if(!DA.GetDataList(2, ghgoob))
				return;
			List<Line> ns = new List<Line>();

			// Each source is tried first as a line, then as a point; a point is turned into a line
			// through the model and dropped silently if that fails, while any other type aborts
			// the whole solve with an error.
			foreach (IGH_Goo goo in ghgoob) {
				Point3d p = new Point3d();
				Line l = new Line();
				if(Quadaria.Utilities.Utils.convert(goo, ref l)) {
					ns.Add(l);
				} else if (Quadaria.Utilities.Utils.convert(goo, ref p)) {
					if(ghmod.Value.intersectionLine(p, out l))
						ns.Add(l);
				} else {
                    this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, 
                        "Value " + DA.Iteration + ": Input plug Source: could not convert value to point or line.");
                    return;
				}
			}
			
			// segment length to subdivide iso-lines ...
			double seglen = default_seg_len;
			DA.GetData(3, ref seglen);
            // Brings the segment length from the displayed unit into the model's base unit.
            seglen = ucLen.toBase(seglen);
			// smooth iso-lines ...
			GH_Boolean ghb = new GH_Boolean(default_smooth);
			// The wrapper is pre-filled with the default so an empty input keeps that value.
			DA.GetData<GH_Boolean>(4, ref ghb);
			bool smoothToggle = ghb.Value;
			double layer_pos = Component_IsoLines_GUI_0_OBSOLETE.default_layer_pos;
			DA.GetData(1, ref layer_pos);

            // The else-if chain adds the first true flag only, so the list holds one tag when a
            // button is active; index kind = 0 below reads that entry.
            List<feb.SurfaceResultTag> propsToBeDisplayed = new List<feb.SurfaceResultTag>();
			if(_sig1)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.sig1);
			else if (_sig2)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.sig2);
			else if (_util)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.util);
			else if (_disp)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.disp);
            else if (_thick)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.thickness);
            else if (_m1)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.m1);
            else if (_m2)
                propsToBeDisplayed.Add(feb.SurfaceResultTag.m2);

            // Nesting is property, then the a and b branch levels, then the curves of one branch;
            // values use the same first three levels.
            List<List<List<List<Curve>>>> iso_lines;
            List<List<List<double>>> iso_line_values;

//2 RUN FUNCTION
            try
            {
                // Any exception from the solver is reported as an error for this iteration instead
                // of failing the component.
                Component_IsoLines.solve(ghmod.Value, layer_pos, propsToBeDisplayed, ns,
                    seglen, smoothToggle, ghmod.Value.superimpFacsStates, out iso_lines, out iso_line_values);
            }
            catch (Exception ex)
            {
                string msg = "Model of iteration #" + DA.Iteration + ": " + ex.Message;
                this.AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
                return; 
            }

//3 PREPARE OUTPUT
			DataTree<GH_Curve> curves = new DataTree<GH_Curve>();
			DataTree<double> properties = new DataTree<double> ();
			// The branch path of input 0 for the current iteration is the root that a and b are
			// appended to.
			GH_Path paths = DA.ParameterTargetPath(0);
			int kind = 0;
            // Utilization keeps the default load unit because the switch below has no case for it.
            UnitConversion ucOut = ucLoad;
            switch (propsToBeDisplayed[kind])
            {
                case feb.SurfaceResultTag.sig1:
                case feb.SurfaceResultTag.sig2:
                    ucOut = ucStress;
                    break;
                case feb.SurfaceResultTag.disp:
                    ucOut = ucLen;
                    break;
                case feb.SurfaceResultTag.thickness:
                    ucOut = ucThick;
                    break;
                case feb.SurfaceResultTag.m1:
                case feb.SurfaceResultTag.m2:
                    ucOut = ucMom;
                    break;
            }

            // Each (a, b) pair becomes branch {root;a;b}; its curves and its values are written to
            // the same path so they line up in both output trees.
            for (int a = 0; a < iso_lines[kind].Count; a++)
            {
                GH_Path path_a = paths.AppendElement(a);
                for (int b = 0; b < iso_lines[kind][a].Count; b++)
                {
                    GH_Path path_b = path_a.AppendElement(b);
                    for (int c = 0; c < iso_lines[kind][a][b].Count; c++)
                        curves.Add(new GH_Curve(iso_lines[kind][a][b][c]), path_b);
                    // Values are converted from base units to the unit matching the selected
                    // property.
                    properties.Add(ucOut.toUnit(iso_line_values[kind][a][b]), path_b);
                }
            }
            // The input model is passed through wrapped in a new goo object.
            DA.SetData(0, new GH_Model(ghmod.Value));

			DA.SetDataTree(1, curves);
			DA.SetDataTree(2, properties);
		}

        public override Guid ComponentGuid
        {
            // The GUID identifies this component type in saved definitions; changing it stops
            // existing files from finding it.
            get { return new Guid("{4AB20060-EF0E-41CA-8E7B-83C37544DBCB}"); }
        }

		public override GH_Exposure Exposure
		{
			// Hidden exposure keeps the component out of the toolbar while still letting saved
			// definitions load it.
			get { return GH_Exposure.hidden; }
		}

        protected override Bitmap Icon
        {
            get { return Properties.Resources.QuadariaIcon_ShellIsoLines; }
        }
	}
}
