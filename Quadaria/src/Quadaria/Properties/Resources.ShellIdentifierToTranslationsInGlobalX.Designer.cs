namespace Quadaria.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string _ShellIdentifier_or_Index {
            get {
                return ResourceManager.GetString("_ShellIdentifier_or_Index", resourceCulture);
            }
        }
        
        public static string _ShellLineResults {
            get {
                return ResourceManager.GetString("_ShellLineResults", resourceCulture);
            }
        }
        
        public static string _ShellRC {
            get {
                return ResourceManager.GetString("_ShellRC", resourceCulture);
            }
        }
        
        public static string _ShellRCStdConst {
            get {
                return ResourceManager.GetString("_ShellRCStdConst", resourceCulture);
            }
        }
        
        public static string _ShellRCStdVar {
            get {
                return ResourceManager.GetString("_ShellRCStdVar", resourceCulture);
            }
        }
        
        public static string _Shells {
            get {
                return ResourceManager.GetString("_Shells", resourceCulture);
            }
        }
        
        public static string _Shells_or_Identifiers {
            get {
                return ResourceManager.GetString("_Shells_or_Identifiers", resourceCulture);
            }
        }
        
        public static string _Shells_or_Ids {
            get {
                return ResourceManager.GetString("_Shells_or_Ids", resourceCulture);
            }
        }
        
        public static string _ShellSection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ShellSection_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ShellsOrIdentifiersOfShellsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_ShellsOrIdentifiersOfShellsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded" +
                        "", resourceCulture);
            }
        }
        
        public static string _ShellToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheIdentifier {
            get {
                return ResourceManager.GetString("_ShellToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheIdent" +
                        "ifier", resourceCulture);
            }
        }
        
        public static string _ShellToOrientateOnTheFlyOrNoInputIfOrientationShallTakePlaceInTheModelBasedOnTheIdentifier {
            get {
                return ResourceManager.GetString("_ShellToOrientateOnTheFlyOrNoInputIfOrientationShallTakePlaceInTheModelBasedOnTheIde" +
                        "ntifier", resourceCulture);
            }
        }
        
        public static string _ShellVar {
            get {
                return ResourceManager.GetString("_ShellVar", resourceCulture);
            }
        }
        
        public static string _ShellVecResults {
            get {
                return ResourceManager.GetString("_ShellVecResults", resourceCulture);
            }
        }
        
        public static string _ShellView {
            get {
                return ResourceManager.GetString("_ShellView", resourceCulture);
            }
        }
        
        public static string _ShellView_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ShellView_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ShellView_Quadaria3D_PUI_ {
            get {
                return ResourceManager.GetString("_ShellView_Quadaria3D_PUI_", resourceCulture);
            }
        }
        
        public static string _ShellView_pUI {
            get {
                return ResourceManager.GetString("_ShellView_pUI", resourceCulture);
            }
        }
        
        public static string _ShellWithDefaultProperties {
            get {
                return ResourceManager.GetString("_ShellWithDefaultProperties", resourceCulture);
            }
        }
        
        public static string _SidewallsThickness0 {
            get {
                return ResourceManager.GetString("_SidewallsThickness0", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Max {
            get {
                return ResourceManager.GetString("_Sig_minus_Max", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Max0 {
            get {
                return ResourceManager.GetString("_Sig_minus_Max0", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Min {
            get {
                return ResourceManager.GetString("_Sig_minus_Min", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Min0 {
            get {
                return ResourceManager.GetString("_Sig_minus_Min0", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Nn {
            get {
                return ResourceManager.GetString("_Sig_minus_Nn", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Tn {
            get {
                return ResourceManager.GetString("_Sig_minus_Tn", resourceCulture);
            }
        }
        
        public static string _Sig_minus_Tt {
            get {
                return ResourceManager.GetString("_Sig_minus_Tt", resourceCulture);
            }
        }
        
        public static string _Sig1_minus_Val {
            get {
                return ResourceManager.GetString("_Sig1_minus_Val", resourceCulture);
            }
        }
        
        public static string _Sig1_minus_Vec {
            get {
                return ResourceManager.GetString("_Sig1_minus_Vec", resourceCulture);
            }
        }
        
        public static string _Sig2_minus_Val {
            get {
                return ResourceManager.GetString("_Sig2_minus_Val", resourceCulture);
            }
        }
        
        public static string _Sig2_minus_Vec {
            get {
                return ResourceManager.GetString("_Sig2_minus_Vec", resourceCulture);
            }
        }
        
        public static string _SimpleStitch {
            get {
                return ResourceManager.GetString("_SimpleStitch", resourceCulture);
            }
        }
        
        public static string _SimplifiedModel {
            get {
                return ResourceManager.GetString("_SimplifiedModel", resourceCulture);
            }
        }
        
        public static string _SimplifiesAModelByStraighteningTheConnectingElementsBetweenNodesThatConnectToMoreThanTwoNeighborNode {
            get {
                return ResourceManager.GetString("_SimplifiesAModelByStraighteningTheConnectingElementsBetweenNodesThatConnectToMoreTh" +
                        "anTwoNeighborNode", resourceCulture);
            }
        }
        
        public static string _Simplify {
            get {
                return ResourceManager.GetString("_Simplify", resourceCulture);
            }
        }
        
        public static string _SimplifyModel_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_SimplifyModel_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _SIter {
            get {
                return ResourceManager.GetString("_SIter", resourceCulture);
            }
        }
        
        public static string _SmallDisp {
            get {
                return ResourceManager.GetString("_SmallDisp", resourceCulture);
            }
        }
        
        public static string _SmallDispThII {
            get {
                return ResourceManager.GetString("_SmallDispThII", resourceCulture);
            }
        }
        
        public static string _Smooth {
            get {
                return ResourceManager.GetString("_Smooth", resourceCulture);
            }
        }
        
        public static string _Smoothing {
            get {
                return ResourceManager.GetString("_Smoothing", resourceCulture);
            }
        }
        
        public static string _SmoothingIterations {
            get {
                return ResourceManager.GetString("_SmoothingIterations", resourceCulture);
            }
        }
        
        public static string _SmoothingIterations_0MeansNoSmoothing_NNoteThatMeshSmoothingCanResultSelf_minus_OverlappingMeshesAtI {
            get {
                return ResourceManager.GetString("_SmoothingIterations_0MeansNoSmoothing_NNoteThatMeshSmoothingCanResultSelf_minus_Ove" +
                        "rlappingMeshesAtI", resourceCulture);
            }
        }
        
        public static string _SmoothingStepSize {
            get {
                return ResourceManager.GetString("_SmoothingStepSize", resourceCulture);
            }
        }
        
        public static string _SmoothingStepSizeForEachIteration_0MeansNoSmoothing_NNoteThatMeshSmoothingCanResultSelf_minus_Overla {
            get {
                return ResourceManager.GetString("_SmoothingStepSizeForEachIteration_0MeansNoSmoothing_NNoteThatMeshSmoothingCanResultS" +
                        "elf_minus_Overla", resourceCulture);
            }
        }
        
        public static string _SnapLen {
            get {
                return ResourceManager.GetString("_SnapLen", resourceCulture);
            }
        }
        
        public static string _SnapLength {
            get {
                return ResourceManager.GetString("_SnapLength", resourceCulture);
            }
        }
        
        public static string _Sources {
            get {
                return ResourceManager.GetString("_Sources", resourceCulture);
            }
        }
        
        public static string _SpecificationOfResultsToBeRetrievedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoad {
            get {
                return ResourceManager.GetString("_SpecificationOfResultsToBeRetrievedInEachPointOfTheStructureByProvidingAStringOfThe" +
                        "FollowingFormLoad", resourceCulture);
            }
        }
        
        public static string _SpecificWeight0 {
            get {
                return ResourceManager.GetString("_SpecificWeight0", resourceCulture);
            }
        }
        
        public static string _SpecificWeight0OfMaterial {
            get {
                return ResourceManager.GetString("_SpecificWeight0OfMaterial", resourceCulture);
            }
        }
        
        public static string _SpecifiesTheAnalysisOptionForALoad_minus_Case {
            get {
                return ResourceManager.GetString("_SpecifiesTheAnalysisOptionForALoad_minus_Case", resourceCulture);
            }
        }
        
        public static string _Spring {
            get {
                return ResourceManager.GetString("_Spring", resourceCulture);
            }
        }
        
        public static string _SStep {
            get {
                return ResourceManager.GetString("_SStep", resourceCulture);
            }
        }
        
        public static string _StackedStitch {
            get {
                return ResourceManager.GetString("_StackedStitch", resourceCulture);
            }
        }
        
        public static string _StartInd {
            get {
                return ResourceManager.GetString("_StartInd", resourceCulture);
            }
        }
        
        public static string _StartingElementIndex {
            get {
                return ResourceManager.GetString("_StartingElementIndex", resourceCulture);
            }
        }
        
        public static string _StartingIndexOfElementsThatTakePartInCollisionDetectionIf0AllElementsTakePart {
            get {
                return ResourceManager.GetString("_StartingIndexOfElementsThatTakePartInCollisionDetectionIf0AllElementsTakePart", resourceCulture);
            }
        }
        
        public static string _StartingIndexOfElementsThatTakePartInTheFeltingIf0AllElementsTakePart {
            get {
                return ResourceManager.GetString("_StartingIndexOfElementsThatTakePartInTheFeltingIf0AllElementsTakePart", resourceCulture);
            }
        }
        
        public static string _Stitches {
            get {
                return ResourceManager.GetString("_Stitches", resourceCulture);
            }
        }
        
        public static string _Stitches_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Stitches_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _StrainInNormalDirection0 {
            get {
                return ResourceManager.GetString("_StrainInNormalDirection0", resourceCulture);
            }
        }
        
        public static string _StrainInTangentialDirection0 {
            get {
                return ResourceManager.GetString("_StrainInTangentialDirection0", resourceCulture);
            }
        }
        
        public static string _StrainValueInNormalDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case {
            get {
                return ResourceManager.GetString("_StrainValueInNormalDirection0Path_minus_StructurePolyline_or_Element_or_Result_minu" +
                        "s_Case", resourceCulture);
            }
        }
        
        public static string _StrainValueInTangentialDirection0Path_minus_StructurePolyline_or_Element_or_Result_minus_Case {
            get {
                return ResourceManager.GetString("_StrainValueInTangentialDirection0Path_minus_StructurePolyline_or_Element_or_Result_" +
                        "minus_Case", resourceCulture);
            }
        }
        
        public static string _StrengthHypothesis {
            get {
                return ResourceManager.GetString("_StrengthHypothesis", resourceCulture);
            }
        }
        
        public static string _Stresses {
            get {
                return ResourceManager.GetString("_Stresses", resourceCulture);
            }
        }
        
        public static string _Style {
            get {
                return ResourceManager.GetString("_Style", resourceCulture);
            }
        }
        
        public static string _SumOfReactionForces0 {
            get {
                return ResourceManager.GetString("_SumOfReactionForces0", resourceCulture);
            }
        }
        
        public static string _SumOfReactionForces0AtAllSupportsOrientedAccordingToTheGlobalCoordinateSystem {
            get {
                return ResourceManager.GetString("_SumOfReactionForces0AtAllSupportsOrientedAccordingToTheGlobalCoordinateSystem", resourceCulture);
            }
        }
        
        public static string _SumOfReactionMoments0 {
            get {
                return ResourceManager.GetString("_SumOfReactionMoments0", resourceCulture);
            }
        }
        
        public static string _SumOfReactionMoments0AtAllSupportsOrientedAccordingToTheGlobalCoordinateSystem {
            get {
                return ResourceManager.GetString("_SumOfReactionMoments0AtAllSupportsOrientedAccordingToTheGlobalCoordinateSystem", resourceCulture);
            }
        }
        
        public static string _SumRF {
            get {
                return ResourceManager.GetString("_SumRF", resourceCulture);
            }
        }
        
        public static string _SumRM {
            get {
                return ResourceManager.GetString("_SumRM", resourceCulture);
            }
        }
        
        public static string _Supp {
            get {
                return ResourceManager.GetString("_Supp", resourceCulture);
            }
        }
        
        public static string _Support {
            get {
                return ResourceManager.GetString("_Support", resourceCulture);
            }
        }
        
        public static string _Support_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Support_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Support_S_OfTheModel {
            get {
                return ResourceManager.GetString("_Support_S_OfTheModel", resourceCulture);
            }
        }
        
        public static string _SupportPosition {
            get {
                return ResourceManager.GetString("_SupportPosition", resourceCulture);
            }
        }
        
        public static string _Supports {
            get {
                return ResourceManager.GetString("_Supports", resourceCulture);
            }
        }
        
        public static string _SupportsScale {
            get {
                return ResourceManager.GetString("_SupportsScale", resourceCulture);
            }
        }
        
        public static string _SupportSymbolsAsGeometry {
            get {
                return ResourceManager.GetString("_SupportSymbolsAsGeometry", resourceCulture);
            }
        }
        
        public static string _Surface {
            get {
                return ResourceManager.GetString("_Surface", resourceCulture);
            }
        }
        
        public static string _SurfaceAreaOfTheElements0 {
            get {
                return ResourceManager.GetString("_SurfaceAreaOfTheElements0", resourceCulture);
            }
        }
        
        public static string _SWallThick {
            get {
                return ResourceManager.GetString("_SWallThick", resourceCulture);
            }
        }
        
        public static string _SwayFrame {
            get {
                return ResourceManager.GetString("_SwayFrame", resourceCulture);
            }
        }
        
        public static string _T {
            get {
                return ResourceManager.GetString("_T", resourceCulture);
            }
        }
        
        public static string _T_2 {
            get {
                return ResourceManager.GetString("_T_2", resourceCulture);
            }
        }
        
        public static string _T_minus_End {
            get {
                return ResourceManager.GetString("_T_minus_End", resourceCulture);
            }
        }
        
        public static string _T_minus_End_minus_Plateau {
            get {
                return ResourceManager.GetString("_T_minus_End_minus_Plateau", resourceCulture);
            }
        }
        
        public static string _T_minus_Start {
            get {
                return ResourceManager.GetString("_T_minus_Start", resourceCulture);
            }
        }
        
        public static string _T_minus_Start_minus_Plateau {
            get {
                return ResourceManager.GetString("_T_minus_Start_minus_Plateau", resourceCulture);
            }
        }
        
        public static string _T_minus_Value_0T1_OfThePositionOfTheConcentratedLoadAlongTheElementSX_minus_Axis {
            get {
                return ResourceManager.GetString("_T_minus_Value_0T1_OfThePositionOfTheConcentratedLoadAlongTheElementSX_minus_Axis", resourceCulture);
            }
        }
        
        public static string _T_minus_ValueOfTheEndPositionOfTheBlockLoad_0T1_ {
            get {
                return ResourceManager.GetString("_T_minus_ValueOfTheEndPositionOfTheBlockLoad_0T1_", resourceCulture);
            }
        }
        
        public static string _T_minus_ValueOfTheStartingPositionOfTheConstantBlockLoad_0T1_ {
            get {
                return ResourceManager.GetString("_T_minus_ValueOfTheStartingPositionOfTheConstantBlockLoad_0T1_", resourceCulture);
            }
        }
        
        public static string _T0 {
            get {
                return ResourceManager.GetString("_T0", resourceCulture);
            }
        }
        
        public static string _T1 {
            get {
                return ResourceManager.GetString("_T1", resourceCulture);
            }
        }
        
        public static string _T12 {
            get {
                return ResourceManager.GetString("_T12", resourceCulture);
            }
        }
        
        public static string _T2 {
            get {
                return ResourceManager.GetString("_T2", resourceCulture);
            }
        }
        
        public static string _T3 {
            get {
                return ResourceManager.GetString("_T3", resourceCulture);
            }
        }
        
        public static string _Table {
            get {
                return ResourceManager.GetString("_Table", resourceCulture);
            }
        }
        
        public static string _TagsOfLegend {
            get {
                return ResourceManager.GetString("_TagsOfLegend", resourceCulture);
            }
        }
        
        public static string _TangentValueInDirectionXY {
            get {
                return ResourceManager.GetString("_TangentValueInDirectionXY", resourceCulture);
            }
        }
        
        public static string _TangentVectors {
            get {
                return ResourceManager.GetString("_TangentVectors", resourceCulture);
            }
        }
        
        public static string _TangentVectorsOfStreamLinesAtAllNodesOfTheModel {
            get {
                return ResourceManager.GetString("_TangentVectorsOfStreamLinesAtAllNodesOfTheModel", resourceCulture);
            }
        }
        
        public static string _TargetMassRatio {
            get {
                return ResourceManager.GetString("_TargetMassRatio", resourceCulture);
            }
        }
        
        public static string _TargetMeshSize0 {
            get {
                return ResourceManager.GetString("_TargetMeshSize0", resourceCulture);
            }
        }
        
        public static string _TargetRatio {
            get {
                return ResourceManager.GetString("_TargetRatio", resourceCulture);
            }
        }
        
        public static string _TargetRatioOfRemainingMassToInitialMassOfAllElementsThatTakePartInTheBESO {
            get {
                return ResourceManager.GetString("_TargetRatioOfRemainingMassToInitialMassOfAllElementsThatTakePartInTheBESO", resourceCulture);
            }
        }
        
        public static string _TargetRatioOfRemainingMassToInitialMassOfAllElementsThatTakePartInTheBESO_AlsoInactiveElementsCount_ {
            get {
                return ResourceManager.GetString("_TargetRatioOfRemainingMassToInitialMassOfAllElementsThatTakePartInTheBESO_AlsoInacti" +
                        "veElementsCount_", resourceCulture);
            }
        }
        
        public static string _TargetValueOfTheElementUtilization10MeansFullUtilization {
            get {
                return ResourceManager.GetString("_TargetValueOfTheElementUtilization10MeansFullUtilization", resourceCulture);
            }
        }
        
        public static string _Tau_minus_Max {
            get {
                return ResourceManager.GetString("_Tau_minus_Max", resourceCulture);
            }
        }
        
        public static string _Tau_minus_Max0 {
            get {
                return ResourceManager.GetString("_Tau_minus_Max0", resourceCulture);
            }
        }
        
        public static string _Temperature {
            get {
                return ResourceManager.GetString("_Temperature", resourceCulture);
            }
        }
        
        public static string _TenComElim {
            get {
                return ResourceManager.GetString("_TenComElim", resourceCulture);
            }
        }
        
        public static string _TensileStrength0 {
            get {
                return ResourceManager.GetString("_TensileStrength0", resourceCulture);
            }
        }
        
        public static string _TensileStrength0Dir1 {
            get {
                return ResourceManager.GetString("_TensileStrength0Dir1", resourceCulture);
            }
        }
        
        public static string _TensileStrength0Dir1_or_2 {
            get {
                return ResourceManager.GetString("_TensileStrength0Dir1_or_2", resourceCulture);
            }
        }
        
        public static string _TensileStrength0Dir2 {
            get {
                return ResourceManager.GetString("_TensileStrength0Dir2", resourceCulture);
            }
        }
        
        public static string _TensileStrength0InTheFirstAndSecondMaterialDirection {
            get {
                return ResourceManager.GetString("_TensileStrength0InTheFirstAndSecondMaterialDirection", resourceCulture);
            }
        }
        
        public static string _TensileStrength0InTheFirstMaterialDirectionTensileStressesArePositive {
            get {
                return ResourceManager.GetString("_TensileStrength0InTheFirstMaterialDirectionTensileStressesArePositive", resourceCulture);
            }
        }
        
        public static string _TensileStrength0InTheSecondMaterialDirectionTensileStressesArePositive {
            get {
                return ResourceManager.GetString("_TensileStrength0InTheSecondMaterialDirectionTensileStressesArePositive", resourceCulture);
            }
        }
        
        public static string _TensileStrength0OfTheMaterialTensileStressesArePositive {
            get {
                return ResourceManager.GetString("_TensileStrength0OfTheMaterialTensileStressesArePositive", resourceCulture);
            }
        }
        
        public static string _Tension_or_CompressionEliminator_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Tension_or_CompressionEliminator_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Text_or_ValuePairsForCustomizingTheProgramPropertiesSeeTheQuadariaIni_minus_FileForFurtherInformation {
            get {
                return ResourceManager.GetString("_Text_or_ValuePairsForCustomizingTheProgramPropertiesSeeTheQuadariaIni_minus_FileForFu" +
                        "rtherInformation", resourceCulture);
            }
        }
        
        public static string _TextualRepresentationOfTheSelectedLoadCaseOrLoad_minus_Case_minus_Combination {
            get {
                return ResourceManager.GetString("_TextualRepresentationOfTheSelectedLoadCaseOrLoad_minus_Case_minus_Combination", resourceCulture);
            }
        }
        
        public static string _TheCuttingCurves {
            get {
                return ResourceManager.GetString("_TheCuttingCurves", resourceCulture);
            }
        }
        
        public static string _TheFamilyNameOfMaterial {
            get {
                return ResourceManager.GetString("_TheFamilyNameOfMaterial", resourceCulture);
            }
        }
        
        public static string _TheFirstPrincipalStrainDirection {
            get {
                return ResourceManager.GetString("_TheFirstPrincipalStrainDirection", resourceCulture);
            }
        }
        
        public static string _TheGeometryUsedToFindACuttingCurveOnShellElementsValidGeometriesAreN_minus_MeshesAMesh_minus_MeshWit {
            get {
                return ResourceManager.GetString("_TheGeometryUsedToFindACuttingCurveOnShellElementsValidGeometriesAreN_minus_MeshesAMe" +
                        "sh_minus_MeshWit", resourceCulture);
            }
        }
        
        public static string _TheIn_minus_PlaneLateralContractionCoefficient {
            get {
                return ResourceManager.GetString("_TheIn_minus_PlaneLateralContractionCoefficient", resourceCulture);
            }
        }
        
        public static string _TheNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromAListOfCross_minus_Sections {
            get {
                return ResourceManager.GetString("_TheNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromAListOfCross_min" +
                        "us_Sections", resourceCulture);
            }
        }
        
        public static string _TheNameServesToIdentifyAMaterialUniquelyUponSelectionFromAMaterialTable {
            get {
                return ResourceManager.GetString("_TheNameServesToIdentifyAMaterialUniquelyUponSelectionFromAMaterialTable", resourceCulture);
            }
        }
        
        public static string _TheProjectionDirectionToBeUsedJustInCaseTheIntersectionGeometrySuppliedIsAPolyline {
            get {
                return ResourceManager.GetString("_TheProjectionDirectionToBeUsedJustInCaseTheIntersectionGeometrySuppliedIsAPolyline", resourceCulture);
            }
        }
        
        public static string _TheSecondPrincipalStrainDirection {
            get {
                return ResourceManager.GetString("_TheSecondPrincipalStrainDirection", resourceCulture);
            }
        }
        
        public static string _TheseMeshesWillBeConnectedIfTheirVerticesMeet {
            get {
                return ResourceManager.GetString("_TheseMeshesWillBeConnectedIfTheirVerticesMeet", resourceCulture);
            }
        }
        
        public static string _Theta {
            get {
                return ResourceManager.GetString("_Theta", resourceCulture);
            }
        }
        
        public static string _ThetaDeg {
            get {
                return ResourceManager.GetString("_ThetaDeg", resourceCulture);
            }
        }
        
        public static string _TheTsai_minus_WuInteractionCoefficient {
            get {
                return ResourceManager.GetString("_TheTsai_minus_WuInteractionCoefficient", resourceCulture);
            }
        }
        
        public static string _TheTypeNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromACross_minus_SectionTable {
            get {
                return ResourceManager.GetString("_TheTypeNameServesToIdentifyACross_minus_SectionUniquelyUponSelectionFromACross_minus" +
                        "_SectionTable", resourceCulture);
            }
        }
        
        public static string _TheTypeOfMaterial {
            get {
                return ResourceManager.GetString("_TheTypeOfMaterial", resourceCulture);
            }
        }
        
        public static string _Thick {
            get {
                return ResourceManager.GetString("_Thick", resourceCulture);
            }
        }
        
        public static string _Thickness {
            get {
                return ResourceManager.GetString("_Thickness", resourceCulture);
            }
        }
        
        public static string _Thickness0 {
            get {
                return ResourceManager.GetString("_Thickness0", resourceCulture);
            }
        }
        
        public static string _Thickness0OfLowerFlange {
            get {
                return ResourceManager.GetString("_Thickness0OfLowerFlange", resourceCulture);
            }
        }
        
        public static string _Thickness0OfSide_minus_Walls {
            get {
                return ResourceManager.GetString("_Thickness0OfSide_minus_Walls", resourceCulture);
            }
        }
        
        public static string _Thickness0OfUpperFlange {
            get {
                return ResourceManager.GetString("_Thickness0OfUpperFlange", resourceCulture);
            }
        }
        
        public static string _Thickness0OfWallsOfCross_minus_SectionIf0 {
            get {
                return ResourceManager.GetString("_Thickness0OfWallsOfCross_minus_SectionIf0", resourceCulture);
            }
        }
        
        public static string _Thickness0OfWeb {
            get {
                return ResourceManager.GetString("_Thickness0OfWeb", resourceCulture);
            }
        }
        
        public static string _ThII_questionmark_ {
            get {
                return ResourceManager.GetString("_ThII_questionmark_", resourceCulture);
            }
        }
        
        public static string _ThisListOfColorsIsUsedForRenderingColoredMeshesNTheFirstColorIsUsedForValuesBelowTheCurrentlyVisible {
            get {
                return ResourceManager.GetString("_ThisListOfColorsIsUsedForRenderingColoredMeshesNTheFirstColorIsUsedForValuesBelowT" +
                        "heCurrentlyVisible", resourceCulture);
            }
        }
        
        public static string _ToElementIdentifiers {
            get {
                return ResourceManager.GetString("_ToElementIdentifiers", resourceCulture);
            }
        }
        
        public static string _ToElemIds {
            get {
                return ResourceManager.GetString("_ToElemIds", resourceCulture);
            }
        }
        
        public static string _ToGeom {
            get {
                return ResourceManager.GetString("_ToGeom", resourceCulture);
            }
        }
        
        public static string _ToGeometry {
            get {
                return ResourceManager.GetString("_ToGeometry", resourceCulture);
            }
        }
        
        public static string _ToIntersect {
            get {
                return ResourceManager.GetString("_ToIntersect", resourceCulture);
            }
        }
        
        public static string _ToNodeInd {
            get {
                return ResourceManager.GetString("_ToNodeInd", resourceCulture);
            }
        }
        
        public static string _ToNodeIndex {
            get {
                return ResourceManager.GetString("_ToNodeIndex", resourceCulture);
            }
        }
        
        public static string _ToPAng {
            get {
                return ResourceManager.GetString("_ToPAng", resourceCulture);
            }
        }
        
        public static string _ToPMaxL {
            get {
                return ResourceManager.GetString("_ToPMaxL", resourceCulture);
            }
        }
        
        public static string _ToPolylineMaxAngle {
            get {
                return ResourceManager.GetString("_ToPolylineMaxAngle", resourceCulture);
            }
        }
        
        public static string _ToPolylineMaxEdge_minus_Length {
            get {
                return ResourceManager.GetString("_ToPolylineMaxEdge_minus_Length", resourceCulture);
            }
        }
        
        public static string _ToPolylineTolerance {
            get {
                return ResourceManager.GetString("_ToPolylineTolerance", resourceCulture);
            }
        }
        
        public static string _ToPTol {
            get {
                return ResourceManager.GetString("_ToPTol", resourceCulture);
            }
        }
        
        public static string _TorsionalMomentMt0 {
            get {
                return ResourceManager.GetString("_TorsionalMomentMt0", resourceCulture);
            }
        }
        
        public static string _TorsionalMomentMt0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1 {
            get {
                return ResourceManager.GetString("_TorsionalMomentMt0OfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1", resourceCulture);
            }
        }
        
        public static string _TPosition {
            get {
                return ResourceManager.GetString("_TPosition", resourceCulture);
            }
        }
        
        public static string _Trans {
            get {
                return ResourceManager.GetString("_Trans", resourceCulture);
            }
        }
        
        public static string _TransformsGivenPrincipalVectorsOfStressesMomentsOrIn_minus_PlaneForcesToAnArbitraryDirection {
            get {
                return ResourceManager.GetString("_TransformsGivenPrincipalVectorsOfStressesMomentsOrIn_minus_PlaneForcesToAnArbitrary" +
                        "Direction", resourceCulture);
            }
        }
        
        public static string _TransGap {
            get {
                return ResourceManager.GetString("_TransGap", resourceCulture);
            }
        }
        
        public static string _Translation0 {
            get {
                return ResourceManager.GetString("_Translation0", resourceCulture);
            }
        }
        
        public static string _TranslationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge {
            get {
                return ResourceManager.GetString("_TranslationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDO" +
                        "FIsSetToHinge", resourceCulture);
            }
        }
        
        public static string _TranslationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHin {
            get {
                return ResourceManager.GetString("_TranslationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespond" +
                        "ingDOFIsSetToHin", resourceCulture);
            }
        }
        
        public static string _TranslationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge {
            get {
                return ResourceManager.GetString("_TranslationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHin" +
                        "ge", resourceCulture);
            }
        }
        
        public static string _TranslationalSpringStiffness0OfTheLine_minus_JointValuesTakeEffectIfCorrespondingDOFIsSetToHinged {
            get {
                return ResourceManager.GetString("_TranslationalSpringStiffness0OfTheLine_minus_JointValuesTakeEffectIfCorrespondingDO" +
                        "FIsSetToHinged", resourceCulture);
            }
        }
        
        public static string _TranslationGap {
            get {
                return ResourceManager.GetString("_TranslationGap", resourceCulture);
            }
        }
        
        public static string _Translations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForLoad_minus_Cases1 {
            get {
                return ResourceManager.GetString("_Translations_T_InGlobalX_minus_Y_minus_AndZ_minus_Direction0ForLoad_minus_Cases1", resourceCulture);
            }
        }
        
        public static string _Translations0 {
            get {
                return ResourceManager.GetString("_Translations0", resourceCulture);
            }
        }
        
        public static string _TranslationsInGlobalX_minus_Direction0ForAllVerticesOfTheIntersectionPolylinesPath_minus_StructurePo {
            get {
                return ResourceManager.GetString("_TranslationsInGlobalX_minus_Direction0ForAllVerticesOfTheIntersectionPolylinesPath_m" +
                        "inus_StructurePo", resourceCulture);
            }
        }
    }
}
