namespace Quadaria.Properties
{
    public partial class Resources
    {

        public static string _Enables_or_DisablesTheNumericDisplayOfCrossSectionForcesAlongBeamsNUseTheLength_or_Segment_minus_Sli {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheNumericDisplayOfCrossSectionForcesAlongBeamsNUseTheLength_or_Segment_minus_Sli", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheOutput_or_DisplayOfDeformedElementAxesAtTheDefCurvesOutput_minus_Plug {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheOutput_or_DisplayOfDeformedElementAxesAtTheDefCurvesOutput_minus_Plug", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheOutputOfCrossSectionForcesDistributionAsMeshesNUseTheLength_or_Segment_minus_S {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheOutputOfCrossSectionForcesDistributionAsMeshesNUseTheLength_or_Segment_minus_S", resourceCulture);
            }
        }

        public static string _EndpointsOfTheBeams {
            get {
                return ResourceManager.GetString("_EndpointsOfTheBeams", resourceCulture);
            }
        }

        public static string _Energy {
            get {
                return ResourceManager.GetString("_Energy", resourceCulture);
            }
        }

        public static string _Eps {
            get {
                return ResourceManager.GetString("_Eps", resourceCulture);
            }
        }

        public static string _Eps_minus_Nn {
            get {
                return ResourceManager.GetString("_Eps_minus_Nn", resourceCulture);
            }
        }

        public static string _Eps_minus_Tt {
            get {
                return ResourceManager.GetString("_Eps_minus_Tt", resourceCulture);
            }
        }

        public static string _Eps0 {
            get {
                return ResourceManager.GetString("_Eps0", resourceCulture);
            }
        }

        public static string _Epsilon {
            get {
                return ResourceManager.GetString("_Epsilon", resourceCulture);
            }
        }

        public static string _EquivalentShearArea0ForShearInLocalY_minus_Direction {
            get {
                return ResourceManager.GetString("_EquivalentShearArea0ForShearInLocalY_minus_Direction", resourceCulture);
            }
        }

        public static string _EquivalentShearArea0ForShearInLocalY_minus_DirectionIf0 {
            get {
                return ResourceManager.GetString("_EquivalentShearArea0ForShearInLocalY_minus_DirectionIf0", resourceCulture);
            }
        }

        public static string _EquivalentShearArea0ForShearInLocalZ_minus_Direction {
            get {
                return ResourceManager.GetString("_EquivalentShearArea0ForShearInLocalZ_minus_Direction", resourceCulture);
            }
        }

        public static string _EquivalentShearArea0ForShearInLocalZ_minus_DirectionIf0 {
            get {
                return ResourceManager.GetString("_EquivalentShearArea0ForShearInLocalZ_minus_DirectionIf0", resourceCulture);
            }
        }

        public static string _ER {
            get {
                return ResourceManager.GetString("_ER", resourceCulture);
            }
        }

        public static string _ERef {
            get {
                return ResourceManager.GetString("_ERef", resourceCulture);
            }
        }

        public static string _EVals {
            get {
                return ResourceManager.GetString("_EVals", resourceCulture);
            }
        }

        public static string _EvolutionaryVolumeRatioV_K_plus_1_V_K__1_plus__minus_ER_IfER0_TheDefault_ThenERIsSetTo_1_minus_Targe {
            get {
                return ResourceManager.GetString("_EvolutionaryVolumeRatioV_K_plus_1_V_K__1_plus__minus_ER_IfER0_TheDefault_ThenERIsSetTo_1_minus_Targe", resourceCulture);
            }
        }

        public static string _ExponentForWeightingTheDistanceFromNodesToElementCentersForTheCalculationOfSensitivities {
            get {
                return ResourceManager.GetString("_ExponentForWeightingTheDistanceFromNodesToElementCentersForTheCalculationOfSensitivities", resourceCulture);
            }
        }

        public static string _ExportModelToCSV_minus_FileCommaSeparatedValue_CSV_FilesCanBeImportedByExcelOrOpenOffice {
            get {
                return ResourceManager.GetString("_ExportModelToCSV_minus_FileCommaSeparatedValue_CSV_FilesCanBeImportedByExcelOrOpenOffice", resourceCulture);
            }
        }

