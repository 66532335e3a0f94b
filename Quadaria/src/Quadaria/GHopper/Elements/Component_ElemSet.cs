/*
 * A Grasshopper component that builds an element set from a list of element identifier strings and
 * outputs it as a GH_ElemSet. It also takes a set identifier, a minimum split length and an
 * optional colour. SolveInstance reads the inputs in the order they were registered and strips
 * invisible characters from the set id and from each element id. The split length is converted to
 * base units only when a value was read. The colour is assigned only when one was supplied.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Elements;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Elements {
  public class Component_ElemSet : GH_Component {
    /// <summary>
    /// These defaults serve twice: as the default values given at registration and as fallbacks in
    /// SolveInstance when GetData reads nothing.
    /// </summary>
    private static string default_id = "set0";
    private static double default_min_split_len = 0.001;

    public Component_ElemSet()
      : base(Resources._MakeElement_minus_Set_Quadaria3D_,
        Resources._MkSet, 
        Resources._PutsElementsDesignatedByTheirElementIdentifierIntoAGroup,
        CategoryName.name(),
        SubCategoryName.model()) {
      Hidden = true;
    }

    public override Guid ComponentGuid {
      get { return new Guid("{D23800F5-678B-4CE0-958E-760BC874C202}"); }
    }

    public override GH_Exposure Exposure {
      get { return GH_Exposure.tertiary; }
    }

    protected override Bitmap Icon {
      get { return Resources.MakeBeamSet; }
    }

    protected override void RegisterInputParams(GH_InputParamManager pManager) {
      UnitConversion No = UnitsConversionFactory.Conv().m();
      pManager.AddTextParameter(Resources._ElementIdentifiers, Resources._ElemIds, Resources._ListOfIdentifiersOfElementsToBePutInTheSetListItemsMayBeRegularExpressionsTheyStartWith, GH_ParamAccess.list);
      pManager.AddTextParameter(Resources._SetIdentifier, Resources._SetId, Resources._IdentifierOfTheSetNeedNotBeUnique, GH_ParamAccess.item, default_id);
      pManager.AddNumberParameter(string.Format(Resources._MinimumSplitLength0, No.unitB), Resources._MinSLen, string.Format(Resources._MinimumLength0OfSegmentsThatResultFromSplittingTheSetInMeterM, No.unitB), GH_ParamAccess.item, default_min_split_len);
      pManager.AddColourParameter(Resources._ColorOfTheSet, Resources._Color, Resources._ColorOfTheSetWhenModelIsDisplayedWithRenderedCrossSectionOverwritesColorsWhichWereSpecifiedOnElement, GH_ParamAccess.item);
      // Index 3 is the colour input, the fourth one added. Making it optional lets the component
      // solve without a colour, and SolveInstance detects that case through a sentinel comparison.
      pManager[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager) {
      pManager.RegisterParam(new Param_ElemSet(), Resources._ElementSet, Resources._ElemSet, Resources._SetOfElements);
    }

    /// <summary>
    /// This is the method that actually does the work.
    /// </summary>
    /// <param name="DA">
    /// The DA object can be used to retrieve data from input parameters and
    /// to store data in output parameters.
    /// </param>
    protected override void SolveInstance(IGH_DataAccess DA) {
      UnitConversion No = UnitsConversionFactory.Conv().m();
      // input data
      List<GH_String> elemIds = new List<GH_String>();
      // If the identifier list cannot be read, the method returns before anything is written, so
      // the output stays empty for this iteration.
      if (DA.GetDataList(0, elemIds) == false) return;
      GH_String gh_setId = new GH_String(default_id);
      DA.GetData(1, ref gh_setId);
      double min_split_len = default_min_split_len;
      // toBase is applied only when GetData succeeds, so the fallback 0.001 goes into the set
      // unconverted.
      if (DA.GetData(2, ref min_split_len)) min_split_len = No.toBase(min_split_len);

      // make beam set
      ElemSet beamset =
          new ElemSet(StringUtil.RemoveInvisibleChars(gh_setId.Value),
          min_split_len
          );
      // Identifiers are added in input order after invisible characters are removed, matching the
      // cleanup applied to the set id.
      for (int i = 0; i < elemIds.Count; ++i) {
        beamset.add(StringUtil.RemoveInvisibleChars(elemIds[i].Value));
      }

      // determine and assign color to beamset
      Color none, color;
      // A default-constructed Color acts as a sentinel. If GetData leaves color untouched, it
      // still equals none, and the set's colour is not assigned.
      none = new Color();
      color = none;
      DA.GetData(3, ref color);
      if (color != none)
        beamset.color = color;

      // pass beam set
      DA.SetData(0, new GH_ElemSet(beamset));
    }
  }
}
