namespace Quadaria.Properties {
    public partial class Resources {
        
        public static string _IdentifiersOfElementsToAttachMaterialTo {
            get {
                return ResourceManager.GetString("_IdentifiersOfElementsToAttachMaterialTo", resourceCulture);
            }
        }
        
        public static string _IdentifiersOfElementsToWhichThePretensionApplies {
            get {
                return ResourceManager.GetString("_IdentifiersOfElementsToWhichThePretensionApplies", resourceCulture);
            }
        }
        
        public static string _IdentifiersOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria {
            get {
                return ResourceManager.GetString("_IdentifiersOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria", resourceCulture);
            }
        }
        
        public static string _IdentifiersOfTheShellToAttachTheLine_minus_JointToUseRegularExpressionId1_or_Id2_or_ToSelectMultiple {
            get {
                return ResourceManager.GetString("_IdentifiersOfTheShellToAttachTheLine_minus_JointToUseRegularExpressionId1_or_Id2_or_ToSelectMultiple", resourceCulture);
            }
        }
        
        public static string _Ids_or_Breps {
            get {
                return ResourceManager.GetString("_Ids_or_Breps", resourceCulture);
            }
        }
        
        public static string _IfFalseALineOnlyResultsInAnElementIfItConnectsToPointsGivenInThePointsInput_minus_Plug {
            get {
                return ResourceManager.GetString("_IfFalseALineOnlyResultsInAnElementIfItConnectsToPointsGivenInThePointsInput_minus_Plug", resourceCulture);
            }
        }
        
        public static string _IfMaxDisp00ThenThisIsThePrescribedValueOfTheMaximumDeflection0AtTheEndOfFormFindingInEachIterationTh {
            get {
                return ResourceManager.GetString("_IfMaxDisp00ThenThisIsThePrescribedValueOfTheMaximumDeflection0AtTheEndOfFormFindingInEachIterationTh", resourceCulture);
            }
        }
        
        public static string _IfTrueBucklingInvolvesSidewaysSwayOfTheStructure {
            get {
                return ResourceManager.GetString("_IfTrueBucklingInvolvesSidewaysSwayOfTheStructure", resourceCulture);
            }
        }
        
        public static string _IfTrueCrossSectionOptimizationOfTheElementIsDoneConsideringBucklingDeactivatingBucklingCanBeUsefulFo {
            get {
                return ResourceManager.GetString("_IfTrueCrossSectionOptimizationOfTheElementIsDoneConsideringBucklingDeactivatingBucklingCanBeUsefulFo", resourceCulture);
            }
        }
        
        public static string _IfTrueDetailsRegardingIntermediateResultsAreOutputAtDetails {
            get {
                return ResourceManager.GetString("_IfTrueDetailsRegardingIntermediateResultsAreOutputAtDetails", resourceCulture);
            }
        }
        
        public static string _IfTrueElasticCrossSectionDesignFalsePlasticCrossSectionDesignDefaultTrue {
            get {
                return ResourceManager.GetString("_IfTrueElasticCrossSectionDesignFalsePlasticCrossSectionDesignDefaultTrue", resourceCulture);
            }
        }
        
        public static string _IfTrueElasticCrossSectionDesignUtilizationFalsePlasticCrossSectionDesignUtilizationForBeamsDefaultTr {
            get {
                return ResourceManager.GetString("_IfTrueElasticCrossSectionDesignUtilizationFalsePlasticCrossSectionDesignUtilizationForBeamsDefaultTr", resourceCulture);
            }
        }
        
        public static string _IfTrueForceFlowLinesOutputAreSplinesOtherwiseListsOfStraightLines {
            get {
                return ResourceManager.GetString("_IfTrueForceFlowLinesOutputAreSplinesOtherwiseListsOfStraightLines", resourceCulture);
            }
        }
        
