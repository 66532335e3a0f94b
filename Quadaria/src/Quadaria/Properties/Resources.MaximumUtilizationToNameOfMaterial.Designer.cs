namespace Quadaria.Properties {
    
    public partial class Resources {
        
        public static string _MaximumUtilization {
            get {
                return ResourceManager.GetString("_MaximumUtilization", resourceCulture);
            }
        }
        
        public static string _MaximumWidth0 {
            get {
                return ResourceManager.GetString("_MaximumWidth0", resourceCulture);
            }
        }
        
        public static string _MaximumWidth0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed {
            get {
                return ResourceManager.GetString("_MaximumWidth0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed", resourceCulture);
            }
        }
        
        public static string _MaximumWidth0OfTheCross_minus_Section {
            get {
                return ResourceManager.GetString("_MaximumWidth0OfTheCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _MaxIter {
            get {
                return ResourceManager.GetString("_MaxIter", resourceCulture);
            }
        }
        
        public static string _MaxIterations {
            get {
                return ResourceManager.GetString("_MaxIterations", resourceCulture);
            }
        }
        
        public static string _MaxNCon {
            get {
                return ResourceManager.GetString("_MaxNCon", resourceCulture);
            }
        }
        
        public static string _MaxOffset {
            get {
                return ResourceManager.GetString("_MaxOffset", resourceCulture);
            }
        }
        
        public static string _MaxUtil {
            get {
                return ResourceManager.GetString("_MaxUtil", resourceCulture);
            }
        }
        
        public static string _MaxWidth {
            get {
                return ResourceManager.GetString("_MaxWidth", resourceCulture);
            }
        }
        
        public static string _Mesh {
            get {
                return ResourceManager.GetString("_Mesh", resourceCulture);
            }
        }
        
        public static string _Mesh_minus_Load {
            get {
                return ResourceManager.GetString("_Mesh_minus_Load", resourceCulture);
            }
        }
        
        public static string _MeshBreps {
            get {
                return ResourceManager.GetString("_MeshBreps", resourceCulture);
            }
        }
        
        public static string _MeshBreps_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_MeshBreps_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Meshes {
            get {
                return ResourceManager.GetString("_Meshes", resourceCulture);
            }
        }
        
        public static string _MeshesMultipleBrepsAllowsToIncludeManifoldEdgesAndPoints {
            get {
                return ResourceManager.GetString("_MeshesMultipleBrepsAllowsToIncludeManifoldEdgesAndPoints", resourceCulture);
            }
        }
        
        public static string _MeshesOfRenderedBeams {
            get {
                return ResourceManager.GetString("_MeshesOfRenderedBeams", resourceCulture);
            }
        }
        
        public static string _MeshesOfRenderedResults {
            get {
                return ResourceManager.GetString("_MeshesOfRenderedResults", resourceCulture);
            }
        }
        
        public static string _MeshesOfRenderedShells {
            get {
                return ResourceManager.GetString("_MeshesOfRenderedShells", resourceCulture);
            }
        }
        
        public static string _MeshesOfTheElements {
            get {
                return ResourceManager.GetString("_MeshesOfTheElements", resourceCulture);
            }
        }
        
        public static string _MeshesOfToShells {
            get {
                return ResourceManager.GetString("_MeshesOfToShells", resourceCulture);
            }
        }
        
        public static string _MeshLoadConst {
            get {
                return ResourceManager.GetString("_MeshLoadConst", resourceCulture);
            }
        }
        
        public static string _MeshLoadToBeConvertedToPoint_minus_Loads {
            get {
                return ResourceManager.GetString("_MeshLoadToBeConvertedToPoint_minus_Loads", resourceCulture);
            }
        }
        
        public static string _MeshLoadVar {
            get {
                return ResourceManager.GetString("_MeshLoadVar", resourceCulture);
            }
        }
        
        public static string _MeshOfDeformedStructure {
            get {
                return ResourceManager.GetString("_MeshOfDeformedStructure", resourceCulture);
            }
        }
        
        public static string _MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForBeamsAreNullMes {
            get {
                return ResourceManager.GetString("_MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForBeamsAreNullMes", resourceCulture);
            }
        }
        
        public static string _MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForShellsAreNullMe {
            get {
                return ResourceManager.GetString("_MeshOfRenderedStructureOneMeshPerShellOrBeamToKeepTheListOrderThePlaceholderMeshesForShellsAreNullMe", resourceCulture);
            }
        }
        
        public static string _MeshResolution {
            get {
                return ResourceManager.GetString("_MeshResolution", resourceCulture);
            }
        }
        
        public static string _MeshThatUnderliesTheMesh_minus_Load {
            get {
                return ResourceManager.GetString("_MeshThatUnderliesTheMesh_minus_Load", resourceCulture);
            }
        }
        
        public static string _MeshToShell {
            get {
                return ResourceManager.GetString("_MeshToShell", resourceCulture);
            }
        }
        
        public static string _MeshToShell_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_MeshToShell_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _MinDist {
            get {
                return ResourceManager.GetString("_MinDist", resourceCulture);
            }
        }
        
        public static string _MinimumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz {
            get {
                return ResourceManager.GetString("_MinimumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz", resourceCulture);
            }
        }
        
        public static string _MinimumDistanceBetweenChangingElements {
            get {
                return ResourceManager.GetString("_MinimumDistanceBetweenChangingElements", resourceCulture);
            }
        }
        
        public static string _MinimumDistanceBetweenElementsChangedInOneStep {
            get {
                return ResourceManager.GetString("_MinimumDistanceBetweenElementsChangedInOneStep", resourceCulture);
            }
        }
        
        public static string _MinimumLength0OfSegmentsThatResultFromSplittingTheSetInMeterM {
            get {
                return ResourceManager.GetString("_MinimumLength0OfSegmentsThatResultFromSplittingTheSetInMeterM", resourceCulture);
            }
        }
        
        public static string _MinimumLengthOfResultingPiecesOfElementsIn0 {
            get {
                return ResourceManager.GetString("_MinimumLengthOfResultingPiecesOfElementsIn0", resourceCulture);
            }
        }
        
        public static string _MinimumOffset {
            get {
                return ResourceManager.GetString("_MinimumOffset", resourceCulture);
            }
        }
        
        public static string _MinimumOffsetFromPointOnPreviousBeam_minus_Set {
            get {
                return ResourceManager.GetString("_MinimumOffsetFromPointOnPreviousBeam_minus_Set", resourceCulture);
            }
        }
        
        public static string _MinimumSplitLength0 {
            get {
                return ResourceManager.GetString("_MinimumSplitLength0", resourceCulture);
            }
        }
        
        public static string _MinimumTorsionalResistanceMoment0 {
            get {
                return ResourceManager.GetString("_MinimumTorsionalResistanceMoment0", resourceCulture);
            }
        }
        
        public static string _MinimumTorsionalResistanceMoment0If0 {
            get {
                return ResourceManager.GetString("_MinimumTorsionalResistanceMoment0If0", resourceCulture);
            }
        }
        
        public static string _MinOffset {
            get {
                return ResourceManager.GetString("_MinOffset", resourceCulture);
            }
        }
        
        public static string _MinSLen {
            get {
                return ResourceManager.GetString("_MinSLen", resourceCulture);
            }
        }
        
        public static string _MkSet {
            get {
                return ResourceManager.GetString("_MkSet", resourceCulture);
            }
        }
        
        public static string _MLoad {
            get {
                return ResourceManager.GetString("_MLoad", resourceCulture);
            }
        }
        
        public static string _MMass {
            get {
                return ResourceManager.GetString("_MMass", resourceCulture);
            }
        }
        
        public static string _Mnn {
            get {
                return ResourceManager.GetString("_Mnn", resourceCulture);
            }
        }
        
        public static string _Mnn0 {
            get {
                return ResourceManager.GetString("_Mnn0", resourceCulture);
            }
        }
        
        public static string _ModalMass0 {
            get {
                return ResourceManager.GetString("_ModalMass0", resourceCulture);
            }
        }
        
        public static string _ModalMass0OfTheCorrespondingNaturalVibrationMode {
            get {
                return ResourceManager.GetString("_ModalMass0OfTheCorrespondingNaturalVibrationMode", resourceCulture);
            }
        }
        
        public static string _Model {
            get {
                return ResourceManager.GetString("_Model", resourceCulture);
            }
        }
        
        public static string _ModelAfterBESO {
            get {
                return ResourceManager.GetString("_ModelAfterBESO", resourceCulture);
            }
        }
        
        public static string _ModelAfterEliminationProcess {
            get {
                return ResourceManager.GetString("_ModelAfterEliminationProcess", resourceCulture);
            }
        }
        
        public static string _ModelBasedOnInputs {
            get {
                return ResourceManager.GetString("_ModelBasedOnInputs", resourceCulture);
            }
        }
        
        public static string _ModelExportToCSV_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ModelExportToCSV_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ModelForWhichShellVectorResultsWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelForWhichShellVectorResultsWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToCalculateBuckling_minus_Modes {
            get {
                return ResourceManager.GetString("_ModelForWhichToCalculateBuckling_minus_Modes", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToCalculateDeflections {
            get {
                return ResourceManager.GetString("_ModelForWhichToCalculateDeflections", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToCalculateEigen_minus_Modes {
            get {
                return ResourceManager.GetString("_ModelForWhichToCalculateEigen_minus_Modes", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToCalculateLargeDeflectionsForLoadCaseZero {
            get {
                return ResourceManager.GetString("_ModelForWhichToCalculateLargeDeflectionsForLoadCaseZero", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToCalculateNaturalVibrations {
            get {
                return ResourceManager.GetString("_ModelForWhichToCalculateNaturalVibrations", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToDetectCollisions {
            get {
                return ResourceManager.GetString("_ModelForWhichToDetectCollisions", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToEliminateTension_or_CompressionMembers {
            get {
                return ResourceManager.GetString("_ModelForWhichToEliminateTension_or_CompressionMembers", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToOptimizeTheCrossSections {
            get {
                return ResourceManager.GetString("_ModelForWhichToOptimizeTheCrossSections", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToOptimizeTheReinforcement {
            get {
                return ResourceManager.GetString("_ModelForWhichToOptimizeTheReinforcement", resourceCulture);
            }
        }
        
        public static string _ModelForWhichToRetrievedResults {
            get {
                return ResourceManager.GetString("_ModelForWhichToRetrievedResults", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichBeamForcesWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichBeamForcesWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichDisplacementsWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichDisplacementsWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichElementsWereSelected {
            get {
                return ResourceManager.GetString("_ModelFromWhichElementsWereSelected", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichIso_minus_LinesWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichIso_minus_LinesWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichLine_minus_ResultsWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichLine_minus_ResultsWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichLineResultsWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichLineResultsWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichNodeForcesWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichNodeForcesWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichReactionForcesWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichReactionForcesWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichShellForcesWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichShellForcesWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichShellSectionResultsWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichShellSectionResultsWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichToDetermineTheConnectedParts {
            get {
                return ResourceManager.GetString("_ModelFromWhichToDetermineTheConnectedParts", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichToDisassembleLoadCaseCombinations {
            get {
                return ResourceManager.GetString("_ModelFromWhichToDisassembleLoadCaseCombinations", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichToQueryTheElements {
            get {
                return ResourceManager.GetString("_ModelFromWhichToQueryTheElements", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichToSelectLoadCases {
            get {
                return ResourceManager.GetString("_ModelFromWhichToSelectLoadCases", resourceCulture);
            }
        }
        
        public static string _ModelFromWhichUtilizationValuesWereRetrieved {
            get {
                return ResourceManager.GetString("_ModelFromWhichUtilizationValuesWereRetrieved", resourceCulture);
            }
        }
        
        public static string _ModelHist {
            get {
                return ResourceManager.GetString("_ModelHist", resourceCulture);
            }
        }
        
        public static string _ModelHistory {
            get {
                return ResourceManager.GetString("_ModelHistory", resourceCulture);
            }
        }
        
        public static string _ModelOnWhichToApplyTheMappings {
            get {
                return ResourceManager.GetString("_ModelOnWhichToApplyTheMappings", resourceCulture);
            }
        }
        
        public static string _Models {
            get {
                return ResourceManager.GetString("_Models", resourceCulture);
            }
        }
        
        public static string _ModelToBeDisassembled {
            get {
                return ResourceManager.GetString("_ModelToBeDisassembled", resourceCulture);
            }
        }
        
        public static string _ModelToBeDisplayed {
            get {
                return ResourceManager.GetString("_ModelToBeDisplayed", resourceCulture);
            }
        }
        
        public static string _ModelToBeExported {
            get {
                return ResourceManager.GetString("_ModelToBeExported", resourceCulture);
            }
        }
        
        public static string _ModelToBeOptimized {
            get {
                return ResourceManager.GetString("_ModelToBeOptimized", resourceCulture);
            }
        }
        
        public static string _ModelToBeSerialized {
            get {
                return ResourceManager.GetString("_ModelToBeSerialized", resourceCulture);
            }
        }
        
        public static string _ModelToBeSimplified {
            get {
                return ResourceManager.GetString("_ModelToBeSimplified", resourceCulture);
            }
        }
        
        public static string _ModelToBeViewed {
            get {
                return ResourceManager.GetString("_ModelToBeViewed", resourceCulture);
            }
        }
        
        public static string _ModelToBeViewedNDefaultLoadCaseIndex0UseModelViewComponentToChangeVisibleLoadCaseN {
            get {
                return ResourceManager.GetString("_ModelToBeViewedNDefaultLoadCaseIndex0UseModelViewComponentToChangeVisibleLoadCaseN", resourceCulture);
            }
        }
        
        public static string _ModelToCSV {
            get {
                return ResourceManager.GetString("_ModelToCSV", resourceCulture);
            }
        }
        
        public static string _ModelToModify {
            get {
                return ResourceManager.GetString("_ModelToModify", resourceCulture);
            }
        }
        
        public static string _ModelView {
            get {
                return ResourceManager.GetString("_ModelView", resourceCulture);
            }
        }
        
        public static string _ModelView_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ModelView_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ModelView_Quadaria3D_PUI_ {
            get {
                return ResourceManager.GetString("_ModelView_Quadaria3D_PUI_", resourceCulture);
            }
        }
        
        public static string _ModelView_pUI {
            get {
                return ResourceManager.GetString("_ModelView_pUI", resourceCulture);
            }
        }
        
        public static string _ModelWhichWasUsedToDisassembleLoadCaseCombinationsFrom {
            get {
                return ResourceManager.GetString("_ModelWhichWasUsedToDisassembleLoadCaseCombinationsFrom", resourceCulture);
            }
        }
        
        public static string _ModelWhichWasViewed {
            get {
                return ResourceManager.GetString("_ModelWhichWasViewed", resourceCulture);
            }
        }
        
        public static string _ModelWhoseElementsShallBeActivated_or_Deactivated {
            get {
                return ResourceManager.GetString("_ModelWhoseElementsShallBeActivated_or_Deactivated", resourceCulture);
            }
        }
        
        public static string _ModelWithBuckling_minus_Modes {
            get {
                return ResourceManager.GetString("_ModelWithBuckling_minus_Modes", resourceCulture);
            }
        }
        
        public static string _ModelWithBuckling_minus_ModesStoredAsLoad_minus_Cases {
            get {
                return ResourceManager.GetString("_ModelWithBuckling_minus_ModesStoredAsLoad_minus_Cases", resourceCulture);
            }
        }
        
        public static string _ModelWithCalculatedDisplacements {
            get {
                return ResourceManager.GetString("_ModelWithCalculatedDisplacements", resourceCulture);
            }
        }
        
        public static string _ModelWithDisplacementsCalculated {
            get {
                return ResourceManager.GetString("_ModelWithDisplacementsCalculated", resourceCulture);
            }
        }
        
        public static string _ModelWithEigen_minus_Modes {
            get {
                return ResourceManager.GetString("_ModelWithEigen_minus_Modes", resourceCulture);
            }
        }
        
        public static string _ModelWithEigen_minus_ModesStoredAsLoad_minus_Cases {
            get {
                return ResourceManager.GetString("_ModelWithEigen_minus_ModesStoredAsLoad_minus_Cases", resourceCulture);
            }
        }
        
        public static string _ModelWithIntersectedElements {
            get {
                return ResourceManager.GetString("_ModelWithIntersectedElements", resourceCulture);
            }
        }
        
        public static string _ModelWithMappingsApplied {
            get {
                return ResourceManager.GetString("_ModelWithMappingsApplied", resourceCulture);
            }
        }
        
        public static string _ModelWithOptimizedCrossSections {
            get {
                return ResourceManager.GetString("_ModelWithOptimizedCrossSections", resourceCulture);
            }
        }
        
        public static string _ModelWithOptimizedReinforcement {
            get {
                return ResourceManager.GetString("_ModelWithOptimizedReinforcement", resourceCulture);
            }
        }
        
        public static string _ModelWithoutDisplacements {
            get {
                return ResourceManager.GetString("_ModelWithoutDisplacements", resourceCulture);
            }
        }
        
        public static string _ModelWithoutDisplacementsWhichProvidesTheReferenceGeometry {
            get {
                return ResourceManager.GetString("_ModelWithoutDisplacementsWhichProvidesTheReferenceGeometry", resourceCulture);
            }
        }
        
        public static string _ModelWithResponseCalculatedUsingSoftKillApproachOnInactiveElements {
            get {
                return ResourceManager.GetString("_ModelWithResponseCalculatedUsingSoftKillApproachOnInactiveElements", resourceCulture);
            }
        }
        
        public static string _ModelWithVibration_minus_Modes {
            get {
                return ResourceManager.GetString("_ModelWithVibration_minus_Modes", resourceCulture);
            }
        }
        
        public static string _ModelWithVibration_minus_ModesStoredAsLoad_minus_CasesVibrationModesAreScaledSuchThatTheLargestDispl {
            get {
                return ResourceManager.GetString("_ModelWithVibration_minus_ModesStoredAsLoad_minus_CasesVibrationModesAreScaledSuchThatTheLargestDispl", resourceCulture);
            }
        }
        
        public static string _ModifiedCrossSectionOrCrossSectionModifier {
            get {
                return ResourceManager.GetString("_ModifiedCrossSectionOrCrossSectionModifier", resourceCulture);
            }
        }
        
        public static string _ModifiedElementOrElement_minus_Modifier {
            get {
                return ResourceManager.GetString("_ModifiedElementOrElement_minus_Modifier", resourceCulture);
            }
        }
        
        public static string _ModifiedModel {
            get {
                return ResourceManager.GetString("_ModifiedModel", resourceCulture);
            }
        }
        
        public static string _ModifiesAFiniteElementModelAccordingToGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_ {
            get {
                return ResourceManager.GetString("_ModifiesAFiniteElementModelAccordingToGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_", resourceCulture);
            }
        }
        
        public static string _ModifiesAllTypesOfCrossSections {
            get {
                return ResourceManager.GetString("_ModifiesAllTypesOfCrossSections", resourceCulture);
            }
        }
        
        public static string _ModifiesAllTypesOfElementsOrCreatesElementModifiersThatDoThisWhenTheModelIsAssembled {
            get {
                return ResourceManager.GetString("_ModifiesAllTypesOfElementsOrCreatesElementModifiersThatDoThisWhenTheModelIsAssembled", resourceCulture);
            }
        }
        
        public static string _ModifiesBeamsOnTheFlyOrCrawlsAroundTheModelAndModifiesBeamsThere {
            get {
                return ResourceManager.GetString("_ModifiesBeamsOnTheFlyOrCrawlsAroundTheModelAndModifiesBeamsThere", resourceCulture);
            }
        }
        
        public static string _ModifiesShellsOnTheFlyOrCrawlsAroundTheModelAndModifiesShellsThere {
            get {
                return ResourceManager.GetString("_ModifiesShellsOnTheFlyOrCrawlsAroundTheModelAndModifiesShellsThere", resourceCulture);
            }
        }
        
        public static string _ModifiesThePropertiesOfAGivenBeamCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSectionsD {
            get {
                return ResourceManager.GetString("_ModifiesThePropertiesOfAGivenBeamCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSectionsD", resourceCulture);
            }
        }
        
        public static string _ModifiesThePropertiesOfAGivenShellCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSections {
            get {
                return ResourceManager.GetString("_ModifiesThePropertiesOfAGivenShellCrossSectionOnTheFlyIfNoCrossSectionIsGivenItModifiesCrossSections", resourceCulture);
            }
        }
        
        public static string _Modify {
            get {
                return ResourceManager.GetString("_Modify", resourceCulture);
            }
        }
        
        public static string _ModifyCroSec {
            get {
                return ResourceManager.GetString("_ModifyCroSec", resourceCulture);
            }
        }
        
        public static string _ModifyCrossSection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ModifyCrossSection_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ModifyElem {
            get {
                return ResourceManager.GetString("_ModifyElem", resourceCulture);
            }
        }
        
        public static string _ModifyElement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ModifyElement_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ModifyModel_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ModifyModel_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Moment {
            get {
                return ResourceManager.GetString("_Moment", resourceCulture);
            }
        }
        
        public static string _MomentMy0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1 {
            get {
                return ResourceManager.GetString("_MomentMy0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1", resourceCulture);
            }
        }
        
        public static string _MomentMz0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection {
            get {
                return ResourceManager.GetString("_MomentMz0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection", resourceCulture);
            }
        }
        
        public static string _MomentOfInertia0AboutTheLocalY_minus_AndZ_minus_Axis {
            get {
                return ResourceManager.GetString("_MomentOfInertia0AboutTheLocalY_minus_AndZ_minus_Axis", resourceCulture);
            }
        }
        
        public static string _MomentOfInertia0AboutTheLocalY_minus_Axis {
            get {
                return ResourceManager.GetString("_MomentOfInertia0AboutTheLocalY_minus_Axis", resourceCulture);
            }
        }
        
        public static string _MomentOfInertia0AboutTheLocalY_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_MomentOfInertia0AboutTheLocalY_minus_AxisIf0", resourceCulture);
            }
        }
        
        public static string _MomentOfInertia0AboutTheLocalZ_minus_Axis {
            get {
                return ResourceManager.GetString("_MomentOfInertia0AboutTheLocalZ_minus_Axis", resourceCulture);
            }
        }
        
        public static string _MomentOfInertia0AboutTheLocalZ_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_MomentOfInertia0AboutTheLocalZ_minus_AxisIf0", resourceCulture);
            }
        }
        
        public static string _Moments {
            get {
                return ResourceManager.GetString("_Moments", resourceCulture);
            }
        }
        
        public static string _MomentsAtTheBeamConnectionEachBranchContainsTheResultsOfTheSelectedLoadCaseResultsForOneBeam {
            get {
                return ResourceManager.GetString("_MomentsAtTheBeamConnectionEachBranchContainsTheResultsOfTheSelectedLoadCaseResultsForOneBeam", resourceCulture);
            }
        }
        
        public static string _MomentsValues {
            get {
                return ResourceManager.GetString("_MomentsValues", resourceCulture);
            }
        }
        
        public static string _MomentVector {
            get {
                return ResourceManager.GetString("_MomentVector", resourceCulture);
            }
        }
        
        public static string _MRes {
            get {
                return ResourceManager.GetString("_MRes", resourceCulture);
            }
        }
        
        public static string _Ms {
            get {
                return ResourceManager.GetString("_Ms", resourceCulture);
            }
        }
        
        public static string _Mt {
            get {
                return ResourceManager.GetString("_Mt", resourceCulture);
            }
        }
        
        public static string _Mtn {
            get {
                return ResourceManager.GetString("_Mtn", resourceCulture);
            }
        }
        
        public static string _Mtn0 {
            get {
                return ResourceManager.GetString("_Mtn0", resourceCulture);
            }
        }
        
        public static string _MToMembrane {
            get {
                return ResourceManager.GetString("_MToMembrane", resourceCulture);
            }
        }
        
        public static string _MToShell {
            get {
                return ResourceManager.GetString("_MToShell", resourceCulture);
            }
        }
        
        public static string _Mtt {
            get {
                return ResourceManager.GetString("_Mtt", resourceCulture);
            }
        }
        
        public static string _Mtt0 {
            get {
                return ResourceManager.GetString("_Mtt0", resourceCulture);
            }
        }
        
        public static string _MultiplicationFactorForLengthOfDirectionVectors {
            get {
                return ResourceManager.GetString("_MultiplicationFactorForLengthOfDirectionVectors", resourceCulture);
            }
        }
        
        public static string _Mx {
            get {
                return ResourceManager.GetString("_Mx", resourceCulture);
            }
        }
        
        public static string _Mxx {
            get {
                return ResourceManager.GetString("_Mxx", resourceCulture);
            }
        }
        
        public static string _Mxx0 {
            get {
                return ResourceManager.GetString("_Mxx0", resourceCulture);
            }
        }
        
        public static string _Mxy {
            get {
                return ResourceManager.GetString("_Mxy", resourceCulture);
            }
        }
        
        public static string _Mxy0 {
            get {
                return ResourceManager.GetString("_Mxy0", resourceCulture);
            }
        }
        
        public static string _My {
            get {
                return ResourceManager.GetString("_My", resourceCulture);
            }
        }
        
        public static string _Myy {
            get {
                return ResourceManager.GetString("_Myy", resourceCulture);
            }
        }
        
        public static string _Myy0 {
            get {
                return ResourceManager.GetString("_Myy0", resourceCulture);
            }
        }
        
        public static string _Mz {
            get {
                return ResourceManager.GetString("_Mz", resourceCulture);
            }
        }
        
        public static string _N {
            get {
                return ResourceManager.GetString("_N", resourceCulture);
            }
        }
        
        public static string _N_minus_Forces {
            get {
                return ResourceManager.GetString("_N_minus_Forces", resourceCulture);
            }
        }
        
        public static string _N1 {
            get {
                return ResourceManager.GetString("_N1", resourceCulture);
            }
        }
        
        public static string _N1_minus_Val {
            get {
                return ResourceManager.GetString("_N1_minus_Val", resourceCulture);
            }
        }
        
        public static string _N1_minus_Vec {
            get {
                return ResourceManager.GetString("_N1_minus_Vec", resourceCulture);
            }
        }
        
        public static string _N2 {
            get {
                return ResourceManager.GetString("_N2", resourceCulture);
            }
        }
        
        public static string _N2_minus_Val {
            get {
                return ResourceManager.GetString("_N2_minus_Val", resourceCulture);
            }
        }
        
        public static string _N2_minus_Vec {
            get {
                return ResourceManager.GetString("_N2_minus_Vec", resourceCulture);
            }
        }
        
        public static string _Name {
            get {
                return ResourceManager.GetString("_Name", resourceCulture);
            }
        }
        
        public static string _Name_or_Ind {
            get {
                return ResourceManager.GetString("_Name_or_Ind", resourceCulture);
            }
        }
        
        public static string _NameOfCross_minus_Section {
            get {
                return ResourceManager.GetString("_NameOfCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _NameOfLoad_minus_Case {
            get {
                return ResourceManager.GetString("_NameOfLoad_minus_Case", resourceCulture);
            }
        }
        
        public static string _NameOfLoad_minus_CaseOnWhichTheDisplacementBoundaryConditionApplies_minus_1MeansForAllLoadCases {
            get {
                return ResourceManager.GetString("_NameOfLoad_minus_CaseOnWhichTheDisplacementBoundaryConditionApplies_minus_1MeansForAllLoadCases", resourceCulture);
            }
        }
        
        public static string _NameOfLoadCaseCombinationForWhichToRetrieveResults {
            get {
                return ResourceManager.GetString("_NameOfLoadCaseCombinationForWhichToRetrieveResults", resourceCulture);
            }
        }
        
        public static string _NameOfLoadCaseForWhichToRetrieveResults {
            get {
                return ResourceManager.GetString("_NameOfLoadCaseForWhichToRetrieveResults", resourceCulture);
            }
        }
        
        public static string _NameOfMaterial {
            get {
                return ResourceManager.GetString("_NameOfMaterial", resourceCulture);
            }
        }
    }
}
