namespace Quadaria.Properties {
    public partial class Resources {

        public static string _IsActive {
            get {
                return ResourceManager.GetString("_IsActive", resourceCulture);
            }
        }
        
        public static string _Iso_minus_LinesThereAreTwoHalvesPerLineWhichMeetAtTheIntersectionPoint {
            get {
                return ResourceManager.GetString("_Iso_minus_LinesThereAreTwoHalvesPerLineWhichMeetAtTheIntersectionPoint", resourceCulture);
            }
        }
        
        public static string _IsoLines {
            get {
                return ResourceManager.GetString("_IsoLines", resourceCulture);
            }
        }
        
        public static string _Isotrop {
            get {
                return ResourceManager.GetString("_Isotrop", resourceCulture);
            }
        }
        
        public static string _Iyy {
            get {
                return ResourceManager.GetString("_Iyy", resourceCulture);
            }
        }
        
        public static string _Iyy0 {
            get {
                return ResourceManager.GetString("_Iyy0", resourceCulture);
            }
        }
        
        public static string _Iyz {
            get {
                return ResourceManager.GetString("_Iyz", resourceCulture);
            }
        }
        
        public static string _Iyz0 {
            get {
                return ResourceManager.GetString("_Iyz0", resourceCulture);
            }
        }
        
        public static string _Izz {
            get {
                return ResourceManager.GetString("_Izz", resourceCulture);
            }
        }
        
        public static string _Izz0 {
            get {
                return ResourceManager.GetString("_Izz0", resourceCulture);
            }
        }
        
        public static string _J_minus_Curve {
            get {
                return ResourceManager.GetString("_J_minus_Curve", resourceCulture);
            }
        }
        
        public static string _Joint {
            get {
                return ResourceManager.GetString("_Joint", resourceCulture);
            }
        }
        
        public static string _Joint_minus_Agent {
            get {
                return ResourceManager.GetString("_Joint_minus_Agent", resourceCulture);
            }
        }
        
        public static string _Joint_minus_Curve {
            get {
                return ResourceManager.GetString("_Joint_minus_Curve", resourceCulture);
            }
        }
        
        public static string _Joint_S_OfTheModel {
            get {
                return ResourceManager.GetString("_Joint_S_OfTheModel", resourceCulture);
            }
        }
        
        public static string _JointDefinitionOfTheBeam {
            get {
                return ResourceManager.GetString("_JointDefinitionOfTheBeam", resourceCulture);
            }
        }
        
        public static string _JointDefinitionOfTheBeamNullIndicatesTheAbsenceOfJointDefinitions {
            get {
                return ResourceManager.GetString("_JointDefinitionOfTheBeamNullIndicatesTheAbsenceOfJointDefinitions", resourceCulture);
            }
        }
        
        public static string _JointDofs {
            get {
                return ResourceManager.GetString("_JointDofs", resourceCulture);
            }
        }
        
        public static string _Joints {
            get {
                return ResourceManager.GetString("_Joints", resourceCulture);
            }
        }
        
        public static string _JointsScale {
            get {
                return ResourceManager.GetString("_JointsScale", resourceCulture);
            }
        }
        
        public static string _JointSymmbolsAsGeometry {
            get {
                return ResourceManager.GetString("_JointSymmbolsAsGeometry", resourceCulture);
            }
        }
        
        public static string _JSON_minus_OrBSON_minus_SerializedModel {
            get {
                return ResourceManager.GetString("_JSON_minus_OrBSON_minus_SerializedModel", resourceCulture);
            }
        }
        
        public static string _Json_minus_OrBson_minus_StringForDeserializingAModelAlternativelySetAPathToAFileToReadFrom {
            get {
                return ResourceManager.GetString("_Json_minus_OrBson_minus_StringForDeserializingAModelAlternativelySetAPathToAFileToRead" +
                        "From", resourceCulture);
            }
        }
        
        public static string _Kappa0 {
            get {
                return ResourceManager.GetString("_Kappa0", resourceCulture);
            }
        }
        
        public static string _KillThickFac {
            get {
                return ResourceManager.GetString("_KillThickFac", resourceCulture);
            }
        }
        
        public static string _KillThickFactor {
            get {
                return ResourceManager.GetString("_KillThickFactor", resourceCulture);
            }
        }
        
