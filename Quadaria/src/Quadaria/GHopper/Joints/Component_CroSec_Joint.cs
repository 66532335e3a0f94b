/*
 * Grasshopper component that builds one Joint for a set of beams: the beams come from input 0,
 * spring stiffnesses from inputs 1–4, and the released degrees of freedom from two menu
 * radio-button groups plus integer lists on inputs 5 and 6. Setup builds the groups.
 * OnComponentLoaded and the ValueChanged handlers copy each group's pattern into _joints, which
 * SolveInstance reads. SolveInstance fills a 12-slot stiffness array, six slots per end. It then
 * nulls every slot whose DOF is not released, warns about non-zero values dropped that way, and
 * outputs the Joint.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Joints;
using Quadaria.Nodes;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Quadaria.GHopper.Joints
{
	public class Component_CroSec_Joint : GH_ExtendableComponent
	{
		/// <summary>
		/// Index 0 holds the starting node and index 1 the end node; each list has one flag per DOF
		/// in the order Tx, Ty, Tz, Rx, Ry, Rz.
		/// </summary>
		private List<bool>[] _joints;

		private MenuRadioButtonGroup[] _groups;

		private static string DefaultID = string.Empty;

		private static Vector3d default_cvec = new Vector3d(0.0, 0.0, 0.0);

		public override Guid ComponentGuid => new Guid("E9EC8A92-6435-4194-97AB-FB7055DCF6D9");

		public override GH_Exposure Exposure => GH_Exposure.primary;

		protected override Bitmap Icon => Resources.BeamJoint;

		public Component_CroSec_Joint()
			: base(Resources._Beam_minus_Joints_Quadaria3D_, Resources._Beam_minus_Joints, Resources._AddHingesAtTheEnd_minus_PointsOfBeams, CategoryName.name(), SubCategoryName.joint())
		{
			_joints = new List<bool>[2];
			_groups = new MenuRadioButtonGroup[2];
			base.Hidden = true;
		}

		protected override void RegisterInputParams(GH_InputParamManager pManager)
		{
			UnitsConversionFactory uConv = UnitsConversionFactory.Conv();
			UnitConversion kN_m = uConv.kN_m();
			UnitConversion kNm_rad = uConv.kNm_rad();
			pManager.AddGenericParameter(Resources._Beam_or_Identifier, Resources._Beam_or_Id, Resources._ListOfIdentifiersOfBeamsToAttachJointTo, GH_ParamAccess.list);
			base.Params.Input[0].Optional = true;
			pManager.AddVectorParameter(string.Format(Resources._Ct0AtStarting_minus_Node, kN_m.unitB), Resources._Ct_minus_Start, string.Format(Resources._TranslationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHin, kN_m.unitB), GH_ParamAccess.item, default_cvec);
			base.Params.Input[1].Optional = true;
			pManager.AddVectorParameter(string.Format(Resources._Cr0AtStarting_minus_Node, kNm_rad.unitB), Resources._Cr_minus_Start, string.Format(Resources._RotationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge, kNm_rad.unitB), GH_ParamAccess.item, default_cvec);
			base.Params.Input[2].Optional = true;
			pManager.AddVectorParameter(string.Format(Resources._Ct0AtEnd_minus_Node, kN_m.unitB), Resources._Ct_minus_End, string.Format(Resources._TranslationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge, kN_m.unitB), GH_ParamAccess.item, default_cvec);
			base.Params.Input[3].Optional = true;
			pManager.AddVectorParameter(string.Format(Resources._Cr0AtEnd_minus_Node, kNm_rad.unitB), Resources._Cr_minus_End, string.Format(Resources._RotationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge, kNm_rad.unitB), GH_ParamAccess.item, default_cvec);
			base.Params.Input[4].Optional = true;
			pManager.AddIntegerParameter(Resources._Dofs_minus_Start, Resources._Dofs_minus_Start, Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe, GH_ParamAccess.list);
			base.Params.Input[5].Optional = true;
			pManager.AddIntegerParameter(Resources._Dofs_minus_End, Resources._Dofs_minus_End, Resources._ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe, GH_ParamAccess.list);
			base.Params.Input[6].Optional = true;
		}

		protected override void RegisterOutputParams(GH_OutputParamManager pManager)
		{
			pManager.RegisterParam(new Param_Joint(), Resources._Joint, Resources._Joint, Resources._DefinitionOfAJoint);
		}

		protected override void OnComponentLoaded()
		{
			// Reads the groups created in Setup, so Setup must have run before this or _groups
			// entries are null.
			_joints[0] = _groups[0].GetPattern();
			_joints[1] = _groups[1].GetPattern();
		}

		protected override void Setup(GH_ExtendableComponentAttributes attr)
		{
			MenuRadioButtonGroup startGroup = new MenuRadioButtonGroup(8, "radiogrp_group1");
			startGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal;
			// Allows any combination of released DOFs, from none to all six.
			startGroup.MaxActive = 6;
			startGroup.MinActive = 0;
			startGroup.ValueChanged += startGroup_ValueChanged;
			_groups[0] = startGroup;
			MenuRadioButtonGroup endGroup = new MenuRadioButtonGroup(16, "radiogrp_group2");
			endGroup.Direction = MenuRadioButtonGroup.LayoutDirection.Horizontal;
			endGroup.MaxActive = 6;
			endGroup.MinActive = 0;
			endGroup.ValueChanged += endGroup_ValueChanged;
			_groups[1] = endGroup;
			// Both nodes start with no DOF released until a group reports its pattern.
			_joints[0] = new List<bool>();
			for (int i = 0; i < 6; i++)
			{
				_joints[0].Add(item: false);
			}
			_joints[1] = new List<bool>();
			for (int j = 0; j < 6; j++)
			{
				_joints[1].Add(item: false);
			}
			MenuPanel panel = new MenuPanel(0, "panel_joints");
			panel.Name = "JointSettings";
			panel.Header = "Setup for joints";
			GH_ExtendableMenu menu = new GH_ExtendableMenu(8, "menu_joints");
			menu.Name = "Joint definitions";
			menu.Expand();
			string[] dofNames = new string[6] { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
			string[] nodeNames = new string[2] { "Starting node", "End node" };
			for (int k = 0; k < 2; k++)
			{
				MenuStaticText label = new MenuStaticText
				{
					Text = nodeNames[k]
				};
				panel.AddControl(label);
				for (int l = 0; l < 6; l++)
				{
					// The button index l equals the DOF index 0–5, so GetPattern lines up with the
					// dofNames order.
					MenuRadioButton button = new MenuRadioButton(l, "radio_" + l.ToString() + "_loc", dofNames[l], MenuRadioButton.Alignment.Vertical);
					_groups[k].AddButton(button);
				}
				panel.AddControl(_groups[k]);
			}
			menu.AddControl(panel);
			attr.AddMenu(menu);
		}

		protected override void BeforeSolveInstance()
		{
			List<string> dof_names = new List<string> { "Tx", "Ty", "Tz", "Rx", "Ry", "Rz" };
			// Fills value lists wired into inputs 5 and 6 with the DOF names.
			ValueListUtils.updateValueLists(this, 5, dof_names);
			ValueListUtils.updateValueLists(this, 6, dof_names);
		}

		protected override void AppendAdditionalComponentMenuItems(ToolStripDropDown menu)
		{
			base.AppendAdditionalComponentMenuItems(menu);
			GH_DocumentObject.Menu_AppendItem(menu, "Expand ValueLists", ExpandValueLists);
		}

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			string warnings = string.Empty;
			List<IGH_Goo> inputs = new List<IGH_Goo>();
			var ids = ComponentUtilities.GetElementIds(DA.GetDataList(0, inputs), DefaultID, inputs);
			List<string> elemIds = ids.Item1;
			List<Guid> elemGuids = ids.Item2;
			// Layout: 0–2 translational start, 3–5 rotational start, 6–8 translational end, 9–11
			// rotational end; ind advances by three per input.
			double?[] stiffness = new double?[12];
			GH_Vector vec = null;
			int ind = 0;
			UnitsConversionFactory unitsConversionFactory = UnitsConversionFactory.Conv();
			UnitConversion kN_m = unitsConversionFactory.kN_m();
			UnitConversion kNm_rad = unitsConversionFactory.kNm_rad();
			for (int i = 1; i < 5; i++)
			{
				if (!DA.GetData(i, ref vec))
				{
					// A missing vector still takes three slots, as nulls, so later inputs keep
					// their positions.
					for (int j = 0; j < 3; j++)
					{
						stiffness[ind++] = null;
					}
					continue;
				}
				// Inputs 1 and 3 are translational and use kN_m; inputs 2 and 4 are rotational and
				// use kNm_rad, each converted to base units.
				Quadaria.Geometry.Vector3 vector = ((i == 1 || i == 3) ? kN_m.toBase(vec.Value.Convert()) : kNm_rad.toBase(vec.Value.Convert()));
				for (int k = 0; k < 3; k++)
				{
					stiffness[ind++] = vector[k];
				}
			}
			// Twelve flags indexed the same way as stiffness: 0–5 for the start node, 6–11 for the
			// end node.
			List<bool> released = new List<bool>();
			for (int l = 0; l < 2; l++)
			{
				for (int m = 0; m < 6; m++)
				{
					released.Add(_joints[l][m]);
				}
			}
			List<int> dofs = new List<int>();
			if (DA.GetDataList(5, dofs))
			{
				foreach (int dof in dofs)
				{
					if (dof < 0 || dof > 5)
					{
						// An out-of-range index stops the solve with no output.
						AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Input-plug Dofs-start: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {dof}.");
						return;
					}
					// Adds to the menu pattern; a menu-released DOF stays released whatever the
					// list holds.
					released[dof] = true;
				}
			}
			dofs.Clear();
			if (DA.GetDataList(6, dofs))
			{
				foreach (int dof in dofs)
				{
					if (dof < 0 || dof > 5)
					{
						AddRuntimeMessage(GH_RuntimeMessageLevel.Error, $"Input-plug Dofs-end: degree of freedom index is out of range. Should be >=0 and <=5. Found index to be {dof}");
						return;
					}
					// End DOFs are offset by six; for example dof 4 (Ry) sets index 10.
					released[dof + 6] = true;
				}
			}
			for (int n = 0; n < 12; n++)
			{
				if (!released[n])
				{
					double? value = stiffness[n];
					double zero = 0.0;
					// Warns only when a value is present and non-zero. For example, Ct-Start (0,
					// 5, 0) with Ty not released warns for slot 1, while zeros and nulls pass
					// silently.
					if (!(value.GetValueOrDefault() == zero && value.HasValue) && stiffness[n].HasValue)
					{
						warnings = warnings + "Stiffness without joint degree of freedom at DOF " + Node.dofIndToString(n) + ".\n";
					}
					// Every slot of a non-released DOF ends up null, so the Joint carries
					// stiffness only for released DOFs.
					stiffness[n] = null;
				}
			}
			Joint joint = new Joint(stiffness, elemIds, elemGuids);
			if (warnings != string.Empty)
			{
				AddRuntimeMessage(GH_RuntimeMessageLevel.Warning, warnings);
			}
			DA.SetData(0, new GH_Joint(joint));
		}

		private void startGroup_ValueChanged(object sender, EventArgs e)
		{
			MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
			_joints[0] = group.GetPattern();
			// Re-runs the solution so the new release pattern reaches the output.
			ExpireSolution(true);
		}

		private void endGroup_ValueChanged(object sender, EventArgs e)
		{
			MenuRadioButtonGroup group = (MenuRadioButtonGroup)sender;
			_joints[1] = group.GetPattern();
			ExpireSolution(true);
		}

		private void ExpandValueLists(object sender, EventArgs e)
		{
			// Switches value lists on inputs 5 and 6 to dropdown mode, then re-solves.
			ValueListUtils.ExpandValueList(this, 5, GH_ValueListMode.DropDown);
			ValueListUtils.ExpandValueList(this, 6, GH_ValueListMode.DropDown);
			ExpireSolution(true);
		}
	}
}
