/*
 * Builds one support per solve from a single node index or coordinate, an optional orientation
 * plane, a load-case name and prescribed translation and rotation vectors. Because the inputs use
 * item access, Grasshopper calls SolveInstance once for each matched set of input items. The six
 * toggles built in Setup are copied into degOfFreedom on load and on every toggle change, and each
 * solve passes that list to the Support it creates. Inputs that aren't supplied keep the defaults
 * set just before each GetData call: the global plane, load case "0" and zero vectors.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Supports;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Supports.Deprecated
{
	public class Component_PrescribedDisp_1_OBSOLETE : GH_ExtendableComponent
	{
		/// <summary>
		/// Nothing in this class assigns this field, so it stays 0, and both the load-case input
		/// default and the fallback become the text "0".
		/// </summary>
		static int default_loadcase;
		List<bool> degOfFreedom;
		MenuRadioButtonGroup _group;

		public Component_PrescribedDisp_1_OBSOLETE()
				: base("Prescribed Displacement (Quadaria3D)", "PreDisp",
							"Prescribes displacements at nodes of given node-indexes or node-coordinates." +
							" Select translations/rotations which should be prescribed. For load-cases with no" +
							" displacements prescribed this will create a support.",
							CategoryName.name(),
							SubCategoryName.load())
		{
			Hidden = true;
		}


		public override Guid ComponentGuid
		{ get { return new Guid("{64F41F74-8CB0-47B8-990E-D01124460F54}"); } }
		public override GH_Exposure Exposure
		{ get { return GH_Exposure.hidden; } }


		/// <summary>
		/// Gets icon with 24x24 pixels for component.
		/// </summary>
		protected override System.Drawing.Bitmap Icon
		{ get { return Properties.Resources.PrescribedDisplacement; } }


		/// <summary>
		/// Registers all the input parameters for this component.
		/// </summary>
		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			// Supplies the unit label for the translation input's name and description; the same
			// conversion later turns the entered translation into base units.
			var u = UnitsConversionFactory.Conv().m();

			pManager.AddGenericParameter("Position|Node-index", "Pos|Ind",
				"Indexes or coordinates of nodes", GH_ParamAccess.item);

			pManager.AddPlaneParameter("Plane", "Plane",
				"Plane for orienting the support. By default supports are defined using the global coordinate system", GH_ParamAccess.item);
			Params.Input[1].Optional = true;

			// The load case is free text here and is passed on unchanged as the support's
			// load-case name.
			pManager.AddTextParameter("Load-case", "LCase",
				"Name of load-case on which the displacement boundary condition applies. " +
				"'-1' means for all load cases ",
				GH_ParamAccess.item, default_loadcase.ToString());
			Params.Input[2].Optional = true;

			pManager.AddVectorParameter("Translation " + u.unitB, "Trans",
				"Prescribes translation of point " + u.unitB, GH_ParamAccess.item);
			Params.Input[3].Optional = true;

			pManager.AddVectorParameter("Rotation [deg]", "Rot",
				"Prescribed rotation about specified axis [deg]", GH_ParamAccess.item);
			Params.Input[4].Optional = true;
		}


		/// <summary>
		/// Registers all the output parameters for this component.
		/// </summary>
		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(
				new Param_Support(),
				"Support", "Supp", "Output support(s)");
		}

		protected override void OnComponentLoaded()
		{
			// Relies on Setup having created _group, and replaces the six false values from Setup
			// with the group's current button states.
			degOfFreedom = _group.GetPattern();
		}

		protected override void Setup(GH_ExtendableComponentAttributes attr)
		{
			degOfFreedom = new List<bool>();
			for (int i = 0; i < 6; i++)
			{
				degOfFreedom.Add(false);
			}

			GH_ExtendableMenu menu = new GH_ExtendableMenu(0, "menu_conditions")
			{
				Name = "Conditions",
			};
			menu.Expand();

			var panel = new MenuPanel(0, "panel_conditions")
			{
				Name = "SupportSettings",
				Header = "Setup for support"
			};

			_group = new MenuRadioButtonGroup(7, "radiogrp_conditions")
			{
				Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal
			};
			_group.ValueChanged += _group__valueChanged;
			_group.MaxActive = 6;
			_group.MinActive = 0;

			// Button ids run from 0 to 5 in the order Tx, Ty, Tz, Rx, Ry, Rz.
			MenuRadioButton btntx = new MenuRadioButton(
				0, "radio_tx", "Tx",
				MenuRadioButton.Alignment.Vertical)
			{
				Name = "Tx",
			};

			MenuRadioButton btnty = new MenuRadioButton(
				1, "radio_ty", "Ty",
				MenuRadioButton.Alignment.Vertical)
			{
				Name = "Ty",
			};

			MenuRadioButton btntz = new MenuRadioButton(
				2, "radio_tz", "Tz",
				MenuRadioButton.Alignment.Vertical)
			{
				Name = "Tz",
			};
			MenuRadioButton btnrx = new MenuRadioButton(
				3, "radio_rx", "Rx",
				MenuRadioButton.Alignment.Vertical)
			{
				Name = "Rx",
			};

			MenuRadioButton btnry = new MenuRadioButton(
				4, "radio_ry", "Ry",
				MenuRadioButton.Alignment.Vertical)
			{
				Name = "Ry",
			};

			MenuRadioButton btnrz = new MenuRadioButton(
				5, "radio_rz", "Rz",
				MenuRadioButton.Alignment.Vertical)
			{
				Name = "Rz",
			};

			_group.AddButton(btntx);
			_group.AddButton(btnty);
			_group.AddButton(btntz);
			_group.AddButton(btnrx);
			_group.AddButton(btnry);
			_group.AddButton(btnrz);

			panel.AddControl(_group);
			menu.AddControl(panel);
			attr.AddMenu(menu);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// node index or coordinate

			IGH_Goo inputIOP = null;
			if (!DA.GetData(0, ref inputIOP))
				return;

			// A null item is skipped silently, so this iteration produces neither an error nor a
			// support.
			if (inputIOP == null)
				return;

			//plane

			GH_Plane pl = new GH_Plane(
					ToRhino.Convert(Plane3.Default));
			// The result is ignored on purpose: when no plane is supplied, pl keeps the global
			// default set above.
			DA.GetData(1, ref pl);


			// load case

			GH_String input_lcase = new GH_String(default_loadcase.ToString());
			DA.GetData(2, ref input_lcase);

			// translation

			GH_Vector input_translation = new GH_Vector();
			DA.GetData(3, ref input_translation);

			// rotation

			GH_Vector input_rotation = new GH_Vector();
			DA.GetData(4, ref input_rotation);


			//Now that we've got our data we can use it to create a support. First we need to convert
			//the data into local variables. Then we need to validate the data and check if it
			//warrants construction of the output. In that case we simply create a support and output
			//it. Otherwise we output an error message.

			Vector3 v3Trans = UnitsConversionFactory.Conv().m().toBase(
				ToSynoRo.Convert(input_translation.Value));

			// The rotation gets no unit conversion and is only turned from degrees to radians; for
			// example, 45 degrees about Z becomes about 0.785.
			Vector3 v3Rot = Utils.ToRad(1.0) * ToSynoRo.Convert(input_rotation.Value);

			int index = 0;
			Point3 point = new Point3();
			Support support;

			// Integer conversion is tried first, so an item that converts to an index is never
			// used as a point.
			if (GHUtils.convert(inputIOP, ref index))
			{

				support = new Support(
					index,
					degOfFreedom,
					ToSynoRo.Convert(pl.Value),
					v3Trans,
					v3Rot,
					input_lcase.Value);
			}
			else if (GHUtils.convert(inputIOP, ref point))
			{
				support = new Support(
					point,
					degOfFreedom,
					ToSynoRo.Convert(pl.Value),
					v3Trans,
					v3Rot,
					input_lcase.Value);
			}
			else
			{
				// DA.Iteration identifies the failing item in the message; only this iteration
				// yields no support, and the other items are still solved.
				AddRuntimeMessage(
					GH_RuntimeMessageLevel.Error,
					"Support " + DA.Iteration.ToString() + ": Input plug Index: could not convert values to integers or vectors.");
				return;
			}
			DA.SetData(0, new GH_Support(support));
		}

		/// <summary>
		/// Copies the new button pattern and expires the solution, so every item is solved again
		/// with the changed flags.
		/// </summary>
		private void _group__valueChanged(object sender, EventArgs e)
		{
			MenuRadioButtonGroup grp = (MenuRadioButtonGroup)sender;
			degOfFreedom = grp.GetPattern();
			ExpireSolution(true);
		}
	}
}