        public static string _ExportModelToDStV_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ExportModelToDStV_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ExportModelToJSON_or_BSON_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ExportModelToJSON_or_BSON_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ExportModelToJSONOrBSON_minus_File {
            get {
                return ResourceManager.GetString("_ExportModelToJSONOrBSON_minus_File", resourceCulture);
            }
        }

        public static string _ExportsModelToDStVFileADStV_minus_FileIsASTEP_minus_DerivativeIssuedByTheDeutscherStahlbau_minus_Ver {
            get {
                return ResourceManager.GetString("_ExportsModelToDStVFileADStV_minus_FileIsASTEP_minus_DerivativeIssuedByTheDeutscherStahlbau_minus_Ver", resourceCulture);
            }
        }

        public static string _ExportToBSON_questionmark_ {
            get {
                return ResourceManager.GetString("_ExportToBSON_questionmark_", resourceCulture);
            }
        }

        public static string _ExTo_J_or_B_SON {
            get {
                return ResourceManager.GetString("_ExTo_J_or_B_SON", resourceCulture);
            }
        }

        public static string _ExToDStV {
            get {
                return ResourceManager.GetString("_ExToDStV", resourceCulture);
            }
        }

        public static string _F12 {
            get {
                return ResourceManager.GetString("_F12", resourceCulture);
            }
        }

        public static string _FaceIndices {
            get {
                return ResourceManager.GetString("_FaceIndices", resourceCulture);
            }
        }

        public static string _Faces_or_CrossSection {
            get {
                return ResourceManager.GetString("_Faces_or_CrossSection", resourceCulture);
            }
        }

        public static string _FactorForShellThicknessUsedForSoftKillOfShellElements {
            get {
                return ResourceManager.GetString("_FactorForShellThicknessUsedForSoftKillOfShellElements", resourceCulture);
            }
        }

        public static string _FactorsOfLoad_minus_CasesThatContributeToTheSelectedLoad_minus_Case {
            get {
                return ResourceManager.GetString("_FactorsOfLoad_minus_CasesThatContributeToTheSelectedLoad_minus_Case", resourceCulture);
            }
        }

        public static string _Family {
            get {
                return ResourceManager.GetString("_Family", resourceCulture);
            }
        }

        public static string _FamilyNameOfCross_minus_Section {
            get {
                return ResourceManager.GetString("_FamilyNameOfCross_minus_Section", resourceCulture);
            }
        }

        public static string _FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization {
            get {
                return ResourceManager.GetString("_FamilyNameOfCross_minus_SectionDefinesAGroupOfCross_minus_SectionsForCross_minus_SectionOptimization", resourceCulture);
            }
        }

        public static string _FamilyNameOfMaterial {
            get {
                return ResourceManager.GetString("_FamilyNameOfMaterial", resourceCulture);
            }
        }

        public static string _FamilyOfMaterial {
            get {
                return ResourceManager.GetString("_FamilyOfMaterial", resourceCulture);
            }
        }

        public static string _FamilyOfTheMaterialCanBeSteelAluminumWoodOrConcrete {
            get {
                return ResourceManager.GetString("_FamilyOfTheMaterialCanBeSteelAluminumWoodOrConcrete", resourceCulture);
            }
        }

        public static string _Fc {
            get {
                return ResourceManager.GetString("_Fc", resourceCulture);
            }
        }

        public static string _Fc1 {
            get {
                return ResourceManager.GetString("_Fc1", resourceCulture);
            }
        }

        public static string _Fc1_or_2 {
            get {
                return ResourceManager.GetString("_Fc1_or_2", resourceCulture);
            }
        }

        public static string _Fc2 {
            get {
                return ResourceManager.GetString("_Fc2", resourceCulture);
            }
        }

        public static string _FeltsElementsOfAModel {
            get {
                return ResourceManager.GetString("_FeltsElementsOfAModel", resourceCulture);
            }
        }

        public static string _FilePathOfCrossSectionTable {
            get {
                return ResourceManager.GetString("_FilePathOfCrossSectionTable", resourceCulture);
            }
        }

        public static string _FilePathToTheLocationOfTheCrossSectionTable {
            get {
                return ResourceManager.GetString("_FilePathToTheLocationOfTheCrossSectionTable", resourceCulture);
            }
        }

        public static string _Filled {
            get {
                return ResourceManager.GetString("_Filled", resourceCulture);
            }
        }

        public static string _FilletRadius {
            get {
                return ResourceManager.GetString("_FilletRadius", resourceCulture);
            }
        }

