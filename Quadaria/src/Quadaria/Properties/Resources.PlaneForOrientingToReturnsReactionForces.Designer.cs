namespace Quadaria.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        public static string _PlaneForOrientingTheOutputDirectionsValidAlsoForCrossSectionForcesInCaseLocalIsSetToFalseDefaultsToT {
            get {
                return ResourceManager.GetString("_PlaneForOrientingTheOutputDirectionsValidAlsoForCrossSectionForcesInCase" +
                        "LocalIsSetToFalseDefaultsToT", resourceCulture);
            }
        }

        public static string _PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordinateSystem {
            get {
                return ResourceManager.GetString("_PlaneForOrientingTheSupportByDefaultSupportsAreDefinedUsingTheGlobalCoordi" +
                        "nateSystem", resourceCulture);
            }
        }

        public static string _PlaneOfReference {
            get {
                return ResourceManager.GetString("_PlaneOfReference", resourceCulture);
            }
        }

        public static string _PlaneOrientedAccordingToTheBeamsLocalCoordinateSystemReturnsNullAfterModelAssemblySinceFromThenOnOnl {
            get {
                return ResourceManager.GetString("_PlaneOrientedAccordingToTheBeamsLocalCoordinateSystemReturnsNullAfterModelAs" +
                        "semblySinceFromThenOnOnl", resourceCulture);
            }
        }

        public static string _Planes {
            get {
                return ResourceManager.GetString("_Planes", resourceCulture);
            }
        }

        public static string _PlanesAtPointsDefiningTheOrientationForCellRecognition {
            get {
                return ResourceManager.GetString("_PlanesAtPointsDefiningTheOrientationForCellRecognition", resourceCulture);
            }
        }

        public static string _PlasticResistanceMoment0AboutTheLocalY_minus_Axis {
            get {
                return ResourceManager.GetString("_PlasticResistanceMoment0AboutTheLocalY_minus_Axis", resourceCulture);
            }
        }

        public static string _PlasticResistanceMoment0AboutTheLocalY_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_PlasticResistanceMoment0AboutTheLocalY_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _PlasticResistanceMoment0AboutTheLocalZ_minus_Axis {
            get {
                return ResourceManager.GetString("_PlasticResistanceMoment0AboutTheLocalZ_minus_Axis", resourceCulture);
            }
        }

        public static string _PlasticResistanceMoment0AboutTheLocalZ_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_PlasticResistanceMoment0AboutTheLocalZ_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _PlasticResistanceMoment0AboutThePrincipalY_minus_Axis {
            get {
                return ResourceManager.GetString("_PlasticResistanceMoment0AboutThePrincipalY_minus_Axis", resourceCulture);
            }
        }

        public static string _PlasticResistanceMoment0AboutThePrincipalZ_minus_Axis {
            get {
                return ResourceManager.GetString("_PlasticResistanceMoment0AboutThePrincipalZ_minus_Axis", resourceCulture);
            }
        }

        public static string _PLoad {
            get {
                return ResourceManager.GetString("_PLoad", resourceCulture);
            }
        }

        public static string _PMass {
            get {
                return ResourceManager.GetString("_PMass", resourceCulture);
            }
        }

        public static string _Point {
            get {
                return ResourceManager.GetString("_Point", resourceCulture);
            }
        }

        public static string _Point_minus_Load {
            get {
                return ResourceManager.GetString("_Point_minus_Load", resourceCulture);
            }
        }

        public static string _Point_minus_Mass_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Point_minus_Mass_Quadaria3D_", resourceCulture);
            }
        }

        public static string _Point_S_WhereFlowDirectionsShallBeComputed {
            get {
                return ResourceManager.GetString("_Point_S_WhereFlowDirectionsShallBeComputed", resourceCulture);
            }
        }

        public static string _PointMass {
            get {
                return ResourceManager.GetString("_PointMass", resourceCulture);
            }
        }

        public static string _PointReduction {
            get {
                return ResourceManager.GetString("_PointReduction", resourceCulture);
            }
        }

        public static string _Points {
            get {
                return ResourceManager.GetString("_Points", resourceCulture);
            }
        }

        public static string _PointsOfTheGraph {
            get {
                return ResourceManager.GetString("_PointsOfTheGraph", resourceCulture);
            }
        }

        public static string _PointsToIncludeIntoTheMesh {
            get {
                return ResourceManager.GetString("_PointsToIncludeIntoTheMesh", resourceCulture);
            }
        }

        public static string _PointsToSearchFrom {
            get {
                return ResourceManager.GetString("_PointsToSearchFrom", resourceCulture);
            }
        }

        public static string _Polylinear {
            get {
                return ResourceManager.GetString("_Polylinear", resourceCulture);
            }
        }

        public static string _Polylines {
            get {
                return ResourceManager.GetString("_Polylines", resourceCulture);
            }
        }

        public static string _Pos {
            get {
                return ResourceManager.GetString("_Pos", resourceCulture);
            }
        }

        public static string _Pos_or_Ind {
            get {
                return ResourceManager.GetString("_Pos_or_Ind", resourceCulture);
            }
        }

        public static string _Pos_or_Inds {
            get {
                return ResourceManager.GetString("_Pos_or_Inds", resourceCulture);
            }
        }

        public static string _Position_or_Node_minus_Index {
            get {
                return ResourceManager.GetString("_Position_or_Node_minus_Index", resourceCulture);
            }
        }

        public static string _PositionOfCenterOfShear {
            get {
                return ResourceManager.GetString("_PositionOfCenterOfShear", resourceCulture);
            }
        }

        public static string _PositionOfTheCenterOfGravity {
            get {
                return ResourceManager.GetString("_PositionOfTheCenterOfGravity", resourceCulture);
            }
        }

        public static string _PositionOnLayer0ForWhichStresses_or_StrainsShallBeCalculated_minus_1DesignatesTheLower_plus_1TheUppe {
            get {
                return ResourceManager.GetString("_PositionOnLayer0ForWhichStresses_or_StrainsShallBeCalculated_minus_1Design" +
                        "atesTheLower_plus_1TheUppe", resourceCulture);
            }
        }

        public static string _PositionOnLayerLayerIndForWhichStresses_or_StrainsShallBeCalculated_minus_1DesignatesTheLower_plus_1 {
            get {
                return ResourceManager.GetString("_PositionOnLayerLayerIndForWhichStresses_or_StrainsShallBeCalculated_minus_1" +
                        "DesignatesTheLower_plus_1", resourceCulture);
            }
        }

        public static string _Positions_or_Indexes {
            get {
                return ResourceManager.GetString("_Positions_or_Indexes", resourceCulture);
            }
        }

        public static string _PRed {
            get {
                return ResourceManager.GetString("_PRed", resourceCulture);
            }
        }

        public static string _PreDisp {
            get {
                return ResourceManager.GetString("_PreDisp", resourceCulture);
            }
        }

        public static string _PrescribedDisplacement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_PrescribedDisplacement_Quadaria3D_", resourceCulture);
            }
        }

        public static string _PrescribedRotationAboutSpecifiedAxisDeg {
            get {
                return ResourceManager.GetString("_PrescribedRotationAboutSpecifiedAxisDeg", resourceCulture);
            }
        }

        public static string _PrescribedRotationalGapValues0WithRespectToTheChosenOrientation {
            get {
                return ResourceManager.GetString("_PrescribedRotationalGapValues0WithRespectToTheChosenOrientation", resourceCulture);
            }
        }

        public static string _PrescribedTranslationalGapValues0WithRespectToTheChosenOrientation {
            get {
                return ResourceManager.GetString("_PrescribedTranslationalGapValues0WithRespectToTheChosenOrientation", resourceCulture);
            }
        }

        public static string _PrescribesDisplacementsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesSelectTranslations_or_ {
            get {
                return ResourceManager.GetString("_PrescribesDisplacementsAtNodesOfGivenNode_minus_IndexesOrNode_minus_Coordi" +
                        "natesSelectTranslations_or_", resourceCulture);
            }
        }

        public static string _PrescribesTranslationOfPoint0 {
            get {
                return ResourceManager.GetString("_PrescribesTranslationOfPoint0", resourceCulture);
            }
        }

        public static string _PreviewOfSectionBasedResultsThroughCurves {
            get {
                return ResourceManager.GetString("_PreviewOfSectionBasedResultsThroughCurves", resourceCulture);
            }
        }

        public static string _PreviewOfSectionBasedResultsThroughMeshes {
            get {
                return ResourceManager.GetString("_PreviewOfSectionBasedResultsThroughMeshes", resourceCulture);
            }
        }

        public static string _PrimaryOrStVenantTorsionalMomentOfInertia0AboutTheLocalX_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_PrimaryOrStVenantTorsionalMomentOfInertia0AboutTheLocalX_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _PrimaryTorsionalMomentOfInertia0AboutTheLocalX_minus_Axis {
            get {
                return ResourceManager.GetString("_PrimaryTorsionalMomentOfInertia0AboutTheLocalX_minus_Axis", resourceCulture);
            }
        }

        public static string _PrincForce {
            get {
                return ResourceManager.GetString("_PrincForce", resourceCulture);
            }
        }

        public static string _Principal {
            get {
                return ResourceManager.GetString("_Principal", resourceCulture);
            }
        }

        public static string _PrincipalReinforcementDirectionDeg {
            get {
                return ResourceManager.GetString("_PrincipalReinforcementDirectionDeg", resourceCulture);
            }
        }

        public static string _PrincipalReinforcementDirectionsDeg {
            get {
                return ResourceManager.GetString("_PrincipalReinforcementDirectionsDeg", resourceCulture);
            }
        }

        public static string _PrincipalStatesTransformation_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_PrincipalStatesTransformation_Quadaria3D_", resourceCulture);
            }
        }

        public static string _PrincipalStrainsApproximation_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_PrincipalStrainsApproximation_Quadaria3D_", resourceCulture);
            }
        }

        public static string _PrincMoment {
            get {
                return ResourceManager.GetString("_PrincMoment", resourceCulture);
            }
        }

        public static string _PrincStress {
            get {
                return ResourceManager.GetString("_PrincStress", resourceCulture);
            }
        }

        public static string _PrincStress1_minus_2 {
            get {
                return ResourceManager.GetString("_PrincStress1_minus_2", resourceCulture);
            }
        }

        public static string _PrincStress1_minus_2Scale {
            get {
                return ResourceManager.GetString("_PrincStress1_minus_2Scale", resourceCulture);
            }
        }

        public static string _PrincTrans {
            get {
                return ResourceManager.GetString("_PrincTrans", resourceCulture);
            }
        }

        public static string _ProjectionDirection {
            get {
                return ResourceManager.GetString("_ProjectionDirection", resourceCulture);
            }
        }

        public static string _ProxyStitch {
            get {
                return ResourceManager.GetString("_ProxyStitch", resourceCulture);
            }
        }

        public static string _Psi0 {
            get {
                return ResourceManager.GetString("_Psi0", resourceCulture);
            }
        }

        public static string _PStrainsApp {
            get {
                return ResourceManager.GetString("_PStrainsApp", resourceCulture);
            }
        }

        public static string _Pt {
            get {
                return ResourceManager.GetString("_Pt", resourceCulture);
            }
        }

        public static string _Pts {
            get {
                return ResourceManager.GetString("_Pts", resourceCulture);
            }
        }

        public static string _PutsElementsDesignatedByTheirElementIdentifierIntoAGroup {
            get {
                return ResourceManager.GetString("_PutsElementsDesignatedByTheirElementIdentifierIntoAGroup", resourceCulture);
            }
        }

        public static string _QueriedModel {
            get {
                return ResourceManager.GetString("_QueriedModel", resourceCulture);
            }
        }

        public static string _QueryElementPropertiesForGivenElements {
            get {
                return ResourceManager.GetString("_QueryElementPropertiesForGivenElements", resourceCulture);
            }
        }

        public static string _RadiusOfFillet0OfRolledCrossSectionWhereWebAndFlangeMeet {
            get {
                return ResourceManager.GetString("_RadiusOfFillet0OfRolledCrossSectionWhereWebAndFlangeMeet", resourceCulture);
            }
        }

        public static string _RadiusOfInfluenceMForDeterminingTheElementSensitivityIfRmin0_TheDefault_ThenRminIsSetToTheCharacteri {
            get {
                return ResourceManager.GetString("_RadiusOfInfluenceMForDeterminingTheElementSensitivityIfRmin0_TheDefault_Then" +
                        "RminIsSetToTheCharacteri", resourceCulture);
            }
        }

        public static string _RangeOfCross_minus_Sections {
            get {
                return ResourceManager.GetString("_RangeOfCross_minus_Sections", resourceCulture);
            }
        }

        public static string _RatioBetweenGoverningAndUltimateShearForceInY_minus_Direction {
            get {
                return ResourceManager.GetString("_RatioBetweenGoverningAndUltimateShearForceInY_minus_Direction", resourceCulture);
            }
        }

        public static string _RatioBetweenGoverningAndUltimateShearForceInZ_minus_Direction {
            get {
                return ResourceManager.GetString("_RatioBetweenGoverningAndUltimateShearForceInZ_minus_Direction", resourceCulture);
            }
        }

        public static string _RatioBetweenGoverningAndUltimateTorsionalMoment {
            get {
                return ResourceManager.GetString("_RatioBetweenGoverningAndUltimateTorsionalMoment", resourceCulture);
            }
        }

        public static string _RatioBetweenMaximumNumberOfElementsToBeAddedPerStepAndAllElements {
            get {
                return ResourceManager.GetString("_RatioBetweenMaximumNumberOfElementsToBeAddedPerStepAndAllElements", resourceCulture);
            }
        }

        public static string _RDLines {
            get {
                return ResourceManager.GetString("_RDLines", resourceCulture);
            }
        }

        public static string _RDPoints {
            get {
                return ResourceManager.GetString("_RDPoints", resourceCulture);
            }
        }

        public static string _React {
            get {
                return ResourceManager.GetString("_React", resourceCulture);
            }
        }

        public static string _Reaction {
            get {
                return ResourceManager.GetString("_Reaction", resourceCulture);
            }
        }

        public static string _ReactionForces_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ReactionForces_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ReactionForces0 {
            get {
                return ResourceManager.GetString("_ReactionForces0", resourceCulture);
            }
        }

        public static string _ReactionForces0AtAllSupportsInCaseALocalCoordinateSystemWasUsedForDefiningTheSupportOrientationReact {
            get {
                return ResourceManager.GetString("_ReactionForces0AtAllSupportsInCaseALocalCoordinateSystemWasUsedForDefiningT" +
                        "heSupportOrientationReact", resourceCulture);
            }
        }

        public static string _ReactionMoments0 {
            get {
                return ResourceManager.GetString("_ReactionMoments0", resourceCulture);
            }
        }

        public static string _ReactionMoments0AtAllSupportsInCaseALocalCoordinateSystemWasUsedForDefiningTheSupportOrientationReac {
            get {
                return ResourceManager.GetString("_ReactionMoments0AtAllSupportsInCaseALocalCoordinateSystemWasUsedForDefining" +
                        "TheSupportOrientationReac", resourceCulture);
            }
        }

        public static string _Reactions {
            get {
                return ResourceManager.GetString("_Reactions", resourceCulture);
            }
        }

        public static string _ReactionScale {
            get {
                return ResourceManager.GetString("_ReactionScale", resourceCulture);
            }
        }

        public static string _ReactionsScale {
            get {
                return ResourceManager.GetString("_ReactionsScale", resourceCulture);
            }
        }

        public static string _ReactionSymbolsAsGeometryN {
            get {
                return ResourceManager.GetString("_ReactionSymbolsAsGeometryN", resourceCulture);
            }
        }

        public static string _ReadCrossSectionTableFromFile_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ReadCrossSectionTableFromFile_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ReadCSTable {
            get {
                return ResourceManager.GetString("_ReadCSTable", resourceCulture);
            }
        }

        public static string _ReadMaterialTableFromFile_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ReadMaterialTableFromFile_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ReadMatTable {
            get {
                return ResourceManager.GetString("_ReadMatTable", resourceCulture);
            }
        }

        public static string _ReadsAListOfMaterialsFromATableGivenInCsv_minus_Format {
            get {
                return ResourceManager.GetString("_ReadsAListOfMaterialsFromATableGivenInCsv_minus_Format", resourceCulture);
            }
        }

        public static string _ReadsCrossSectionDataFromACsv_minus_File {
            get {
                return ResourceManager.GetString("_ReadsCrossSectionDataFromACsv_minus_File", resourceCulture);
            }
        }

        public static string _ReferenceModel {
            get {
                return ResourceManager.GetString("_ReferenceModel", resourceCulture);
            }
        }

        public static string _RefModel {
            get {
                return ResourceManager.GetString("_RefModel", resourceCulture);
            }
        }

        public static string _ReinforcementAreas0 {
            get {
                return ResourceManager.GetString("_ReinforcementAreas0", resourceCulture);
            }
        }

        public static string _ReinforcementConcreteCovers0 {
            get {
                return ResourceManager.GetString("_ReinforcementConcreteCovers0", resourceCulture);
            }
        }

        public static string _ReinforcementDirectionsDeg {
            get {
                return ResourceManager.GetString("_ReinforcementDirectionsDeg", resourceCulture);
            }
        }

        public static string _RejectedElements {
            get {
                return ResourceManager.GetString("_RejectedElements", resourceCulture);
            }
        }

        public static string _RelativeChangeOfTheMassBetweenTwoIterationsNhistCyclesApartBelowWhichConvergenceIsAssumed {
            get {
                return ResourceManager.GetString("_RelativeChangeOfTheMassBetweenTwoIterationsNhistCyclesApartBelowWhichConve" +
                        "rgenceIsAssumed", resourceCulture);
            }
        }

        public static string _RelativeWeightLimit {
            get {
                return ResourceManager.GetString("_RelativeWeightLimit", resourceCulture);
            }
        }

        public static string _RElem {
            get {
                return ResourceManager.GetString("_RElem", resourceCulture);
            }
        }

        public static string _Remove {
            get {
                return ResourceManager.GetString("_Remove", resourceCulture);
            }
        }

        public static string _RemoveCurvesFromTheBranchOfADataTreeWhichAreCloserThanLDistToACurveFromAnotherBranch {
            get {
                return ResourceManager.GetString("_RemoveCurvesFromTheBranchOfADataTreeWhichAreCloserThanLDistToACurveFromAnot" +
                        "herBranch", resourceCulture);
            }
        }

        public static string _RemoveDuplicateLines_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_RemoveDuplicateLines_Quadaria3D_", resourceCulture);
            }
        }

        public static string _RemoveDuplicateLines_minus_OtherwiseThereCouldBeTwoElementsOnTheSameSpotWhichIsNormallyNotPreferred {
            get {
                return ResourceManager.GetString("_RemoveDuplicateLines_minus_OtherwiseThereCouldBeTwoElementsOnTheSameSpotWhi" +
                        "chIsNormallyNotPreferred", resourceCulture);
            }
        }

        public static string _RemoveDuplicatePoints_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_RemoveDuplicatePoints_Quadaria3D_", resourceCulture);
            }
        }

        public static string _RemovesElementsUnderAxialTensionOrCompressionByDefaultCompressionMembersWillBeRemoved {
            get {
                return ResourceManager.GetString("_RemovesElementsUnderAxialTensionOrCompressionByDefaultCompressionMembersWillBeRemoved", resourceCulture);
            }
        }

        public static string _RenderedView_Quadaria3D_PUI_ {
            get {
                return ResourceManager.GetString("_RenderedView_Quadaria3D_PUI_", resourceCulture);
            }
        }

        public static string _RenderedView_pUI {
            get {
                return ResourceManager.GetString("_RenderedView_pUI", resourceCulture);
            }
        }

        public static string _RendersLoadsSupportsJointsAsBrepsOrCurvesNIfNoValuesAreSupportedAtTheInput_minus_Plugs_minus_Scaling {
            get {
                return ResourceManager.GetString("_RendersLoadsSupportsJointsAsBrepsOrCurvesNIfNoValuesAreSupportedAtTheInput_" +
                        "minus_Plugs_minus_Scaling", resourceCulture);
            }
        }

        public static string _Res_minus_Disp {
            get {
                return ResourceManager.GetString("_Res_minus_Disp", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutTheLocalY_minus_AxisAPositiveMomentMyCausesANegativeStress {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutTheLocalY_minus_AxisAPositiveMomentMyCausesANegative" +
                        "Stress", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutTheLocalY_minus_AxisAPositiveMomentMyCausesAPositiveStress {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutTheLocalY_minus_AxisAPositiveMomentMyCausesAPositiveS" +
                        "tress", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutTheLocalZ_minus_AxisAPositiveMomentMzCausesAPositiveStress {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutTheLocalZ_minus_AxisAPositiveMomentMzCausesAPositive" +
                        "Stress", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutThePrincipalY_minus_AxisForExtremePointOnTheNegativePrincipalZ_minus_Axis {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutThePrincipalY_minus_AxisForExtremePointOnTheNegativeP" +
                        "rincipalZ_minus_Axis", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutThePrincipalY_minus_AxisForExtremePointOnThePositivePrincipalZ_minus_Axis {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutThePrincipalY_minus_AxisForExtremePointOnThePositiveP" +
                        "rincipalZ_minus_Axis", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutThePrincipalZ_minus_AxisForExtremePointOnTheNegativeLocalY_minus_Axis {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutThePrincipalZ_minus_AxisForExtremePointOnTheNegativeL" +
                        "ocalY_minus_Axis", resourceCulture);
            }
        }

        public static string _ResistanceMoment0AboutThePrincipalZ_minus_AxisForExtremePointOnThePositivePrincipalY_minus_Axis {
            get {
                return ResourceManager.GetString("_ResistanceMoment0AboutThePrincipalZ_minus_AxisForExtremePointOnThePositiveP" +
                        "rincipalY_minus_Axis", resourceCulture);
            }
        }

        public static string _ResolutionRefinementAtBrepEdges {
            get {
                return ResourceManager.GetString("_ResolutionRefinementAtBrepEdges", resourceCulture);
            }
        }

        public static string _ResponseProperties {
            get {
                return ResourceManager.GetString("_ResponseProperties", resourceCulture);
            }
        }

        public static string _ResProps {
            get {
                return ResourceManager.GetString("_ResProps", resourceCulture);
            }
        }

        public static string _ResultantTranslation0 {
            get {
                return ResourceManager.GetString("_ResultantTranslation0", resourceCulture);
            }
        }

        public static string _ResultantTranslations0ForAllVerticesOfTheIntersectionPolylinesPath_minus_StructurePolyline_or_Elemen {
            get {
                return ResourceManager.GetString("_ResultantTranslations0ForAllVerticesOfTheIntersectionPolylinesPath_minus_St" +
                        "ructurePolyline_or_Elemen", resourceCulture);
            }
        }

        public static string _ResultingCSVString {
            get {
                return ResourceManager.GetString("_ResultingCSVString", resourceCulture);
            }
        }

        public static string _ResultingDStVString {
            get {
                return ResourceManager.GetString("_ResultingDStVString", resourceCulture);
            }
        }

        public static string _ResultingForce {
            get {
                return ResourceManager.GetString("_ResultingForce", resourceCulture);
            }
        }

        public static string _ResultingForce0 {
            get {
                return ResourceManager.GetString("_ResultingForce0", resourceCulture);
            }
        }

        public static string _ResultingForceOfExternalLoads0OfEachCalculatedLoadCaseInGlobalDirections {
            get {
                return ResourceManager.GetString("_ResultingForceOfExternalLoads0OfEachCalculatedLoadCaseInGlobalDirections", resourceCulture);
            }
        }

        public static string _ResultingPoint_minus_Mass {
            get {
                return ResourceManager.GetString("_ResultingPoint_minus_Mass", resourceCulture);
            }
        }

        public static string _ResultingSub_minus_SegmentsOfTheLines {
            get {
                return ResourceManager.GetString("_ResultingSub_minus_SegmentsOfTheLines", resourceCulture);
            }
        }

        public static string _Results {
            get {
                return ResourceManager.GetString("_Results", resourceCulture);
            }
        }

        public static string _ResultSelect {
            get {
                return ResourceManager.GetString("_ResultSelect", resourceCulture);
            }
        }

        public static string _ResultsSelection {
            get {
                return ResourceManager.GetString("_ResultsSelection", resourceCulture);
            }
        }

        public static string _ResultThresholdAs {
            get {
                return ResourceManager.GetString("_ResultThresholdAs", resourceCulture);
            }
        }

        public static string _ResultVectorsOnShells_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ResultVectorsOnShells_Quadaria3D_", resourceCulture);
            }
        }

        public static string _RetrievesDeformationEnergiesOfTheElementsOfTheModel {
            get {
                return ResourceManager.GetString("_RetrievesDeformationEnergiesOfTheElementsOfTheModel", resourceCulture);
            }
        }

        public static string _RetrievesPropertiesOfACrossSection {
            get {
                return ResourceManager.GetString("_RetrievesPropertiesOfACrossSection", resourceCulture);
            }
        }

        public static string _RetrievesPropertiesOfAMaterial {
            get {
                return ResourceManager.GetString("_RetrievesPropertiesOfAMaterial", resourceCulture);
            }
        }

        public static string _RetrievesResultsForShellElementsWithRespectToACuttingCurve {
            get {
                return ResourceManager.GetString("_RetrievesResultsForShellElementsWithRespectToACuttingCurve", resourceCulture);
            }
        }

        public static string _RetrievesSectionForcesAndAdditionalInformationForAllBeamsAroundAGivenNode {
            get {
                return ResourceManager.GetString("_RetrievesSectionForcesAndAdditionalInformationForAllBeamsAroundAGivenNode", resourceCulture);
            }
        }

        public static string _RetrievesSectionForcesForAllShellElementsOfTheModel {
            get {
                return ResourceManager.GetString("_RetrievesSectionForcesForAllShellElementsOfTheModel", resourceCulture);
            }
        }

        public static string _RetrievesSectionForcesForBeamElementsOfTheModelAtSpecifiedPositions {
            get {
                return ResourceManager.GetString("_RetrievesSectionForcesForBeamElementsOfTheModelAtSpecifiedPositions", resourceCulture);
            }
        }

        public static string _ReturnsDisplacementsAlongBeamsAtSpecifiedLocationsTranslations_or_RotationsInGlobalX_minus_Y_minus_A {
            get {
                return ResourceManager.GetString("_ReturnsDisplacementsAlongBeamsAtSpecifiedLocationsTranslations_or_Rotations" +
                        "InGlobalX_minus_Y_minus_A", resourceCulture);
            }
        }

        public static string _ReturnsDisplacementsAtTheVerticesOfTheIntersection_minus_PolylineInGlobalX_minus_Y_minus_AndZ_minus_ {
            get {
                return ResourceManager.GetString("_ReturnsDisplacementsAtTheVerticesOfTheIntersection_minus_PolylineInGlobalX" +
                        "_minus_Y_minus_AndZ_minus_", resourceCulture);
            }
        }

        public static string _ReturnsForACrossSectionTheBestFittingCrossSectionContainedInAGivenListTheMatchedCrossSectionIsEqualO {
            get {
                return ResourceManager.GetString("_ReturnsForACrossSectionTheBestFittingCrossSectionContainedInAGivenListTheMa" +
                        "tchedCrossSectionIsEqualO", resourceCulture);
            }
        }

        public static string _ReturnsForceFlowLineInShellInTheGlobalDirectionProvidedAtIntersectionPointOfGivenLineWithShellTheCon {
            get {
                return ResourceManager.GetString("_ReturnsForceFlowLineInShellInTheGlobalDirectionProvidedAtIntersectionPointO" +
                        "fGivenLineWithShellTheCon", resourceCulture);
            }
        }

        public static string _ReturnsForShellsTheRatioBetweenComparativeStressAndYieldStressForEachFaceIsReturnedBucklingIsNotCons {
            get {
                return ResourceManager.GetString("_ReturnsForShellsTheRatioBetweenComparativeStressAndYieldStressForEachFaceIsR" +
                        "eturnedBucklingIsNotCons", resourceCulture);
            }
        }

        public static string _ReturnsIso_minus_LinesAtIntersectionPointOfGivenLineWithShellBasedOnUserSuppliedValues {
            get {
                return ResourceManager.GetString("_ReturnsIso_minus_LinesAtIntersectionPointOfGivenLineWithShellBasedOnUserSuppliedValues", resourceCulture);
            }
        }

        public static string _ReturnsIso_minus_LinesOfScalarValues_EGPrincipalStressDisplacementUtilization_OnTheShellsOfTheModelT {
            get {
                return ResourceManager.GetString("_ReturnsIso_minus_LinesOfScalarValues_EGPrincipalStressDisplacementUtilizati" +
                        "on_OnTheShellsOfTheModelT", resourceCulture);
            }
        }

        public static string _ReturnsNodalDisplacementsTranslations_or_RotationsInGlobalX_minus_Y_minus_AndZ_minus_DirectionRotati {
            get {
                return ResourceManager.GetString("_ReturnsNodalDisplacementsTranslations_or_RotationsInGlobalX_minus_Y_minus_A" +
                        "ndZ_minus_DirectionRotati", resourceCulture);
            }
        }

        public static string _ReturnsNumberOfCollisionsBetweenGivenMeshAndModel {
            get {
                return ResourceManager.GetString("_ReturnsNumberOfCollisionsBetweenGivenMeshAndModel", resourceCulture);
            }
        }

        public static string _ReturnsPrincipalMomentLinesAtIntersectionPointOfGivenLineWithShellTheConsideredLoadcaseIsThatSetAtTh {
            get {
                return ResourceManager.GetString("_ReturnsPrincipalMomentLinesAtIntersectionPointOfGivenLineWithShellTheConside" +
                        "redLoadcaseIsThatSetAtTh", resourceCulture);
            }
        }

        public static string _ReturnsPrincipalStressLinesAtIntersectionPointOfGivenLineWithShellLoad_minus_CasesGetSuperimposedAsD {
            get {
                return ResourceManager.GetString("_ReturnsPrincipalStressLinesAtIntersectionPointOfGivenLineWithShellLoad_minu" +
                        "s_CasesGetSuperimposedAsD", resourceCulture);
            }
        }

        public static string _ReturnsReactionForcesAndMomentsAtSupports {
            get {
                return ResourceManager.GetString("_ReturnsReactionForcesAndMomentsAtSupports", resourceCulture);
            }
        }
    }
}