        public static string _L {
            get {
                return ResourceManager.GetString("_L", resourceCulture);
            }
        }
        
        public static string _LaDeform {
            get {
                return ResourceManager.GetString("_LaDeform", resourceCulture);
            }
        }
        
        public static string _Lambdas {
            get {
                return ResourceManager.GetString("_Lambdas", resourceCulture);
            }
        }
        
        public static string _LargeDeformationAnalysis_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_LargeDeformationAnalysis_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _LargeDisp {
            get {
                return ResourceManager.GetString("_LargeDisp", resourceCulture);
            }
        }
        
        public static string _LayerInd {
            get {
                return ResourceManager.GetString("_LayerInd", resourceCulture);
            }
        }
        
        public static string _LayerIndex {
            get {
                return ResourceManager.GetString("_LayerIndex", resourceCulture);
            }
        }
        
        public static string _LayerPos {
            get {
                return ResourceManager.GetString("_LayerPos", resourceCulture);
            }
        }
        
        public static string _LayerPosition {
            get {
                return ResourceManager.GetString("_LayerPosition", resourceCulture);
            }
        }
        
        public static string _LayerPositionOfResults {
            get {
                return ResourceManager.GetString("_LayerPositionOfResults", resourceCulture);
            }
        }
        
        public static string _LayerPosRes {
            get {
                return ResourceManager.GetString("_LayerPosRes", resourceCulture);
            }
        }
        
        public static string _LCase {
            get {
                return ResourceManager.GetString("_LCase", resourceCulture);
            }
        }
        
        public static string _LCaseInd {
            get {
                return ResourceManager.GetString("_LCaseInd", resourceCulture);
            }
        }
        
        public static string _LCases {
            get {
                return ResourceManager.GetString("_LCases", resourceCulture);
            }
        }
        
        public static string _LCasesDisp {
            get {
                return ResourceManager.GetString("_LCasesDisp", resourceCulture);
            }
        }
        
        public static string _LCasesNII {
            get {
                return ResourceManager.GetString("_LCasesNII", resourceCulture);
            }
        }
        
        public static string _LCasesUtil {
            get {
                return ResourceManager.GetString("_LCasesUtil", resourceCulture);
            }
        }
        
        public static string _LCCName {
            get {
                return ResourceManager.GetString("_LCCName", resourceCulture);
            }
        }
        
        public static string _LCCombinator {
            get {
                return ResourceManager.GetString("_LCCombinator", resourceCulture);
            }
        }
        
        public static string _LCFactors {
            get {
                return ResourceManager.GetString("_LCFactors", resourceCulture);
            }
        }
        
        public static string _LCInd {
            get {
                return ResourceManager.GetString("_LCInd", resourceCulture);
            }
        }
        
        public static string _LCNames {
            get {
                return ResourceManager.GetString("_LCNames", resourceCulture);
            }
        }
        
        public static string _LCoSys {
            get {
                return ResourceManager.GetString("_LCoSys", resourceCulture);
            }
        }
        
        public static string _LCText {
            get {
                return ResourceManager.GetString("_LCText", resourceCulture);
            }
        }
        
        public static string _LDist {
            get {
                return ResourceManager.GetString("_LDist", resourceCulture);
            }
        }
        
        public static string _LegendC {
            get {
                return ResourceManager.GetString("_LegendC", resourceCulture);
            }
        }
        
        public static string _LegendColors {
            get {
                return ResourceManager.GetString("_LegendColors", resourceCulture);
            }
        }
        
        public static string _LegendT {
            get {
                return ResourceManager.GetString("_LegendT", resourceCulture);
            }
        }
        
        public static string _LegendTags {
            get {
                return ResourceManager.GetString("_LegendTags", resourceCulture);
            }
        }
        
        public static string _Length_or_Segment {
            get {
                return ResourceManager.GetString("_Length_or_Segment", resourceCulture);
            }
        }
        
        public static string _LengthIntervals {
            get {
                return ResourceManager.GetString("_LengthIntervals", resourceCulture);
            }
        }
        
        public static string _LengthIntervals0OfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCrit {
            get {
                return ResourceManager.GetString("_LengthIntervals0OfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespect" +
                        "ToTheOtherCrit", resourceCulture);
            }
        }
        
