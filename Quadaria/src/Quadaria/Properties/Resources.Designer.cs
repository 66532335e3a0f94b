namespace Quadaria.Properties {
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quadaria.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _C_minus_Rotation0 {
            get {
                return ResourceManager.GetString("_C_minus_Rotation0", resourceCulture);
            }
        }
        
        public static string _C_minus_Translation0 {
            get {
                return ResourceManager.GetString("_C_minus_Translation0", resourceCulture);
            }
        }
        
        public static string _CalculatedModel {
            get {
                return ResourceManager.GetString("_CalculatedModel", resourceCulture);
            }
        }
        
        public static string _CalculatesPrincipalSectionForceDirectionsForEachElementOfAShellTheConsideredLoad_minus_CaseIsThatSet {
            get {
                return ResourceManager.GetString("_CalculatesPrincipalSectionForceDirectionsForEachElementOfAShellTheConsideredLoad_minus_CaseIsThatSet", resourceCulture);
            }
        }
        
        public static string _CalculatesPrincipalStressDirectionsAtGivenLayerForEachShellTheConsideredLoadCaseIsThatSetAtTheNeares {
            get {
                return ResourceManager.GetString("_CalculatesPrincipalStressDirectionsAtGivenLayerForEachShellTheConsideredLoadCaseIsThatSetAtTheNeares", resourceCulture);
            }
        }
        
        public static string _CalculatesTheBucklingModesOfTheGivenModelUnderASpecifiedLoadCaseAndTheBucklingLoadFactorsReturnsPosi {
            get {
                return ResourceManager.GetString("_CalculatesTheBucklingModesOfTheGivenModelUnderASpecifiedLoadCaseAndTheBucklingLoadFactorsReturnsPosi", resourceCulture);
            }
        }
        
        public static string _CalculatesTheDeflectionsOfAGivenModel {
            get {
                return ResourceManager.GetString("_CalculatesTheDeflectionsOfAGivenModel", resourceCulture);
            }
        }
        
        public static string _CalculatesTheDeflectionsOfAGivenModelUsingSecondOrderTheoryForSmallDeflections {
            get {
                return ResourceManager.GetString("_CalculatesTheDeflectionsOfAGivenModelUsingSecondOrderTheoryForSmallDeflections", resourceCulture);
            }
        }
        
        public static string _CalculatesTheEigenModesOfTheGivenModelAccordingToTheSpecialEigenvalueProblem {
            get {
                return ResourceManager.GetString("_CalculatesTheEigenModesOfTheGivenModelAccordingToTheSpecialEigenvalueProblem", resourceCulture);
            }
        }
        
        public static string _CalculatesTheEigenModesOfTheStiffnessMatrix {
            get {
                return ResourceManager.GetString("_CalculatesTheEigenModesOfTheStiffnessMatrix", resourceCulture);
            }
        }
        
        public static string _CalculatesTheNaturalVibrationsOfTheGivenModel {
            get {
                return ResourceManager.GetString("_CalculatesTheNaturalVibrationsOfTheGivenModel", resourceCulture);
            }
        }
        
        public static string _CalculatesTheNonlinearResponseOfTheModelIsWorkInProgress_WIP_ {
            get {
                return ResourceManager.GetString("_CalculatesTheNonlinearResponseOfTheModelIsWorkInProgress_WIP_", resourceCulture);
            }
        }
        
        public static string _CalculatesThePropertiesOfArbitraryCrossSectionsWhichAreGivenByTheirOutlines {
            get {
                return ResourceManager.GetString("_CalculatesThePropertiesOfArbitraryCrossSectionsWhichAreGivenByTheirOutlines", resourceCulture);
            }
        }
        
        public static string _CalculatesTheSystemBucklingModes {
            get {
                return ResourceManager.GetString("_CalculatesTheSystemBucklingModes", resourceCulture);
            }
        }
        
        public static string _CalculatesTheSystemNaturalVibrationModes {
            get {
                return ResourceManager.GetString("_CalculatesTheSystemNaturalVibrationModes", resourceCulture);
            }
        }
        
        public static string _Cells {
            get {
                return ResourceManager.GetString("_Cells", resourceCulture);
            }
        }
        
        public static string _CellTopology {
            get {
                return ResourceManager.GetString("_CellTopology", resourceCulture);
            }
        }
        
        public static string _CenterOfGravity {
            get {
                return ResourceManager.GetString("_CenterOfGravity", resourceCulture);
            }
        }
        
        public static string _CenterOfGravityOfTheModelPointMassesAreNotIncludedSinceVersion200 {
            get {
                return ResourceManager.GetString("_CenterOfGravityOfTheModelPointMassesAreNotIncludedSinceVersion200", resourceCulture);
            }
        }
        
        public static string _ChangeOfElasticEnergy {
            get {
                return ResourceManager.GetString("_ChangeOfElasticEnergy", resourceCulture);
            }
        }
        
        public static string _ChangeOfElasticEnergy0 {
            get {
                return ResourceManager.GetString("_ChangeOfElasticEnergy0", resourceCulture);
            }
        }
        
        public static string _ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna {
            get {
                return ResourceManager.GetString("_ChangeOfTheInternalElasticEnergy0OfEachLoad_minus_CasesOfTheModelComputedAsTheScalarProductOfExterna", resourceCulture);
            }
        }
        
        public static string _CHist {
            get {
                return ResourceManager.GetString("_CHist", resourceCulture);
            }
        }
        
        public static string _CHistory {
            get {
                return ResourceManager.GetString("_CHistory", resourceCulture);
            }
        }
        
        public static string _ClosestPoints_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ClosestPoints_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ClosestPointsMulti_minus_Dimensional_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ClosestPointsMulti_minus_Dimensional_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Cloud {
            get {
                return ResourceManager.GetString("_Cloud", resourceCulture);
            }
        }
        
        public static string _CloudOfPointsToSearch {
            get {
                return ResourceManager.GetString("_CloudOfPointsToSearch", resourceCulture);
            }
        }
        
        public static string _CoefficientForLateralTorsionalBucklingAccordingToEC3 {
            get {
                return ResourceManager.GetString("_CoefficientForLateralTorsionalBucklingAccordingToEC3", resourceCulture);
            }
        }
        
        public static string _CoefficientForLateralTorsionalBucklingAccordingToEC3If0 {
            get {
                return ResourceManager.GetString("_CoefficientForLateralTorsionalBucklingAccordingToEC3If0", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0 {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0Dir1 {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0Dir1", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0Dir1_or_2 {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0Dir1_or_2", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0Dir2 {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0Dir2", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0InTheFirstAndSecondMaterialDirection {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0InTheFirstAndSecondMaterialDirection", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0InTheFirstMaterialDirection {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0InTheFirstMaterialDirection", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0InTheSecondMaterialDirection {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0InTheSecondMaterialDirection", resourceCulture);
            }
        }
        
        public static string _CoefficientOfThermalExpansion0OfTheMaterial {
            get {
                return ResourceManager.GetString("_CoefficientOfThermalExpansion0OfTheMaterial", resourceCulture);
            }
        }
        
        public static string _COG {
            get {
                return ResourceManager.GetString("_COG", resourceCulture);
            }
        }
        
        public static string _CollisionMeshes {
            get {
                return ResourceManager.GetString("_CollisionMeshes", resourceCulture);
            }
        }
        
        public static string _Collisions {
            get {
                return ResourceManager.GetString("_Collisions", resourceCulture);
            }
        }
        
        public static string _Color {
            get {
                return ResourceManager.GetString("_Color", resourceCulture);
            }
        }
        
        public static string _ColorOfTheBeam {
            get {
                return ResourceManager.GetString("_ColorOfTheBeam", resourceCulture);
            }
        }
        
        public static string _ColorOfTheBeamTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputLines {
            get {
                return ResourceManager.GetString("_ColorOfTheBeamTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputLines", resourceCulture);
            }
        }
        
        public static string _ColorOfTheCross_minus_Section {
            get {
                return ResourceManager.GetString("_ColorOfTheCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _ColorOfTheCrossSection {
            get {
                return ResourceManager.GetString("_ColorOfTheCrossSection", resourceCulture);
            }
        }
        
        public static string _ColorOfTheMaterial {
            get {
                return ResourceManager.GetString("_ColorOfTheMaterial", resourceCulture);
            }
        }
        
        public static string _ColorOfTheSet {
            get {
                return ResourceManager.GetString("_ColorOfTheSet", resourceCulture);
            }
        }
        
        public static string _ColorOfTheSetWhenModelIsDisplayedWithRenderedCrossSectionOverwritesColorsWhichWereSpecifiedOnElement {
            get {
                return ResourceManager.GetString("_ColorOfTheSetWhenModelIsDisplayedWithRenderedCrossSectionOverwritesColorsWhichWereSpecifiedOnElement", resourceCulture);
            }
        }
        
        public static string _ColorOfTheShellTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputMeshes {
            get {
                return ResourceManager.GetString("_ColorOfTheShellTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputMeshes", resourceCulture);
            }
        }
        
        public static string _Colors {
            get {
                return ResourceManager.GetString("_Colors", resourceCulture);
            }
        }
        
        public static string _ColorsOfLegend {
            get {
                return ResourceManager.GetString("_ColorsOfLegend", resourceCulture);
            }
        }
        
        public static string _ColorsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria {
            get {
                return ResourceManager.GetString("_ColorsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria", resourceCulture);
            }
        }
        
        public static string _ColourOfTheCrossSection {
            get {
                return ResourceManager.GetString("_ColourOfTheCrossSection", resourceCulture);
            }
        }
        
        public static string _ColourOfTheMaterial {
            get {
                return ResourceManager.GetString("_ColourOfTheMaterial", resourceCulture);
            }
        }
        
        public static string _CombiNII {
            get {
                return ResourceManager.GetString("_CombiNII", resourceCulture);
            }
        }
        
        public static string _Compr {
            get {
                return ResourceManager.GetString("_Compr", resourceCulture);
            }
        }
        
        public static string _CompressionElementsOnly {
            get {
                return ResourceManager.GetString("_CompressionElementsOnly", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0 {
            get {
                return ResourceManager.GetString("_CompressiveStrength0", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0Dir1 {
            get {
                return ResourceManager.GetString("_CompressiveStrength0Dir1", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0Dir1_or_2 {
            get {
                return ResourceManager.GetString("_CompressiveStrength0Dir1_or_2", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0Dir2 {
            get {
                return ResourceManager.GetString("_CompressiveStrength0Dir2", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0InTheFirstAndSecondMaterialDirection {
            get {
                return ResourceManager.GetString("_CompressiveStrength0InTheFirstAndSecondMaterialDirection", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0InTheFirstMaterialDirectionCompressiveStressesAreNegative {
            get {
                return ResourceManager.GetString("_CompressiveStrength0InTheFirstMaterialDirectionCompressiveStressesAreNegative", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0InTheSecondMaterialDirectionCompressiveStressesAreNegative {
            get {
                return ResourceManager.GetString("_CompressiveStrength0InTheSecondMaterialDirectionCompressiveStressesAreNegative", resourceCulture);
            }
        }
        
        public static string _CompressiveStrength0OfTheMaterialCompressiveStressesAreNegative {
            get {
                return ResourceManager.GetString("_CompressiveStrength0OfTheMaterialCompressiveStressesAreNegative", resourceCulture);
            }
        }
        
        public static string _Concentrated {
            get {
                return ResourceManager.GetString("_Concentrated", resourceCulture);
            }
        }
        
        public static string _ConnectedLines {
            get {
                return ResourceManager.GetString("_ConnectedLines", resourceCulture);
            }
        }
        
        public static string _ConnectedLinesOfTheModelEachBranchContainsOneConnectedPart {
            get {
                return ResourceManager.GetString("_ConnectedLinesOfTheModelEachBranchContainsOneConnectedPart", resourceCulture);
            }
        }
        
        public static string _ConnectedMeshes {
            get {
                return ResourceManager.GetString("_ConnectedMeshes", resourceCulture);
            }
        }
        
        public static string _ConnectedMeshesOfTheModelEachBranchContainsOneConnectedPart {
            get {
                return ResourceManager.GetString("_ConnectedMeshesOfTheModelEachBranchContainsOneConnectedPart", resourceCulture);
            }
        }
        
        public static string _ConnectedParts_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ConnectedParts_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Connectivity {
            get {
                return ResourceManager.GetString("_Connectivity", resourceCulture);
            }
        }
        
        public static string _ConnectivityToBeam_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ConnectivityToBeam_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ConnectsBeamSetsByAPresetNumberOfElements {
            get {
                return ResourceManager.GetString("_ConnectsBeamSetsByAPresetNumberOfElements", resourceCulture);
            }
        }
        
        public static string _ConnectsBeamSetsByAPresetNumberOfElementsThatDoNotIntersectEachOther {
            get {
                return ResourceManager.GetString("_ConnectsBeamSetsByAPresetNumberOfElementsThatDoNotIntersectEachOther", resourceCulture);
            }
        }
        
        public static string _ConnectsBeamSetsByAPresetNumberOfElementsWhoseMaximumInclinationCanBeControlledViaMin_or_MaxOffset_minus_ {
            get {
                return ResourceManager.GetString("_ConnectsBeamSetsByAPresetNumberOfElementsWhoseMaximumInclinationCanBeControlledViaMin_or_MaxOffset_minus_", resourceCulture);
            }
        }
        
        public static string _ConnectsEachNodeToAGivenNumberOfNearestNeighborNodesOrNeighborsWithinASpecifiedDistance {
            get {
                return ResourceManager.GetString("_ConnectsEachNodeToAGivenNumberOfNearestNeighborNodesOrNeighborsWithinASpecifiedDistance", resourceCulture);
            }
        }
        
        public static string _ConParts {
            get {
                return ResourceManager.GetString("_ConParts", resourceCulture);
            }
        }
        
        public static string _ConsiderBuckling {
            get {
                return ResourceManager.GetString("_ConsiderBuckling", resourceCulture);
            }
        }
        
        public static string _ConToBeam {
            get {
                return ResourceManager.GetString("_ConToBeam", resourceCulture);
            }
        }
        
        public static string _ContributionOfAxialForceToTheTotalUtilization {
            get {
                return ResourceManager.GetString("_ContributionOfAxialForceToTheTotalUtilization", resourceCulture);
            }
        }
        
        public static string _ContributionOfBendingMomentAboutToLocalY_minus_AxisToTheTotalUtilization {
            get {
                return ResourceManager.GetString("_ContributionOfBendingMomentAboutToLocalY_minus_AxisToTheTotalUtilization", resourceCulture);
            }
        }
        
        public static string _ContributionOfBendingMomentAboutToLocalZ_minus_AxisToTheTotalUtilization {
            get {
                return ResourceManager.GetString("_ContributionOfBendingMomentAboutToLocalZ_minus_AxisToTheTotalUtilization", resourceCulture);
            }
        }
        
        public static string _Conv {
            get {
                return ResourceManager.GetString("_Conv", resourceCulture);
            }
        }
        
        public static string _ConvergenceCriteriaForCalculatingTheEigenvalues {
            get {
                return ResourceManager.GetString("_ConvergenceCriteriaForCalculatingTheEigenvalues", resourceCulture);
            }
        }
        
        public static string _ConvertsAListOfCrossSectionsIntoAStringNwhichCanBeStreamedAsACsv_minus_FileAndUsedAsACrossSectionTab {
            get {
                return ResourceManager.GetString("_ConvertsAListOfCrossSectionsIntoAStringNwhichCanBeStreamedAsACsv_minus_FileAndUsedAsACrossSectionTab", resourceCulture);
            }
        }
        
        public static string _ConvertsMesh_minus_LoadsToPoint_minus_AndElement_minus_Loads {
            get {
                return ResourceManager.GetString("_ConvertsMesh_minus_LoadsToPoint_minus_AndElement_minus_Loads", resourceCulture);
            }
        }
        
        public static string _Covers {
            get {
                return ResourceManager.GetString("_Covers", resourceCulture);
            }
        }
        
        public static string _CPs {
            get {
                return ResourceManager.GetString("_CPs", resourceCulture);
            }
        }
        
        public static string _CpsMD {
            get {
                return ResourceManager.GetString("_CpsMD", resourceCulture);
            }
        }
        
        public static string _Cr {
            get {
                return ResourceManager.GetString("_Cr", resourceCulture);
            }
        }
        
        public static string _Cr_minus_End {
            get {
                return ResourceManager.GetString("_Cr_minus_End", resourceCulture);
            }
        }
        
        public static string _Cr_minus_Start {
            get {
                return ResourceManager.GetString("_Cr_minus_Start", resourceCulture);
            }
        }
        
        public static string _Cr0 {
            get {
                return ResourceManager.GetString("_Cr0", resourceCulture);
            }
        }
        
        public static string _Cr0AtEnd_minus_Node {
            get {
                return ResourceManager.GetString("_Cr0AtEnd_minus_Node", resourceCulture);
            }
        }
        
        public static string _Cr0AtStarting_minus_Node {
            get {
                return ResourceManager.GetString("_Cr0AtStarting_minus_Node", resourceCulture);
            }
        }
        
        public static string _CreateAConstantBlock_minus_LoadOnABeamOrTrussElement {
            get {
                return ResourceManager.GetString("_CreateAConstantBlock_minus_LoadOnABeamOrTrussElement", resourceCulture);
            }
        }
        
        public static string _CreateALinearlyDistributedLoadOnABeamOrTruss {
            get {
                return ResourceManager.GetString("_CreateALinearlyDistributedLoadOnABeamOrTruss", resourceCulture);
            }
        }
        
        public static string _CreateAPointLoadAtAGivenPositionOnTheElementSX_minus_Axis {
            get {
                return ResourceManager.GetString("_CreateAPointLoadAtAGivenPositionOnTheElementSX_minus_Axis", resourceCulture);
            }
        }
        
        public static string _CreateATrapezoidalLoadOnABeamOrTruss {
            get {
                return ResourceManager.GetString("_CreateATrapezoidalLoadOnABeamOrTruss", resourceCulture);
            }
        }
        
        public static string _CreatedBeam {
            get {
                return ResourceManager.GetString("_CreatedBeam", resourceCulture);
            }
        }
        
        public static string _CreateLineElement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CreateLineElement_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_ {
            get {
                return ResourceManager.GetString("_CreatesAFiniteElementModelFromGivenEntities_PointsBeamsSupportsLoadsCrossSectionsMaterials_", resourceCulture);
            }
        }
        
        public static string _CreatesAllTypesOfCross_minus_Sections {
            get {
                return ResourceManager.GetString("_CreatesAllTypesOfCross_minus_Sections", resourceCulture);
            }
        }
        
        public static string _CreatesAllTypesOfLoadsForABeamElement {
            get {
                return ResourceManager.GetString("_CreatesAllTypesOfLoadsForABeamElement", resourceCulture);
            }
        }
        
        public static string _CreatesAllTypesOfLoadsForAStructuralModel {
            get {
                return ResourceManager.GetString("_CreatesAllTypesOfLoadsForAStructuralModel", resourceCulture);
            }
        }
        
        public static string _CreatesAllTypesOfStitchesThatConnectBeamSetsByAPresetNumberOfElements {
            get {
                return ResourceManager.GetString("_CreatesAllTypesOfStitchesThatConnectBeamSetsByAPresetNumberOfElements", resourceCulture);
            }
        }
        
        public static string _CreatesApproximatelyEquivalentLoadsOnPointsOrElementsFromASurfaceLoadOnAMesh {
            get {
                return ResourceManager.GetString("_CreatesApproximatelyEquivalentLoadsOnPointsOrElementsFromASurfaceLoadOnAMesh", resourceCulture);
            }
        }
        
        public static string _CreatesBeamsWithDefaultPropertiesFromGivenConnectivityDiagram {
            get {
                return ResourceManager.GetString("_CreatesBeamsWithDefaultPropertiesFromGivenConnectivityDiagram", resourceCulture);
            }
        }
        
        public static string _CreatesBeamsWithDefaultPropertiesFromGivenNodeIndexes {
            get {
                return ResourceManager.GetString("_CreatesBeamsWithDefaultPropertiesFromGivenNodeIndexes", resourceCulture);
            }
        }
        
        public static string _CreatesCircularHollowCrossSections {
            get {
                return ResourceManager.GetString("_CreatesCircularHollowCrossSections", resourceCulture);
            }
        }
        
        public static string _CreatesCrossSectionsForReinforcedConcreteShells {
            get {
                return ResourceManager.GetString("_CreatesCrossSectionsForReinforcedConcreteShells", resourceCulture);
            }
        }
        
        public static string _CreatesCrossSectionsForShells {
            get {
                return ResourceManager.GetString("_CreatesCrossSectionsForShells", resourceCulture);
            }
        }
        
        public static string _CreatesFilledRectangularTrapezoidAndTriangularCrossSections {
            get {
                return ResourceManager.GetString("_CreatesFilledRectangularTrapezoidAndTriangularCrossSections", resourceCulture);
            }
        }
        
        public static string _CreatesGapLoad_ARotationOrDisplacementDiscontinuity_OnBeamsAtGivenPositionsOnTheirLocalX_minus_Axis {
            get {
                return ResourceManager.GetString("_CreatesGapLoad_ARotationOrDisplacementDiscontinuity_OnBeamsAtGivenPositionsOnTheirLocalX_minus_Axis", resourceCulture);
            }
        }
        
        public static string _CreatesGravityFromSpecifiedDirectionVectorForGivenLoad_minus_CaseLengthOfVectorScalesTheMagnitudeOfG {
            get {
                return ResourceManager.GetString("_CreatesGravityFromSpecifiedDirectionVectorForGivenLoad_minus_CaseLengthOfVectorScalesTheMagnitudeOfG", resourceCulture);
            }
        }
        
        public static string _CreatesLoad_minus_Case_minus_Combinations {
            get {
                return ResourceManager.GetString("_CreatesLoad_minus_Case_minus_Combinations", resourceCulture);
            }
        }
        
        public static string _CreatesPointLoadsAtPointsOfGivenIndexOrPosition {
            get {
                return ResourceManager.GetString("_CreatesPointLoadsAtPointsOfGivenIndexOrPosition", resourceCulture);
            }
        }
        
        public static string _CreatesRectangularTrapezoidAndTriangularHollowCrossSections {
            get {
                return ResourceManager.GetString("_CreatesRectangularTrapezoidAndTriangularHollowCrossSections", resourceCulture);
            }
        }
        
        public static string _CreatesShellsOrMembranesWithDefaultPropertiesFromGivenMeshesMeshEdgesThatMeetAtACommonPointAreThusConnectedWith {
            get {
                return ResourceManager.GetString("_CreatesShellsOrMembranesWithDefaultPropertiesFromGivenMeshesMeshEdgesThatMeetAtACommonPointAreThusConnectedWith", resourceCulture);
            }
        }
        
        public static string _CreatesShellsWithDefaultPropertiesFromGivenMeshesMeshEdgesThatMeetAtACommonPointAreThusConnectedWith {
            get {
                return ResourceManager.GetString("_CreatesShellsWithDefaultPropertiesFromGivenMeshesMeshEdgesThatMeetAtACommonPointAreThusConnectedWith", resourceCulture);
            }
        }
        
        public static string _CreatesStandardCrossSectionsForReinforcedConcreteShellsWithFourOrthogonalReinforcementLayers {
            get {
                return ResourceManager.GetString("_CreatesStandardCrossSectionsForReinforcedConcreteShellsWithFourOrthogonalReinforcementLayers", resourceCulture);
            }
        }
        
        public static string _CreatesSupportsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesLetsYouSelectTranslations_or_ {
            get {
                return ResourceManager.GetString("_CreatesSupportsAtNodesOfGivenNode_minus_IndexesOrNode_minus_CoordinatesLetsYouSelectTranslations_or_", resourceCulture);
            }
        }
        
        public static string _CreateSurfaceElement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CreateSurfaceElement_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _CreateSurfElem {
            get {
                return ResourceManager.GetString("_CreateSurfElem", resourceCulture);
            }
        }
        
        public static string _CroSec {
            get {
                return ResourceManager.GetString("_CroSec", resourceCulture);
            }
        }
        
        public static string _CroSecNames {
            get {
                return ResourceManager.GetString("_CroSecNames", resourceCulture);
            }
        }
        
        public static string _CroSecRSelect {
            get {
                return ResourceManager.GetString("_CroSecRSelect", resourceCulture);
            }
        }
        
        public static string _CroSecs {
            get {
                return ResourceManager.GetString("_CroSecs", resourceCulture);
            }
        }
        
        public static string _CroSecSelect {
            get {
                return ResourceManager.GetString("_CroSecSelect", resourceCulture);
            }
        }
        
        public static string _Cross_minus_Section {
            get {
                return ResourceManager.GetString("_Cross_minus_Section", resourceCulture);
            }
        }
        
        public static string _Cross_minus_Section_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Cross_minus_Section_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionOfTheBeam {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionOfTheBeam", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionOfTheBeamTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputLines {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionOfTheBeamTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputLines", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionOfTheElement {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionOfTheElement", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionOfTheShellTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputMeshes {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionOfTheShellTheComponentAppliesTheLongestListPrincipleWithRespectToTheInputMeshes", resourceCulture);
            }
        }
        
        public static string _Cross_minus_Sections {
            get {
                return ResourceManager.GetString("_Cross_minus_Sections", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOther {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOther", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionsOfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseCross_minus_Sectio {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionsOfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseCross_minus_Sectio", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionsReadFromCrossSectionTable {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionsReadFromCrossSectionTable", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionToBeMatched {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionToBeMatched", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheNameOfTh {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionToModifyOnTheFlyOrNoInputIfModificationShallTakePlaceInTheModelBasedOnTheNameOfTh", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionWhichWasCreated {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionWhichWasCreated", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionWhichWasDisassembled {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionWhichWasDisassembled", resourceCulture);
            }
        }
        
        public static string _Cross_minus_SectionWithEccentricity {
            get {
                return ResourceManager.GetString("_Cross_minus_SectionWithEccentricity", resourceCulture);
            }
        }
        
        public static string _CrossSection {
            get {
                return ResourceManager.GetString("_CrossSection", resourceCulture);
            }
        }
        
        public static string _CrossSectionArea0 {
            get {
                return ResourceManager.GetString("_CrossSectionArea0", resourceCulture);
            }
        }
        
        public static string _CrossSectionArea0If0 {
            get {
                return ResourceManager.GetString("_CrossSectionArea0If0", resourceCulture);
            }
        }
        
        public static string _CrossSectionColor {
            get {
                return ResourceManager.GetString("_CrossSectionColor", resourceCulture);
            }
        }
        
        public static string _CrossSectionMatcher_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CrossSectionMatcher_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _CrossSectionProperties_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CrossSectionProperties_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _CrossSectionPropertiesInTheFormatNeededForCrossSectionTables {
            get {
                return ResourceManager.GetString("_CrossSectionPropertiesInTheFormatNeededForCrossSectionTables", resourceCulture);
            }
        }
        
        public static string _CrossSectionRangeSelector_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CrossSectionRangeSelector_Quadaria3D_", resourceCulture);
            }
        }
    }
}
