namespace Quadaria.Properties {
    public partial class Resources {
        
        public static string GenCST {
            get {
                return ResourceManager.GetString("GenCST", resourceCulture);
            }
        }
        
        public static string GenerateCST_description {
            get {
                return ResourceManager.GetString("GenerateCST_description", resourceCulture);
            }
        }
        
        public static string GenerateCST_name {
            get {
                return ResourceManager.GetString("GenerateCST_name", resourceCulture);
            }
        }
        
        public static string RCST {
            get {
                return ResourceManager.GetString("RCST", resourceCulture);
            }
        }
        
        public static string RCSTFF_description {
            get {
                return ResourceManager.GetString("RCSTFF_description", resourceCulture);
            }
        }
        
        public static string RCSTFF_name {
            get {
                return ResourceManager.GetString("RCSTFF_name", resourceCulture);
            }
        }
        
        public static string _A {
            get {
                return ResourceManager.GetString("_A", resourceCulture);
            }
        }
        
        public static string _ARmax {
            get {
                return ResourceManager.GetString("_ARmax", resourceCulture);
            }
        }
        
        public static string _Activate {
            get {
                return ResourceManager.GetString("_Activate", resourceCulture);
            }
        }
        
        public static string _ActivatesTheElementsOfAModelAccordingToTheActivationListUsesSoftKillApproachForInactiveElements {
            get {
                return ResourceManager.GetString("_ActivatesTheElementsOfAModelAccordingToTheActivationListUsesSoftKillApproachForInactiveElements", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfDeformedState {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfDeformedState", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfJointSymbols {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfJointSymbols", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfJointSymbolsNPinkCircleStandForReleasedRotationsLightYellowArrow {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfJointSymbolsNPinkCircleStandForReleasedRotationsLightYellowArrow", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfLoadSymbols {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfLoadSymbols", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfLoads {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfLoads", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfLocalElementCoordinateSystemsNRed_or_Green_or_BlueCorrespondsToL {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfLocalElementCoordinateSystemsNRed_or_Green_or_BlueCorrespondsToL", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfReactionForcesAndMomentsAtSupports {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfReactionForcesAndMomentsAtSupports", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfReactionForcesAndMomentsAtSupportsNGreenArrowsStandForForcesInTh {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfReactionForcesAndMomentsAtSupportsNGreenArrowsStandForForcesInTh", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfSupportConditions {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfSupportConditions", resourceCulture);
            }
        }
        
        public static string _Activates_or_DeactivatesTheDisplayOfSupportSymbols {
            get {
                return ResourceManager.GetString("_Activates_or_DeactivatesTheDisplayOfSupportSymbols", resourceCulture);
            }
        }
        
        public static string _Active {
            get {
                return ResourceManager.GetString("_Active", resourceCulture);
            }
        }
        
        public static string _AddHingesAtTheEnd_minus_PointsOfBeams {
            get {
                return ResourceManager.GetString("_AddHingesAtTheEnd_minus_PointsOfBeams", resourceCulture);
            }
        }
        
        public static string _AddLineHingesAtShells {
            get {
                return ResourceManager.GetString("_AddLineHingesAtShells", resourceCulture);
            }
        }
        
        public static string _AddPos {
            get {
                return ResourceManager.GetString("_AddPos", resourceCulture);
            }
        }
        
        public static string _Add_or_RemoveN_1_plus_BESOFac_OfTheNCurrentlyActiveElementsInOneHalf_minus_StepRemove_or_AddNBESOFac {
            get {
                return ResourceManager.GetString("_Add_or_RemoveN_1_plus_BESOFac_OfTheNCurrentlyActiveElementsInOneHalf_minus_StepRemove_or_AddNBESOFac", resourceCulture);
            }
        }
        
        public static string _AllSettings {
            get {
                return ResourceManager.GetString("_AllSettings", resourceCulture);
            }
        }
        
        public static string _Alpha {
            get {
                return ResourceManager.GetString("_Alpha", resourceCulture);
            }
        }
        
        public static string _AlphaDeg {
            get {
                return ResourceManager.GetString("_AlphaDeg", resourceCulture);
            }
        }
        
        public static string _AlphaLT {
            get {
                return ResourceManager.GetString("_AlphaLT", resourceCulture);
            }
        }
        
        public static string _AlphaRad {
            get {
                return ResourceManager.GetString("_AlphaRad", resourceCulture);
            }
        }
        
        public static string _AlphaT {
            get {
                return ResourceManager.GetString("_AlphaT", resourceCulture);
            }
        }
        
        public static string _AlphaT1 {
            get {
                return ResourceManager.GetString("_AlphaT1", resourceCulture);
            }
        }
        
        public static string _AlphaT1_or_2 {
            get {
                return ResourceManager.GetString("_AlphaT1_or_2", resourceCulture);
            }
        }
        
        public static string _AlphaT2 {
            get {
                return ResourceManager.GetString("_AlphaT2", resourceCulture);
            }
        }
        
        public static string _AlphaY {
            get {
                return ResourceManager.GetString("_AlphaY", resourceCulture);
            }
        }
        
        public static string _AlphaZ {
            get {
                return ResourceManager.GetString("_AlphaZ", resourceCulture);
            }
        }
        
        public static string _AnalyzeNonlinWIP {
            get {
                return ResourceManager.GetString("_AnalyzeNonlinWIP", resourceCulture);
            }
        }
        
        public static string _AnalyzeNonlinearWIP_CyveBex_ {
            get {
                return ResourceManager.GetString("_AnalyzeNonlinearWIP_CyveBex_", resourceCulture);
            }
        }
        
        public static string _AnalyzedModel {
            get {
                return ResourceManager.GetString("_AnalyzedModel", resourceCulture);
            }
        }
        
        public static string _AnalyzedModelWithShells {
            get {
                return ResourceManager.GetString("_AnalyzedModelWithShells", resourceCulture);
            }
        }
        
        public static string _AngleDegOfTheTopReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotatesCounter {
            get {
                return ResourceManager.GetString("_AngleDegOfTheTopReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotatesCounter", resourceCulture);
            }
        }
        
        public static string _AngleOfInclinationOfPrincipalAxesRadWithRespectToLocalY_minus_AndZ_minus_Axis {
            get {
                return ResourceManager.GetString("_AngleOfInclinationOfPrincipalAxesRadWithRespectToLocalY_minus_AndZ_minus_Axis", resourceCulture);
            }
        }
        
        public static string _AngleOfReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotatesCounterClockwise {
            get {
                return ResourceManager.GetString("_AngleOfReinforcementLayerRelativeToTheLocalX_minus_AxisAPositiveRotationAngleRotatesCounterClockwise", resourceCulture);
            }
        }
        
        public static string _AngularDeviationOfDisplayedLinesFromFlowLinesDeg {
            get {
                return ResourceManager.GetString("_AngularDeviationOfDisplayedLinesFromFlowLinesDeg", resourceCulture);
            }
        }
        
        public static string _AppliesMappings_LikeSimpleStitch_ToAModel {
            get {
                return ResourceManager.GetString("_AppliesMappings_LikeSimpleStitch_ToAModel", resourceCulture);
            }
        }
        
        public static string _ApproximateLengthOfTheSegmentsOfTheIso_minus_Lines0 {
            get {
                return ResourceManager.GetString("_ApproximateLengthOfTheSegmentsOfTheIso_minus_Lines0", resourceCulture);
            }
        }
        
        public static string _ApproximateLengthOfTheSegmentsOfTheIso_minus_Lines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_L {
            get {
                return ResourceManager.GetString("_ApproximateLengthOfTheSegmentsOfTheIso_minus_Lines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_L", resourceCulture);
            }
        }
        
        public static string _ApproximateLengthOfTheSegmentsOfThePrincipalMomentLines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_ {
            get {
                return ResourceManager.GetString("_ApproximateLengthOfTheSegmentsOfThePrincipalMomentLines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_", resourceCulture);
            }
        }
        
        public static string _ApproximateLengthOfTheSegmentsOfTheStreamLines0 {
            get {
                return ResourceManager.GetString("_ApproximateLengthOfTheSegmentsOfTheStreamLines0", resourceCulture);
            }
        }
        
        public static string _ApproximateLengthOfTheSegmentsOfTheStreamLines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_L_Seg {
            get {
                return ResourceManager.GetString("_ApproximateLengthOfTheSegmentsOfTheStreamLines0ANegativeValueMeansThatOnlyINT__minus_Seg_minus_L_Seg", resourceCulture);
            }
        }
        
        public static string _ApproximateMaximumAngleBetweenTheSegmentsOfThePrincipalMomentLinesDeg {
            get {
                return ResourceManager.GetString("_ApproximateMaximumAngleBetweenTheSegmentsOfThePrincipalMomentLinesDeg", resourceCulture);
            }
        }
        
        public static string _ApproximateMaximumAngleBetweenTheSegmentsOfTheStreamLinesDeg {
            get {
                return ResourceManager.GetString("_ApproximateMaximumAngleBetweenTheSegmentsOfTheStreamLinesDeg", resourceCulture);
            }
        }
        
        public static string _ApproximatesThePrincipalStrainDirectionsFromTheModelDeformationAtArbitraryPoints {
            get {
                return ResourceManager.GetString("_ApproximatesThePrincipalStrainDirectionsFromTheModelDeformationAtArbitraryPoints", resourceCulture);
            }
        }
        
        public static string _Area0 {
            get {
                return ResourceManager.GetString("_Area0", resourceCulture);
            }
        }
        
        public static string _AreaY0 {
            get {
                return ResourceManager.GetString("_AreaY0", resourceCulture);
            }
        }
        
        public static string _AreaZ0 {
            get {
                return ResourceManager.GetString("_AreaZ0", resourceCulture);
            }
        }
        
        public static string _Areas {
            get {
                return ResourceManager.GetString("_Areas", resourceCulture);
            }
        }
        
        public static string _Assemble {
            get {
                return ResourceManager.GetString("_Assemble", resourceCulture);
            }
        }
        
        public static string _AssembleModel_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_AssembleModel_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _AssembledModel {
            get {
                return ResourceManager.GetString("_AssembledModel", resourceCulture);
            }
        }
        
        public static string _AtElemIds {
            get {
                return ResourceManager.GetString("_AtElemIds", resourceCulture);
            }
        }
        
        public static string _AtElementIdentifiers {
            get {
                return ResourceManager.GetString("_AtElementIdentifiers", resourceCulture);
            }
        }
        
        public static string _AttachesAPointMassToANodeOfGivenIndexOrPositionDoesNotResultInAdditionalWeightOnlyInertia {
            get {
                return ResourceManager.GetString("_AttachesAPointMassToANodeOfGivenIndexOrPositionDoesNotResultInAdditionalWeightOnlyInertia", resourceCulture);
            }
        }
        
        public static string _Ax_minus_Energy {
            get {
                return ResourceManager.GetString("_Ax_minus_Energy", resourceCulture);
            }
        }
        
        public static string _Ax_minus_LCaseInd {
            get {
                return ResourceManager.GetString("_Ax_minus_LCaseInd", resourceCulture);
            }
        }
        
        public static string _AxesOfDeformedStructure_IfEnabled_minus_SeeElementsCheck_minus_Box_ {
            get {
                return ResourceManager.GetString("_AxesOfDeformedStructure_IfEnabled_minus_SeeElementsCheck_minus_Box_", resourceCulture);
            }
        }
        
        public static string _AxialDeformationEnergies0 {
            get {
                return ResourceManager.GetString("_AxialDeformationEnergies0", resourceCulture);
            }
        }
        
        public static string _AxialDeformationEnergies_minus_LoadCaseIndexes {
            get {
                return ResourceManager.GetString("_AxialDeformationEnergies_minus_LoadCaseIndexes", resourceCulture);
            }
        }
        
        public static string _AxialForcesN0OfBeamElementsOfSpecifiedLoad_minus_CasesNNCompressiveForces0TensileForces01 {
            get {
                return ResourceManager.GetString("_AxialForcesN0OfBeamElementsOfSpecifiedLoad_minus_CasesNNCompressiveForces0TensileForces01", resourceCulture);
            }
        }
        
        public static string _Axis {
            get {
                return ResourceManager.GetString("_Axis", resourceCulture);
            }
        }
        
        public static string _AxisOfElement {
            get {
                return ResourceManager.GetString("_AxisOfElement", resourceCulture);
            }
        }
        
        public static string _Ay {
            get {
                return ResourceManager.GetString("_Ay", resourceCulture);
            }
        }
        
        public static string _Az {
            get {
                return ResourceManager.GetString("_Az", resourceCulture);
            }
        }
        
        public static string _BESOBeam {
            get {
                return ResourceManager.GetString("_BESOBeam", resourceCulture);
            }
        }
        
        public static string _BESOFac {
            get {
                return ResourceManager.GetString("_BESOFac", resourceCulture);
            }
        }
        
        public static string _BESOFactor {
            get {
                return ResourceManager.GetString("_BESOFactor", resourceCulture);
            }
        }
        
        public static string _BESOForBeams_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BESOForBeams_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BESOForShells_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BESOForShells_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BESOShell {
            get {
                return ResourceManager.GetString("_BESOShell", resourceCulture);
            }
        }
        
        public static string _BESO_minus_WeightOfEachActiveGroupInDescendingOrder {
            get {
                return ResourceManager.GetString("_BESO_minus_WeightOfEachActiveGroupInDescendingOrder", resourceCulture);
            }
        }
        
        public static string _BLFacs {
            get {
                return ResourceManager.GetString("_BLFacs", resourceCulture);
            }
        }
        
        public static string _BModes_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BModes_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BSON_questionmark_ {
            get {
                return ResourceManager.GetString("_BSON_questionmark_", resourceCulture);
            }
        }
        
        public static string _B_minus_Forces {
            get {
                return ResourceManager.GetString("_B_minus_Forces", resourceCulture);
            }
        }
        
        public static string _BasicMaterialAttachedToTheCross_minus_Section {
            get {
                return ResourceManager.GetString("_BasicMaterialAttachedToTheCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _Be_minus_Energy {
            get {
                return ResourceManager.GetString("_Be_minus_Energy", resourceCulture);
            }
        }
        
        public static string _Be_minus_LCaseInd {
            get {
                return ResourceManager.GetString("_Be_minus_LCaseInd", resourceCulture);
            }
        }
        
        public static string _Beam {
            get {
                return ResourceManager.GetString("_Beam", resourceCulture);
            }
        }
        
        public static string _BeamDisp {
            get {
                return ResourceManager.GetString("_BeamDisp", resourceCulture);
            }
        }
        
        public static string _BeamDisplacements_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BeamDisplacements_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BeamForces_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BeamForces_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BeamGroupedAccordingToConnectivity {
            get {
                return ResourceManager.GetString("_BeamGroupedAccordingToConnectivity", resourceCulture);
            }
        }
        
        public static string _BeamId {
            get {
                return ResourceManager.GetString("_BeamId", resourceCulture);
            }
        }
        
        public static string _BeamId_or_Ind {
            get {
                return ResourceManager.GetString("_BeamId_or_Ind", resourceCulture);
            }
        }
        
        public static string _BeamIdentifier {
            get {
                return ResourceManager.GetString("_BeamIdentifier", resourceCulture);
            }
        }
        
        public static string _BeamIdentifier_or_Index {
            get {
                return ResourceManager.GetString("_BeamIdentifier_or_Index", resourceCulture);
            }
        }
        
        public static string _BeamIdentifiers {
            get {
                return ResourceManager.GetString("_BeamIdentifiers", resourceCulture);
            }
        }
        
        public static string _BeamIds {
            get {
                return ResourceManager.GetString("_BeamIds", resourceCulture);
            }
        }
        
        public static string _BeamLoads {
            get {
                return ResourceManager.GetString("_BeamLoads", resourceCulture);
            }
        }
        
        public static string _BeamLoads_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BeamLoads_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BeamOrIdentifierOfTheBeamToWhichTheLoadAppliesByDefaultItAppliesToAllBeamsAndTrussesUseRegularExpres {
            get {
                return ResourceManager.GetString("_BeamOrIdentifierOfTheBeamToWhichTheLoadAppliesByDefaultItAppliesToAllBeamsAndTrussesUseRegularExpres", resourceCulture);
            }
        }
        
        public static string _BeamOrShellToDisassemble {
            get {
                return ResourceManager.GetString("_BeamOrShellToDisassemble", resourceCulture);
            }
        }
        
        public static string _BeamSet {
            get {
                return ResourceManager.GetString("_BeamSet", resourceCulture);
            }
        }
        
        public static string _BeamSets {
            get {
                return ResourceManager.GetString("_BeamSets", resourceCulture);
            }
        }
        
        public static string _BeamToAddEccentricityTo {
            get {
                return ResourceManager.GetString("_BeamToAddEccentricityTo", resourceCulture);
            }
        }
        
        public static string _BeamToModify {
            get {
                return ResourceManager.GetString("_BeamToModify", resourceCulture);
            }
        }
        
        public static string _BeamToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheIdentifier {
            get {
                return ResourceManager.GetString("_BeamToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheIdentifier", resourceCulture);
            }
        }
        
        public static string _BeamView {
            get {
                return ResourceManager.GetString("_BeamView", resourceCulture);
            }
        }
        
        public static string _BeamView_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BeamView_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _BeamView_Quadaria3D_PUI_ {
            get {
                return ResourceManager.GetString("_BeamView_Quadaria3D_PUI_", resourceCulture);
            }
        }
        
        public static string _BeamView_pUI {
            get {
                return ResourceManager.GetString("_BeamView_pUI", resourceCulture);
            }
        }
        
        public static string _BeamWithEccentricity {
            get {
                return ResourceManager.GetString("_BeamWithEccentricity", resourceCulture);
            }
        }
        
        public static string _Beam_minus_Joint_minus_Agent_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Beam_minus_Joint_minus_Agent_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Beam_minus_Joints {
            get {
                return ResourceManager.GetString("_Beam_minus_Joints", resourceCulture);
            }
        }
        
        public static string _Beam_minus_Joints_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Beam_minus_Joints_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Beam_or_Id {
            get {
                return ResourceManager.GetString("_Beam_or_Id", resourceCulture);
            }
        }
        
        public static string _Beam_or_Identifier {
            get {
                return ResourceManager.GetString("_Beam_or_Identifier", resourceCulture);
            }
        }
        
        public static string _Beams {
            get {
                return ResourceManager.GetString("_Beams", resourceCulture);
            }
        }
        
        public static string _BeamsOrIdentifiersOfBeamsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_BeamsOrIdentifiersOfBeamsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded", resourceCulture);
            }
        }
        
        public static string _BeamsWithDefaultProperties {
            get {
                return ResourceManager.GetString("_BeamsWithDefaultProperties", resourceCulture);
            }
        }
        
        public static string _Beams_S_OfTheModel {
            get {
                return ResourceManager.GetString("_Beams_S_OfTheModel", resourceCulture);
            }
        }
        
        public static string _Beams_or_Identifiers {
            get {
                return ResourceManager.GetString("_Beams_or_Identifiers", resourceCulture);
            }
        }
        
        public static string _Beams_or_Ids {
            get {
                return ResourceManager.GetString("_Beams_or_Ids", resourceCulture);
            }
        }
        
        public static string _Bending {
            get {
                return ResourceManager.GetString("_Bending", resourceCulture);
            }
        }
        
        public static string _BendingEnergies0 {
            get {
                return ResourceManager.GetString("_BendingEnergies0", resourceCulture);
            }
        }
        
        public static string _BendingEnergies_minus_LoadCaseIndexes {
            get {
                return ResourceManager.GetString("_BendingEnergies_minus_LoadCaseIndexes", resourceCulture);
            }
        }
        
        public static string _BendingMoment0CausingNormalStressesInTheDirectionPerpendicularToTheSectionPath_minus_StructurePolyli {
            get {
                return ResourceManager.GetString("_BendingMoment0CausingNormalStressesInTheDirectionPerpendicularToTheSectionPath_minus_StructurePolyli", resourceCulture);
            }
        }
        
        public static string _BendingMoment0CausingNormalStressesInTheDirectionTangentialToTheSectionPath_minus_StructurePolyline_or_ {
            get {
                return ResourceManager.GetString("_BendingMoment0CausingNormalStressesInTheDirectionTangentialToTheSectionPath_minus_StructurePolyline_or_", resourceCulture);
            }
        }
        
        public static string _BendingMomentMy0 {
            get {
                return ResourceManager.GetString("_BendingMomentMy0", resourceCulture);
            }
        }
        
        public static string _BendingMomentMz0 {
            get {
                return ResourceManager.GetString("_BendingMomentMz0", resourceCulture);
            }
        }
        
        public static string _BendingMomentOnCrossSectionXConstCausingNormalStressesInLocalX_minus_Direction0OfAllShellElements {
            get {
                return ResourceManager.GetString("_BendingMomentOnCrossSectionXConstCausingNormalStressesInLocalX_minus_Direction0OfAllShellElements", resourceCulture);
            }
        }
        
        public static string _BendingMomentOnCrossSectionXConstCausingNormalStressesInLocalY_minus_Direction0OfAllShellElements {
            get {
                return ResourceManager.GetString("_BendingMomentOnCrossSectionXConstCausingNormalStressesInLocalY_minus_Direction0OfAllShellElements", resourceCulture);
            }
        }
        
        public static string _BendingMomentOnCrossSectionYConstCausingNormalStressesInLocalY_minus_Direction0OfAllShellElements {
            get {
                return ResourceManager.GetString("_BendingMomentOnCrossSectionYConstCausingNormalStressesInLocalY_minus_Direction0OfAllShellElements", resourceCulture);
            }
        }
        
        public static string _BestFittingCross_minus_Section {
            get {
                return ResourceManager.GetString("_BestFittingCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _BidirectionalEvolutionaryStructuralOptimizationForBeamStructures {
            get {
                return ResourceManager.GetString("_BidirectionalEvolutionaryStructuralOptimizationForBeamStructures", resourceCulture);
            }
        }
        
        public static string _BidirectionalEvolutionaryStructuralOptimizationForShellStructures {
            get {
                return ResourceManager.GetString("_BidirectionalEvolutionaryStructuralOptimizationForShellStructures", resourceCulture);
            }
        }
        
        public static string _BklLenLT {
            get {
                return ResourceManager.GetString("_BklLenLT", resourceCulture);
            }
        }
        
        public static string _BklLenY {
            get {
                return ResourceManager.GetString("_BklLenY", resourceCulture);
            }
        }
        
        public static string _BklLenZ {
            get {
                return ResourceManager.GetString("_BklLenZ", resourceCulture);
            }
        }
        
        public static string _Block {
            get {
                return ResourceManager.GetString("_Block", resourceCulture);
            }
        }
        
        public static string _BooleanValueForEachMemberOfTheModelTrueMeansActiveFalseMeansPassiveInCaseThereAreLessEntriesThanMode {
            get {
                return ResourceManager.GetString("_BooleanValueForEachMemberOfTheModelTrueMeansActiveFalseMeansPassiveInCaseThereAreLessEntriesThanMode", resourceCulture);
            }
        }
        
        public static string _Brep {
            get {
                return ResourceManager.GetString("_Brep", resourceCulture);
            }
        }
        
        public static string _BrepsOrSurfacesToMesh {
            get {
                return ResourceManager.GetString("_BrepsOrSurfacesToMesh", resourceCulture);
            }
        }
        
        public static string _Buckling {
            get {
                return ResourceManager.GetString("_Buckling", resourceCulture);
            }
        }
        
        public static string _BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3 {
            get {
                return ResourceManager.GetString("_BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3", resourceCulture);
            }
        }
        
        public static string _BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3If0 {
            get {
                return ResourceManager.GetString("_BucklingCoefficientAboutLocalY_minus_AxisAccordingToEC3If0", resourceCulture);
            }
        }
        
        public static string _BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3 {
            get {
                return ResourceManager.GetString("_BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3", resourceCulture);
            }
        }
        
        public static string _BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3If0 {
            get {
                return ResourceManager.GetString("_BucklingCoefficientAboutLocalZ_minus_AxisAccordingToEC3If0", resourceCulture);
            }
        }
        
        public static string _BucklingLength0OfBeamForLateralTorsionalBucklingANegativeValueIndicatesThatTheValueWasDeterminedAuto {
            get {
                return ResourceManager.GetString("_BucklingLength0OfBeamForLateralTorsionalBucklingANegativeValueIndicatesThatTheValueWasDeterminedAuto", resourceCulture);
            }
        }
        
        public static string _BucklingLength0OfBeamInLocalY_minus_DirectionANegativeValueIndicatesThatTheValueWasDeterminedAutomat {
            get {
                return ResourceManager.GetString("_BucklingLength0OfBeamInLocalY_minus_DirectionANegativeValueIndicatesThatTheValueWasDeterminedAutomat", resourceCulture);
            }
        }
        
        public static string _BucklingLength0OfBeamInLocalZ_minus_DirectionANegativeValueIndicatesThatTheValueWasDeterminedAutomat {
            get {
                return ResourceManager.GetString("_BucklingLength0OfBeamInLocalZ_minus_DirectionANegativeValueIndicatesThatTheValueWasDeterminedAutomat", resourceCulture);
            }
        }
        
        public static string _BucklingLength0OfElementForLateralTorsionalBucklingIf0 {
            get {
                return ResourceManager.GetString("_BucklingLength0OfElementForLateralTorsionalBucklingIf0", resourceCulture);
            }
        }
        
        public static string _BucklingLength0OfElementInLocalY_minus_DirectionIf0 {
            get {
                return ResourceManager.GetString("_BucklingLength0OfElementInLocalY_minus_DirectionIf0", resourceCulture);
            }
        }
        
        public static string _BucklingLength0OfElementInLocalZ_minus_DirectionIf0 {
            get {
                return ResourceManager.GetString("_BucklingLength0OfElementInLocalZ_minus_DirectionIf0", resourceCulture);
            }
        }
        
        public static string _BucklingLengthLT0 {
            get {
                return ResourceManager.GetString("_BucklingLengthLT0", resourceCulture);
            }
        }
        
        public static string _BucklingLengthY0 {
            get {
                return ResourceManager.GetString("_BucklingLengthY0", resourceCulture);
            }
        }
        
        public static string _BucklingLengthZ0 {
            get {
                return ResourceManager.GetString("_BucklingLengthZ0", resourceCulture);
            }
        }
        
        public static string _BucklingLoadFactorsForTheSelectedLoad_minus_Case {
            get {
                return ResourceManager.GetString("_BucklingLoadFactorsForTheSelectedLoad_minus_Case", resourceCulture);
            }
        }
        
        public static string _BucklingModes {
            get {
                return ResourceManager.GetString("_BucklingModes", resourceCulture);
            }
        }
        
        public static string _BucklingModes_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_BucklingModes_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Buckling_minus_Load_minus_Factors {
            get {
                return ResourceManager.GetString("_Buckling_minus_Load_minus_Factors", resourceCulture);
            }
        }
        
        public static string _C {
            get {
                return ResourceManager.GetString("_C", resourceCulture);
            }
        }
        
        public static string _CrossSectionRangeSelector_CyveBex_ {
            get {
                return ResourceManager.GetString("_CrossSectionRangeSelector_CyveBex_", resourceCulture);
            }
        }
        
        public static string _NewOrientationOfTheLocalZ_minus_AxisOfBeam {
            get {
                return ResourceManager.GetString("_NewOrientationOfTheLocalZ_minus_AxisOfBeam", resourceCulture);
            }
        }
        
        public static string __J_or_B_SON {
            get {
                return ResourceManager.GetString("__J_or_B_SON", resourceCulture);
            }
        }
        
        public static string __minus_Section {
            get {
                return ResourceManager.GetString("__minus_Section", resourceCulture);
            }
        }
        
        public static string crosec {
            get {
                return ResourceManager.GetString("crosec", resourceCulture);
            }
        }
        
        public static string croseclist {
            get {
                return ResourceManager.GetString("croseclist", resourceCulture);
            }
        }
        
        public static string crosecs {
            get {
                return ResourceManager.GetString("crosecs", resourceCulture);
            }
        }
        
        public static string cscrosstable {
            get {
                return ResourceManager.GetString("cscrosstable", resourceCulture);
            }
        }
        
        public static string cscrosstable_description {
            get {
                return ResourceManager.GetString("cscrosstable_description", resourceCulture);
            }
        }
        
        public static string cscrosstable_info {
            get {
                return ResourceManager.GetString("cscrosstable_info", resourceCulture);
            }
        }
        
        public static string info {
            get {
                return ResourceManager.GetString("info", resourceCulture);
            }
        }
        
        public static string openlog {
            get {
                return ResourceManager.GetString("openlog", resourceCulture);
            }
        }
        
        public static string openlog_description {
            get {
                return ResourceManager.GetString("openlog_description", resourceCulture);
            }
        }
        
        public static string path {
            get {
                return ResourceManager.GetString("path", resourceCulture);
            }
        }
        
        public static string table {
            get {
                return ResourceManager.GetString("table", resourceCulture);
            }
        }
        
        public static string table2 {
            get {
                return ResourceManager.GetString("table2", resourceCulture);
            }
        }
        
        public static string table2_description {
            get {
                return ResourceManager.GetString("table2_description", resourceCulture);
            }
        }
        
        public static string tablepath {
            get {
                return ResourceManager.GetString("tablepath", resourceCulture);
            }
        }
        
        public static string tablepath_description {
            get {
                return ResourceManager.GetString("tablepath_description", resourceCulture);
            }
        }
    }
}