        public static string _IfTrueNIIIsLimitedToCompression_IENegativeValues_ThisMeansThatNoStiffeningDueToTensionIsConsidered {
            get {
                return ResourceManager.GetString("_IfTrueNIIIsLimitedToCompression_IENegativeValues_ThisMeansThatNoStiffeningDueToTensionIsConsidered", resourceCulture);
            }
        }
        
        public static string _IfTrueNIIIsTakenAsTheSmallestValueResultingFromTheLoad_minus_Case_minus_CombinationThisEnablesFastLi {
            get {
                return ResourceManager.GetString("_IfTrueNIIIsTakenAsTheSmallestValueResultingFromTheLoad_minus_Case_minus_CombinationThisEnablesFastLi", resourceCulture);
            }
        }
        
        public static string _IfTrueSecondOrderEffectsAreTakenIntoAccountViaNIIForcesAccordingToTheInputBelow {
            get {
                return ResourceManager.GetString("_IfTrueSecondOrderEffectsAreTakenIntoAccountViaNIIForcesAccordingToTheInputBelow", resourceCulture);
            }
        }
        
        public static string _IfTrueSymbolsWillBeDrawnAsSolidBreps {
            get {
                return ResourceManager.GetString("_IfTrueSymbolsWillBeDrawnAsSolidBreps", resourceCulture);
            }
        }
        
        public static string _IfTrueTheBeamHasBendingStiffnessOtherwiseItIsATruss {
            get {
                return ResourceManager.GetString("_IfTrueTheBeamHasBendingStiffnessOtherwiseItIsATruss", resourceCulture);
            }
        }
        
        public static string _IfTrueTheBeamIsActiveInStructure {
            get {
                return ResourceManager.GetString("_IfTrueTheBeamIsActiveInStructure", resourceCulture);
            }
        }
        
        public static string _IfTrueTheBucklingLengthInLocalY_minus_AndZ_minus_AsWellAsForLateralTorsionalBucklingIsSetAsTheDistan {
            get {
                return ResourceManager.GetString("_IfTrueTheBucklingLengthInLocalY_minus_AndZ_minus_AsWellAsForLateralTorsionalBucklingIsSetAsTheDistan", resourceCulture);
            }
        }
        
        public static string _IfTrueTheShellHasBendingStiffnessOtherwiseItIsAMembrane {
            get {
                return ResourceManager.GetString("_IfTrueTheShellHasBendingStiffnessOtherwiseItIsAMembrane", resourceCulture);
            }
        }
        
        public static string _IGeom {
            get {
                return ResourceManager.GetString("_IGeom", resourceCulture);
            }
        }
        
        public static string _Imperfection {
            get {
                return ResourceManager.GetString("_Imperfection", resourceCulture);
            }
        }
        
        public static string _ImpFrom_J_or_B_SON {
            get {
                return ResourceManager.GetString("_ImpFrom_J_or_B_SON", resourceCulture);
            }
        }
        
        public static string _ImportFromBSON_questionmark_ {
            get {
                return ResourceManager.GetString("_ImportFromBSON_questionmark_", resourceCulture);
            }
        }
        
        public static string _ImportModelFromJSON_minus_OrBSON_minus_FileOrString {
            get {
                return ResourceManager.GetString("_ImportModelFromJSON_minus_OrBSON_minus_FileOrString", resourceCulture);
            }
        }
        