        public static string _LenInter {
            get {
                return ResourceManager.GetString("_LenInter", resourceCulture);
            }
        }
        
        public static string _LetsYouCustomizeTheProgramAppearanceAndGeneralPropertiesLikeInTheQuadariaIni_minus_FileRecomputeTheSo {
            get {
                return ResourceManager.GetString("_LetsYouCustomizeTheProgramAppearanceAndGeneralPropertiesLikeInTheQuadariaIni_minus_FileRe" +
                        "computeTheSo", resourceCulture);
            }
        }
        
        public static string _LetsYouInspectTheCurrentStateOfTheModelNPlugItIntoTheDataPipelineInFrontOfBeamViewOrShellViewToContr {
            get {
                return ResourceManager.GetString("_LetsYouInspectTheCurrentStateOfTheModelNPlugItIntoTheDataPipelineInFrontOfBeamViewOrSh" +
                        "ellViewToContr", resourceCulture);
            }
        }
        
        public static string _LetsYouInspectTheCurrentStateOfTheShellsInAModelPlugItIntoTheDefinitionAfterAModelView_minus_Compone {
            get {
                return ResourceManager.GetString("_LetsYouInspectTheCurrentStateOfTheShellsInAModelPlugItIntoTheDefinitionAfterAModelView" +
                        "_minus_Compone", resourceCulture);
            }
        }
        
        public static string _LetsYouSelectAMaterialsByNameOrRegularExpressionFromAListOfMaterials {
            get {
                return ResourceManager.GetString("_LetsYouSelectAMaterialsByNameOrRegularExpressionFromAListOfMaterials", resourceCulture);
            }
        }
        
        public static string _LetsYouSelectCrossSectionsByCountryShapeFamilyOrMaximumDepthOrWidth {
            get {
                return ResourceManager.GetString("_LetsYouSelectCrossSectionsByCountryShapeFamilyOrMaximumDepthOrWidth", resourceCulture);
            }
        }
        
        public static string _LetsYouSelectCrossSectionsByNameOrRegularExpressionFromAListOfCrossSections {
            get {
                return ResourceManager.GetString("_LetsYouSelectCrossSectionsByNameOrRegularExpressionFromAListOfCrossSections", resourceCulture);
            }
        }
        
        public static string _LetsYouSetTheDisplayPropertiesOfBeamsAndTrussesPlugItIntoTheDefinitionAfterAModelView_minus_Componen {
            get {
                return ResourceManager.GetString("_LetsYouSetTheDisplayPropertiesOfBeamsAndTrussesPlugItIntoTheDefinitionAfterAModelView_" +
                        "minus_Componen", resourceCulture);
            }
        }
        
        public static string _Lg {
            get {
                return ResourceManager.GetString("_Lg", resourceCulture);
            }
        }
        
        public static string _Lg0 {
            get {
                return ResourceManager.GetString("_Lg0", resourceCulture);
            }
        }
        
        public static string _License {
            get {
                return ResourceManager.GetString("_License", resourceCulture);
            }
        }
        
        public static string _License_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_License_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _LimDist {
            get {
                return ResourceManager.GetString("_LimDist", resourceCulture);
            }
        }
        
        public static string _LimitDistance {
            get {
                return ResourceManager.GetString("_LimitDistance", resourceCulture);
            }
        }
        
        public static string _LimitDistance0 {
            get {
                return ResourceManager.GetString("_LimitDistance0", resourceCulture);
            }
        }
        
        public static string _LimitDistance0ForCoincidentPoints {
            get {
                return ResourceManager.GetString("_LimitDistance0ForCoincidentPoints", resourceCulture);
            }
        }
        
        public static string _LimitDistance0ForCoincidentPoints_ForPoint_minus_LoadsSupportsGivenWithCoordinates_ {
            get {
                return ResourceManager.GetString("_LimitDistance0ForCoincidentPoints_ForPoint_minus_LoadsSupportsGivenWithCoordinates_", resourceCulture);
            }
        }
        
