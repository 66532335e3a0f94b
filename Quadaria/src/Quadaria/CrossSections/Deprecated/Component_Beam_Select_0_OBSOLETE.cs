/*
 * Keeps a placeholder Grasshopper component under its registered GUID so that definitions that
 * still contain it can load. It declares the beam, name and cross-section inputs and a beam
 * output. Solving only posts an error and never sets output data, so nothing downstream receives a
 * beam. Its exposure hides it from the component toolbar.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Quadaria.Utilities;
using Quadaria.Models;
using Quadaria.Elements;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Geometry;
using Quadaria.Properties;

namespace Quadaria.CrossSections.Deprecated
{
	public class Component_Beam_Select_0_OBSOLETE: GH_Component
	{
		/// <summary>
		/// Each implementation of GH_Component must provide a public 
		/// constructor without any arguments.
		/// Category represents the Tab in which the component will appear, 
		/// Subcategory the panel. If you use non-existing tab or panel names, 
		/// new tabs/panels will automatically be created.
		/// </summary>
    static string default_type = "HEA100";
		/// <summary>
		/// Passes name, nickname, description, tab and panel to the base constructor; the
		/// description is what users read for this component.
		/// </summary>
		public Component_Beam_Select_0_OBSOLETE()
			: base(
      "Cross Section Selector for Beam depricated! (quadaria)"
      ,"BeamCroSecSelect"
      ,"Lets you select a beams cross section properties from"
      +" a list of cross sections."
      ,"Quadaria","Cross Section"){
    }
		
		
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
      pManager.AddParameter(new Quadaria.Elements.Param_Element(),
      "Beam","Beam",
      "beam to select a cross section for.",
      GH_ParamAccess.list);

      // The trailing argument "HEA100" becomes the input's default value when nothing is
      // connected, though SolveInstance never reads it.
      pManager.AddTextParameter("Name of cross section","Name",
         "name of cross section to select (e.g. \'HEA100\')."
         +" Cross section names are case-sensitive.."
         +" Everything that comes after \'#\' is comment."
         +" The first cross section whose name matches is selected."
         +" Regular expressions start with \'&\'.",
         GH_ParamAccess.list,
	 default_type);
	 
      pManager.AddParameter(new Param_CrossSection(),
      "Cross section","CroSec","Input cross sections for the optimization",
      GH_ParamAccess.list);
    }

		
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
      // Registered so old wires still attach, but no call fills it.
      pManager.RegisterParam(new Quadaria.Elements.Param_Element(),
      "Beam","Beam","Modified beam");
    }


    /// <summary>
    /// Public wrapper that lets code outside the component hierarchy run the protected
    /// SolveInstance with its own IGH_DataAccess.
    /// </summary>
    public void test_SolveInstance(IGH_DataAccess DA) {
      SolveInstance(DA);
    }

		/// <summary>
		/// This is the method that actually does the work.
		/// </summary>
    protected override void SolveInstance(IGH_DataAccess DA) {
      // Posting this message is the only thing a solution does: no GetData or SetData call
      // follows, so every output stays empty.
      AddRuntimeMessage(
	GH_RuntimeMessageLevel.Error,
	"This component does not exist any more."+
	" What you see is a dummy-component that does not produce any"
	+" output.");
    }
        

    public override Guid ComponentGuid {
      // Grasshopper matches saved components to this class by this GUID, so changing it would stop
      // existing files from finding the component.
      get { return new Guid("{3E6E32CE-9C55-411D-B255-A21DF85B99A3}"); }
    }

        
    protected override System.Drawing.Bitmap Internal_Icon_24x24 {
      get {
	return Resources.QuadariaIcon_CrossSectionSelectorBeam;
      }
    }
    
    public override GH_Exposure Exposure{
      get{
        // Hidden keeps it out of the toolbar while files that already contain it still resolve it.
        return GH_Exposure.hidden;
      }
    }
  }
}
