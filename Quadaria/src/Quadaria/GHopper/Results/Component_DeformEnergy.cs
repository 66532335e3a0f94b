/*
 * Reports the axial and bending deformation energies of an analysed model's elements for one load
 * case or combination, together with the index of the governing load case for each value.
 * SolveInstance clones the input model, resolves the element selection and the load case, and
 * calls DeformEnergy.solve with the number of integration intervals. The triple-nested result
 * lists become Grasshopper data trees built from this iteration's output path, with energies
 * converted to display units and indices left as they are. Any exception from the solver becomes
 * an error message and leaves all outputs unset.
 */
using System;
using System.Collections.Generic;
using GH_IO.Serialization;
using Grasshopper;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Quadaria.Elements;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;
using Rhino.Display;
using Rhino.Geometry;
using Quadaria.Properties;

namespace Quadaria.GHopper.Results
{
  public class Component_DeformEnergy : GH_Component
  {
    public Component_DeformEnergy()
      : base(Resources._DeformationEnergy_Quadaria3D_,
             $"{Resources._DEnergy}" + 
             $"{StringUtil.EnglishNickname("DEnergy")}",
             Resources._RetrievesDeformationEnergiesOfTheElementsOfTheModel,
             CategoryName.name(), SubCategoryName.results())
    {
      Hidden = true; // sets the initial state of the component to hidden
    }

    #region Properties
    public override Guid ComponentGuid
    {
      get { return new Guid("53F25697-4B23-4FDA-8F0E-A6F33C16AE2C"); }
    }

    public override GH_Exposure Exposure
    {
      get { return GH_Exposure.primary; }
    }

    protected override System.Drawing.Bitmap Icon
    {
      get { return Resources.BendingEnergy; }
    }
    #endregion

    #region Component I/O
    protected override void RegisterInputParams(GH_Component.GH_InputParamManager pManager)
    {
      pManager.AddParameter(
        new Param_Model(),
        Resources._AnalyzedModel, Resources._Model,
        Resources._ModelWithCalculatedDisplacements,
        GH_ParamAccess.item);

      pManager.AddGenericParameter(
        Resources._Elements_or_Identifiers,
        Resources._Elems_or_Ids,
        Resources._ElementsOrIdentifiersOfElementsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded,
        GH_ParamAccess.list);
      Params.Input[1].Optional = true;

      pManager.AddTextParameter(
        Resources._LoadCase, 
        Resources._LCase,
        Resources._NameOfLoadCaseCombinationForWhichToRetrieveResults +
        Resources.IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation,
        GH_ParamAccess.item);
      Params.Input[2].Optional = true;

      pManager.AddIntegerParameter(
        Resources._NIntervals,
        Resources._NInt,
        Resources._NumberOfIntervalsForTheNumericIntegrationOfTheDeformationEnergyInCaseOfBeam_minus_AndTrussElementsWi,
        GH_ParamAccess.item, 2);
      // Inputs 1 to 3 are optional; NInt is registered with a default of 2, the same value
      // SolveInstance starts from.
      Params.Input[3].Optional = true;
    }

    protected override void RegisterOutputParams(GH_OutputParamManager pManager)
    {
      // The unit label uc.unitB is formatted into the names and descriptions of both energy
      // outputs, so it is fixed at the moment the parameters are registered.
      Quadaria.Utilities.UnitConversion uc = UnitsConversionFactory.Conv().Work();
      pManager.RegisterParam(new Param_Model(),
                             Resources._AnalyzedModel, 
                             Resources._Model, 
                             Resources._ModelWithCalculatedDisplacements);

      pManager.Register_DoubleParam(
        string.Format(Resources._AxialDeformationEnergies0,
                      uc.unitB), 
        Resources._Ax_minus_Energy,
        string.Format(Resources._InternalAxialDeformationEnergy_ADE_0OfTheSelectedElementsOfTheSelectedLoad_minus_CasesPath_minus_Str, 
                      uc.unitB));

      pManager.Register_IntegerParam(
        Resources._AxialDeformationEnergies_minus_LoadCaseIndexes, 
        Resources._Ax_minus_LCaseInd,
        Resources._IndexesOfTheGoverningLoad_minus_CaseWithRespectToAxialDeformationEnergyWithinTheLoadCaseCombinationP);

      pManager.Register_DoubleParam(
        string.Format(Resources._BendingEnergies0,
                      uc.unitB),
        Resources._Be_minus_Energy,
        string.Format( Resources._InternalBendingEnergy_BE_0OfTheSelectedElementsOfTheSelectedLoad_minus_CasesPath_minus_StructureElem,
                       uc.unitB));

      pManager.Register_IntegerParam(
        Resources._BendingEnergies_minus_LoadCaseIndexes,
        Resources._Be_minus_LCaseInd,
        Resources._IndexesOfTheGoverningLoad_minus_CaseWithRespectToBendingEnergyWithinTheLoadCaseCombinationPath_minus_);
    }