        public static string _FilletRadius0 {
            get {
                return ResourceManager.GetString("_FilletRadius0", resourceCulture);
            }
        }

        public static string _FInds {
            get {
                return ResourceManager.GetString("_FInds", resourceCulture);
            }
        }

        public static string _FirstPrincipalIn_minus_PlaneForceN10NNCompressiveForces0TensileForces0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalIn_minus_PlaneForceN10NNCompressiveForces0TensileForces0", resourceCulture);
            }
        }

        public static string _FirstPrincipalMoment0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalMoment0", resourceCulture);
            }
        }

        public static string _FirstPrincipalMomentM10 {
            get {
                return ResourceManager.GetString("_FirstPrincipalMomentM10", resourceCulture);
            }
        }

        public static string _FirstPrincipalMomentValue0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalMomentValue0", resourceCulture);
            }
        }

        public static string _FirstPrincipalMomentValuePath_minus_StructureShell_or_Element_or_M10 {
            get {
                return ResourceManager.GetString("_FirstPrincipalMomentValuePath_minus_StructureShell_or_Element_or_M10", resourceCulture);
            }
        }

        public static string _FirstPrincipalMomentVector0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalMomentVector0", resourceCulture);
            }
        }

        public static string _FirstPrincipalMomentVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_Elem {
            get {
                return ResourceManager.GetString("_FirstPrincipalMomentVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_Elem", resourceCulture);
            }
        }

        public static string _FirstPrincipalNormalForce0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalNormalForce0", resourceCulture);
            }
        }

        public static string _FirstPrincipalNormalForceValue0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalNormalForceValue0", resourceCulture);
            }
        }

        public static string _FirstPrincipalNormalForceValuePath_minus_StructureShell_or_Element_or_N10 {
            get {
                return ResourceManager.GetString("_FirstPrincipalNormalForceValuePath_minus_StructureShell_or_Element_or_N10", resourceCulture);
            }
        }

        public static string _FirstPrincipalNormalForceVector0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalNormalForceVector0", resourceCulture);
            }
        }

        public static string _FirstPrincipalNormalForceVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_ {
            get {
                return ResourceManager.GetString("_FirstPrincipalNormalForceVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_", resourceCulture);
            }
        }

        public static string _FirstPrincipalStrainDirection {
            get {
                return ResourceManager.GetString("_FirstPrincipalStrainDirection", resourceCulture);
            }
        }

        public static string _FirstPrincipalStressDirectionInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureLayer_or_E {
            get {
                return ResourceManager.GetString("_FirstPrincipalStressDirectionInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureLayer_or_E", resourceCulture);
            }
        }

        public static string _FirstPrincipalStressValue0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalStressValue0", resourceCulture);
            }
        }

        public static string _FirstPrincipalStressValuePath_minus_StructureLayer_or_Element_or_Sig10 {
            get {
                return ResourceManager.GetString("_FirstPrincipalStressValuePath_minus_StructureLayer_or_Element_or_Sig10", resourceCulture);
            }
        }

        public static string _FirstPrincipalStressVector0 {
            get {
                return ResourceManager.GetString("_FirstPrincipalStressVector0", resourceCulture);
            }
        }

        public static string _FirstPrincipalVector {
            get {
                return ResourceManager.GetString("_FirstPrincipalVector", resourceCulture);
            }
        }

        public static string _FlowLinesResultingFromTheSuperpositionOfLoad_minus_CasesAsPrescribedInTheModelView_minus_Component {
            get {
                return ResourceManager.GetString("_FlowLinesResultingFromTheSuperpositionOfLoad_minus_CasesAsPrescribedInTheModelView_minus_Component", resourceCulture);
            }
        }

        public static string _Force {
            get {
                return ResourceManager.GetString("_Force", resourceCulture);
            }
        }

        public static string _ForceDirPos {
            get {
                return ResourceManager.GetString("_ForceDirPos", resourceCulture);
            }
        }

        public static string _ForceDirs {
            get {
                return ResourceManager.GetString("_ForceDirs", resourceCulture);
            }
        }

        public static string _ForceFlow {
            get {
                return ResourceManager.GetString("_ForceFlow", resourceCulture);
            }
        }

        public static string _Forces {
            get {
                return ResourceManager.GetString("_Forces", resourceCulture);
            }
        }

        public static string _ForcesAtTheBeamConnectionEachBranchContainsTheSelectedLoadCaseResultsForOneBeam {
            get {
                return ResourceManager.GetString("_ForcesAtTheBeamConnectionEachBranchContainsTheSelectedLoadCaseResultsForOneBeam", resourceCulture);
            }
        }

        public static string _ForcesValues {
            get {
                return ResourceManager.GetString("_ForcesValues", resourceCulture);
            }
        }

        public static string _ForceVector {
            get {
                return ResourceManager.GetString("_ForceVector", resourceCulture);
            }
        }

        public static string _ForConvertingSplinesIntoPolylinesIfMaxEdgeLength0TheParameterIsIgnoredThisParameterControlsTheMaximu {
            get {
                return ResourceManager.GetString("_ForConvertingSplinesIntoPolylinesIfMaxEdgeLength0TheParameterIsIgnoredThisParameterControlsTheMaximu", resourceCulture);
            }
        }

        public static string _ForConvertingSplinesIntoPolylinesIfTolerance0TheParameterIsIgnoredThisParameterControlsTheMaximumPer {
            get {
                return ResourceManager.GetString("_ForConvertingSplinesIntoPolylinesIfTolerance0TheParameterIsIgnoredThisParameterControlsTheMaximumPer", resourceCulture);
            }
        }

        public static string _ForConvertingSplinesIntoPolylinesMaximumAngle_0ToPi_BetweenTangentsAtAdjacentVertices {
            get {
                return ResourceManager.GetString("_ForConvertingSplinesIntoPolylinesMaximumAngle_0ToPi_BetweenTangentsAtAdjacentVertices", resourceCulture);
            }
        }

        public static string _ForEachListOfNumbersInPointIndexOfClosestPointsInC {
            get {
                return ResourceManager.GetString("_ForEachListOfNumbersInPointIndexOfClosestPointsInC", resourceCulture);
            }
        }

        public static string _FrequenciesOfTheCorrespondingNaturalVibrationMode {
            get {
                return ResourceManager.GetString("_FrequenciesOfTheCorrespondingNaturalVibrationMode", resourceCulture);
            }
        }

        public static string _FromInd {
            get {
                return ResourceManager.GetString("_FromInd", resourceCulture);
            }
        }

        public static string _FromIndex {
            get {
                return ResourceManager.GetString("_FromIndex", resourceCulture);
            }
        }

        public static string _Fs {
            get {
                return ResourceManager.GetString("_Fs", resourceCulture);
            }
        }

        public static string _Ft {
            get {
                return ResourceManager.GetString("_Ft", resourceCulture);
            }
        }

        public static string _Ft1 {
            get {
                return ResourceManager.GetString("_Ft1", resourceCulture);
            }
        }

        public static string _Ft1_or_2 {
            get {
                return ResourceManager.GetString("_Ft1_or_2", resourceCulture);
            }
        }

        public static string _Ft2 {
            get {
                return ResourceManager.GetString("_Ft2", resourceCulture);
            }
        }

        public static string _Functor_S_ForMappingTheModelsAllModelsUndergoAllMappings {
            get {
                return ResourceManager.GetString("_Functor_S_ForMappingTheModelsAllModelsUndergoAllMappings", resourceCulture);
            }
        }

        public static string _FunctorForInterpolatingBetweenModelGeometries {
            get {
                return ResourceManager.GetString("_FunctorForInterpolatingBetweenModelGeometries", resourceCulture);
            }
        }

        public static string _FunctorForTransformingUn_minus_StitchedToStitchedModels {
            get {
                return ResourceManager.GetString("_FunctorForTransformingUn_minus_StitchedToStitchedModels", resourceCulture);
            }
        }

        public static string _G12 {
            get {
                return ResourceManager.GetString("_G12", resourceCulture);
            }
        }

        public static string _G3 {
            get {
                return ResourceManager.GetString("_G3", resourceCulture);
            }
        }

        public static string _G31 {
            get {
                return ResourceManager.GetString("_G31", resourceCulture);
            }
        }

        public static string _G31_or_2 {
            get {
                return ResourceManager.GetString("_G31_or_2", resourceCulture);
            }
        }

        public static string _G32 {
            get {
                return ResourceManager.GetString("_G32", resourceCulture);
            }
        }

        public static string _Gamma {
            get {
                return ResourceManager.GetString("_Gamma", resourceCulture);
            }
        }

        public static string _Gamma_minus_Tn {
            get {
                return ResourceManager.GetString("_Gamma_minus_Tn", resourceCulture);
            }
        }

        public static string _GammaM0 {
            get {
                return ResourceManager.GetString("_GammaM0", resourceCulture);
            }
        }

        public static string _GammaM1 {
            get {
                return ResourceManager.GetString("_GammaM1", resourceCulture);
            }
        }

        public static string _GammaMc {
            get {
                return ResourceManager.GetString("_GammaMc", resourceCulture);
            }
        }

        public static string _GammaMs {
            get {
                return ResourceManager.GetString("_GammaMs", resourceCulture);
            }
        }

        public static string _Gap {
            get {
                return ResourceManager.GetString("_Gap", resourceCulture);
            }
        }

        public static string _GCFL {
            get {
                return ResourceManager.GetString("_GCFL", resourceCulture);
            }
        }

        public static string _GenCSTable {
            get {
                return ResourceManager.GetString("_GenCSTable", resourceCulture);
            }
        }

        public static string _GenerateCrossSectionTable_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_GenerateCrossSectionTable_Quadaria3D_", resourceCulture);
            }
        }

        public static string _GeneratesBeamElementsFromStraightLines {
            get {
                return ResourceManager.GetString("_GeneratesBeamElementsFromStraightLines", resourceCulture);
            }
        }

        public static string _GeneratesShellElementsFromMeshes {
            get {
                return ResourceManager.GetString("_GeneratesShellElementsFromMeshes", resourceCulture);
            }
        }

        public static string _GenericIn {
            get {
                return ResourceManager.GetString("_GenericIn", resourceCulture);
            }
        }

        public static string _GenericInput {
            get {
                return ResourceManager.GetString("_GenericInput", resourceCulture);
            }
        }

        public static string _GenericInputThatWillComeOutUnchangedAtGenericOutputUseThisToMakeSureThatTheComponentGetsExecutedAtTh {
            get {
                return ResourceManager.GetString("_GenericInputThatWillComeOutUnchangedAtGenericOutputUseThisToMakeSureThatTheComponentGetsExecutedAtTh", resourceCulture);
            }
        }

        public static string _GenericOut {
            get {
                return ResourceManager.GetString("_GenericOut", resourceCulture);
            }
        }

        public static string _GenericOutput {
            get {
                return ResourceManager.GetString("_GenericOutput", resourceCulture);
            }
        }

        public static string _GenericOutputSuppliedAtGenericInputInput_minus_PlugUseThisToMakeSureThatTheComponentGetsExecutedAtTh {
            get {
                return ResourceManager.GetString("_GenericOutputSuppliedAtGenericInputInput_minus_PlugUseThisToMakeSureThatTheComponentGetsExecutedAtTh", resourceCulture);
            }
        }

        public static string _GeometryIsAssumedToBeGivenIn0CreatesBeamsWithDefaultProperties {
            get {
                return ResourceManager.GetString("_GeometryIsAssumedToBeGivenIn0CreatesBeamsWithDefaultProperties", resourceCulture);
            }
        }

        public static string _GeometryIsAssumedToBeGivenIn0CreatesBeamsWithDefaultPropertiesFromGivenLinesLinesThatMeetAtACommonPo {
            get {
                return ResourceManager.GetString("_GeometryIsAssumedToBeGivenIn0CreatesBeamsWithDefaultPropertiesFromGivenLinesLinesThatMeetAtACommonPo", resourceCulture);
            }
        }

        public static string _GetCellsFromLines_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_GetCellsFromLines_Quadaria3D_", resourceCulture);
            }
        }

        public static string _GetClosedCellsFromASetOfLines {
            get {
                return ResourceManager.GetString("_GetClosedCellsFromASetOfLines", resourceCulture);
            }
        }

        public static string _GLoad {
            get {
                return ResourceManager.GetString("_GLoad", resourceCulture);
            }
        }

        public static string _GlobalEccentricity0 {
            get {
                return ResourceManager.GetString("_GlobalEccentricity0", resourceCulture);
            }
        }

        public static string _GlobalForceDirectionPosition {
            get {
                return ResourceManager.GetString("_GlobalForceDirectionPosition", resourceCulture);
            }
        }

        public static string _GlobalForceDirections {
            get {
                return ResourceManager.GetString("_GlobalForceDirections", resourceCulture);
            }
        }

        public static string _GoverningLoadCaseIndex {
            get {
                return ResourceManager.GetString("_GoverningLoadCaseIndex", resourceCulture);
            }
        }

        public static string _Gravity {
            get {
                return ResourceManager.GetString("_Gravity", resourceCulture);
            }
        }

        public static string _Gravity_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Gravity_Quadaria3D_", resourceCulture);
            }
        }

        public static string _GravityLoad {
            get {
                return ResourceManager.GetString("_GravityLoad", resourceCulture);
            }
        }

        public static string _GroupIdentifiers {
            get {
                return ResourceManager.GetString("_GroupIdentifiers", resourceCulture);
            }
        }

        public static string _GroupIds {
            get {
                return ResourceManager.GetString("_GroupIds", resourceCulture);
            }
        }

        public static string _Height {
            get {
                return ResourceManager.GetString("_Height", resourceCulture);
            }
        }

        public static string _Height0 {
            get {
                return ResourceManager.GetString("_Height0", resourceCulture);
            }
        }

        public static string _Height0OfCross_minus_Section {
            get {
                return ResourceManager.GetString("_Height0OfCross_minus_Section", resourceCulture);
            }
        }

        public static string _Height0OfCross_minus_SectionIf0 {
            get {
                return ResourceManager.GetString("_Height0OfCross_minus_SectionIf0", resourceCulture);
            }
        }

        public static string _Height0OfTheCross_minus_SectionIf0 {
            get {
                return ResourceManager.GetString("_Height0OfTheCross_minus_SectionIf0", resourceCulture);
            }
        }

        public static string _Height0OfTheCrossSection {
            get {
                return ResourceManager.GetString("_Height0OfTheCrossSection", resourceCulture);
            }
        }

        public static string _Heights {
            get {
                return ResourceManager.GetString("_Heights", resourceCulture);
            }
        }

        public static string _Heights0 {
            get {
                return ResourceManager.GetString("_Heights0", resourceCulture);
            }
        }

        public static string _Heights0OfTheCross_minus_SectionShellCrossSectionsCanHaveMoreThanOneHeight {
            get {
                return ResourceManager.GetString("_Heights0OfTheCross_minus_SectionShellCrossSectionsCanHaveMoreThanOneHeight", resourceCulture);
            }
        }

        public static string _Hist {
            get {
                return ResourceManager.GetString("_Hist", resourceCulture);
            }
        }

        public static string _HistoryOfModel_minus_Evolution {
            get {
                return ResourceManager.GetString("_HistoryOfModel_minus_Evolution", resourceCulture);
            }
        }

        public static string _HistoryOfObjectiveFunctionValues {
            get {
                return ResourceManager.GetString("_HistoryOfObjectiveFunctionValues", resourceCulture);
            }
        }

        public static string _HistoryOfTheBESO {
            get {
                return ResourceManager.GetString("_HistoryOfTheBESO", resourceCulture);
            }
        }

        public static string _HistoryOfVolumeValues {
            get {
                return ResourceManager.GetString("_HistoryOfVolumeValues", resourceCulture);
            }
        }

        public static string _I {
            get {
                return ResourceManager.GetString("_I", resourceCulture);
            }
        }

        public static string _I_2 {
            get {
                return ResourceManager.GetString("_I_2", resourceCulture);
            }
        }

        public static string _I_minus_Section {
            get {
                return ResourceManager.GetString("_I_minus_Section", resourceCulture);
            }
        }

        public static string _IA {
            get {
                return ResourceManager.GetString("_IA", resourceCulture);
            }
        }

        public static string _IB {
            get {
                return ResourceManager.GetString("_IB", resourceCulture);
            }
        }

        public static string _Id {
            get {
                return ResourceManager.GetString("_Id", resourceCulture);
            }
        }

        public static string _Identifier {
            get {
                return ResourceManager.GetString("_Identifier", resourceCulture);
            }
        }

        public static string _IdentifierOfAShellsForWhichThePrincipalResultantForcesShallBeCalculatedByDefaultTheWholeStructureIsI {
            get {
                return ResourceManager.GetString("_IdentifierOfAShellsForWhichThePrincipalResultantForcesShallBeCalculatedByDefaultTheWholeStructureIsI", resourceCulture);
            }
        }

        public static string _IdentifierOfBeamInModelNeedNotBeUnique {
            get {
                return ResourceManager.GetString("_IdentifierOfBeamInModelNeedNotBeUnique", resourceCulture);
            }
        }

        public static string _IdentifierOfBeamOrBeamWithIdentifierToAttachCross_minus_SectionTo {
            get {
                return ResourceManager.GetString("_IdentifierOfBeamOrBeamWithIdentifierToAttachCross_minus_SectionTo", resourceCulture);
            }
        }

        public static string _IdentifierOfBeamOrBeamWithIdentifierToAttachTheMaterialTo {
            get {
                return ResourceManager.GetString("_IdentifierOfBeamOrBeamWithIdentifierToAttachTheMaterialTo", resourceCulture);
            }
        }

        public static string _IdentifierOfElementOrElementWithIdentifierToAttachAMaterialTo {
            get {
                return ResourceManager.GetString("_IdentifierOfElementOrElementWithIdentifierToAttachAMaterialTo", resourceCulture);
            }
        }

        public static string _IdentifierOfElementsToWhichTheTemperatureLoadApplies {
            get {
                return ResourceManager.GetString("_IdentifierOfElementsToWhichTheTemperatureLoadApplies", resourceCulture);
            }
        }

        public static string _IdentifierOfTheBeamInTheModelNeedNotBeUnique {
            get {
                return ResourceManager.GetString("_IdentifierOfTheBeamInTheModelNeedNotBeUnique", resourceCulture);
            }
        }

        public static string _IdentifierOfTheBeamNeedNotBeUniqueInAModelTheComponentAppliesTheLongestListPrincipleWithRespectToThe {
            get {
                return ResourceManager.GetString("_IdentifierOfTheBeamNeedNotBeUniqueInAModelTheComponentAppliesTheLongestListPrincipleWithRespectToThe", resourceCulture);
            }
        }

        public static string _IdentifierOfTheElement {
            get {
                return ResourceManager.GetString("_IdentifierOfTheElement", resourceCulture);
            }
        }

        public static string _IdentifierOfTheElementForConnectingTheBeamSets {
            get {
                return ResourceManager.GetString("_IdentifierOfTheElementForConnectingTheBeamSets", resourceCulture);
            }
        }

        public static string _IdentifierOfTheElementForConnectingTheBeamSetsIfEqualToThenNeighboringBeamsWillSnapTogetherToTheMidd {
            get {
                return ResourceManager.GetString("_IdentifierOfTheElementForConnectingTheBeamSetsIfEqualToThenNeighboringBeamsWillSnapTogetherToTheMidd", resourceCulture);
            }
        }

        public static string _IdentifierOfTheSetNeedNotBeUnique {
            get {
                return ResourceManager.GetString("_IdentifierOfTheSetNeedNotBeUnique", resourceCulture);
            }
        }

        public static string _IdentifierOfTheShellsInTheModelNeedNotBeUniqueTheComponentAppliesTheLongestListPrincipleWithRespectT {
            get {
                return ResourceManager.GetString("_IdentifierOfTheShellsInTheModelNeedNotBeUniqueTheComponentAppliesTheLongestListPrincipleWithRespectT", resourceCulture);
            }
        }

        public static string _IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCross_minus_ {
            get {
                return ResourceManager.GetString("_IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCross_minus_", resourceCulture);
            }
        }

        public static string _IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCrossSection {
            get {
                return ResourceManager.GetString("_IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCrossSection", resourceCulture);
            }
        }

        public static string _IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACrossSectionToInCaseThereAreMoreCrossSectionsThanEl {
            get {
                return ResourceManager.GetString("_IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACrossSectionToInCaseThereAreMoreCrossSectionsThanEl", resourceCulture);
            }
        }

        public static string _IdentifiersOfBeamsOrShellsOnWhichToGenerateLoadsByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_IdentifiersOfBeamsOrShellsOnWhichToGenerateLoadsByDefaultAllElementsAreIncluded", resourceCulture);
            }
        }

        public static string _IdentifiersOfElementsToAttachCross_minus_SectionTo {
            get {
                return ResourceManager.GetString("_IdentifiersOfElementsToAttachCross_minus_SectionTo", resourceCulture);
            }
        }
    }
}
