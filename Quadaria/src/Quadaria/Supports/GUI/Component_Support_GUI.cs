/*
 * Builds a single support at a node given either by index or by coordinates, with the restrained
 * degrees of freedom chosen through six toggle buttons on the component face. Setup creates the
 * buttons and an all-false degOfFreedom list. OnComponentLoaded and the button-change handler then
 * copy the button group's pattern into degOfFreedom. SolveInstance passes that list and an
 * optional orientation plane to Component_Support.solve. A button change triggers a recompute, so
 * the output always reflects the current toggle state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Rhino.Geometry;
using Grasshopper.Kernel.Types;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Utilities.UIWidgets;

namespace Quadaria.Supports.GUI
{
	/// <summary>
	/// This class is the GUI for the Support. 
	/// It represents the interface of this component in grasshopper
	/// </summary>
	public class Component_Support_GUI : GH_ExtendableComponent
	{
		/// <summary>
		/// Initializes a new instance of the Component_Support_GUI class.
		/// </summary>
		public Component_Support_GUI()
			: base("Support (quadaria)", "Supp",
              "Creates supports at nodes of given node-indexes or node-coordinates. "+
              "Lets you select translations/rotations which should be zero.",
			       "Quadaria", "Model")
		  { Hidden = true; }

        protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
            // A generic parameter is used because the input may be either an integer node index or
            // a point, and SolveInstance decides which.
            pManager.AddGenericParameter("Pos|Ind", "Pos|Ind","Input indexes or coordinates", GH_ParamAccess.item);
            pManager.AddPlaneParameter("Plane of reference", "Plane", "Plane for orienting the support. By default supports are defined using the global coordinate system", GH_ParamAccess.item);
            // The plane is optional; when nothing is connected, SolveInstance keeps its preset
            // Support.default_plane.
            Params.Input[1].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
		{
            pManager.RegisterParam(new Param_Support(), "Support", "Supp", "Output support(s)");
		}

        #region GUI

        static int default_loadcase = -1;
        /// <summary>
        /// Contains all degrees of freedom in a vector
        /// The entries are marked true if they should be restrained
        /// </summary>
        List<bool> degOfFreedom;

        MenuRadioButtonGroup _group;

        /// <summary>
        /// Relies on Setup having already created _group; it replaces the all-false list from Setup
        /// with the group's current pattern.
        /// </summary>
        protected override void OnComponentLoaded()
        {
            degOfFreedom = _group.GetPattern();
        }

        /// <summary>
        /// Creates all control buttons on component interface for setting 
        /// the state of each degree of freedom.
        /// </summary>
        /// <param name="attr"></param>
        protected override void Setup(GH_ExtendableComponentAttributes attr)
		{

            // Wide enough for six 10-unit buttons at pivots 5 to 90, so the rightmost button ends
            // at x = 100.
            attr.MinWidth = 112;

			// Six entries, one per button Tx, Ty, Tz, Rx, Ry, Rz, all false, so a freshly created
			// component restrains nothing.
			degOfFreedom = new List<bool>();
			for (int i = 0; i < 6; i++)
			{
				degOfFreedom.Add(false);
			}
            
            var menu = new GH_ExtendableMenu() { Name = "Conditions", Height = 42 };
            menu.Expand();


            var panel = new GH_MenuPanel()
            {
                Pivot  = new PointF(3, 18),
                Height = 35,
                AdjustWidth = true,
                Name = "SupportSettings",
                Header = "Setup for support"
            };

            _group = new MenuRadioButtonGroup();
            _group._valueChanged += _group__valueChanged;
            // Any combination, from no restrained direction up to all six, is allowed.
            _group.MaxActive = 6;
            _group.MinActive = 0;
            
            // Buttons sit 17 units apart (5, 22, 39, 56, 73, 90) at y = 19. Each caption added
            // below sits 2 units left of its button at y = 3, so it appears above the button.
            var rightButt = new MenuRadioButton(10, 10) { Pivot = new PointF(5f, 19f), Name = "Tx" };
            _group.AddButton(rightButt);
            var leftButt = new MenuRadioButton(10, 10) { Pivot = new PointF(22f, 19f), Name = "Ty" };
            _group.AddButton(leftButt);
            var topButt = new MenuRadioButton(10, 10) { Pivot = new PointF(39f, 19f), Name = "Tz" };
            _group.AddButton(topButt);

            var rxButt = new MenuRadioButton(10, 10) { Pivot = new PointF(56f, 19f), Name = "Rx" };
            _group.AddButton(rxButt);
            var ryButt = new MenuRadioButton(10, 10) { Pivot = new PointF(73f, 19f), Name = "Ry" };
            _group.AddButton(ryButt);
            var rzButt = new MenuRadioButton(10, 10) { Pivot = new PointF(90f, 19f), Name = "Rz" };
            _group.AddButton(rzButt);


            panel.AddControl(new MenuStaticText() { Text = "Tx", Pivot = new PointF(3, 3) });
            panel.AddControl(new MenuStaticText() { Text = "Ty", Pivot = new PointF(20, 3) });
            panel.AddControl(new MenuStaticText() { Text = "Tz", Pivot = new PointF(37, 3) });

            panel.AddControl(new MenuStaticText() { Text = "Rx", Pivot = new PointF(54, 3) });
            panel.AddControl(new MenuStaticText() { Text = "Ry", Pivot = new PointF(71, 3) });
            panel.AddControl(new MenuStaticText() { Text = "Rz", Pivot = new PointF(88, 3) });

            panel.AddControl(_group);

            menu.AddControl(panel);

            attr.AddMenu(menu);
		}

		/// <summary>
		/// Keeps degOfFreedom in step with the buttons. Expiring the solution with recompute makes
		/// SolveInstance run again and emit a support with the new restraints.
		/// </summary>
		private void _group__valueChanged(object sender, EventArgs e)
		{
            var group = (MenuRadioButtonGroup)sender;
			degOfFreedom = group.GetPattern();
			ExpireSolution(recompute: true);
		}

        #endregion

        protected override void SolveInstance(IGH_DataAccess DA)
		{
            // get input (nodelocation, indexes or coordinates):
            IGH_Goo nodeInput = null;
            GH_Integer loadCase = new GH_Integer(default_loadcase);
            GH_Plane plane = new GH_Plane(Support.default_plane);


            // get nodes
            DA.GetData(0, ref nodeInput);
            // Without a node input nothing is produced and no message is raised.
            if (nodeInput == null) return;
            // get plane
            DA.GetData(1, ref plane);

            // convert nodes, if they are integers, or vectors:
            IGH_Goo curNode = nodeInput;
            int nodeInd = 0;
            Point3d nodeDbl = new Point3d();
            Support support = null;
            // Conversion to an integer is tried first, so a value that converts both ways is
            // treated as a node index rather than a point.
            if (Quadaria.Utilities.Utils.convert(curNode, ref nodeInd))
            {
                Component_Support.solve(nodeInd, degOfFreedom, plane.Value, out support);
            }
            else if (Quadaria.Utilities.Utils.convert(curNode, ref nodeDbl))
            {
                Component_Support.solve(nodeDbl, degOfFreedom, plane.Value, out support);
            }
            else
            {
                // DA.Iteration identifies which item of a list input failed to convert.
                AddRuntimeMessage(GH_RuntimeMessageLevel.Error, "Support " + DA.Iteration + ": Input plug Index: could not convert values to integers or vectors.");
                return;
            }

            DA.SetData(0, new GH_Support(support));
        }

        public override Guid ComponentGuid
		{
            // Grasshopper uses this fixed GUID to identify the component type in saved
            // definitions, so it must stay unchanged.
            get { return new Guid("{71FA5077-27C5-427a-A076-7EB6663E3A62}"); }
		}

		public override GH_Exposure Exposure
        { get { return GH_Exposure.quarternary; } }

		protected override System.Drawing.Bitmap Icon
        { get { return Properties.Resources.Support; } }
    }
}