    protected override void SolveInstance(IGH_DataAccess da)
    {
      GH_Model ghmodel = null;
      // A missing input or a GH_Model wrapping null stops the solve with no outputs.
      if ( !da.GetData(0, ref ghmodel) || ghmodel.Value == null ) return;

      // Every later change, including the display load case, is made on this clone rather than on
      // the model held by the input wire.
      Model model = ghmodel.Value.Clone();

      List<IGH_Goo> iGhids = new List<IGH_Goo>();
      List<string> elemIds;
      List<Guid> elemGuids;
      (elemIds, elemGuids) = 
        ComponentUtilities.GetElementIds
                              (da.GetDataList(1, iGhids), 
                               DefaultId, iGhids);

      string loadCaseId = null;
      da.GetData(2, ref loadCaseId);
      // loadCaseId stays null when input 2 is empty; the cleaned value is what both
      // SetDisplayLoadCase and solve receive.
      loadCaseId = StringUtil.RemoveInvisibleChars(loadCaseId);
      // dp is swapped for its own clone first, so SetDisplayLoadCase acts on a fresh ModelDisplay
      // instance rather than the one the model clone started with.
      model.dp = (ModelDisplay)model.dp.Clone();
      model.dp.SetDisplayLoadCase(model, loadCaseId);

      int n_discr = 2;
      da.GetData(3, ref n_discr); 

      List<List<List<double>>> axDeformEnergies;
      List<List<List<int>>> axDeformEnergyLCInds;
      List<List<List<double>>> beDeformEnergies;
      List<List<List<int>>> beDeformEnergyLCInds;
      List<int> gamma;

      try {
        DeformEnergy.solve(model, loadCaseId,
                           elemIds, elemGuids, n_discr, 
                           out axDeformEnergies, out axDeformEnergyLCInds, 
                           out beDeformEnergies, out beDeformEnergyLCInds, 
                           out gamma);
      }
      catch (Exception ex) { 
        // The iteration number shows which incoming model failed when the component runs over
        // several; returning here leaves every output empty.
        string msg = "Model of iteration #" + da.Iteration + ": "+ ex.Message;
        AddRuntimeMessage(GH_RuntimeMessageLevel.Error, msg);
        return;
      }

      UnitConversion uc = UnitsConversionFactory.Conv().Work();
      // This path for output 0 is passed to every ToGH.DataTree call, so all four result trees
      // share the model output's path.
      GH_Path path = da.ParameterTargetPath(0);

      da.SetData(0, new GH_Model(model));
      // Only the energies go through uc.toUnit; the load case index trees at outputs 2 and 4 are
      // integers without units.
      da.SetDataTree(1, ToGH.DataTree(uc.toUnit(axDeformEnergies), path));
      da.SetDataTree(2, ToGH.DataTree(axDeformEnergyLCInds, path));
      da.SetDataTree(3, ToGH.DataTree(uc.toUnit(beDeformEnergies), path));
      da.SetDataTree(4, ToGH.DataTree(beDeformEnergyLCInds, path));
    }

    private static readonly string DefaultId 
      = string.Empty;
    #endregion
  }
}
