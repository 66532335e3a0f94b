namespace Quadaria.Properties {
    public partial class Resources {

        public static string _CrossSections {
            get {
                return ResourceManager.GetString("_CrossSections", resourceCulture);
            }
        }

        public static string _CrossSectionSelector_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CrossSectionSelector_Quadaria3D_", resourceCulture);
            }
        }

        public static string _CrossSectionToDisassemble {
            get {
                return ResourceManager.GetString("_CrossSectionToDisassemble", resourceCulture);
            }
        }

        public static string _CrtLineElement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CrtLineElement_Quadaria3D_", resourceCulture);
            }
        }

        public static string _CSMatch {
            get {
                return ResourceManager.GetString("_CSMatch", resourceCulture);
            }
        }

        public static string _CSProps {
            get {
                return ResourceManager.GetString("_CSProps", resourceCulture);
            }
        }

        public static string _CSV {
            get {
                return ResourceManager.GetString("_CSV", resourceCulture);
            }
        }

        public static string _Ct {
            get {
                return ResourceManager.GetString("_Ct", resourceCulture);
            }
        }

        public static string _Ct_minus_End {
            get {
                return ResourceManager.GetString("_Ct_minus_End", resourceCulture);
            }
        }

        public static string _Ct_minus_Start {
            get {
                return ResourceManager.GetString("_Ct_minus_Start", resourceCulture);
            }
        }

        public static string _Ct0 {
            get {
                return ResourceManager.GetString("_Ct0", resourceCulture);
            }
        }

        public static string _Ct0AtEnd_minus_Node {
            get {
                return ResourceManager.GetString("_Ct0AtEnd_minus_Node", resourceCulture);
            }
        }

        public static string _Ct0AtStarting_minus_Node {
            get {
                return ResourceManager.GetString("_Ct0AtStarting_minus_Node", resourceCulture);
            }
        }

        public static string _CullCurves {
            get {
                return ResourceManager.GetString("_CullCurves", resourceCulture);
            }
        }

        public static string _CullCurves_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_CullCurves_Quadaria3D_", resourceCulture);
            }
        }

        public static string _CulledCurves {
            get {
                return ResourceManager.GetString("_CulledCurves", resourceCulture);
            }
        }

        public static string _Curves {
            get {
                return ResourceManager.GetString("_Curves", resourceCulture);
            }
        }

        public static string _CurvesOfRenderedResults {
            get {
                return ResourceManager.GetString("_CurvesOfRenderedResults", resourceCulture);
            }
        }

        public static string _CurveWhichConnectsTheNodesThatArePartOfTheLineJointFixesTheLine_minus_JointSTangentialX_minus_Direct {
            get {
                return ResourceManager.GetString("_CurveWhichConnectsTheNodesThatArePartOfTheLineJointFixesTheLine_minus_JointSTangentialX_minus_Direct", resourceCulture);
            }
        }

        public static string _Cuts {
            get {
                return ResourceManager.GetString("_Cuts", resourceCulture);
            }
        }

        public static string _CuttingCurves {
            get {
                return ResourceManager.GetString("_CuttingCurves", resourceCulture);
            }
        }

        public static string _Cw {
            get {
                return ResourceManager.GetString("_Cw", resourceCulture);
            }
        }

        public static string _Cw0 {
            get {
                return ResourceManager.GetString("_Cw0", resourceCulture);
            }
        }

        public static string _D {
            get {
                return ResourceManager.GetString("_D", resourceCulture);
            }
        }

        public static string _DA {
            get {
                return ResourceManager.GetString("_DA", resourceCulture);
            }
        }

        public static string _DADeg {
            get {
                return ResourceManager.GetString("_DADeg", resourceCulture);
            }
        }

        public static string _DAlpha {
            get {
                return ResourceManager.GetString("_DAlpha", resourceCulture);
            }
        }

        public static string _DAlphaDeg {
            get {
                return ResourceManager.GetString("_DAlphaDeg", resourceCulture);
            }
        }

        public static string _DecomposesAModelIntoItsComponents {
            get {
                return ResourceManager.GetString("_DecomposesAModelIntoItsComponents", resourceCulture);
            }
        }

        public static string _DecomposesBeamsAndShellsIntoTheirComponents {
            get {
                return ResourceManager.GetString("_DecomposesBeamsAndShellsIntoTheirComponents", resourceCulture);
            }
        }

        public static string _DefAxes {
            get {
                return ResourceManager.GetString("_DefAxes", resourceCulture);
            }
        }

        public static string _DefDir {
            get {
                return ResourceManager.GetString("_DefDir", resourceCulture);
            }
        }

        public static string _DefinesGeometricImperfections_InclinationCurvature_OnBeamsAndTrusses {
            get {
                return ResourceManager.GetString("_DefinesGeometricImperfections_InclinationCurvature_OnBeamsAndTrusses", resourceCulture);
            }
        }

        public static string _DefinesLoad_minus_Case_minus_CombinationsForAStructuralModel {
            get {
                return ResourceManager.GetString("_DefinesLoad_minus_Case_minus_CombinationsForAStructuralModel", resourceCulture);
            }
        }

        public static string _DefinesTheMechanicPropertiesOfAnIsotropicMaterial {
            get {
                return ResourceManager.GetString("_DefinesTheMechanicPropertiesOfAnIsotropicMaterial", resourceCulture);
            }
        }

        public static string _DefinesTheMechanicPropertiesOfAnOrthotropicMaterial {
            get {
                return ResourceManager.GetString("_DefinesTheMechanicPropertiesOfAnOrthotropicMaterial", resourceCulture);
            }
        }

        public static string _DefinitionOfAJoint {
            get {
                return ResourceManager.GetString("_DefinitionOfAJoint", resourceCulture);
            }
        }

        public static string _DefMax {
            get {
                return ResourceManager.GetString("_DefMax", resourceCulture);
            }
        }

        public static string _DefMesh {
            get {
                return ResourceManager.GetString("_DefMesh", resourceCulture);
            }
        }

        public static string _DefModel {
            get {
                return ResourceManager.GetString("_DefModel", resourceCulture);
            }
        }

        public static string _Deformation {
            get {
                return ResourceManager.GetString("_Deformation", resourceCulture);
            }
        }

        public static string _DeformationDirection {
            get {
                return ResourceManager.GetString("_DeformationDirection", resourceCulture);
            }
        }

        public static string _DeformationEnergy_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DeformationEnergy_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DeformationScale {
            get {
                return ResourceManager.GetString("_DeformationScale", resourceCulture);
            }
        }

        public static string _DeformedAxes {
            get {
                return ResourceManager.GetString("_DeformedAxes", resourceCulture);
            }
        }

        public static string _DeformedBeamAxes {
            get {
                return ResourceManager.GetString("_DeformedBeamAxes", resourceCulture);
            }
        }

        public static string _DeformedMesh {
            get {
                return ResourceManager.GetString("_DeformedMesh", resourceCulture);
            }
        }

        public static string _DeformedModel {
            get {
                return ResourceManager.GetString("_DeformedModel", resourceCulture);
            }
        }

        public static string _DeformedModelAsItComesOutOfTheModelView_minus_Component {
            get {
                return ResourceManager.GetString("_DeformedModelAsItComesOutOfTheModelView_minus_Component", resourceCulture);
            }
        }

        public static string _DeformedModelWithNodalDisplacementsAsDisplayed {
            get {
                return ResourceManager.GetString("_DeformedModelWithNodalDisplacementsAsDisplayed", resourceCulture);
            }
        }

        public static string _DeformedModelWithNodalDisplacementsAsDisplayedInOrderToSaveComputationalResourcesTheOutputIsCreatedO {
            get {
                return ResourceManager.GetString("_DeformedModelWithNodalDisplacementsAsDisplayedInOrderToSaveComputationalResourcesTheOutputIsCreatedO", resourceCulture);
            }
        }

        public static string _DEnergy {
            get {
                return ResourceManager.GetString("_DEnergy", resourceCulture);
            }
        }

        public static string _Density {
            get {
                return ResourceManager.GetString("_Density", resourceCulture);
            }
        }

        public static string _DensityOfMaterial0ForDisplayOfSphere {
            get {
                return ResourceManager.GetString("_DensityOfMaterial0ForDisplayOfSphere", resourceCulture);
            }
        }

        public static string _DeserializedModel {
            get {
                return ResourceManager.GetString("_DeserializedModel", resourceCulture);
            }
        }

        public static string _Details {
            get {
                return ResourceManager.GetString("_Details", resourceCulture);
            }
        }

        public static string _Details_questionmark_ {
            get {
                return ResourceManager.GetString("_Details_questionmark_", resourceCulture);
            }
        }

        public static string _DetectCollision_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DetectCollision_Quadaria3D_", resourceCulture);
            }
        }

        public static string _Diameter {
            get {
                return ResourceManager.GetString("_Diameter", resourceCulture);
            }
        }

        public static string _Diameter0 {
            get {
                return ResourceManager.GetString("_Diameter0", resourceCulture);
            }
        }

        public static string _Diameter0OfCrossSection {
            get {
                return ResourceManager.GetString("_Diameter0OfCrossSection", resourceCulture);
            }
        }

        public static string _Dir {
            get {
                return ResourceManager.GetString("_Dir", resourceCulture);
            }
        }

        public static string _Direction {
            get {
                return ResourceManager.GetString("_Direction", resourceCulture);
            }
        }

        public static string _DirectionForTransformingThePrincipalVectorsGetsProjectedIntoThePlaneSpannedByVec1AndVec2 {
            get {
                return ResourceManager.GetString("_DirectionForTransformingThePrincipalVectorsGetsProjectedIntoThePlaneSpannedByVec1AndVec2", resourceCulture);
            }
        }

        public static string _DirectionOfGravity {
            get {
                return ResourceManager.GetString("_DirectionOfGravity", resourceCulture);
            }
        }

        public static string _DirectionOfTheElementPointingAwayFromTheNode {
            get {
                return ResourceManager.GetString("_DirectionOfTheElementPointingAwayFromTheNode", resourceCulture);
            }
        }

        public static string _DirectlyDefinesTheSpringStiffnessOfAnElement {
            get {
                return ResourceManager.GetString("_DirectlyDefinesTheSpringStiffnessOfAnElement", resourceCulture);
            }
        }

        public static string _Dirs {
            get {
                return ResourceManager.GetString("_Dirs", resourceCulture);
            }
        }

        public static string _DirX {
            get {
                return ResourceManager.GetString("_DirX", resourceCulture);
            }
        }

        public static string _Disassemble {
            get {
                return ResourceManager.GetString("_Disassemble", resourceCulture);
            }
        }

        public static string _DisassembleCrossSection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DisassembleCrossSection_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DisassembledElement {
            get {
                return ResourceManager.GetString("_DisassembledElement", resourceCulture);
            }
        }

        public static string _DisassembledMaterial {
            get {
                return ResourceManager.GetString("_DisassembledMaterial", resourceCulture);
            }
        }

        public static string _DisassembledModel {
            get {
                return ResourceManager.GetString("_DisassembledModel", resourceCulture);
            }
        }

        public static string _DisassembleElement_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DisassembleElement_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DisassembleLCC {
            get {
                return ResourceManager.GetString("_DisassembleLCC", resourceCulture);
            }
        }

        public static string _DisassembleLoad_minus_Case_minus_Combination_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DisassembleLoad_minus_Case_minus_Combination_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DisassembleMaterial_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DisassembleMaterial_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DisassembleMeshLoad_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DisassembleMeshLoad_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DisassembleModel_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DisassembleModel_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DisassemblesCross_minus_SectionsIntoTheirComponents {
            get {
                return ResourceManager.GetString("_DisassemblesCross_minus_SectionsIntoTheirComponents", resourceCulture);
            }
        }

        public static string _DisassemblesElementsIntoTheirComponents {
            get {
                return ResourceManager.GetString("_DisassemblesElementsIntoTheirComponents", resourceCulture);
            }
        }

        public static string _DisassemblesLoad_minus_Case_minus_Combinations {
            get {
                return ResourceManager.GetString("_DisassemblesLoad_minus_Case_minus_Combinations", resourceCulture);
            }
        }

        public static string _DisMLoad {
            get {
                return ResourceManager.GetString("_DisMLoad", resourceCulture);
            }
        }

        public static string _Disp {
            get {
                return ResourceManager.GetString("_Disp", resourceCulture);
            }
        }

        public static string _DispatchElements {
            get {
                return ResourceManager.GetString("_DispatchElements", resourceCulture);
            }
        }

        public static string _DispatchElementsFromListOfElements_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_DispatchElementsFromListOfElements_Quadaria3D_", resourceCulture);
            }
        }

        public static string _DispatchesElementsFromAListOfElementsAccordingToGivenCriteriaToTwoGroupsSelectedOrRejected {
            get {
                return ResourceManager.GetString("_DispatchesElementsFromAListOfElementsAccordingToGivenCriteriaToTwoGroupsSelectedOrRejected", resourceCulture);
            }
        }

        public static string _DispDir {
            get {
                return ResourceManager.GetString("_DispDir", resourceCulture);
            }
        }

        public static string _DispIter {
            get {
                return ResourceManager.GetString("_DispIter", resourceCulture);
            }
        }

        public static string _DisplacementDirection {
            get {
                return ResourceManager.GetString("_DisplacementDirection", resourceCulture);
            }
        }

        public static string _DisplacementIterations {
            get {
                return ResourceManager.GetString("_DisplacementIterations", resourceCulture);
            }
        }

        public static string _Displacements {
            get {
                return ResourceManager.GetString("_Displacements", resourceCulture);
            }
        }

        public static string _DisplacementsPosition {
            get {
                return ResourceManager.GetString("_DisplacementsPosition", resourceCulture);
            }
        }

        public static string _Distance {
            get {
                return ResourceManager.GetString("_Distance", resourceCulture);
            }
        }

        public static string _DistanceBetweenPointsOfInputPAndC_I_ {
            get {
                return ResourceManager.GetString("_DistanceBetweenPointsOfInputPAndC_I_", resourceCulture);
            }
        }

        public static string _DistanceOfCenterOfGravityOfTheCrossSectionFromTheUpperCrossSectionBoundary0 {
            get {
                return ResourceManager.GetString("_DistanceOfCenterOfGravityOfTheCrossSectionFromTheUpperCrossSectionBoundary0", resourceCulture);
            }
        }

        public static string _DistanceOfCenterOfShearOfTheCrossSectionFromTheUpperCrossSectionBoundary0 {
            get {
                return ResourceManager.GetString("_DistanceOfCenterOfShearOfTheCrossSectionFromTheUpperCrossSectionBoundary0", resourceCulture);
            }
        }

        public static string _DistanceOfTransverseLoad0FromTheCenterOfShearOfTheCrossSectionIsPositiveIfTheLoadPointsTowardsTheShe {
            get {
                return ResourceManager.GetString("_DistanceOfTransverseLoad0FromTheCenterOfShearOfTheCrossSectionIsPositiveIfTheLoadPointsTowardsTheShe", resourceCulture);
            }
        }

        public static string _DistributionOfWeights {
            get {
                return ResourceManager.GetString("_DistributionOfWeights", resourceCulture);
            }
        }

        public static string _DoesIncrementalGeometricallyNon_minus_LinearAnalysisForLoadsInLoadCaseZero {
            get {
                return ResourceManager.GetString("_DoesIncrementalGeometricallyNon_minus_LinearAnalysisForLoadsInLoadCaseZero", resourceCulture);
            }
        }

        public static string _Dofs {
            get {
                return ResourceManager.GetString("_Dofs", resourceCulture);
            }
        }

        public static string _Dofs_minus_End {
            get {
                return ResourceManager.GetString("_Dofs_minus_End", resourceCulture);
            }
        }

        public static string _Dofs_minus_Start {
            get {
                return ResourceManager.GetString("_Dofs_minus_Start", resourceCulture);
            }
        }

        public static string _DStV {
            get {
                return ResourceManager.GetString("_DStV", resourceCulture);
            }
        }

        public static string _E {
            get {
                return ResourceManager.GetString("_E", resourceCulture);
            }
        }

        public static string _E1 {
            get {
                return ResourceManager.GetString("_E1", resourceCulture);
            }
        }

        public static string _E1_or_2 {
            get {
                return ResourceManager.GetString("_E1_or_2", resourceCulture);
            }
        }

        public static string _E2 {
            get {
                return ResourceManager.GetString("_E2", resourceCulture);
            }
        }

        public static string _Ecce_minus_Locs {
            get {
                return ResourceManager.GetString("_Ecce_minus_Locs", resourceCulture);
            }
        }

        public static string _EcceGlo {
            get {
                return ResourceManager.GetString("_EcceGlo", resourceCulture);
            }
        }

        public static string _EcceLoc {
            get {
                return ResourceManager.GetString("_EcceLoc", resourceCulture);
            }
        }

        public static string _Eccent_minus_Beam {
            get {
                return ResourceManager.GetString("_Eccent_minus_Beam", resourceCulture);
            }
        }

        public static string _Eccent_minus_CroSec {
            get {
                return ResourceManager.GetString("_Eccent_minus_CroSec", resourceCulture);
            }
        }

        public static string _Eccentricities {
            get {
                return ResourceManager.GetString("_Eccentricities", resourceCulture);
            }
        }

        public static string _EccentricityOnBeam_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_EccentricityOnBeam_Quadaria3D_", resourceCulture);
            }
        }

        public static string _EccentricityOnCrossSection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_EccentricityOnCrossSection_Quadaria3D_", resourceCulture);
            }
        }

        public static string _EdgeRefinementFactor {
            get {
                return ResourceManager.GetString("_EdgeRefinementFactor", resourceCulture);
            }
        }

        public static string _Eigen_minus_ValuesOfTheModel {
            get {
                return ResourceManager.GetString("_Eigen_minus_ValuesOfTheModel", resourceCulture);
            }
        }

        public static string _EigenModes {
            get {
                return ResourceManager.GetString("_EigenModes", resourceCulture);
            }
        }

        public static string _EigenModes_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_EigenModes_Quadaria3D_", resourceCulture);
            }
        }

        public static string _Eigenvalues {
            get {
                return ResourceManager.GetString("_Eigenvalues", resourceCulture);
            }
        }

        public static string _Elast {
            get {
                return ResourceManager.GetString("_Elast", resourceCulture);
            }
        }

        public static string _ElasticDesign {
            get {
                return ResourceManager.GetString("_ElasticDesign", resourceCulture);
            }
        }

        public static string _ElasticEnergy0 {
            get {
                return ResourceManager.GetString("_ElasticEnergy0", resourceCulture);
            }
        }

        public static string _ElasticEnergyChange0 {
            get {
                return ResourceManager.GetString("_ElasticEnergyChange0", resourceCulture);
            }
        }

        public static string _ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnTheNegativeLocalZ_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnTheNegativeLocalZ_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnThePositiveLocalZ_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_ElasticResistanceMoment0AboutTheLocalY_minus_AxisForTheExtremePointOnThePositiveLocalZ_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnTheNegativeLocalY_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnTheNegativeLocalY_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnThePositiveLocalY_minus_AxisIf0 {
            get {
                return ResourceManager.GetString("_ElasticResistanceMoment0AboutTheLocalZ_minus_AxisForTheExtremePointOnThePositiveLocalY_minus_AxisIf0", resourceCulture);
            }
        }

        public static string _Elem {
            get {
                return ResourceManager.GetString("_Elem", resourceCulture);
            }
        }

        public static string _Elem_or_Id {
            get {
                return ResourceManager.GetString("_Elem_or_Id", resourceCulture);
            }
        }

        public static string _Element {
            get {
                return ResourceManager.GetString("_Element", resourceCulture);
            }
        }

        public static string _Element_minus_Load {
            get {
                return ResourceManager.GetString("_Element_minus_Load", resourceCulture);
            }
        }

        public static string _Element_or_Identifier {
            get {
                return ResourceManager.GetString("_Element_or_Identifier", resourceCulture);
            }
        }

        public static string _ElementActivation_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ElementActivation_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ElementFelting_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ElementFelting_Quadaria3D_", resourceCulture);
            }
        }

        public static string _ElementIdentifier {
            get {
                return ResourceManager.GetString("_ElementIdentifier", resourceCulture);
            }
        }

        public static string _ElementIdentifiers {
            get {
                return ResourceManager.GetString("_ElementIdentifiers", resourceCulture);
            }
        }

        public static string _ElementIdentifiers_or_Breps {
            get {
                return ResourceManager.GetString("_ElementIdentifiers_or_Breps", resourceCulture);
            }
        }

        public static string _ElementIDs {
            get {
                return ResourceManager.GetString("_ElementIDs", resourceCulture);
            }
        }

        public static string _ElementIsActive {
            get {
                return ResourceManager.GetString("_ElementIsActive", resourceCulture);
            }
        }

        public static string _ElementQuery_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ElementQuery_Quadaria3D_", resourceCulture);
            }
        }

        public static string _Elements {
            get {
                return ResourceManager.GetString("_Elements", resourceCulture);
            }
        }

        public static string _Elements_or_Identifiers {
            get {
                return ResourceManager.GetString("_Elements_or_Identifiers", resourceCulture);
            }
        }

        public static string _ElementsConformingToTheSelectionCriteria {
            get {
                return ResourceManager.GetString("_ElementsConformingToTheSelectionCriteria", resourceCulture);
            }
        }

        public static string _ElementsConnectedToTheNode {
            get {
                return ResourceManager.GetString("_ElementsConnectedToTheNode", resourceCulture);
            }
        }

        public static string _ElementSet {
            get {
                return ResourceManager.GetString("_ElementSet", resourceCulture);
            }
        }

        public static string _ElementsOrIdentifiersOfElementsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_ElementsOrIdentifiersOfElementsForWhichToRetrieveResultsByDefaultAllElementsAreIncluded", resourceCulture);
            }
        }

        public static string _ElementsOrIdentifiersOfElementsForWhichToRetrieveUtilizationValuesByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_ElementsOrIdentifiersOfElementsForWhichToRetrieveUtilizationValuesByDefaultAllElementsAreIncluded", resourceCulture);
            }
        }

        public static string _ElementsOrIdentifiersOfElementsToBeQueriedByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_ElementsOrIdentifiersOfElementsToBeQueriedByDefaultAllElementsAreIncluded", resourceCulture);
            }
        }

        public static string _ElementsWhichWereRejected {
            get {
                return ResourceManager.GetString("_ElementsWhichWereRejected", resourceCulture);
            }
        }

        public static string _ElementsWhichWereSelected {
            get {
                return ResourceManager.GetString("_ElementsWhichWereSelected", resourceCulture);
            }
        }

        public static string _ElementTags {
            get {
                return ResourceManager.GetString("_ElementTags", resourceCulture);
            }
        }

        public static string _ElementTypes {
            get {
                return ResourceManager.GetString("_ElementTypes", resourceCulture);
            }
        }

        public static string _ElemFelting {
            get {
                return ResourceManager.GetString("_ElemFelting", resourceCulture);
            }
        }

        public static string _ElemId {
            get {
                return ResourceManager.GetString("_ElemId", resourceCulture);
            }
        }

        public static string _ElemIdentifiers {
            get {
                return ResourceManager.GetString("_ElemIdentifiers", resourceCulture);
            }
        }

        public static string _ElemIds {
            get {
                return ResourceManager.GetString("_ElemIds", resourceCulture);
            }
        }

        public static string _ElemQuery {
            get {
                return ResourceManager.GetString("_ElemQuery", resourceCulture);
            }
        }

        public static string _Elems {
            get {
                return ResourceManager.GetString("_Elems", resourceCulture);
            }
        }

        public static string _Elems_or_Ids {
            get {
                return ResourceManager.GetString("_Elems_or_Ids", resourceCulture);
            }
        }

        public static string _ElemSet {
            get {
                return ResourceManager.GetString("_ElemSet", resourceCulture);
            }
        }

        public static string _ElemTypes {
            get {
                return ResourceManager.GetString("_ElemTypes", resourceCulture);
            }
        }

        public static string _EliminatesIdenticalLinesFromTheGivenSetOfLines {
            get {
                return ResourceManager.GetString("_EliminatesIdenticalLinesFromTheGivenSetOfLines", resourceCulture);
            }
        }

        public static string _EliminatesIdenticalPointsFromTheGivenSetOfPoints {
            get {
                return ResourceManager.GetString("_EliminatesIdenticalPointsFromTheGivenSetOfPoints", resourceCulture);
            }
        }

        public static string _ELoad {
            get {
                return ResourceManager.GetString("_ELoad", resourceCulture);
            }
        }

        public static string _EModes {
            get {
                return ResourceManager.GetString("_EModes", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfCrossSectionNames {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfCrossSectionNames", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfEccentricitySymbols {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfEccentricitySymbols", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfElementIDsNElementsCanBeGivenNon_minus_UniqueNamesOnCreationTheseCanB {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfElementIDsNElementsCanBeGivenNon_minus_UniqueNamesOnCreationTheseCanB", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfElementNumbersNElementsAreNumberedConsecutivelyStartingFrom0MeshesCou {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfElementNumbersNElementsAreNumberedConsecutivelyStartingFrom0MeshesCou", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfMaterialNames {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfMaterialNames", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfMomentsAboutTheLocalY_minus_Axis0NTurnOnTheLocalAxesInTheDisplayScale {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfMomentsAboutTheLocalY_minus_Axis0NTurnOnTheLocalAxesInTheDisplayScale", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfMomentsAboutTheLocalZ_minus_Axis0NTurnOnTheLocalAxesInTheDisplayScale {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfMomentsAboutTheLocalZ_minus_Axis0NTurnOnTheLocalAxesInTheDisplayScale", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfNodeNumbersNNodesAreNumberedConsecutivelyStartingFrom0 {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfNodeNumbersNNodesAreNumberedConsecutivelyStartingFrom0", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfShearForcesInLocalY_minus_Direction0NTurnOnTheLocalAxesInTheDisplaySc {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfShearForcesInLocalY_minus_Direction0NTurnOnTheLocalAxesInTheDisplaySc", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfShearForcesInLocalZ_minus_Direction0NTurnOnTheLocalAxesInTheDisplaySc {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfShearForcesInLocalZ_minus_Direction0NTurnOnTheLocalAxesInTheDisplaySc", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfTheNormalForce0 {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfTheNormalForce0", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheDisplayOfTorsionalMoments0NShowBendingMomentAboutLocalX_minus_Axis_TorsionalMo {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheDisplayOfTorsionalMoments0NShowBendingMomentAboutLocalX_minus_Axis_TorsionalMo", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheNumericalDisplayOfLoadMagnitudesKNAndPointMassesKg {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheNumericalDisplayOfLoadMagnitudesKNAndPointMassesKg", resourceCulture);
            }
        }

        public static string _Enables_or_DisablesTheNumericalDisplayOfNIIKNWhichIsTheNormalForcesUsedToCalculateThIIEffects {
            get {
                return ResourceManager.GetString("_Enables_or_DisablesTheNumericalDisplayOfNIIKNWhichIsTheNormalForcesUsedToCalculateThIIEffects", resourceCulture);
            }
        }
    }
}
