namespace Quadaria.Properties {
    public partial class Resources {
        public static string AdaptThePositionOfTheTrussCellsSoThatTheAnglesBetweenTrussMembersAreAsLargeAsPossible {
            get {
                return ResourceManager.GetString("AdaptThePositionOfTheTrussCellsSoThatTheAnglesBetweenTrussMembersAreAsLargeAsPossible", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Analyse {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Analyse", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap AnalyseThI {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AnalyseThI", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap AnalyseThII {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AnalyseThII", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap AnalyseThNL {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AnalyseThNL", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Analysis_A {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Analysis_A", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Analysis_B {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Analysis_B", resourceCulture);
            }
        }
        public static string AngleEnergyOfTheResultingTrussPerTrussCell {
            get {
                return ResourceManager.GetString("AngleEnergyOfTheResultingTrussPerTrussCell", resourceCulture);
            }
        }
        public static string AnnotationScale {
            get {
                return ResourceManager.GetString("AnnotationScale", resourceCulture);
            }
        }
        public static string AnnotScale {
            get {
                return ResourceManager.GetString("AnnotScale", resourceCulture);
            }
        }
        public static string APIDocumentation {
            get {
                return ResourceManager.GetString("APIDocumentation", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap AssembleModel {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AssembleModel", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Assembly {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Assembly", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap AssemblyInfo {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AssemblyInfo", resourceCulture);
            }
        }
        public static string AxisLinesOfTheTruss {
            get {
                return ResourceManager.GetString("AxisLinesOfTheTruss", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BeamDisplacements {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeamDisplacements", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BeamJoint {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeamJoint", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BeamJointAgent {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeamJointAgent", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BeamSet {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeamSet", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BeamView {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeamView", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BeamView_pUI {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BeamView_pUI", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BendingEnergy {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BendingEnergy", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BESO {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BESO", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BESODesigner {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BESODesigner", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BESODesignerShells {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BESODesignerShells", resourceCulture);
            }
        }
        public static string BESOFailedToConvergeTheStructureHasNoVolumeSoItIsNotPossibleToOptimizeTowardsTheTargetVolumeRatio {
            get {
                return ResourceManager.GetString("BESOFailedToConvergeTheStructureHasNoVolumeSoItIsNotPossibleToOptimizeTowardsTheTargetVolumeRatio", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BoxProfile {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BoxProfile", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BoxProfileBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BoxProfileBeam", resourceCulture);
            }
        }
        public static string BrepsRepresentationOfTheElements {
            get {
                return ResourceManager.GetString("BrepsRepresentationOfTheElements", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BuckledShapes {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BuckledShapes", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap BucklingModes {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BucklingModes", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CalculationReport {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CalculationReport", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CircularProfile {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CircularProfile", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CircularProfileBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CircularProfileBeam", resourceCulture);
            }
        }
        public static string ClearSettingsInsideDocument {
            get {
                return ResourceManager.GetString("ClearSettingsInsideDocument", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CollisionDetection {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CollisionDetection", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ConcentratedLineLoad {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConcentratedLineLoad", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ConnectedParts {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConnectedParts", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ConnectivityToBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConnectivityToBeam", resourceCulture);
            }
        }
        public static string CoordinateSystem {
            get {
                return ResourceManager.GetString("CoordinateSystem", resourceCulture);
            }
        }
        public static string CoordinateSystemsOfTheElements {
            get {
                return ResourceManager.GetString("CoordinateSystemsOfTheElements", resourceCulture);
            }
        }
        public static string CooSys {
            get {
                return ResourceManager.GetString("CooSys", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CroSecChecker_Aluminum {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CroSecChecker_Aluminum", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CroSecChecker_Any {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CroSecChecker_Any", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CroSecChecker_Container {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CroSecChecker_Container", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CroSecChecker_RC {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CroSecChecker_RC", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CroSecChecker_Steel {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CroSecChecker_Steel", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CroSecchecker_Timber {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CroSecchecker_Timber", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionJoint {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionJoint", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionManager {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionManager", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionProperties {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionProperties", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionRange {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionRange", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSections {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSections", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionSelector {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionSelector", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionTable {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionTable", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CrossSectionTableFromFile {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CrossSectionTableFromFile", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap CullCurves {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("CullCurves", resourceCulture);
            }
        }
        public static string DampingFactor {
            get {
                return ResourceManager.GetString("DampingFactor", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DecomposeModel {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DecomposeModel", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DeformationEnergy {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DeformationEnergy", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DeformFlow {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DeformFlow", resourceCulture);
            }
        }
        public static string DFac {
            get {
                return ResourceManager.GetString("DFac", resourceCulture);
            }
        }
        public static string DirectionOfTheVerticalLinesOfTheTrussAtTheEndsOfTheTrussCellsDoesNotApplyInCaseTheVectorLengthIsZero {
            get {
                return ResourceManager.GetString("DirectionOfTheVerticalLinesOfTheTrussAtTheEndsOfTheTrussCellsDoesNotApplyInCaseTheVectorLengthIsZero", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DisassembleLoadCase {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DisassembleLoadCase", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DisassembleMaterial {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DisassembleMaterial", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DisassembleMeshLoad {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DisassembleMeshLoad", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DisassembleModel {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DisassembleModel", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DisassembleSupport {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DisassembleSupport", resourceCulture);
            }
        }
        public static string DisclaimerRtf {
            get {
                return ResourceManager.GetString("DisclaimerRtf", resourceCulture);
            }
        }
        public static string DisclaimerTxt {
            get {
                return ResourceManager.GetString("DisclaimerTxt", resourceCulture);
            }
        }
        public static string DispAnnot {
            get {
                return ResourceManager.GetString("DispAnnot", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DispatchElement {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DispatchElement", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Displacement {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Displacement", resourceCulture);
            }
        }
        public static string DisplayAnnotations {
            get {
                return ResourceManager.GetString("DisplayAnnotations", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DissambleBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DissambleBeam", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DissembleCrossSection {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DissembleCrossSection", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap DissembleModel {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DissembleModel", resourceCulture);
            }
        }
        public static string Docs {
            get {
                return ResourceManager.GetString("Docs", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap EccentricityOnBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("EccentricityOnBeam", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap EccentricityOnCrossSection {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("EccentricityOnCrossSection", resourceCulture);
            }
        }
        public static string EditUserSettingsShowEverything {
            get {
                return ResourceManager.GetString("EditUserSettingsShowEverything", resourceCulture);
            }
        }
        public static string EditUserSettingsShowOverwritesOnly {
            get {
                return ResourceManager.GetString("EditUserSettingsShowOverwritesOnly", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap EigenModes {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("EigenModes", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ElementIntersection {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ElementIntersection", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ElementQuery {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ElementQuery", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ElementSelect {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ElementSelect", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ElementSelect2 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ElementSelect2", resourceCulture);
            }
        }
        public static string EnableOrDisableTheDisplayOfAnnotations {
            get {
                return ResourceManager.GetString("EnableOrDisableTheDisplayOfAnnotations", resourceCulture);
            }
        }
        public static string EnablesOrDisablesTheDisplayOfCompressiveReactions {
            get {
                return ResourceManager.GetString("EnablesOrDisablesTheDisplayOfCompressiveReactions", resourceCulture);
            }
        }
        public static string EnablesOrDisablesTheDisplayOfTensileReactions {
            get {
                return ResourceManager.GetString("EnablesOrDisablesTheDisplayOfTensileReactions", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap EsoDesigner {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("EsoDesigner", resourceCulture);
            }
        }
        public static string Examples {
            get {
                return ResourceManager.GetString("Examples", resourceCulture);
            }
        }
        public static string ExchangeUAndVDirectionsForPopulatingTheSurfaceWithTrussPatterns {
            get {
                return ResourceManager.GetString("ExchangeUAndVDirectionsForPopulatingTheSurfaceWithTrussPatterns", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Export_E2K {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Export_E2K", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Export_IFC {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Export_IFC", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Export_S2K {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Export_S2K", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Export_SAF {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Export_SAF", resourceCulture);
            }
        }
        public static string ExportModelToSAFQuadaria3D {
            get {
                return ResourceManager.GetString("ExportModelToSAFQuadaria3D", resourceCulture);
            }
        }
        public static string ExportModelToXlsxFileExcelUsingStructuralAnalysisFormat {
            get {
                return ResourceManager.GetString("ExportModelToXlsxFileExcelUsingStructuralAnalysisFormat", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap ExtractLoadcase {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ExtractLoadcase", resourceCulture);
            }
        }
        public static string FactorForScalingTheMaximumParameterChangeFromOneIterationToTheNext {
            get {
                return ResourceManager.GetString("FactorForScalingTheMaximumParameterChangeFromOneIterationToTheNext", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FancyView_pUI {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FancyView_pUI", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FEModul {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FEModul", resourceCulture);
            }
        }
        public static string FLipTheUDirectionForPopulatingTheSurfaceWithTrussPatterns {
            get {
                return ResourceManager.GetString("FLipTheUDirectionForPopulatingTheSurfaceWithTrussPatterns", resourceCulture);
            }
        }
        public static string FLipTheVDirectionForPopulatingTheSurfaceWithTrussPatterns {
            get {
                return ResourceManager.GetString("FLipTheVDirectionForPopulatingTheSurfaceWithTrussPatterns", resourceCulture);
            }
        }
        public static string FlipU {
            get {
                return ResourceManager.GetString("FlipU", resourceCulture);
            }
        }
        public static string FlipUDirection {
            get {
                return ResourceManager.GetString("FlipUDirection", resourceCulture);
            }
        }
        public static string FlipV {
            get {
                return ResourceManager.GetString("FlipV", resourceCulture);
            }
        }
        public static string FlipVDirection {
            get {
                return ResourceManager.GetString("FlipVDirection", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Force {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Force", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap FormFinder_E {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FormFinder_E", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap GapLoad {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GapLoad", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap GapLoad2 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GapLoad2", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap GenerateCrossSectionTable {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GenerateCrossSectionTable", resourceCulture);
            }
        }
        public static string GeometryInputUnits {
            get {
                return ResourceManager.GetString("GeometryInputUnits", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap GeometryToStructure {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GeometryToStructure", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap GetCellsFromLines {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GetCellsFromLines", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Gravity {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Gravity", resourceCulture);
            }
        }
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        public static string IdentifierOfElementOrElementToAttachAMaterialTo {
            get {
                return ResourceManager.GetString("IdentifierOfElementOrElementToAttachAMaterialTo", resourceCulture);
            }
        }
        public static string IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation {
            get {
                return ResourceManager.GetString("IfNoInputIsProvidedTheResultsForTheDefaultLoadCaseAreRetrievedTheDefaultLoadCaseIsEitherTheOneSelectedByTheNearestUpstreamComponentOrTheFirstActiveLoadCaseIfNoLoadCaseSelectionHasBeenMadeIfYouReUnsureAboutTheCurrentDefaultLoadCaseYouCanConnectTheModelToAPanelWhichWillDisplayTheRelevantInformation", resourceCulture);
            }
        }
        public static string IfTrueMapsTheSizeOfReactionForceAndMomentSymbolsToTheGivenSizeRangeRangeDefinedBelowIfFalseUsesBelowScalingFactorsForMomentsAndForces {
            get {
                return ResourceManager.GetString("IfTrueMapsTheSizeOfReactionForceAndMomentSymbolsToTheGivenSizeRangeRangeDefinedBelowIfFalseUsesBelowScalingFactorsForMomentsAndForces", resourceCulture);
            }
        }
        public static string IgnoreSmaller {
            get {
                return ResourceManager.GetString("IgnoreSmaller", resourceCulture);
            }
        }
        public static string IgnoreValuesSmallerThan {
            get {
                return ResourceManager.GetString("IgnoreValuesSmallerThan", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Imperfection {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Imperfection", resourceCulture);
            }
        }
        public static string Imperial {
            get {
                return ResourceManager.GetString("Imperial", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Import_IFC {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Import_IFC", resourceCulture);
            }
        }
        public static string IndexOfReactionForceOrMomentComponentToDisplay0Fx1Fy2Fz3Mx4My5Mz {
            get {
                return ResourceManager.GetString("IndexOfReactionForceOrMomentComponentToDisplay0Fx1Fy2Fz3Mx4My5Mz", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap IndexToBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("IndexToBeam", resourceCulture);
            }
        }
        public static string InformationRegardingTheDynamicRelaxationProcess {
            get {
                return ResourceManager.GetString("InformationRegardingTheDynamicRelaxationProcess", resourceCulture);
            }
        }
        public static string InputLoadsWhichWereNotMeshLoadsOrNotOfTheSpecifiedLoadCaseTheyHaveNotBeenDisassembled {
            get {
                return ResourceManager.GetString("InputLoadsWhichWereNotMeshLoadsOrNotOfTheSpecifiedLoadCaseTheyHaveNotBeenDisassembled", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap InterpolateShapes {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("InterpolateShapes", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap IProfile {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("IProfile", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap IProfileBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("IProfileBeam", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Joints {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Joints", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap JSON_Export {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("JSON_Export", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap JSON_Import {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("JSON_Import", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_EXCEL {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_EXCEL", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_Oasys {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_Oasys", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_RSTAB {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_RSTAB", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_RSTAB5 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_RSTAB5", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_RSTAB6 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_RSTAB6", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_RSTAB7 {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_RSTAB7", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Quadaria_XML {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadaria_XML", resourceCulture);
            }
        }
        public static string Quadaria3D {
            get {
                return ResourceManager.GetString("Quadaria3D", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap QuadariaCategoryLogo {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("QuadariaCategoryLogo", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap KDTree {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("KDTree", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap KeyListener {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("KeyListener", resourceCulture);
            }
        }
        public static string KNmToM {
            get {
                return ResourceManager.GetString("KNmToM", resourceCulture);
            }
        }
        public static string KNToM {
            get {
                return ResourceManager.GetString("KNToM", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Legend {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Legend", resourceCulture);
            }
        }
        public static string LengthTolerance {
            get {
                return ResourceManager.GetString("LengthTolerance", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LicenceInformation {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LicenceInformation", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap License {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("License", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LineJoint {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LineJoint", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LineLineIntersection {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LineLineIntersection", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LineLoad {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LineLoad", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LineToBeam {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LineToBeam", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap Loadcase {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Loadcase", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LoadCaseCombinationOptions {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadCaseCombinationOptions", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LoadCaseCombinator {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadCaseCombinator", resourceCulture);
            }
        }
        public static string LoadCaseOfTheMeshLoadsThatShallBeDisassembledByDefaultAllMeshLoadsWillBeDisassembled {
            get {
                return ResourceManager.GetString("LoadCaseOfTheMeshLoadsThatShallBeDisassembledByDefaultAllMeshLoadsWillBeDisassembled", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LoadCaseProperties {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadCaseProperties", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LoadCaseSelector {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadCaseSelector", resourceCulture);
            }
        }
        public static global::System.Drawing.Bitmap LoadCombinationSettings {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LoadCombinationSettings", resourceCulture);
            }
        }
    }
}
