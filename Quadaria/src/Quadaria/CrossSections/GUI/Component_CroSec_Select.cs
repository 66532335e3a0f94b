using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Utilities;
using Quadaria.Geometry;
using Quadaria.Properties;

namespace Quadaria.CrossSections.GUI{
  /// <summary>
  /// Selects cross sections by name, list index or regular expression
  /// from a list of cross sections.
  /// </summary>
  public class Component_CroSec_Select: GH_Component {
  
    public Component_CroSec_Select()
    :base("Cross Section Selector (quadaria)","CroSecSelect"
    ,"Lets you select cross sections by name or regular expression"
    +" from a list of cross sections."
    ,"Quadaria","Cross Section"){
      // Hides the component's preview in the viewport.
      Hidden = true;
    }
    
    
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
      
      pManager.AddGenericParameter("Elements|Identifiers"
      ,"Elems|Ids",
      "Identifiers of beams of beams with identifiers to attach a cross section to.",
      GH_ParamAccess.list);
      // If no ids are given, the single id "" is used.
      Params.Input[0].Optional = true;
      
      pManager.AddGenericParameter(
         "Name or list index of cross section",
         "Name|Ind",
         "Names of cross sections to select (e.g. \'HEA100\') or indexes of"+
         " cross sections in list. Cross section names are case-sensitive."+
         " Everything that comes after \'#\' is comment."+
         " The first cross section whose name matches is selected."+
         " Regular expressions start with \'&\'.",
         GH_ParamAccess.item);
         
      // If Name|Ind is unconnected, GetData leaves default_name in place.
      Params.Input[1].Optional = true;
      
      pManager.AddParameter(new Param_CrossSection(),
      "Cross sections","CroSecs",
      "Input list of cross sections for the selection."+
      " If nothing is given the default cross"+
      " section table is used.",
      GH_ParamAccess.list);
      
      // If CroSecs is unconnected, the default table is read instead.
      Params.Input[2].Optional = true;
    }
    
    
    
    protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_CrossSection(),
      "Cross section","CroSec","Cross section");
      pManager.Register_StringParam(
      "Info","Info","Information regarding the selection of cross sections.");
    }
        
    
   
    protected override void SolveInstance(IGH_DataAccess DA) {
      
      // reset information dictionary
      if(DA.Iteration == 0)
	cs_name_index = null;
        
      // get the input data and start to fill the fields
      List<string> elemids = new List<string>();
      string mesg = "";
      var _in_elemids = new List<IGH_Goo>();
      if (DA.GetDataList(0, _in_elemids))
            Utils.readElementIDs(_in_elemids,out elemids,out mesg);
      else
	elemids.Add("");
	
      // do not proceed in case of incorrect input
      if(mesg != ""){
	AddRuntimeMessage(GH_RuntimeMessageLevel.Error,mesg);
	return;
      }
      
      
      IGH_Goo _in_crosec_vals = new GH_String(default_name);
      DA.GetData(1,ref _in_crosec_vals);
      
      List<GH_CrossSection> gh_in_crosecs = new List<GH_CrossSection>();
      if(!DA.GetDataList(2,gh_in_crosecs)){
        try{
	  // If the default table cannot be read, the component returns without setting any output.
	  gh_in_crosecs = Utils.readDefaultCrosecTable();
	}
	catch(Exception){
	  return;
	}
      }
      
      // analyse _in_crosec_vals
      List<CroSec> cross_secs = 
        new List<CroSec>();
      string mess = "";
      int croSecName = 0;
      // An integer is tried first, so a numeric input is taken as a list index, never as a name.
      // An index outside the list throws from the list indexer.
      if (Utils.convert(
	_in_crosec_vals,
	ref croSecName)) {      // indexed item
        cross_secs.Add((CroSec)gh_in_crosecs[croSecName].Value.Clone());
      }
      else if(Utils.convert(
	_in_crosec_vals,
	ref mess)) {            // named item
        // The comment is stripped before the '&' test, so "&HEA.*#note" yields the pattern
        // "HEA.*".
        mess = Utils.removeComment(mess);
	if(!mess.StartsWith("&")){  // not a regular expression
	  // The lookup ignores case and spaces, so "hea 100" finds "HEA100".
	  croSecName = findCroSecByName(mess,gh_in_crosecs);
	  if (croSecName >= 0){
	    cross_secs.Add(
	      (CroSec)(gh_in_crosecs[croSecName].Value.Clone()));
	  }
	}
	else{ // yes regular expression
	  // Drops the leading '&'.
	  string pattern = mess.Substring(1, mess.Length - 1);
	  System.Text.RegularExpressions.Regex crex;
	  try{
	    crex = new System.Text.RegularExpressions.Regex(
	      pattern);
	  }
	  catch(Exception err){
	    mesg += "Error in regular expression '"+pattern+"':\n"+err.Message+"\n";
	    throw new ModelException(mesg);
	  }
	  // IsMatch finds the pattern anywhere in the name unless it is anchored, so "&HEA1" picks
	  // both "HEA100" and "HEA120", in list order.
	  foreach(GH_CrossSection gcs in gh_in_crosecs){
	    if (crex.IsMatch(gcs.Value.name))
	      cross_secs.Add((CroSec)gcs.Value.Clone());
	  }
	}
	
	// Applies to both the name and the regex branch.
	if(cross_secs.Count == 0){
	  throw new Exception("Could not find cross sections that match '"
	  +mess+"'");
	}
      }
      else{
        throw new Exception("Wrong type in input-plug 'Name|Ind'");  
      }
            
      // set the output
      List<GH_CrossSection> out_crosecs = new List<GH_CrossSection>();
      foreach(CroSec cs in cross_secs){
	// Clears element ids on the clones, so only ids from this input end up attached.
	cs.clearElemIds();
	out_crosecs.Add(new GH_CrossSection(cs));
      }
      
      // attach the ElemIds
      // first case - only one cross section selected ->
      // this cross section is assigned to all beams with all identifiers
      if(cross_secs.Count == 1){    
	foreach(var elemid in elemids)
	  cross_secs[0].AddElemId(elemid);
      }
      else{
        // The loop pairs entries by index, so elemids must hold at least cross_secs.Count entries
        // after this call.
        Utils<string>.blowUp(elemids, cross_secs.Count);
	for(int i=0;i<cross_secs.Count;i++)
	  cross_secs[i].AddElemId(elemids[i]);
      }
      
      
            
      DA.SetDataList(0, out_crosecs);
      // mesg is empty on every path that reaches this line.
      DA.SetData(1, new GH_String(mesg));
    }
    
    
    /// <summary>
    /// Returns the index of name in a list of cross sections if the name is 
    /// contained in the list. Otherwise -1 is returned.
    /// </summary>
    /// <param name="name">the name to find</param>
    /// <param name="in_gh_crosecs">the list of cross sections to search
    /// for name</param>
    /// <returns></returns>
    int findCroSecByName(
      string name,
      List<GH_CrossSection> in_gh_crosecs
    ){
      // remove spaces and get lower case
      name = name.Replace(" ",string.Empty);
      // The cache is rebuilt whenever a different list is given. If names repeat,
      // the last index wins because later entries overwrite earlier ones.
      name = name.ToLower();
      
      // create a lookup dictionary if there is none
      if(cs_name_index == null || cs_name_list != in_gh_crosecs){
	cs_name_list = in_gh_crosecs;
	cs_name_index = new Dictionary<string, int>();
	for(int i=0; i< in_gh_crosecs.Count; i++){
	  cs_name_index[in_gh_crosecs[i].Value.name.ToLower()] = i;
	}
      }
      
      int i_name;
      if(cs_name_index.TryGetValue(name,out i_name))
	return i_name;
      
      
      return -1;
    }
    
    /// <summary>
    /// Gets the unique ID for this component. Do not change this ID 
    /// after release.
    /// </summary>
    public override Guid ComponentGuid {
      // Saved documents refer to the component by this id, so it must stay unchanged.
      get { return new Guid("{798C2B3C-849B-4EEB-B49E-F2BA609ACDF5}"); }
    }
    
    /// <summary>
    /// location of this component in the indicated tab and panel
    /// </summary>
    public override GH_Exposure Exposure {
      get {
        return GH_Exposure.tertiary;
      }
    }
    
    
    /// <summary>
    /// The icon of this component.
    /// </summary>
    protected override Bitmap Icon {
      get {
        return Properties.Resources.QuadariaIcon_CrossSectionTable;
      }
    }
    
    /// <summary>
    /// used to select a defaul cross section when no cross sectio name
    /// is specified
    /// </summary>
    static string default_name = "RO114.3/4";
    
    /// <summary>
    /// access to the dictionary of cross sections
    /// </summary>
    Dictionary<string, int> cs_name_index;
    
    /// <summary>
    /// the list of cross sections from which cs_name_index was built
    /// </summary>
    List<GH_CrossSection> cs_name_list;
    
  }

}