        public static string _LimitDistance0ForFindingIntersectionsBetweenLinesThatDoNotActuallyIntersectLDistIsAlsoTheMinimumLeng {
            get {
                return ResourceManager.GetString("_LimitDistance0ForFindingIntersectionsBetweenLinesThatDoNotActuallyIntersectLDistIsAlsoT" +
                        "heMinimumLeng", resourceCulture);
            }
        }
        
        public static string _LimitDistanceForCoincidentPoints {
            get {
                return ResourceManager.GetString("_LimitDistanceForCoincidentPoints", resourceCulture);
            }
        }
        
        public static string _LimitDistanceForRemovingNeighboringCurves {
            get {
                return ResourceManager.GetString("_LimitDistanceForRemovingNeighboringCurves", resourceCulture);
            }
        }
        
        public static string _LimitDistanceOfPointsToBeConsideredAsNeighborsForEachFromPointInput_minus_1IfDistanceBetweenNeighbor {
            get {
                return ResourceManager.GetString("_LimitDistanceOfPointsToBeConsideredAsNeighborsForEachFromPointInput_minus_1IfDistanceBet" +
                        "weenNeighbor", resourceCulture);
            }
        }
        
        public static string _LimitDistanceOfTwoElementsIn0BelowWhichTheyWillBeConnected {
            get {
                return ResourceManager.GetString("_LimitDistanceOfTwoElementsIn0BelowWhichTheyWillBeConnected", resourceCulture);
            }
        }
        
        public static string _LimitRatioBetweenTheWeightOfAnyActiveElementToTheMeanWeightOfAllActiveElementsElementsBelowThatLimit {
            get {
                return ResourceManager.GetString("_LimitRatioBetweenTheWeightOfAnyActiveElementToTheMeanWeightOfAllActiveElementsElements" +
                        "BelowThatLimit", resourceCulture);
            }
        }
        
        public static string _Line {
            get {
                return ResourceManager.GetString("_Line", resourceCulture);
            }
        }
        
        public static string _Line_minus_Joint {
            get {
                return ResourceManager.GetString("_Line_minus_Joint", resourceCulture);
            }
        }
        
        public static string _Line_minus_Joint_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Line_minus_Joint_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Line_minus_LineIntersection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Line_minus_LineIntersection_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _LinearChangeOfTemperature {
            get {
                return ResourceManager.GetString("_LinearChangeOfTemperature", resourceCulture);
            }
        }
        
        public static string _LinearTemperatureChange0ImposedOnTheElementPositiveTemperatureGradientsProducePositiveRotationsAbout {
            get {
                return ResourceManager.GetString("_LinearTemperatureChange0ImposedOnTheElementPositiveTemperatureGradientsProducePositive" +
                        "RotationsAbout", resourceCulture);
            }
        }
        
        public static string _LineResultsOnShells_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_LineResultsOnShells_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Lines {
            get {
                return ResourceManager.GetString("_Lines", resourceCulture);
            }
        }
        
        public static string _Lines1 {
            get {
                return ResourceManager.GetString("_Lines1", resourceCulture);
            }
        }
        
        public static string _Lines2 {
            get {
                return ResourceManager.GetString("_Lines2", resourceCulture);
            }
        }
        
        public static string _LinesOfSectionalForcesDistribution_IfEnabled_ {
            get {
                return ResourceManager.GetString("_LinesOfSectionalForcesDistribution_IfEnabled_", resourceCulture);
            }
        }
        
        public static string _LinesTangentToTheTransverseShearDirection {
            get {
                return ResourceManager.GetString("_LinesTangentToTheTransverseShearDirection", resourceCulture);
            }
        }
        
        public static string _LinesToIntersect {
            get {
                return ResourceManager.GetString("_LinesToIntersect", resourceCulture);
            }
        }
        
        public static string _LineSubSegments {
            get {
                return ResourceManager.GetString("_LineSubSegments", resourceCulture);
            }
        }
        
        public static string _LineToBeam {
            get {
                return ResourceManager.GetString("_LineToBeam", resourceCulture);
            }
        }
        
        public static string _LineToBeam_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_LineToBeam_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _LineWhichWillBeConnectedToOthersIfTheyMeetAtCommonPointsNodeIndexesMayChangeIfLinesAreAdded {
            get {
                return ResourceManager.GetString("_LineWhichWillBeConnectedToOthersIfTheyMeetAtCommonPointsNodeIndexesMayChangeIfLinesAreA" +
                        "dded", resourceCulture);
            }
        }
        
