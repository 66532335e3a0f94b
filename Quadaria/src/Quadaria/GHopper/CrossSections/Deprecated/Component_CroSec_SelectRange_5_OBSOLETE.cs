/*
 * Three hidden Grasshopper components that pick cross sections from a connected list, or from the
 * default table that GHUtils.readDefaultCrosecTable loads when nothing is connected; if that read
 * throws, the run ends without setting outputs. The range selector narrows the list through
 * country, shape and family drop-downs and optional height and width limits, then clones the
 * survivors and stamps identifiers, colour and material on them. The two selectors take one item
 * on 'Name|Ind': an integer picks a list position, a plain name is looked up in a lowercase name
 * index, and text starting with '&' is used as a regular expression. Both selectors clear the
 * identifiers on each picked section, then hand all identifiers to a single pick or one identifier
 * to each of several picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;
using EnumerableExtensions = Quadaria.Utilities.EnumerableExtensions;

namespace Quadaria.GHopper.CrossSections.Deprecated
{
	/// <summary>
	/// Range selector that keeps drop-down state between runs; as an IObsoleteComponent it can also
	/// rewire a replacement component and take over the Guid of Component_CroSec_Select.
	/// </summary>
	public class Component_CroSec_SelectRange_5_OBSOLETE : GH_ExtendableComponent, IObsoleteComponent
	{
		/// <summary>
		/// The three drop-downs are created in Setup and refilled by PreselectCrosecs on every
		/// SolveInstance, so Setup must run before the first solve; each ValueChanged handler
		/// expires the solution so that a new pick recomputes the output.
		/// </summary>
		private MenuDropDown _countryDrop;
		private MenuDropDown _shapeDrop;
		private MenuDropDown _familyDrop;

		public Component_CroSec_SelectRange_5_OBSOLETE() 
		: base(Properties.Resources._CrossSectionRangeSelector_Quadaria3D_,
			Properties.Resources._CroSecRSelect,
			Properties.Resources._LetsYouSelectCrossSectionsByCountryShapeFamilyOrMaximumDepthOrWidth,
			CategoryName.name(),
			SubCategoryName.crosec())
			{
				// Hidden turns off the viewport preview of this component's output.
				Hidden = true;
			}

		/// <summary>
		/// Wires that fed the old component's input at position 2 are copied onto the new
		/// component's input at position 4; that input is cleared first so only the copied wires
		/// remain, and the new input at position 2 is disconnected afterwards.
		/// </summary>
		public void AdjustNewComponent(GH_Component oldComponent, GH_Component newComponent)
		{
			IGH_Param material = newComponent.Params.Input[4];
			material.RemoveAllSources();
			foreach (IGH_Param sourceParam in oldComponent.Params.Input[2].Sources)
			{
				material.AddSource(sourceParam);
			}

			newComponent.Params.Input[2].RemoveAllSources();
		}

		/// <summary>
		/// Takes the Guid of a fresh Component_CroSec_Select, so ComponentGuid reports that
		/// component's id from then on; _guid is not readonly so this assignment is possible.
		/// </summary>
		public void SetNewGuid()
		{
			_guid = new Component_CroSec_Select().ComponentGuid;
		}

		private Guid _guid = new Guid("8C560CF2-7815-4D13-95E3-6E7BD34B31CE");
		public override Guid ComponentGuid => _guid;
		public override GH_Exposure Exposure => GH_Exposure.hidden; // don't show this component in UI

		protected override System.Drawing.Bitmap Icon => Properties.Resources.CrossSectionRange;
		/// <summary>
		/// Empty identifier given to the sections when no usable element identifier arrives, so
		/// Utils.setElemIDsAtCroSecs always receives at least one entry.
		/// </summary>
		private static readonly string DefaultID = string.Empty;
		/// <summary>
		/// Both size defaults are -1, and SolveInstance only filters when a limit is greater than
		/// zero, so an unconnected input, the default, or 0 leaves sizes unrestricted.
		/// </summary>
		private static double _defaultMaxH = -1.0;
		private static double _defaultMaxB = -1.0;
		/// <summary>
		/// (country, shape, family) triples whose family entries PreselectCrosecs adds to the
		/// family drop-down with the flag set to true, while the other families get false.
		/// </summary>
		private static readonly HashSet<(string country, string shape, string family)> InvisibleCroSecs = new HashSet<(string, string, string)>
		{
			("Japan", "H", "H(const)"),
			("Japan", "H", "H(standard)"),
			("Japan", "[]", "SHS"),
			("Japan", "[]", "RHS")
		};

		/// <summary>
		/// SolveInstance reads these six inputs by position 0 to 5, so their order here must stay
		/// in step with the reads there; uConv is only used to put the centimetre unit label into
		/// the height and width texts.
		/// </summary>
		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
		{
			UnitConversion uConv = UnitsConversionFactory.Conv().cm();
			pManager.AddParameter(
				new Param_CrossSection(),
				Properties.Resources._CrossSections,
				Properties.Resources._CroSec,
				Properties.Resources._InputCrossSectionsForTheSelectionIfNothingIsGivenTheDefaultCrossSectionTableIsUsed,
				GH_ParamAccess.list);
			Params.Input[0].Optional = true;

			pManager.AddNumberParameter(
				string.Format(Properties.Resources._MaximumHeight0,uConv.unitB),
				Properties.Resources._MaxH,
				string.Format(Properties.Resources._MaximumHeight0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed, uConv.unitB),
				GH_ParamAccess.item,
				_defaultMaxH);
			Params.Input[1].Optional = true;
			pManager.AddNumberParameter(
				string.Format(Properties.Resources._MaximumWidth0,uConv.unitB),
				Properties.Resources._MaxWidth,
				string.Format(Properties.Resources._MaximumWidth0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed, uConv.unitB),
				GH_ParamAccess.item,
				_defaultMaxB);
			Params.Input[2].Optional = true;

			pManager.AddGenericParameter(
				Properties.Resources._Elements_or_Identifiers,
				Properties.Resources._Elems_or_Ids,
				Properties.Resources._IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACrossSectionToInCaseThereAreMoreCrossSectionsThanEl,
				GH_ParamAccess.list);
			Params.Input[3].Optional = true;

			pManager.AddColourParameter(
				Properties.Resources._Color,
				Properties.Resources._Color,
				Properties.Resources._ColorOfTheCrossSection,
				GH_ParamAccess.item);
			Params.Input[4].Optional = true;

			pManager.AddParameter(new Param_FemMaterial(),
				Properties.Resources._Material,
				Properties.Resources._Mat,
				Properties.Resources._MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected,
				GH_ParamAccess.item);
			Params.Input[5].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager)
			=> pManager.RegisterParam(
				new Param_CrossSection(),
				Properties.Resources._Cross_minus_Section,
				Properties.Resources._CroSec,
				Properties.Resources._RangeOfCross_minus_Sections);

		/// <summary>
		/// Builds one extendable menu with one panel holding a label and a drop-down each for
		/// country, shape and family; the drop-downs start empty and get their items on each solve.
		/// </summary>
		protected override void Setup(GH_ExtendableComponentAttributes attr)
		{
			//Adding a menu and a panel
			var inputPanel = new MenuPanel(0, "panel_select") { Name = "Controls the range of selected cross sections.", Header = "Controls the range of selected cross sections."};
			var menu = new GH_ExtendableMenu(0, "menu_select") { Name = "Select", Header = "Widgets to control the range of selected cross sections." };

			// Selecting countries, shapes and families
			#region Selection widgets
			var countryLabel = new MenuStaticText
			{
				Text = "Country",
				Header = "Select the country of origin of the envisaged beams."
			};
			_countryDrop = new MenuDropDown(2, "dropdown_country", "countries") { VisibleItemCount = 5 };
			_countryDrop.ValueChanged += _countryDrop__valueChanged;
			_countryDrop.Header = "Set here the country of origin.\n";

			var shapeLabel = new MenuStaticText {Text = "Shape", Header = "Select the shape of the cross section." };
			_shapeDrop = new MenuDropDown(4, "dropdown_shape", "shapes") { VisibleItemCount = 5 };
			_shapeDrop.ValueChanged += _shapeDrop__valueChanged;
			_shapeDrop.Header = "Set here the shape of the cross section.\n";

			var familyLabel = new MenuStaticText { Text = "Family", Header = "Select the family of the cross section." };
			_familyDrop = new MenuDropDown(6, "dropdown_family", "families") { VisibleItemCount = 5 };
			_familyDrop.ValueChanged += _familyDrop__valueChanged;
			_familyDrop.Header = "Set here the family of the cross section.\n";

			inputPanel.AddControl(countryLabel);
			inputPanel.AddControl(_countryDrop);
			inputPanel.AddControl(shapeLabel);
			inputPanel.AddControl(_shapeDrop);
			inputPanel.AddControl(familyLabel);
			inputPanel.AddControl(_familyDrop);
			#endregion

			// Adding a panel and extendable menu
			menu.AddControl(inputPanel);
			attr.AddMenu(menu);
		}

		/// <summary>
		/// Data path: read inputs, fall back to the default table, filter by country, shape and
		/// family, then by height and width, clone, attach identifiers, then colour and material,
		/// and output the list.
		/// </summary>
		protected override void SolveInstance(IGH_DataAccess da)
		{
			// Input crosecs
			var in_gh_crosecs = new List<GH_CrossSection>();
			// filtered is true only when the cross-section input delivered data; otherwise the
			// default table replaces the list below.
			bool filtered=da.GetDataList(0, in_gh_crosecs);
			
			var maxH=_defaultMaxH;
			da.GetData(1, ref maxH);
			
			var maxB=_defaultMaxB;
			da.GetData(2, ref maxB);
			
			var beam_id_list = new List<IGH_Goo>();
			// Identifiers that TryConvertElementIDOld cannot convert are dropped by SelectWhere
			// rather than passed on.
			var idFiltered= da.GetDataList(3, beam_id_list);
			
			var colorGoo = new GH_Colour();
			var colored= da.GetData(4, ref colorGoo);
			
			var matGoo = new GH_FemMaterial();
			var materialProvided= da.GetData(5, ref matGoo);

			// Outputs
			var elemIds = new List<string>();

			if (idFiltered)
			{
				elemIds=beam_id_list
					.SelectWhere(i=>(i.TryConvertElementIDOld(out string id), id))
					.ToList();
			}
			if (!elemIds.Any()) {elemIds.Add(DefaultID);}

			// If the default table cannot be read the method returns with no output set.
			if (!filtered) {
				try {
					in_gh_crosecs = GHUtils.readDefaultCrosecTable();
				}
				catch (Exception) {
					// File I/O error, nothing we can do here.
					return;
				}
			}

			var crosecs = FromGH.Values(in_gh_crosecs);

			//Filtering of input cross sections
			crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Country, _countryDrop);
			crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Shape, _shapeDrop);
			crosecs = PreselectCrosecs(crosecs, CroSec.Trait.Family, _familyDrop);

			// adjust maximal width and height
			UnitConversion uConv = UnitsConversionFactory.Conv().cm();

			//Filtering cross sections within a range.
			if (maxH > 0) {
				// The input is in centimetres and is converted to base units before being compared
				// with getHeight.
				maxH = uConv.toBase(maxH);
				var filtH= new List<CroSec>(crosecs.Count);
				filtH.AddRange(crosecs
					.Where(cs=>cs.getHeight() <= maxH));
				crosecs = filtH;
			}

			if (maxB > 0) {
				maxB = uConv.toBase(maxB);
				var filtB = new List<CroSec>(crosecs.Count);
				foreach (var cs in crosecs) {
					// With a width limit, sections that are not CroSec_Beam are dropped
					// altogether, since only CroSec_Beam offers maxWidth.
					if (!(cs is CroSec_Beam csB)) { continue; }
					if(csB.maxWidth()<=maxB)
						filtB.Add(cs);
				}

				crosecs = filtB;
			}

			// Copies are taken before identifiers, colour and material are set, so those changes
			// land on the copies and not on the incoming objects.
			for (int csi = 0; csi < crosecs.Count; ++csi) {
				crosecs[csi] = crosecs[csi].Clone();
			}

			// Identifiers are attached after the size filters, to the sections that remain.
			Utils.setElemIDsAtCroSecs(crosecs, elemIds);

			// color crosecs
			if (colored) {
				// The colour is wrapped as a nullable value because CroSec.color is assigned a
				// nullable Color.
				var col=new System.Drawing.Color?(colorGoo.Value);
				foreach (CroSec cs in crosecs) {
					cs.color = col;
				}
			}

			// material
			if (materialProvided)
			{
				foreach (CroSec cs in crosecs)
				{
					// Material is only set when the input supplied one; otherwise each section
					// keeps its own material.
					cs.setMaterial(matGoo.Value);
				}
			}

			var gh_crosecs = crosecs
				.Select(crosec => new GH_CrossSection(crosec))
				.ToList();

			da.SetDataList(0, gh_crosecs);
		}

		private void _countryDrop__valueChanged(object sender, EventArgs e)
		{
			ExpireSolution(true);
		}

		private void _shapeDrop__valueChanged(object sender, EventArgs e)
		{
			ExpireSolution(true);
		}

		private void _familyDrop__valueChanged(object sender, EventArgs e)
		{
			ExpireSolution(true);
		}

		/// <summary>Generates the items in the drop down menu.</summary>
		/// <param name="ddList">Drop down menu object.</param><param name="items">Menu items <code>Item1</code> defines the name and <code>Item2</code> suppresses symbols that consist of "$".</param>
		private void UpdateDropDownMenu(MenuDropDown ddList, List<(string, bool)> items)
		{
			// The previous selection index is read before Clear and restored only if it still fits
			// the new list; for example a stored index 3 with two new traits gives three items, so
			// the index is not restored.
			int index = ddList.Value;
			ddList.Clear();
			// With no traits the drop-down stays empty, not even offering the "---all---" entry.
			if (items.Count <= 0) { return; }

			// Entry 0 is always "---all---", so trait i of items sits at drop-down index i + 1.
			ddList.AddItem("---all---", "---all---", false);
			for (int index1 = 0; index1 < items.Count; ++index1)
			{
				ddList.AddItem(items[index1].Item1, items[index1].Item1, items[index1].Item2);
			}
			if (ddList.Items.Count <= index) { return; }

			ddList.Value = index;
		}
		/// <summary>
		/// Names of DropDown are set and cross-section list is filtered.
		/// </summary>
		/// <param name="crosecs">List of CroSecs to be adapted by dropdown value.</param>
		/// <param name="traitInd">0-index for <code>CroSec.country</code>, 1-for <code>CroSec.shape</code> and 2-for <code>CroSec.family</code>. </param>
		/// <param name="ddList">You can choose a CroSec property in GH dropdown list to affect the output. </param>
		/// <returns>Adapted list of CroSec's.</returns>
		private List<CroSec> PreselectCrosecs(List<CroSec> crosecs, CroSec.Trait traitInd,MenuDropDown ddList)
		{
			// The dictionary only serves as a set: each trait value is added once, at its first
			// occurrence in the list, so drop-down order follows list order.
			var names=new Dictionary<string, bool>();
			var dropListItems= new List<(string, bool)>();
			foreach (CroSec cs in crosecs)
			{
				string name= cs.GetTrait(traitInd);
				if (names.TryGetValue(name, out _)) { continue;}
				names[name]=true;

				// Disguise older cross sections as deleted. 
				if (traitInd == CroSec.Trait.Family 
				    && InvisibleCroSecs.Contains(
					(cs.country, cs.shape(), name)))
				{
					dropListItems.Add((name,true));
					continue;
				}
				dropListItems.Add((name, false));
			}

			UpdateDropDownMenu(ddList,dropListItems);
			// Index 0 is "---all---", which passes the list through unfiltered.
			if (ddList.Value==0) {
				return crosecs;
			}

			var filtCroSec = new List<CroSec>(crosecs.Count);
			// The drop-down index is shifted by one to skip "---all---"; for example Value 2
			// selects dropListItems[1], the second distinct trait.
			string traitValue=dropListItems[ddList.Value-1].Item1;
			foreach (CroSec cs in crosecs)
			{
				if (traitValue==cs.GetTrait(traitInd))
				{
					filtCroSec.Add(cs);
				}
			}
			return filtCroSec;
		}

	}

	/// <summary>
	/// Selector that outputs the chosen sections together with an Info text, taking element
	/// identifiers as text.
	/// </summary>
	public class Component_CroSec_Select_0_OBSOLETE : GH_Component
	{
		public Component_CroSec_Select_0_OBSOLETE()
			: base("Cross Section Selector (Quadaria3D)",
				"CroSecSelect",
				"Lets you select cross sections by name or regular expression from a list of cross sections.",
				CategoryName.name(),
				SubCategoryName.crosec()) {
		}

		public override System.Guid ComponentGuid => new Guid(
			"{DC8FC5DF-EE1A-4799-9FCD-4BCBFFD3CB7E}");
		public override GH_Exposure Exposure => GH_Exposure.hidden; // don't show this component in UI.

		protected override System.Drawing.Bitmap Icon => Properties.Resources.CrossSectionTable;

		/// <summary>
		/// Selection used when nothing arrives on 'Name|Ind'.
		/// </summary>
		private static string default_name = "RO114.3/4";
		private static string default_beamId = string.Empty;

		protected override void RegisterInputParams(
			GH_Component.GH_InputParamManager pManager) {
			pManager.AddTextParameter("Element Identifiers", "ElemIds",
				"List of identifiers of elements to attach cross section to",
				GH_ParamAccess.list, default_beamId);
			pManager.AddGenericParameter("Name or list index of cross section", "Name|Ind",
				"Names of cross sections to select " +
				"(e.g. 'HEA100') or indexes of cross sections in list. " +
				"Cross section names are case-sensitive. Everything that comes after '#'" +
				" is comment. The first cross section whose name matches is selected. " +
				"Regular expressions start with '&'.",
				GH_ParamAccess.item);
			Params.Input[1].Optional = true;
			pManager.AddParameter(
				new Param_CrossSection(),
				"Cross sections", "CroSecs",
				"Input list of cross sections for the " +
				"selection.",
				GH_ParamAccess.list);
			Params.Input[2].Optional = true;
		}

		protected override void RegisterOutputParams(
			GH_Component.GH_OutputParamManager pManager) {
			pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
			pManager.Register_StringParam(
				"Info", "Info", 
				"Information regarding the selection of cross sections.");
		}

		// List of names of cross sections, created lazily. Maps name of cross section to index.
		private Dictionary<string, int> crosec_index;

		protected override void SolveInstance(IGH_DataAccess DA)
		{
			// The name index is rebuilt on every iteration from the list of that iteration.
			crosec_index = null;

			string rml= string.Empty;

			// element identifiers
			List<GH_String> beam_id_list = new List<GH_String>();
			// Without identifiers one empty identifier is used, so every chosen section still gets
			// an entry.
			if (!DA.GetDataList(0, beam_id_list))
				beam_id_list.Add(new GH_String(default_beamId));

			IGH_Goo goo_var = new GH_String(default_name);
			DA.GetData(1, ref goo_var);

			List<GH_CrossSection> in_gh_crosecs=new List<GH_CrossSection>();
			if (!DA.GetDataList(2, in_gh_crosecs)) {
				try {
					in_gh_crosecs = GHUtils.readDefaultCrosecTable();
				}
				catch (Exception) {
					// File I/O error, nothing we can do here.
					return;
				}
			}

			List<CroSec> crosecs=new List<CroSec>();

			// perform filtering of cross sections

			string name = string.Empty;
			int ind =0;

			// Integer conversion is tried before text, so numeric input selects by position; an
			// index outside the list throws from the list indexer.
			if (GHUtils.convert(goo_var, ref ind)) {
				crosecs.Add(in_gh_crosecs[ind].Value.Clone());
			}
			else if (GHUtils.convert(goo_var, ref name)) {
				// Everything after '#' is removed and the line trimmed before the name is used.
				name = StringUtil.LineTrim(
					StringUtil.RemoveComments(name, false), false, false);
				// A leading '&' switches to regular-expression matching on the rest of the text;
				// otherwise one exact lookup is made through findCroSecByName.
				if (!name.StartsWith("&")) {
					ind = findCroSecByName(name, in_gh_crosecs);
					if (ind >= 0) {
						crosecs.Add(in_gh_crosecs[ind].Value.Clone());
					}
				}
				else {
					Regex rxName;
					// The '&' is cut off, so "&HEA.*" yields the pattern "HEA.*".
					var rxNameStr = name.Substring(1, name.Length - 1);
					try {
						rxName = new Regex(rxNameStr);
					}
					catch (Exception exc) {
						// The error text goes into rml and is thrown as a ModelException, so the
						// Info output is not set on this run.
						rml += "Error in regular expression '" + rxNameStr +
						       "':\n" + exc.Message + "\n";
						throw new ModelException(rml);
					}

					foreach (GH_CrossSection gh_cs in in_gh_crosecs) {
						// IsMatch searches anywhere in the name, so "HEA" matches both "HEA100"
						// and "XHEA100"; every matching section is added in list order.
						if (rxName.IsMatch(gh_cs.Value.name)) {
							crosecs.Add(gh_cs.Value.Clone());
						}
					}
				}

				// A name or pattern that matches nothing ends the run with an exception instead of
				// an empty output.
				if (crosecs.Count == 0) {
					var emes = "Could not find cross sections that match '" + name + "'";
					throw new Exception(emes);
				}
			}
			else
				throw new Exception(
					"Wrong type in input-plug 'Name|Ind'");

			var outGhCrosec = new List<GH_CrossSection>();

			// Identifiers carried over from the input are cleared, and the new ones are added
			// afterwards to the same CroSec objects.
			foreach (var cs in crosecs) {
				cs.clearElemIds();
				outGhCrosec.Add(new GH_CrossSection(cs));
			}

			// A single section receives every identifier; with several sections Utils.blowUp is
			// called with the section count and section i then takes identifier i.
			if (crosecs.Count == 1) {
				foreach (GH_String id in beam_id_list) {
					crosecs[0].AddElemId(id.Value);
				}
			}
			else {
				Utils.blowUp(beam_id_list, crosecs.Count);
				for (int i = 0; i < crosecs.Count; ++i) {
					crosecs[i].AddElemId(beam_id_list[i].Value);
				}
			}

			DA.SetDataList(0, outGhCrosec);
			DA.SetData(1, new GH_String(rml));
		}

		// find a cross-section with a matching name and return it index
		// return -1 otherwise
		// NOTE: The search is case insensitive and ignores white-spaces
		private int findCroSecByName(string name,
			List<GH_CrossSection> in_gh_crosecs) {
			// Spaces are removed and the text lowercased, so "HEA 100" becomes "hea100" and finds
			// a stored "HEA100".
			name = name.Replace(" ", string.Empty);
			name = name.ToLower();

			// if the index has not been initialized
			if (crosec_index == null) {
				crosec_index = new Dictionary<string, int>();
				// Keys are the lowercased names; when two names differ only in case the later
				// index overwrites the earlier one.
				for (var cs = 0; cs < in_gh_crosecs.Count; ++cs) {
					crosec_index[in_gh_crosecs[cs].Value.name.ToLower()] = cs;
				}
			}

			if (crosec_index.TryGetValue(name,out int i)) {
				return i;
			}
			return -1;
		}
	}

	/// <summary>
	/// Selector that works like the one above but takes elements or identifiers through generic goo
	/// and reads them after the selection is made.
	/// </summary>
	public class Component_CroSec_Select_1_OBSOLETE : GH_Component {
		public Component_CroSec_Select_1_OBSOLETE()
			: base("Cross Section Selector (Quadaria3D)",
				"CroSecSelect",
				"Lets you select cross sections by name or regular expression from a list of cross sections.",
				CategoryName.name(),
				SubCategoryName.crosec()) {
				Hidden = true;
			}

		public override System.Guid ComponentGuid => new Guid(
			"{798C2B3C-849B-4EEB-B49E-F2BA609ACDF5}");
		public override GH_Exposure Exposure => GH_Exposure.hidden; // don't show this component in UI.

		protected override System.Drawing.Bitmap Icon => Quadaria.Properties.Resources.CrossSectionTable;
		
		private static readonly string DefaultID = string.Empty;

		protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager) {
			pManager.AddGenericParameter("Elements|Identifiers", "Elems|Ids",
				"Identifiers of beams or beams with identifiers to attach a cross section to.",
				GH_ParamAccess.list);
			Params.Input[0].Optional = true;
			pManager.AddGenericParameter(
				"Name or list index of cross section", "Name|Ind",
				"Names of cross sections to select (e.g. 'HEA100') or indexes of cross sections in list. Cross section names are case-sensitive. Everything that comes after '#' is comment. The first cross section whose name matches is selected. Regular expressions start with '&'.",
				GH_ParamAccess.item);
			Params.Input[1].Optional = true;
			pManager.AddParameter(
				new Param_CrossSection(),
				"Cross sections", "CroSec",
				"Input list of cross sections for the selection. If nothing is given the default cross section table is used.",
				GH_ParamAccess.list);
			Params.Input[2].Optional = true;
		}

		protected override void RegisterOutputParams(GH_Component.GH_OutputParamManager pManager) {
			pManager.RegisterParam(new Param_CrossSection(), "Cross section", "CroSec", "Cross section");
			pManager.Register_StringParam(
				"Info", "Info",
				"Information regarding the selection of cross sections.");
		}

		/// <summary>
		/// Selection text used when nothing arrives on 'Name|Ind'.
		/// </summary>
		private static string default_index = "0";

		// List of names of cross sections, created lazily. Maps name of cross section to index.
		private Dictionary<string, int> crosec_index;

		protected override void SolveInstance(IGH_DataAccess DA) {
			string rml = string.Empty;

			crosec_index = null;

			IGH_Goo selector = new GH_String(default_index);
			DA.GetData(1, ref selector);

			bool customcs = false;
			var inGhCrosecs=new List<GH_CrossSection>();
			if (!DA.GetDataList(2, inGhCrosecs)) {
				try {
					inGhCrosecs = GHUtils.readDefaultCrosecTable();
					// customcs becomes true only when the default table was read, and it decides
					// below whether each picked section is cloned again.
					customcs = true;
				}
				catch (Exception) {
					// File I/O error, nothing we can do here.
					return;
				}
			}

			var crosecs = new List<CroSec>();

			// perform filtering of cross sections

			string name = string.Empty;
			int ind = 0;

			// Integer conversion is tried before text, so numeric input selects by position; an
			// index outside the list throws from the list indexer.
			if (GHUtils.convert(selector, ref ind)) {
				crosecs.Add(inGhCrosecs[ind].Value.Clone());
			}
			else if (GHUtils.convert(selector, ref name)) {
				name = StringUtil.LineTrim(
					StringUtil.RemoveComments(name, false), false, false);
				if (!name.StartsWith("&")) {
					ind = findCroSecByName(name, inGhCrosecs);
					if (ind >= 0) {
						crosecs.Add(inGhCrosecs[ind].Value.Clone());
					}
				}
				else {
					Regex rxName;
					// The '&' is cut off, so "&HEA.*" yields the pattern "HEA.*".
					string rxNameStr = name.Substring(1, name.Length - 1);
					try {
						rxName = new Regex(rxNameStr);
					}
					catch (Exception exc) {
						rml += "Error in regular expression '" + rxNameStr +
						       "':\n" + exc.Message + "\n";
						// The error text goes into rml and is thrown, so the Info output is not
						// set on this run.
						throw new ModelException(rml);
					}
					foreach (GH_CrossSection gh_cs in inGhCrosecs) {
						if (rxName.IsMatch(gh_cs.Value.name)) {
							crosecs.Add(gh_cs.Value.Clone());
						}
					}
				}
				// No match ends the run with an exception instead of an empty output.
				if (crosecs.Count == 0) {
					string emes = "Could not find cross sections that match '" + name + "'";
					throw new Exception(emes);
				}
			}
			else {
				throw new Exception(
					"Wrong type in input-plug 'Name|Ind'");
			}

			// element identifiers
			var ghVarIds = new List<IGH_Goo>();
			// Identifiers that TryConvertElementIDOld cannot convert are skipped; if none remain,
			// DefaultID is used as the only one.
			bool idsProvided = DA.GetDataList(0, ghVarIds);

			//Extract element ids in ListIO
			var elemIds = new List<string>();
			if (idsProvided)
			{
				elemIds=ghVarIds
					.SelectWhere(i=>(i.TryConvertElementIDOld(out string id), id))
					.ToList();
			}

			if (!elemIds.Any()) {
				elemIds.Add(DefaultID);
			}

			var outGhCrosec = new List<GH_CrossSection>();
			foreach (CroSec cs in crosecs) {
				CroSec cloneCrosec = cs;
				// Sections from the default table are passed on as already picked; sections from a
				// connected list are cloned once more before their identifiers are cleared.
				if (!customcs)
				{
					cloneCrosec = cs.Clone();
				}
				cloneCrosec.clearElemIds();
				outGhCrosec.Add(new GH_CrossSection(cloneCrosec));
			}

			// One output section takes all identifiers; otherwise Utils.blowUp is called with the
			// output count and output i takes identifier i.
			if (outGhCrosec.Count==1) {
				foreach (string id in elemIds) {
					outGhCrosec[0].Value.AddElemId(id);
				}
			}
			else {
				Utils.blowUp(elemIds, outGhCrosec.Count);
				for (int i = 0; i < outGhCrosec.Count; ++i) {
					outGhCrosec[i].Value.AddElemId(elemIds[i]);
				}
			}

			DA.SetDataList(0, outGhCrosec);
			DA.SetData(1, new GH_String(rml));
		}

		// find a cross-section with a matching name and return it index
		// return -1 otherwise
		// NOTE: The search is case insensitive and ignores white-spaces
		private int findCroSecByName(string name, List<GH_CrossSection> in_gh_crosecs) {
			// Spaces are removed and the text lowercased, so "HEA 100" becomes "hea100" and finds
			// a stored "HEA100".
			name = name.Replace(" ", string.Empty);
			name = name.ToLower();
			// if the index has not been initialized
			if (crosec_index == null) {
				crosec_index = new Dictionary<string, int>();

				for (var cs = 0; cs < in_gh_crosecs.Count; ++cs) {
					// When two names differ only in case, the later index overwrites the earlier
					// one.
					crosec_index[in_gh_crosecs[cs].Value.name.ToLower()] = cs;
				}
			}

			if (crosec_index.TryGetValue(name, out int i)) {
				return i;
			}
			return -1;
		}
	}
}