        public static string _ImportModelFromJSONOrBSON_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ImportModelFromJSONOrBSON_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneDirectionOfTheLine_minus_JointPointsTowardsTheShellWhereTheJointShallBeAttached {
            get {
                return ResourceManager.GetString("_In_minus_PlaneDirectionOfTheLine_minus_JointPointsTowardsTheShellWhereTheJointShallBeAttached", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneEngineeringShearStrain0 {
            get {
                return ResourceManager.GetString("_In_minus_PlaneEngineeringShearStrain0", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneEngineeringShearStrain0InLocalN_minus_AndT_minus_DirectionsPath_minus_StructurePolylin {
            get {
                return ResourceManager.GetString("_In_minus_PlaneEngineeringShearStrain0InLocalN_minus_AndT_minus_DirectionsPath_minus_StructurePolylin", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneLateralContractionCoefficient {
            get {
                return ResourceManager.GetString("_In_minus_PlaneLateralContractionCoefficient", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneLateralContractionCoefficientInCaseNue12_minus_1_TheDefault_TheApproximateFormulaOfHub {
            get {
                return ResourceManager.GetString("_In_minus_PlaneLateralContractionCoefficientInCaseNue12_minus_1_TheDefault_TheApproximateFormulaOfHub", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneShearForces0InLocalT_minus_AndN_minus_DirectionsPath_minus_StructurePolyline_or_Elemen {
            get {
                return ResourceManager.GetString("_In_minus_PlaneShearForces0InLocalT_minus_AndN_minus_DirectionsPath_minus_StructurePolyline_or_Elemen", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneShearModulus0 {
            get {
                return ResourceManager.GetString("_In_minus_PlaneShearModulus0", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneShearModulus0InTheFirstMaterialDirection {
            get {
                return ResourceManager.GetString("_In_minus_PlaneShearModulus0InTheFirstMaterialDirection", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneShearModulus0OfTheMaterial {
            get {
                return ResourceManager.GetString("_In_minus_PlaneShearModulus0OfTheMaterial", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneShearStress0 {
            get {
                return ResourceManager.GetString("_In_minus_PlaneShearStress0", resourceCulture);
            }
        }
        
        public static string _In_minus_PlaneShearStress0InLocalN_minus_AndT_minus_DirectionsPath_minus_StructurePolyline_or_Elemen {
            get {
                return ResourceManager.GetString("_In_minus_PlaneShearStress0InLocalN_minus_AndT_minus_DirectionsPath_minus_StructurePolyline_or_Elemen", resourceCulture);
            }
        }
        
        public static string _Inc {
            get {
                return ResourceManager.GetString("_Inc", resourceCulture);
            }
        }
        
        public static string _InCaseTheJointSY_minus_DirectionIs_000_OrParallelToTheJoint_minus_LineDirectionTheJointSTripodGetsCr {
            get {
                return ResourceManager.GetString("_InCaseTheJointSY_minus_DirectionIs_000_OrParallelToTheJoint_minus_LineDirectionTheJointSTripodGetsCr", resourceCulture);
            }
        }
        
        public static string _InclusionPoints {
            get {
                return ResourceManager.GetString("_InclusionPoints", resourceCulture);
            }
        }
        
        public static string _Increments {
            get {
                return ResourceManager.GetString("_Increments", resourceCulture);
            }
        }
        
        public static string _Index {
            get {
                return ResourceManager.GetString("_Index", resourceCulture);
            }
        }
        
        public static string _IndexA {
            get {
                return ResourceManager.GetString("_IndexA", resourceCulture);
            }
        }
        
        public static string _IndexB {
            get {
                return ResourceManager.GetString("_IndexB", resourceCulture);
            }
        }
        
        public static string _Indexes {
            get {
                return ResourceManager.GetString("_Indexes", resourceCulture);
            }
        }
        
        public static string _IndexesOfRemovedLines {
            get {
                return ResourceManager.GetString("_IndexesOfRemovedLines", resourceCulture);
            }
        }
        
        public static string _IndexesOfRemovedPointsInTheInputListOfPoints {
            get {
                return ResourceManager.GetString("_IndexesOfRemovedPointsInTheInputListOfPoints", resourceCulture);
            }
        }
        
        public static string _IndexesOfTheGoverningLoad_minus_CaseWithRespectToAxialDeformationEnergyWithinTheLoadCaseCombinationP {
            get {
                return ResourceManager.GetString("_IndexesOfTheGoverningLoad_minus_CaseWithRespectToAxialDeformationEnergyWithinTheLoadCaseCombinationP", resourceCulture);
            }
        }
        
        public static string _IndexesOfTheGoverningLoad_minus_CaseWithRespectToBendingEnergyWithinTheLoadCaseCombinationPath_minus_ {
            get {
                return ResourceManager.GetString("_IndexesOfTheGoverningLoad_minus_CaseWithRespectToBendingEnergyWithinTheLoadCaseCombinationPath_minus_", resourceCulture);
            }
        }
        
        public static string _IndexesOrCoordinatesOfNodes {
            get {
                return ResourceManager.GetString("_IndexesOrCoordinatesOfNodes", resourceCulture);
            }
        }
        
        public static string _IndexOfClosestPointsInC {
            get {
                return ResourceManager.GetString("_IndexOfClosestPointsInC", resourceCulture);
            }
        }
        
        public static string _IndexOfEndpointOfBeam {
            get {
                return ResourceManager.GetString("_IndexOfEndpointOfBeam", resourceCulture);
            }
        }
        
        public static string _IndexOfFirstBuckling_minus_ModeToBeCalculatedNumberingStartsFromOneTheFirstOneGovernsTheProblem {
            get {
                return ResourceManager.GetString("_IndexOfFirstBuckling_minus_ModeToBeCalculatedNumberingStartsFromOneTheFirstOneGovernsTheProblem", resourceCulture);
            }
        }
        
        public static string _IndexOfFirstEigen_minus_ModeToBeCalculatedNumberingStartsFromOne {
            get {
                return ResourceManager.GetString("_IndexOfFirstEigen_minus_ModeToBeCalculatedNumberingStartsFromOne", resourceCulture);
            }
        }
        
        public static string _IndexOfFirstNaturalVibrationModeToBeCalculatedNumberingStartsFromOne {
            get {
                return ResourceManager.GetString("_IndexOfFirstNaturalVibrationModeToBeCalculatedNumberingStartsFromOne", resourceCulture);
            }
        }
        
        public static string _IndexOfLayer {
            get {
                return ResourceManager.GetString("_IndexOfLayer", resourceCulture);
            }
        }
        
        public static string _IndexOfLayerToBeDisplayedIndexZeroCorrespondsToTheBaseLayerWhichTypicallyDefinesTheUpperAndLowerBoun {
            get {
                return ResourceManager.GetString("_IndexOfLayerToBeDisplayedIndexZeroCorrespondsToTheBaseLayerWhichTypicallyDefinesTheUpperAndLowerBoun", resourceCulture);
            }
        }
        
        public static string _IndexOfLoadCaseWithinTheCurrentLoadCaseCombinationToBeDisplayedOverridesOtherSelectionsIf0 {
            get {
                return ResourceManager.GetString("_IndexOfLoadCaseWithinTheCurrentLoadCaseCombinationToBeDisplayedOverridesOtherSelectionsIf0", resourceCulture);
            }
        }
        
        public static string _IndexOfStartingPointOfBeam {
            get {
                return ResourceManager.GetString("_IndexOfStartingPointOfBeam", resourceCulture);
            }
        }
        
        public static string _IndexOfTheGoverningLoadCaseForMaximumAnd_or_OrMinimumUtilization {
            get {
                return ResourceManager.GetString("_IndexOfTheGoverningLoadCaseForMaximumAnd_or_OrMinimumUtilization", resourceCulture);
            }
        }
        
        public static string _IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists {
            get {
                return ResourceManager.GetString("_IndexOfTheGoverningLoadCaseOr_minus_1InCaseNoSingleGoverningLoadCaseExists", resourceCulture);
            }
        }
        
        public static string _IndexOfTheGoverningLoadCaseWithinTheLoad_minus_CaseSelection_minus_1ResultsInCaseOfNoSingleLoadCaseG {
            get {
                return ResourceManager.GetString("_IndexOfTheGoverningLoadCaseWithinTheLoad_minus_CaseSelection_minus_1ResultsInCaseOfNoSingleLoadCaseG", resourceCulture);
            }
        }
        
        public static string _IndexOfTheGoverningLoadCaseWithinTheLoadCaseCombination_minus_1ResultsInCaseOfNoSingleLoadCaseGovern {
            get {
                return ResourceManager.GetString("_IndexOfTheGoverningLoadCaseWithinTheLoadCaseCombination_minus_1ResultsInCaseOfNoSingleLoadCaseGovern", resourceCulture);
            }
        }
        
        public static string _IndexOfTheGoverningLoadCaseWithinTheLoadCaseCombination_minus_1ResultsInCaseOfNoSingleLoadCaseGovern_2 {
            get {
                return ResourceManager.GetString("_IndexOfTheGoverningLoadCaseWithinTheLoadCaseCombination_minus_1ResultsInCaseOfNoSingleLoadCaseGovern_2", resourceCulture);
            }
        }
        
        public static string _IndexOfTheLayerToBeDisplayed0IsTheDefault {
            get {
                return ResourceManager.GetString("_IndexOfTheLayerToBeDisplayed0IsTheDefault", resourceCulture);
            }
        }
        
        public static string _IndexToBeam_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_IndexToBeam_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _IndicesOfTheShellSFacesCrossedByTheCuttingCurvesEachTreeBranchCorrespondsToAnItemInCurvesList {
            get {
                return ResourceManager.GetString("_IndicesOfTheShellSFacesCrossedByTheCuttingCurvesEachTreeBranchCorrespondsToAnItemInCurvesList", resourceCulture);
            }
        }
        
        public static string _IndToBeam {
            get {
                return ResourceManager.GetString("_IndToBeam", resourceCulture);
            }
        }
        
        public static string _Info {
            get {
                return ResourceManager.GetString("_Info", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheAssemblyOfTheModel {
            get {
                return ResourceManager.GetString("_InformationRegardingTheAssemblyOfTheModel", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheConversionOfLinesToBeams {
            get {
                return ResourceManager.GetString("_InformationRegardingTheConversionOfLinesToBeams", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheConversionOfMeshesToShells {
            get {
                return ResourceManager.GetString("_InformationRegardingTheConversionOfMeshesToShells", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheCrossSectionDesignProcess {
            get {
                return ResourceManager.GetString("_InformationRegardingTheCrossSectionDesignProcess", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheData_minus_Export {
            get {
                return ResourceManager.GetString("_InformationRegardingTheData_minus_Export", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheLicense {
            get {
                return ResourceManager.GetString("_InformationRegardingTheLicense", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheMatchingProcedure {
            get {
                return ResourceManager.GetString("_InformationRegardingTheMatchingProcedure", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheOptimizationProcess {
            get {
                return ResourceManager.GetString("_InformationRegardingTheOptimizationProcess", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheProgramSettingsCanBeUsedAsAQuadariaIni_minus_File {
            get {
                return ResourceManager.GetString("_InformationRegardingTheProgramSettingsCanBeUsedAsAQuadariaIni_minus_File", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheReinforcementDesignProcess {
            get {
                return ResourceManager.GetString("_InformationRegardingTheReinforcementDesignProcess", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheRemovalOfDuplicateLines {
            get {
                return ResourceManager.GetString("_InformationRegardingTheRemovalOfDuplicateLines", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheRemovalOfDuplicatePoints {
            get {
                return ResourceManager.GetString("_InformationRegardingTheRemovalOfDuplicatePoints", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheSelectionOfCross_minus_Sections {
            get {
                return ResourceManager.GetString("_InformationRegardingTheSelectionOfCross_minus_Sections", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheSolutionProcess {
            get {
                return ResourceManager.GetString("_InformationRegardingTheSolutionProcess", resourceCulture);
            }
        }
        
        public static string _InformationRegardingTheVerificationOfTheCross_minus_SectionTableTableRowsWithANon_minus_EmptyEntryIn {
            get {
                return ResourceManager.GetString("_InformationRegardingTheVerificationOfTheCross_minus_SectionTableTableRowsWithANon_minus_EmptyEntryIn", resourceCulture);
            }
        }
        
        public static string _InformsYouAboutAndLetsYouManageYourCurrentLicenseRight_minus_ClickOnTheIconAndYouCanSaveYourMachine_minus_ {
            get {
                return ResourceManager.GetString("_InformsYouAboutAndLetsYouManageYourCurrentLicenseRight_minus_ClickOnTheIconAndYouCanSaveYourMachine_minus_", resourceCulture);
            }
        }
        
        public static string _InitialAxialStrain0ImposedOnElementElongationIsPositiveProvideEitherANumberOrAVectorInTheLatterCaseX {
            get {
                return ResourceManager.GetString("_InitialAxialStrain0ImposedOnElementElongationIsPositiveProvideEitherANumberOrAVectorInTheLatterCaseX", resourceCulture);
            }
        }
        
        public static string _InitialCurvature0ImposedOnElementInLocalCoordinatesAnticlockwiseRotationAboutTheLocalAxesIsPositive {
            get {
                return ResourceManager.GetString("_InitialCurvature0ImposedOnElementInLocalCoordinatesAnticlockwiseRotationAboutTheLocalAxesIsPositive", resourceCulture);
            }
        }
        
        public static string _InitialNII {
            get {
                return ResourceManager.GetString("_InitialNII", resourceCulture);
            }
        }
        
        public static string _InitialStrain {
            get {
                return ResourceManager.GetString("_InitialStrain", resourceCulture);
            }
        }
        
        public static string _InputAVectorForSpecifyingTheDirectionOfTheDisplacementComponentToBeDisplayedAlternativelySupplyAPlan {
            get {
                return ResourceManager.GetString("_InputAVectorForSpecifyingTheDirectionOfTheDisplacementComponentToBeDisplayedAlternativelySupplyAPlan", resourceCulture);
            }
        }
        
        public static string _InputBeams_or_ShellsOfTheModel {
            get {
                return ResourceManager.GetString("_InputBeams_or_ShellsOfTheModel", resourceCulture);
            }
        }
        
        public static string _InputConnectivityDiagram {
            get {
                return ResourceManager.GetString("_InputConnectivityDiagram", resourceCulture);
            }
        }
        
        public static string _InputCross_minus_SectionForWhichToSetEccentricity {
            get {
                return ResourceManager.GetString("_InputCross_minus_SectionForWhichToSetEccentricity", resourceCulture);
            }
        }
        
        public static string _InputCross_minus_SectionsOfTheModel {
            get {
                return ResourceManager.GetString("_InputCross_minus_SectionsOfTheModel", resourceCulture);
            }
        }
        
        public static string _InputCrossSectionsForTheSelectionIfNothingIsGivenTheDefaultCrossSectionTableIsUsed {
            get {
                return ResourceManager.GetString("_InputCrossSectionsForTheSelectionIfNothingIsGivenTheDefaultCrossSectionTableIsUsed", resourceCulture);
            }
        }
        
        public static string _InputElementJoints {
            get {
                return ResourceManager.GetString("_InputElementJoints", resourceCulture);
            }
        }
        
        public static string _InputForceVector0 {
            get {
                return ResourceManager.GetString("_InputForceVector0", resourceCulture);
            }
        }
        
        public static string _InputIndexesOrCoordinates {
            get {
                return ResourceManager.GetString("_InputIndexesOrCoordinates", resourceCulture);
            }
        }
        
        public static string _InputIndexOrCoordinate {
            get {
                return ResourceManager.GetString("_InputIndexOrCoordinate", resourceCulture);
            }
        }
        
        public static string _InputIndexOrPosition {
            get {
                return ResourceManager.GetString("_InputIndexOrPosition", resourceCulture);
            }
        }
        
        public static string _InputLines {
            get {
                return ResourceManager.GetString("_InputLines", resourceCulture);
            }
        }
        
        public static string _InputLinesThatCutOtherLines {
            get {
                return ResourceManager.GetString("_InputLinesThatCutOtherLines", resourceCulture);
            }
        }
        
        public static string _InputLinesToBeCutByOtherLines {
            get {
                return ResourceManager.GetString("_InputLinesToBeCutByOtherLines", resourceCulture);
            }
        }
        
        public static string _InputListOfCross_minus_SectionsForTheSelectionIfNothingIsGivenTheDefaultCross_minus_SectionTableIsUs {
            get {
                return ResourceManager.GetString("_InputListOfCross_minus_SectionsForTheSelectionIfNothingIsGivenTheDefaultCross_minus_SectionTableIsUs", resourceCulture);
            }
        }
        
        public static string _InputListOfListOfCurvesToBeCulled {
            get {
                return ResourceManager.GetString("_InputListOfListOfCurvesToBeCulled", resourceCulture);
            }
        }
        
        public static string _InputListOfMaterialsToSelectFrom {
            get {
                return ResourceManager.GetString("_InputListOfMaterialsToSelectFrom", resourceCulture);
            }
        }
        
        public static string _InputLoads {
            get {
                return ResourceManager.GetString("_InputLoads", resourceCulture);
            }
        }
        
        public static string _InputMassAtPoint0 {
            get {
                return ResourceManager.GetString("_InputMassAtPoint0", resourceCulture);
            }
        }
        
        public static string _InputMaterialsOfTheModel {
            get {
                return ResourceManager.GetString("_InputMaterialsOfTheModel", resourceCulture);
            }
        }
        
        public static string _InputMeshWhereSurfaceLoadActs {
            get {
                return ResourceManager.GetString("_InputMeshWhereSurfaceLoadActs", resourceCulture);
            }
        }
        
        public static string _InputMomentVector0 {
            get {
                return ResourceManager.GetString("_InputMomentVector0", resourceCulture);
            }
        }
        
        public static string _InputNodesOfTheModelThatMayBeConnectedByElementsMayContainDuplicatePointsTheEliminationOfDuplicateNo {
            get {
                return ResourceManager.GetString("_InputNodesOfTheModelThatMayBeConnectedByElementsMayContainDuplicatePointsTheEliminationOfDuplicateNo", resourceCulture);
            }
        }
        
        public static string _InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheDisplacementsInCaseOfNoInputAllNodalDisplacem {
            get {
                return ResourceManager.GetString("_InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheDisplacementsInCaseOfNoInputAllNodalDisplacem", resourceCulture);
            }
        }
        
        public static string _InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheSupportReactionsInCaseOfNoInputAllSupportReac {
            get {
                return ResourceManager.GetString("_InputOfIndexesOrCoordinatesOfNodesForWhichToRetrieveTheSupportReactionsInCaseOfNoInputAllSupportReac", resourceCulture);
            }
        }
        
        public static string _InputPoints {
            get {
                return ResourceManager.GetString("_InputPoints", resourceCulture);
            }
        }
        
        public static string _InputSetsOfBeams {
            get {
                return ResourceManager.GetString("_InputSetsOfBeams", resourceCulture);
            }
        }
        
        public static string _InputSupports {
            get {
                return ResourceManager.GetString("_InputSupports", resourceCulture);
            }
        }
        
        public static string _InputSurface_minus_LoadVector0ForAUniformlyDistributedLoad {
            get {
                return ResourceManager.GetString("_InputSurface_minus_LoadVector0ForAUniformlyDistributedLoad", resourceCulture);
            }
        }
        
        public static string _InputSurface_minus_LoadVectors0OneForEachMesh_minus_FaceInCaseTheNumberOfFacesIsGreaterThanTheNumber {
            get {
                return ResourceManager.GetString("_InputSurface_minus_LoadVectors0OneForEachMesh_minus_FaceInCaseTheNumberOfFacesIsGreaterThanTheNumber", resourceCulture);
            }
        }
        
        public static string _InsSLS {
            get {
                return ResourceManager.GetString("_InsSLS", resourceCulture);
            }
        }
        
        public static string _InsufficientSLS {
            get {
                return ResourceManager.GetString("_InsufficientSLS", resourceCulture);
            }
        }
        
        public static string _InsufficientULS {
            get {
                return ResourceManager.GetString("_InsufficientULS", resourceCulture);
            }
        }
        
        public static string _InsULS {
            get {
                return ResourceManager.GetString("_InsULS", resourceCulture);
            }
        }
        
        public static string _IntermediateValuesOfTheDesignCalculations {
            get {
                return ResourceManager.GetString("_IntermediateValuesOfTheDesignCalculations", resourceCulture);
            }
        }
        
        public static string _InternalAxialDeformationEnergy_ADE_0OfTheSelectedElementsOfTheSelectedLoad_minus_CasesPath_minus_Str {
            get {
                return ResourceManager.GetString("_InternalAxialDeformationEnergy_ADE_0OfTheSelectedElementsOfTheSelectedLoad_minus_CasesPath_minus_Str", resourceCulture);
            }
        }
        
        public static string _InternalBendingEnergy_BE_0OfTheSelectedElementsOfTheSelectedLoad_minus_CasesPath_minus_StructureElem {
            get {
                return ResourceManager.GetString("_InternalBendingEnergy_BE_0OfTheSelectedElementsOfTheSelectedLoad_minus_CasesPath_minus_StructureElem", resourceCulture);
            }
        }
        
        public static string _InternalElasticEnergy0OfEachLoad_minus_CasesOfTheModel {
            get {
                return ResourceManager.GetString("_InternalElasticEnergy0OfEachLoad_minus_CasesOfTheModel", resourceCulture);
            }
        }
        
        public static string _InterpolatesBetweenABaseGeometry_00_AndGivenShape_S__10_ {
            get {
                return ResourceManager.GetString("_InterpolatesBetweenABaseGeometry_00_AndGivenShape_S__10_", resourceCulture);
            }
        }
        
        public static string _InterpolateShapes_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_InterpolateShapes_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _InterSecPoints {
            get {
                return ResourceManager.GetString("_InterSecPoints", resourceCulture);
            }
        }
        
        public static string _Intersecting {
            get {
                return ResourceManager.GetString("_Intersecting", resourceCulture);
            }
        }
        
        public static string _IntersectingLines {
            get {
                return ResourceManager.GetString("_IntersectingLines", resourceCulture);
            }
        }
        
        public static string _IntersectionGeometry {
            get {
                return ResourceManager.GetString("_IntersectionGeometry", resourceCulture);
            }
        }
        
        public static string _IntersectionPoints {
            get {
                return ResourceManager.GetString("_IntersectionPoints", resourceCulture);
            }
        }
        
        public static string _IntersectsGivenLinesToCutWithCuttingLinesAndReturnsResultingEnd_minus_PointsAndPieces {
            get {
                return ResourceManager.GetString("_IntersectsGivenLinesToCutWithCuttingLinesAndReturnsResultingEnd_minus_PointsAndPieces", resourceCulture);
            }
        }
        
        public static string _InterShape {
            get {
                return ResourceManager.GetString("_InterShape", resourceCulture);
            }
        }
        
        public static string _IP {
            get {
                return ResourceManager.GetString("_IP", resourceCulture);
            }
        }
        
        public static string _Ipp {
            get {
                return ResourceManager.GetString("_Ipp", resourceCulture);
            }
        }
        
        public static string _Ipp0 {
            get {
                return ResourceManager.GetString("_Ipp0", resourceCulture);
            }
        }
        
        public static string _IPts {
            get {
                return ResourceManager.GetString("_IPts", resourceCulture);
            }
        }
    }
}