        public static string _ListOfAnglesDegOfTheTopReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotates {
            get {
                return ResourceManager.GetString("_ListOfAnglesDegOfTheTopReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotatio" +
                        "nAngleRotates", resourceCulture);
            }
        }
        
        public static string _ListOfBooleanValuesCorrespondingToEachElementInTheModelTrueIfTheElementIsActive {
            get {
                return ResourceManager.GetString("_ListOfBooleanValuesCorrespondingToEachElementInTheModelTrueIfTheElementIsActive", resourceCulture);
            }
        }
        
        public static string _ListOfBooleanValuesCorrespondingToEachElementInTheOptimizedModelTrueIfTheElementIsActive {
            get {
                return ResourceManager.GetString("_ListOfBooleanValuesCorrespondingToEachElementInTheOptimizedModelTrueIfTheElementIsActive" +
                        "", resourceCulture);
            }
        }
        
        public static string _ListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBoundaryDownwardsA {
            get {
                return ResourceManager.GetString("_ListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBound" +
                        "aryDownwardsA", resourceCulture);
            }
        }
        
        public static string _ListOfCoordinatesOfPointsWhereToApplyApproximatelyEquivalentLoadsInAdditionToThoseDefinedViaElementI {
            get {
                return ResourceManager.GetString("_ListOfCoordinatesOfPointsWhereToApplyApproximatelyEquivalentLoadsInAdditionToThoseDefin" +
                        "edViaElementI", resourceCulture);
            }
        }
        
        public static string _ListOfCross_minus_SectionsToSelectFrom {
            get {
                return ResourceManager.GetString("_ListOfCross_minus_SectionsToSelectFrom", resourceCulture);
            }
        }
        
        public static string _ListOfCrossSectionsForTheOptimizationNMakeSureThatTheMorePreferable_Lighter_ProfilesComeFirstInTheLi {
            get {
                return ResourceManager.GetString("_ListOfCrossSectionsForTheOptimizationNMakeSureThatTheMorePreferable_Lighter_ProfilesCom" +
                        "eFirstInTheLi", resourceCulture);
            }
        }
        
        public static string _ListOfCrossSectionsWithPropertiesToBeWrittenToATable {
            get {
                return ResourceManager.GetString("_ListOfCrossSectionsWithPropertiesToBeWrittenToATable", resourceCulture);
            }
        }
        
        public static string _ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCheck_minus_Box {
            get {
                return ResourceManager.GetString("_ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeFixedInAdditionToThoseSelectedViaCh" +
                        "eck_minus_Box", resourceCulture);
            }
        }
        
        public static string _ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAdditionToThoseSe {
            get {
                return ResourceManager.GetString("_ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedAtStarting_minus_NodeInAddit" +
                        "ionToThoseSe", resourceCulture);
            }
        }
        
        public static string _ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedInAdditionToThoseSelectedViaCheck_minus_ {
            get {
                return ResourceManager.GetString("_ListOfDegreeOfFreedomIndexes_0Tx1Ty2Tz3Rx4Ry5Rz_ToBeReleasedInAdditionToThoseSelectedVia" +
                        "Check_minus_", resourceCulture);
            }
        }
        
        public static string _ListOfElementsToDispatchFrom {
            get {
                return ResourceManager.GetString("_ListOfElementsToDispatchFrom", resourceCulture);
            }
        }
        
        public static string _ListOfGeometricItems_PointsCurvesLinesPlanesSurfacesBrepsOrMeshes_ToWhichTheJointShallConnect {
            get {
                return ResourceManager.GetString("_ListOfGeometricItems_PointsCurvesLinesPlanesSurfacesBrepsOrMeshes_ToWhichTheJointShallC" +
                        "onnect", resourceCulture);
            }
        }
        
        public static string _ListOfGlobalDirectionsOfForceForWhichFlowLinesShallBeGeneratedGetProjectedToElementsInCaseOfCurvedSh {
            get {
                return ResourceManager.GetString("_ListOfGlobalDirectionsOfForceForWhichFlowLinesShallBeGeneratedGetProjectedToElementsInCa" +
                        "seOfCurvedSh", resourceCulture);
            }
        }
        
