namespace Quadaria.Properties {
    public partial class Resources {
        
        public static string _NameOfMaterialToSelect_EGS235Steel_OrIndexOfCrossSectionInListMaterialNamesAreConvertedToLowerCaseEv {
            get {
                return ResourceManager.GetString("_NameOfMaterialToSelect_EGS235Steel_OrIndexOfCrossSectionInListMaterialNamesAreConvertedToLowerCaseEv", resourceCulture);
            }
        }
        
        public static string _NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressState {
            get {
                return ResourceManager.GetString("_NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressState", resourceCulture);
            }
        }
        
        public static string _NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressStateCanBeT {
            get {
                return ResourceManager.GetString("_NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressStateCanBeT", resourceCulture);
            }
        }
        
        public static string _NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressStateCanBeT_2 {
            get {
                return ResourceManager.GetString("_NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressStateCanBeT_2", resourceCulture);
            }
        }
        
        public static string _NameOfTheLoad_minus_CaseToSpecifyAnAnalysisOptionFor {
            get {
                return ResourceManager.GetString("_NameOfTheLoad_minus_CaseToSpecifyAnAnalysisOptionFor", resourceCulture);
            }
        }
        
        public static string _NameOfTheLoadCaseCombinationToBeDisassembledOverridesSelectionViaDropDownList {
            get {
                return ResourceManager.GetString("_NameOfTheLoadCaseCombinationToBeDisassembledOverridesSelectionViaDropDownList", resourceCulture);
            }
        }
        
        public static string _NameOfTheMaterial {
            get {
                return ResourceManager.GetString("_NameOfTheMaterial", resourceCulture);
            }
        }
        
        public static string _NameOfUniqueLoadCaseForWhichToRetrieveResultsCanBeALoadCaseCombinationNameOrALoadCaseCombinationName {
            get {
                return ResourceManager.GetString("_NameOfUniqueLoadCaseForWhichToRetrieveResultsCanBeALoadCaseCombinationNameOrALoadCaseCombinationName", resourceCulture);
            }
        }
        
        public static string _NameOrIndexOfTheLoadCaseCombinationForWhichToRetrieveResults {
            get {
                return ResourceManager.GetString("_NameOrIndexOfTheLoadCaseCombinationForWhichToRetrieveResults", resourceCulture);
            }
        }
        
        public static string _NameOrListIndexOfCross_minus_Section {
            get {
                return ResourceManager.GetString("_NameOrListIndexOfCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _NameOrListIndexOfMaterial {
            get {
                return ResourceManager.GetString("_NameOrListIndexOfMaterial", resourceCulture);
            }
        }
        
        public static string _Names {
            get {
                return ResourceManager.GetString("_Names", resourceCulture);
            }
        }
        
        public static string _NamesOfAnalyzedLoadCaseCombinationsWhoseMinimumNormalForcesAreUsedForIncludingSecondOrderTheoryEffec {
            get {
                return ResourceManager.GetString("_NamesOfAnalyzedLoadCaseCombinationsWhoseMinimumNormalForcesAreUsedForIncludingSecondOrderTheoryEffec", resourceCulture);
            }
        }
        
        public static string _NamesOfAnalyzedLoadCaseCombinationsWhoseMinimumNormalForcesAreUsedForTheBucklingAnalysisAsNIIByDefau {
            get {
                return ResourceManager.GetString("_NamesOfAnalyzedLoadCaseCombinationsWhoseMinimumNormalForcesAreUsedForTheBucklingAnalysisAsNIIByDefau", resourceCulture);
            }
        }
        
        public static string _NamesOfCross_minus_SectionsToSelect_EGHEA100_OrIndexesOfCross_minus_SectionsInListCross_minus_Sectio {
            get {
                return ResourceManager.GetString("_NamesOfCross_minus_SectionsToSelect_EGHEA100_OrIndexesOfCross_minus_SectionsInListCross_minus_Sectio", resourceCulture);
            }
        }
        
        public static string _NamesOfLoad_minus_CasesThatContributeToTheSelectedLoad_minus_Case {
            get {
                return ResourceManager.GetString("_NamesOfLoad_minus_CasesThatContributeToTheSelectedLoad_minus_Case", resourceCulture);
            }
        }
        
        public static string _NamesOfLoadCaseCombinationsToBeCalculatedByDefaultAllGetCalculated {
            get {
                return ResourceManager.GetString("_NamesOfLoadCaseCombinationsToBeCalculatedByDefaultAllGetCalculated", resourceCulture);
            }
        }
        
        public static string _NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumDisplacement {
            get {
                return ResourceManager.GetString("_NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumDisplacement", resourceCulture);
            }
        }
        
        public static string _NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumUtilization {
            get {
                return ResourceManager.GetString("_NamesOfLoadCaseCombinationsUsedForCheckingTheMaximumUtilization", resourceCulture);
            }
        }
        
        public static string _NamesOfLoadCases {
            get {
                return ResourceManager.GetString("_NamesOfLoadCases", resourceCulture);
            }
        }
        
        public static string _NamesOfTheLoad_minus_Case_minus_Combinations {
            get {
                return ResourceManager.GetString("_NamesOfTheLoad_minus_Case_minus_Combinations", resourceCulture);
            }
        }
        
        public static string _NaturalFrequenciesHz {
            get {
                return ResourceManager.GetString("_NaturalFrequenciesHz", resourceCulture);
            }
        }
        
        public static string _NaturalVibrationModes {
            get {
                return ResourceManager.GetString("_NaturalVibrationModes", resourceCulture);
            }
        }
        
        public static string _NaturalVibrations_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_NaturalVibrations_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _NColl {
            get {
                return ResourceManager.GetString("_NColl", resourceCulture);
            }
        }
        
        public static string _NConnect {
            get {
                return ResourceManager.GetString("_NConnect", resourceCulture);
            }
        }
        
        public static string _NDouble_minus_ClickOnTheKnobToSetTheValueRange {
            get {
                return ResourceManager.GetString("_NDouble_minus_ClickOnTheKnobToSetTheValueRange", resourceCulture);
            }
        }
        
        public static string _New {
            get {
                return ResourceManager.GetString("_New", resourceCulture);
            }
        }
        
        public static string _NewIdentifierForTheGivenBeamOrIdentifierOfTheBeamInTheModelWhichShouldBeOrientedUseARegularExpressio {
            get {
                return ResourceManager.GetString("_NewIdentifierForTheGivenBeamOrIdentifierOfTheBeamInTheModelWhichShouldBeOrientedUseARegularExpressio", resourceCulture);
            }
        }
        
        public static string _NewIdentifierForTheGivenBeamOrIdentifierOrIndexOfTheBeamInTheModelWhichShouldBeModifiedUseARegularEx {
            get {
                return ResourceManager.GetString("_NewIdentifierForTheGivenBeamOrIdentifierOrIndexOfTheBeamInTheModelWhichShouldBeModifiedUseARegularEx", resourceCulture);
            }
        }
        
        public static string _NewIdentifierForTheGivenShellOrIdentifierOfTheShellInTheModelWhichShouldBeOrientedUseARegularExpress {
            get {
                return ResourceManager.GetString("_NewIdentifierForTheGivenShellOrIdentifierOfTheShellInTheModelWhichShouldBeOrientedUseARegularExpress", resourceCulture);
            }
        }
        
        public static string _NewIdentifierForTheGivenShellOrIdentifierOrIndexOfTheShellInTheModelWhichShouldBeModifiedUseARegular {
            get {
                return ResourceManager.GetString("_NewIdentifierForTheGivenShellOrIdentifierOrIndexOfTheShellInTheModelWhichShouldBeModifiedUseARegular", resourceCulture);
            }
        }
        
        public static string _NewOrientationOfTheLocalY_minus_AxisOfBeamOverridesTheZ_minus_OrientationIfTheVectorHasZeroLengthThe {
            get {
                return ResourceManager.GetString("_NewOrientationOfTheLocalY_minus_AxisOfBeamOverridesTheZ_minus_OrientationIfTheVectorHasZeroLengthThe", resourceCulture);
            }
        }
        
        public static string _NewOrientationOfTheLocalZ_minus_AxisOfBeamIfTheVectorHasZeroLengthTheDefaultOrientationRemainsInPlac {
            get {
                return ResourceManager.GetString("_NewOrientationOfTheLocalZ_minus_AxisOfBeamIfTheVectorHasZeroLengthTheDefaultOrientationRemainsInPlac", resourceCulture);
            }
        }
        
        public static string _NewOrientationOfTheLocalZ_minus_AxisOfTheElement {
            get {
                return ResourceManager.GetString("_NewOrientationOfTheLocalZ_minus_AxisOfTheElement", resourceCulture);
            }
        }
        
        public static string _NewSettings {
            get {
                return ResourceManager.GetString("_NewSettings", resourceCulture);
            }
        }
        
        public static string _NFrequ {
            get {
                return ResourceManager.GetString("_NFrequ", resourceCulture);
            }
        }
        
        public static string _Nhist {
            get {
                return ResourceManager.GetString("_Nhist", resourceCulture);
            }
        }
        
        public static string _NII {
            get {
                return ResourceManager.GetString("_NII", resourceCulture);
            }
        }
        
        public static string _NII0 {
            get {
                return ResourceManager.GetString("_NII0", resourceCulture);
            }
        }
        
        public static string _NIIFromCombination {
            get {
                return ResourceManager.GetString("_NIIFromCombination", resourceCulture);
            }
        }
        
        public static string _NInt {
            get {
                return ResourceManager.GetString("_NInt", resourceCulture);
            }
        }
        
        public static string _NIntervals {
            get {
                return ResourceManager.GetString("_NIntervals", resourceCulture);
            }
        }
        
        public static string _NModes {
            get {
                return ResourceManager.GetString("_NModes", resourceCulture);
            }
        }
        
        public static string _Nnn {
            get {
                return ResourceManager.GetString("_Nnn", resourceCulture);
            }
        }
        
        public static string _Nnn0 {
            get {
                return ResourceManager.GetString("_Nnn0", resourceCulture);
            }
        }
        
        public static string _NodalDisplacements_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_NodalDisplacements_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _NodalRotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRad_plus_ForAllNodes {
            get {
                return ResourceManager.GetString("_NodalRotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRad_plus_ForAllNodes", resourceCulture);
            }
        }
        
        public static string _NodalRotationsRad {
            get {
                return ResourceManager.GetString("_NodalRotationsRad", resourceCulture);
            }
        }
        
        public static string _NodalTranslations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForAllNodes {
            get {
                return ResourceManager.GetString("_NodalTranslations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForAllNodes", resourceCulture);
            }
        }
        
        public static string _NodalTranslations0 {
            get {
                return ResourceManager.GetString("_NodalTranslations0", resourceCulture);
            }
        }
        
        public static string _NodeDisp {
            get {
                return ResourceManager.GetString("_NodeDisp", resourceCulture);
            }
        }
        
        public static string _NodeForces_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_NodeForces_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _NodesOfTheModel {
            get {
                return ResourceManager.GetString("_NodesOfTheModel", resourceCulture);
            }
        }
        
        public static string _NodeTags {
            get {
                return ResourceManager.GetString("_NodeTags", resourceCulture);
            }
        }
        
        public static string _NormalForce0 {
            get {
                return ResourceManager.GetString("_NormalForce0", resourceCulture);
            }
        }
        
        public static string _NormalForce0InTheDirectionPerpendicularToTheSectionPath_minus_StructurePolyline_or_Element_or_Result {
            get {
                return ResourceManager.GetString("_NormalForce0InTheDirectionPerpendicularToTheSectionPath_minus_StructurePolyline_or_Element_or_Result", resourceCulture);
            }
        }
        
        public static string _NormalForce0InTheDirectionTangentialToTheSectionPath_minus_StructurePolyline_or_Element_or_Result_minus_ {
            get {
                return ResourceManager.GetString("_NormalForce0InTheDirectionTangentialToTheSectionPath_minus_StructurePolyline_or_Element_or_Result_minus_", resourceCulture);
            }
        }
        
        public static string _NormalForce0ThatInducesSecondOrderEffectsTensionIsPositiveCompressionNegative {
            get {
                return ResourceManager.GetString("_NormalForce0ThatInducesSecondOrderEffectsTensionIsPositiveCompressionNegative", resourceCulture);
            }
        }
        
        public static string _NormalForce0ThatInducesSecondOrderTheoryEffectsInCaseOfShellsItIsAnIsotropicIn_minus_PlaneForceState {
            get {
                return ResourceManager.GetString("_NormalForce0ThatInducesSecondOrderTheoryEffectsInCaseOfShellsItIsAnIsotropicIn_minus_PlaneForceState", resourceCulture);
            }
        }
        
        public static string _NormalForce0ThatInducesSecondOrderTheoryEffectsInCaseOfTrussesOrBeamsItIsAnAxialNormalForceTensionIs {
            get {
                return ResourceManager.GetString("_NormalForce0ThatInducesSecondOrderTheoryEffectsInCaseOfTrussesOrBeamsItIsAnAxialNormalForceTensionIs", resourceCulture);
            }
        }
        
        public static string _NormalForceOnCrossSectionXConstInLocalX_minus_Direction0OfAllShellElements {
            get {
                return ResourceManager.GetString("_NormalForceOnCrossSectionXConstInLocalX_minus_Direction0OfAllShellElements", resourceCulture);
            }
        }
        
        public static string _NormalForceOnCrossSectionXConstInLocalY_minus_Direction0OfAllShellElements {
            get {
                return ResourceManager.GetString("_NormalForceOnCrossSectionXConstInLocalY_minus_Direction0OfAllShellElements", resourceCulture);
            }
        }
        
        public static string _NormalForceOnCrossSectionYConstInLocalY_minus_Direction0OfAllShellElements {
            get {
                return ResourceManager.GetString("_NormalForceOnCrossSectionYConstInLocalY_minus_Direction0OfAllShellElements", resourceCulture);
            }
        }
        
        public static string _NormalStressInNormalDirection0 {
            get {
                return ResourceManager.GetString("_NormalStressInNormalDirection0", resourceCulture);
            }
        }
        
        public static string _NormalStressInTangentialDirection0 {
            get {
                return ResourceManager.GetString("_NormalStressInTangentialDirection0", resourceCulture);
            }
        }
        
        public static string _NormalStressValueInTangentialDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case {
            get {
                return ResourceManager.GetString("_NormalStressValueInTangentialDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case", resourceCulture);
            }
        }
        
        public static string _NormalStressValueInTheIn_minus_PlaneDirectionPerpendicularToTheSection0Path_minus_StructurePolyline_or_ {
            get {
                return ResourceManager.GetString("_NormalStressValueInTheIn_minus_PlaneDirectionPerpendicularToTheSection0Path_minus_StructurePolyline_or_", resourceCulture);
            }
        }
        
        public static string _NormalValueInDirectionX {
            get {
                return ResourceManager.GetString("_NormalValueInDirectionX", resourceCulture);
            }
        }
        
        public static string _NormalValueInDirectionY {
            get {
                return ResourceManager.GetString("_NormalValueInDirectionY", resourceCulture);
            }
        }
        
        public static string _NormalVector {
            get {
                return ResourceManager.GetString("_NormalVector", resourceCulture);
            }
        }
        
        public static string _NoTenNII {
            get {
                return ResourceManager.GetString("_NoTenNII", resourceCulture);
            }
        }
        
        public static string _NoTensionalNII {
            get {
                return ResourceManager.GetString("_NoTensionalNII", resourceCulture);
            }
        }
        
        public static string _NSamples {
            get {
                return ResourceManager.GetString("_NSamples", resourceCulture);
            }
        }
        
        public static string _Ntn {
            get {
                return ResourceManager.GetString("_Ntn", resourceCulture);
            }
        }
        
        public static string _Ntn0 {
            get {
                return ResourceManager.GetString("_Ntn0", resourceCulture);
            }
        }
        
        public static string _Ntt {
            get {
                return ResourceManager.GetString("_Ntt", resourceCulture);
            }
        }
        
        public static string _Ntt0 {
            get {
                return ResourceManager.GetString("_Ntt0", resourceCulture);
            }
        }
        
        public static string _Nue12 {
            get {
                return ResourceManager.GetString("_Nue12", resourceCulture);
            }
        }
        
        public static string _NumberOfChangeIterations {
            get {
                return ResourceManager.GetString("_NumberOfChangeIterations", resourceCulture);
            }
        }
        
        public static string _NumberOfCollisions {
            get {
                return ResourceManager.GetString("_NumberOfCollisions", resourceCulture);
            }
        }
        
        public static string _NumberOfCollisionsBetweenModelAndMeshes {
            get {
                return ResourceManager.GetString("_NumberOfCollisionsBetweenModelAndMeshes", resourceCulture);
            }
        }
        
        public static string _NumberOfConnections {
            get {
                return ResourceManager.GetString("_NumberOfConnections", resourceCulture);
            }
        }
        
        public static string _NumberOfConvergenceIterations {
            get {
                return ResourceManager.GetString("_NumberOfConvergenceIterations", resourceCulture);
            }
        }
        
        public static string _NumberOfEquidistantSamplePointsAlongCurveForTestingProximity {
            get {
                return ResourceManager.GetString("_NumberOfEquidistantSamplePointsAlongCurveForTestingProximity", resourceCulture);
            }
        }
        
        public static string _NumberOfIntervalsForTheNumericIntegrationOfTheDeformationEnergyInCaseOfBeam_minus_AndTrussElementsWi {
            get {
                return ResourceManager.GetString("_NumberOfIntervalsForTheNumericIntegrationOfTheDeformationEnergyInCaseOfBeam_minus_AndTrussElementsWi", resourceCulture);
            }
        }
        
        public static string _NumberOfIterationsBetweenTheStepsWhichAreUsedForCalculatingTheConvergenceCriteria {
            get {
                return ResourceManager.GetString("_NumberOfIterationsBetweenTheStepsWhichAreUsedForCalculatingTheConvergenceCriteria", resourceCulture);
            }
        }
        
        public static string _NumberOfLoad_minus_CasesInEachLoad_minus_Case_minus_Combination {
            get {
                return ResourceManager.GetString("_NumberOfLoad_minus_CasesInEachLoad_minus_Case_minus_Combination", resourceCulture);
            }
        }
        
        public static string _NumberOfLoadCases {
            get {
                return ResourceManager.GetString("_NumberOfLoadCases", resourceCulture);
            }
        }
        
        public static string _NumberOfLoadIncrementsAfterEachIncrementTheModelGeometryGetsUpdated {
            get {
                return ResourceManager.GetString("_NumberOfLoadIncrementsAfterEachIncrementTheModelGeometryGetsUpdated", resourceCulture);
            }
        }
        
        public static string _NumberOfModes {
            get {
                return ResourceManager.GetString("_NumberOfModes", resourceCulture);
            }
        }
        
        public static string _NumberOfModesToBeCalculated {
            get {
                return ResourceManager.GetString("_NumberOfModesToBeCalculated", resourceCulture);
            }
        }
        
        public static string _NumberOfNearestNeighborConnectionsForEachPoint {
            get {
                return ResourceManager.GetString("_NumberOfNearestNeighborConnectionsForEachPoint", resourceCulture);
            }
        }
        
        public static string _NumberOfNearestNeighborConnectionsForEachPointInput_minus_1IfNumberOfNeighborsNeedNotToBeConsidered {
            get {
                return ResourceManager.GetString("_NumberOfNearestNeighborConnectionsForEachPointInput_minus_1IfNumberOfNeighborsNeedNotToBeConsidered", resourceCulture);
            }
        }
        
        public static string _NumberOfNeighbors {
            get {
                return ResourceManager.GetString("_NumberOfNeighbors", resourceCulture);
            }
        }
        
        public static string _NumberOfSamplePoints {
            get {
                return ResourceManager.GetString("_NumberOfSamplePoints", resourceCulture);
            }
        }
        
        public static string _NumberOfSamplePointsWhereCrossSectionForcesAndResistanceAreComparedForCrossSectionDesign {
            get {
                return ResourceManager.GetString("_NumberOfSamplePointsWhereCrossSectionForcesAndResistanceAreComparedForCrossSectionDesign", resourceCulture);
            }
        }
        
        public static string _Numbers {
            get {
                return ResourceManager.GetString("_Numbers", resourceCulture);
            }
        }
        
        public static string _Nums {
            get {
                return ResourceManager.GetString("_Nums", resourceCulture);
            }
        }
        
        public static string _NVibes {
            get {
                return ResourceManager.GetString("_NVibes", resourceCulture);
            }
        }
        
        public static string _Nx {
            get {
                return ResourceManager.GetString("_Nx", resourceCulture);
            }
        }
        
        public static string _Nxx {
            get {
                return ResourceManager.GetString("_Nxx", resourceCulture);
            }
        }
        
        public static string _Nxx0 {
            get {
                return ResourceManager.GetString("_Nxx0", resourceCulture);
            }
        }
        
        public static string _Nxy {
            get {
                return ResourceManager.GetString("_Nxy", resourceCulture);
            }
        }
        
        public static string _Nxy0 {
            get {
                return ResourceManager.GetString("_Nxy0", resourceCulture);
            }
        }
        
        public static string _Nyy {
            get {
                return ResourceManager.GetString("_Nyy", resourceCulture);
            }
        }
        
        public static string _Nyy0 {
            get {
                return ResourceManager.GetString("_Nyy0", resourceCulture);
            }
        }
        
        public static string _O_minus_Section {
            get {
                return ResourceManager.GetString("_O_minus_Section", resourceCulture);
            }
        }
        
        public static string _OnlyTheLineConnectedToActiveBeamsWillBeOutputUseThisToEGExtractTheResultOfESO_minus_Calculations {
            get {
                return ResourceManager.GetString("_OnlyTheLineConnectedToActiveBeamsWillBeOutputUseThisToEGExtractTheResultOfESO_minus_Calculations", resourceCulture);
            }
        }
        
        public static string _OptiCroSec {
            get {
                return ResourceManager.GetString("_OptiCroSec", resourceCulture);
            }
        }
        
        public static string _OptimizeCrossSection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_OptimizeCrossSection_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _OptimizedModel {
            get {
                return ResourceManager.GetString("_OptimizedModel", resourceCulture);
            }
        }
        
        public static string _OptimizeReinforcement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_OptimizeReinforcement_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _OptionalReductionOfPointsAtNarrowingUV_minus_SpacesDisablingPointReductionResultsInAMuchFasterOutput {
            get {
                return ResourceManager.GetString("_OptionalReductionOfPointsAtNarrowingUV_minus_SpacesDisablingPointReductionResultsInAMuchFasterOutput", resourceCulture);
            }
        }
        
        public static string _OptiReinf {
            get {
                return ResourceManager.GetString("_OptiReinf", resourceCulture);
            }
        }
        
        public static string _Orientate {
            get {
                return ResourceManager.GetString("_Orientate", resourceCulture);
            }
        }
        
        public static string _OrientateElem_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_OrientateElem_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Orthotropic {
            get {
                return ResourceManager.GetString("_Orthotropic", resourceCulture);
            }
        }
        
        public static string _OutLine {
            get {
                return ResourceManager.GetString("_OutLine", resourceCulture);
            }
        }
        
        public static string _OutlinesOfTheCrossSection0TheyNeedToLieInTheYZ_minus_PlaneAndAreAssumedToBeClosedWhenCounterclockwis {
            get {
                return ResourceManager.GetString("_OutlinesOfTheCrossSection0TheyNeedToLieInTheYZ_minus_PlaneAndAreAssumedToBeClosedWhenCounterclockwis", resourceCulture);
            }
        }
        
        public static string _OutPoint {
            get {
                return ResourceManager.GetString("_OutPoint", resourceCulture);
            }
        }
        
        public static string _OutputElement_minus_Loads {
            get {
                return ResourceManager.GetString("_OutputElement_minus_Loads", resourceCulture);
            }
        }
        
        public static string _OutputLines {
            get {
                return ResourceManager.GetString("_OutputLines", resourceCulture);
            }
        }
        
        public static string _OutputMesh {
            get {
                return ResourceManager.GetString("_OutputMesh", resourceCulture);
            }
        }
        
        public static string _OutputPoint_minus_Loads {
            get {
                return ResourceManager.GetString("_OutputPoint_minus_Loads", resourceCulture);
            }
        }
        
        public static string _OutputPoints {
            get {
                return ResourceManager.GetString("_OutputPoints", resourceCulture);
            }
        }
        
        public static string _OutputStats {
            get {
                return ResourceManager.GetString("_OutputStats", resourceCulture);
            }
        }
        
        public static string _OutputSupport_S_ {
            get {
                return ResourceManager.GetString("_OutputSupport_S_", resourceCulture);
            }
        }
        
        public static string _P {
            get {
                return ResourceManager.GetString("_P", resourceCulture);
            }
        }
        
        public static string _PairsOfLinesTangentToTheFirstPrincipalDirectionTheyMeetPairwiseAtTheIntersectionPoint {
            get {
                return ResourceManager.GetString("_PairsOfLinesTangentToTheFirstPrincipalDirectionTheyMeetPairwiseAtTheIntersectionPoint", resourceCulture);
            }
        }
        
        public static string _PairsOfLinesTangentToTheSecondPrincipalDirectionTheyMeetPairwiseAtTheIntersectionPoint {
            get {
                return ResourceManager.GetString("_PairsOfLinesTangentToTheSecondPrincipalDirectionTheyMeetPairwiseAtTheIntersectionPoint", resourceCulture);
            }
        }
        
        public static string _PairsOfLinesThatMakeUpAStreamLine {
            get {
                return ResourceManager.GetString("_PairsOfLinesThatMakeUpAStreamLine", resourceCulture);
            }
        }
        
        public static string _Parameters {
            get {
                return ResourceManager.GetString("_Parameters", resourceCulture);
            }
        }
        
        public static string _ParametersThatControlTheMappings {
            get {
                return ResourceManager.GetString("_ParametersThatControlTheMappings", resourceCulture);
            }
        }
        
        public static string _ParameterValues0T1AtWhichToRetrieveDisplacementsAlongTheBeam {
            get {
                return ResourceManager.GetString("_ParameterValues0T1AtWhichToRetrieveDisplacementsAlongTheBeam", resourceCulture);
            }
        }
        
        public static string _ParameterValueT_0T1_OfThePositionWhereTheLoadBeginsToRampUpFromZero {
            get {
                return ResourceManager.GetString("_ParameterValueT_0T1_OfThePositionWhereTheLoadBeginsToRampUpFromZero", resourceCulture);
            }
        }
        
        public static string _ParameterValueT_0T1_OfThePositionWhereTheLoadEnds {
            get {
                return ResourceManager.GetString("_ParameterValueT_0T1_OfThePositionWhereTheLoadEnds", resourceCulture);
            }
        }
        
        public static string _ParameterValueT_0T1_OfThePositionWhereThePlateauOfTheTrapezoidLoadEnds {
            get {
                return ResourceManager.GetString("_ParameterValueT_0T1_OfThePositionWhereThePlateauOfTheTrapezoidLoadEnds", resourceCulture);
            }
        }
        
        public static string _ParameterValueT_0T1_OfThePositionWhereThePlateauOfTheTrapezoidLoadStarts {
            get {
                return ResourceManager.GetString("_ParameterValueT_0T1_OfThePositionWhereThePlateauOfTheTrapezoidLoadStarts", resourceCulture);
            }
        }
        
        public static string _Params {
            get {
                return ResourceManager.GetString("_Params", resourceCulture);
            }
        }
        
        public static string _Participation_minus_FactorInGlobalX_minus_Y_minus_AndZ_minus_Direction {
            get {
                return ResourceManager.GetString("_Participation_minus_FactorInGlobalX_minus_Y_minus_AndZ_minus_Direction", resourceCulture);
            }
        }
        
        public static string _Participation_minus_FactorInGlobalX_minus_Y_minus_AndZ_minus_DirectionTheyAreScaledAccordingToTheLar {
            get {
                return ResourceManager.GetString("_Participation_minus_FactorInGlobalX_minus_Y_minus_AndZ_minus_DirectionTheyAreScaledAccordingToTheLar", resourceCulture);
            }
        }
        
        public static string _PartiF {
            get {
                return ResourceManager.GetString("_PartiF", resourceCulture);
            }
        }
        
        public static string _PartOfBeamEccentricity0WhichIsDefinedInGlobalCoordinates {
            get {
                return ResourceManager.GetString("_PartOfBeamEccentricity0WhichIsDefinedInGlobalCoordinates", resourceCulture);
            }
        }
        
        public static string _PartOfBeamEccentricity0WhichIsDefinedInLocalBeamCoordinates {
            get {
                return ResourceManager.GetString("_PartOfBeamEccentricity0WhichIsDefinedInLocalBeamCoordinates", resourceCulture);
            }
        }
        
        public static string _Path {
            get {
                return ResourceManager.GetString("_Path", resourceCulture);
            }
        }
        
        public static string _PathToFileForExport {
            get {
                return ResourceManager.GetString("_PathToFileForExport", resourceCulture);
            }
        }
        
        public static string _PathToFileForExportInCaseNoFilepathIsGivenNoFileWillBeExported {
            get {
                return ResourceManager.GetString("_PathToFileForExportInCaseNoFilepathIsGivenNoFileWillBeExported", resourceCulture);
            }
        }
        
        public static string _PathToFileForExportUseBsonForExportingBSON_minus_FilesAnyOtherExtensionForExportingJSON_minus_Files {
            get {
                return ResourceManager.GetString("_PathToFileForExportUseBsonForExportingBSON_minus_FilesAnyOtherExtensionForExportingJSON_minus_Files", resourceCulture);
            }
        }
        
        public static string _PathToFileForImportUseBsonForImportingBSON_minus_FilesAnyOtherExtensionForImportingJSON_minus_Files {
            get {
                return ResourceManager.GetString("_PathToFileForImportUseBsonForImportingBSON_minus_FilesAnyOtherExtensionForImportingJSON_minus_Files", resourceCulture);
            }
        }
        
        public static string _PDir {
            get {
                return ResourceManager.GetString("_PDir", resourceCulture);
            }
        }
        
        public static string _PerformsAMultidimensionalNeighborhoodSearchOnASetOfVectors {
            get {
                return ResourceManager.GetString("_PerformsAMultidimensionalNeighborhoodSearchOnASetOfVectors", resourceCulture);
            }
        }
        
        public static string _Pl {
            get {
                return ResourceManager.GetString("_Pl", resourceCulture);
            }
        }
        
        public static string _Plane {
            get {
                return ResourceManager.GetString("_Plane", resourceCulture);
            }
        }
    }
}