        public static string _ListOfHeights0OfTheCross_minus_SectionIf0TheItemsInTheListActOnTheCorrespondingFacesOfTheMeshTheLast {
            get {
                return ResourceManager.GetString("_ListOfHeights0OfTheCross_minus_SectionIf0TheItemsInTheListActOnTheCorrespondingFacesOfT" +
                        "heMeshTheLast", resourceCulture);
            }
        }
        
        public static string _ListOfHeights0OfTheCrossSectionTheListOfHeightsAreMappedOnTheListOfFacesAccordingToTheLongestListPri {
            get {
                return ResourceManager.GetString("_ListOfHeights0OfTheCrossSectionTheListOfHeightsAreMappedOnTheListOfFacesAccordingToThe" +
                        "LongestListPri", resourceCulture);
            }
        }
        
        public static string _ListOfHeights0OfTheCrossSectionTheListOfHeightsIsMappedOnTheListOfFacesAccordingToTheLongestListPrin {
            get {
                return ResourceManager.GetString("_ListOfHeights0OfTheCrossSectionTheListOfHeightsIsMappedOnTheListOfFacesAccordingToThe" +
                        "LongestListPrin", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifierOfElementsToAttachCross_minus_SectionTo {
            get {
                return ResourceManager.GetString("_ListOfIdentifierOfElementsToAttachCross_minus_SectionTo", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiers_or_IndexesOfBeamsThatTakePartInTheEliminationProcessByDefaultTheWholeStructureIsIn {
            get {
                return ResourceManager.GetString("_ListOfIdentifiers_or_IndexesOfBeamsThatTakePartInTheEliminationProcessByDefaultTheWhole" +
                        "StructureIsIn", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfBeamsAtWhichAJointShallBePlaced {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfBeamsAtWhichAJointShallBePlaced", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfBeamsToAttachJointTo {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfBeamsToAttachJointTo", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfBeamsToWhichTheJointShallConnect {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfBeamsToWhichTheJointShallConnect", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfElementsToBePutInTheSetListItemsMayBeRegularExpressionsTheyStartWith {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfElementsToBePutInTheSetListItemsMayBeRegularExpressionsTheyStartWith" +
                        "", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfElementsWhichShallBeDisplayedAnd_or_OrBrepsWhichDefineVisibilityViaTheElementNode {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfElementsWhichShallBeDisplayedAnd_or_OrBrepsWhichDefineVisibilityViaT" +
                        "heElementNode", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfElementsWhichShallBeUsedForSelection {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfElementsWhichShallBeUsedForSelection", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformCrossSectionYo {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfGroupsOfElementsThatTakePartInCrossSectionDesignAndShallHaveUniformC" +
                        "rossSectionYo", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfGroupsOfElementsThatTakePartInTheBESOProcedureAndShallBeSwitchedOnAndOffCollectiv {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfGroupsOfElementsThatTakePartInTheBESOProcedureAndShallBeSwitchedOnAn" +
                        "dOffCollectiv", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfShellsThatTakePartInCrossSectionDesignByDefaultAllAreIncluded {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfShellsThatTakePartInCrossSectionDesignByDefaultAllAreIncluded", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfSingleElementsThatTakePartInCrossSectionDesignByDefaultTheWholeStructureIsInclude {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfSingleElementsThatTakePartInCrossSectionDesignByDefaultTheWholeStruc" +
                        "tureIsInclude", resourceCulture);
            }
        }
        
        public static string _ListOfIdentifiersOfSingleElementsThatTakePartInTheBESOProcedureByDefaultTheWholeStructureIsIncluded {
            get {
                return ResourceManager.GetString("_ListOfIdentifiersOfSingleElementsThatTakePartInTheBESOProcedureByDefaultTheWholeStructu" +
                        "reIsIncluded", resourceCulture);
            }
        }
        
        public static string _ListOfIndexesOfElementsWithInsufficientCrossSectionForServiceabilityLimitState_SLS_InCaseOfShellsThe {
            get {
                return ResourceManager.GetString("_ListOfIndexesOfElementsWithInsufficientCrossSectionForServiceabilityLimitState_SLS_InCa" +
                        "seOfShellsThe", resourceCulture);
            }
        }
        
        public static string _ListOfIndexesOfElementsWithInsufficientCrossSectionForUltimateLimitState_ULS_InCaseOfShellsTheNotati {
            get {
                return ResourceManager.GetString("_ListOfIndexesOfElementsWithInsufficientCrossSectionForUltimateLimitState_ULS_InCaseOfSh" +
                        "ellsTheNotati", resourceCulture);
            }
        }
        
        public static string _ListOfIndexesOfNodesToWhichTheJointShallConnect {
            get {
                return ResourceManager.GetString("_ListOfIndexesOfNodesToWhichTheJointShallConnect", resourceCulture);
            }
        }
        
        public static string _ListOfIso_minus_Values_Values_OrSourcesOfForceFlowLines_Lines_or_Points_ {
            get {
                return ResourceManager.GetString("_ListOfIso_minus_Values_Values_OrSourcesOfForceFlowLines_Lines_or_Points_", resourceCulture);
            }
        }
        
        public static string _ListOfIso_minus_ValuesLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAForceFlowLine {
            get {
                return ResourceManager.GetString("_ListOfIso_minus_ValuesLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfA" +
                        "ForceFlowLine", resourceCulture);
            }
        }
        
        public static string _ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAForceFlowLine {
            get {
                return ResourceManager.GetString("_ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAForceFlowLine", resourceCulture);
            }
        }
        
        public static string _ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAPrincipalMomentLine {
            get {
                return ResourceManager.GetString("_ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAPrincipalMomentL" +
                        "ine", resourceCulture);
            }
        }
        
        public static string _ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAPrincipalStressLine {
            get {
                return ResourceManager.GetString("_ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAPrincipalStressLi" +
                        "ne", resourceCulture);
            }
        }
        
        public static string _ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAStreamLine {
            get {
                return ResourceManager.GetString("_ListOfLinesThatIntersectTheShellOrPointsCloseToItThatDefineTheSourceOfAStreamLine", resourceCulture);
            }
        }
        
        public static string _ListOfListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBoundaryDown {
            get {
                return ResourceManager.GetString("_ListOfListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSecti" +
                        "onBoundaryDown", resourceCulture);
            }
        }
        
        public static string _ListOfListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSectionBoundaryDown_2 {
            get {
                return ResourceManager.GetString("_ListOfListOfConcreteCovers0OfTheCrossSectionAPositiveValueCountsFromTheUpperCrossSecti" +
                        "onBoundaryDown_2", resourceCulture);
            }
        }
        
        public static string _ListOfListOfNumbersToSearch {
            get {
                return ResourceManager.GetString("_ListOfListOfNumbersToSearch", resourceCulture);
            }
        }
        
        public static string _ListOfListOfNumbersToSearchFrom {
            get {
                return ResourceManager.GetString("_ListOfListOfNumbersToSearchFrom", resourceCulture);
            }
        }
        
        public static string _ListOfListOfPointsOfInputCClosestToPointsInP {
            get {
                return ResourceManager.GetString("_ListOfListOfPointsOfInputCClosestToPointsInP", resourceCulture);
            }
        }
        
        public static string _ListOfListOfReinforcementAreas0OfTheCrossSectionTheListOfListOfReinforcementAreasWillBeMappedOnTheLi {
            get {
                return ResourceManager.GetString("_ListOfListOfReinforcementAreas0OfTheCrossSectionTheListOfListOfReinforcementAreasWill" +
                        "BeMappedOnTheLi", resourceCulture);
            }
        }
        
        public static string _ListOfLoadCaseNames {
            get {
                return ResourceManager.GetString("_ListOfLoadCaseNames", resourceCulture);
            }
        }
        
        public static string _ListOfLocalEccentricities0OfTheFacesOfTheShellInLocalZ_minus_DirectionTheListOfEccentricitiesIsMappe {
            get {
                return ResourceManager.GetString("_ListOfLocalEccentricities0OfTheFacesOfTheShellInLocalZ_minus_DirectionTheListOfEccentri" +
                        "citiesIsMappe", resourceCulture);
            }
        }
        
        public static string _ListOfMeshesToCollideWithModel {
            get {
                return ResourceManager.GetString("_ListOfMeshesToCollideWithModel", resourceCulture);
            }
        }
    }
}
