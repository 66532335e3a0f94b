namespace Quadaria.Properties {
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to List of models to interpolate to.
        /// </summary>
        public static string _ListOfModelsToInterpolateTo {
            get {
                return ResourceManager.GetString("_ListOfModelsToInterpolateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of names of load cases combinations that are considered for BESO by default all load cases combinations are used.
        ///Predefined load cases combinations are declared in a model file using the syntax &quot;[Name of combination]&quot;.
        ///Example weight | wind.
        ///Each given name needs to correspond to the declaration of a predefined load cases combination in ANY .c3d file used as a model..
        /// </summary>
        public static string _ListOfNamesOfLoadCasesCombinationsThatAreConsideredForBESOByDefaultAllLoadCasesCombinationsAreUsed {
            get {
                return ResourceManager.GetString("_ListOfNamesOfLoadCasesCombinationsThatAreConsideredForBESOByDefaultAllLoadCasesCombi" +
                        "nationsAreUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of orientation vectors for defining the local x-axis of the shell elements. The list of heights will be mapped on this list of vectors such that dir&apos;[i}=dir[min(i,dir.Count)].
        /// </summary>
        public static string _ListOfOrientationVectorsForDefiningTheLocalX_minus_AxisOfTheShellElementsTheListOfHeightsWillBeMappe {
            get {
                return ResourceManager.GetString("_ListOfOrientationVectorsForDefiningTheLocalX_minus_AxisOfTheShellElementsTheListOfHeight" +
                        "sWillBeMappe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of orientation vectors for defining the local z-axis of the shell elements. The list of heights will be mapped on this list of vectors such that dir&apos;[i}=dir[min(i,dir.Count)].
        /// </summary>
        public static string _ListOfOrientationVectorsForDefiningTheLocalZ_minus_AxisOfTheShellElementsTheListOfHeightsWillBeMappe {
            get {
                return ResourceManager.GetString("_ListOfOrientationVectorsForDefiningTheLocalZ_minus_AxisOfTheShellElementsTheListOfHeight" +
                        "sWillBeMappe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of parameter values t\in [0,1] of positions on the element&apos;s x-axis where the load interpolation values are specified.
        /// </summary>
        public static string _ListOfParameterValuesT_0T1_OfPositionsOnTheElementSX_minus_AxisWhereTheLoadInterpolationValuesAreSpe {
            get {
                return ResourceManager.GetString("_ListOfParameterValuesT_0T1_OfPositionsOnTheElementSX_minus_AxisWhereTheLoadInterpolatio" +
                        "nValuesAreSpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of points where force-directions are given. The force-direction selected for an element is equal to the direction of the closest point in this list.
        /// </summary>
        public static string _ListOfPointsWhereForceDirectionsAreGivenTheForceDirectionSelectedForAnElementIsEqualToTheDirectionCl {
            get {
                return ResourceManager.GetString("_ListOfPointsWhereForceDirectionsAreGivenTheForceDirectionSelectedForAnElementIsEqualToTheDirectionCl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of points which overwrites the model&apos;s node positions.
        /// </summary>
        public static string _ListOfPointsWhichOverwritesTheModelSNodePositions {
            get {
                return ResourceManager.GetString("_ListOfPointsWhichOverwritesTheModelSNodePositions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of points which will be inserted at the beginning of the Node-List at the Output-Plug. (This makes it easier to allocate the loads to certain nodes, since only the index of the input-point set minus one has to be used.).
        /// </summary>
        public static string _ListOfPointsWhichWillBeInsertedAtTheBeginningOfTheNode_minus_ListAtTheOutput_minus_PlugThisMakesItEa {
            get {
                return ResourceManager.GetString("_ListOfPointsWhichWillBeInsertedAtTheBeginningOfTheNode_minus_ListAtTheOutput_minus_PlugThisMakesItEa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of positions and orientations of the supports.
        /// </summary>
        public static string _ListOfPositionsAndOrientationsOfTheSupports {
            get {
                return ResourceManager.GetString("_ListOfPositionsAndOrientationsOfTheSupports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of positions of the displacment values.
        /// </summary>
        public static string _ListOfPositionsOfTheDisplacmentValues {
            get {
                return ResourceManager.GetString("_ListOfPositionsOfTheDisplacmentValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of reinforcement areas [0].
        ///Of the cross-section only the first four values per cross-section will be considered in the following order: size in local y-direction at the upper and at the lower edge of the cross-sections, size in local z-direction at the left and at the right edge.
        /// </summary>
        public static string _ListOfReinforcementAreas0OfTheCrossSectionOnlyTheFirstFourValuesPerCrossSectionWillBeConsidered {
            get {
                return ResourceManager.GetString("_ListOfReinforcementAreas0OfTheCrossSectionOnlyTheFirstFourValuesPerCrossSectionWillBeCo" +
                        "nsidered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of sources of force-flow-lines (Lines or Points).
        /// </summary>
        public static string _ListOfSourcesOfForceFlowLines_Lines_or_Points_ {
            get {
                return ResourceManager.GetString("_ListOfSourcesOfForceFlowLines_Lines_or_Points_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of sources of iso-lines (Lines or Points).
        /// </summary>
        public static string _ListOfSourcesOfIsoLines_Lines_or_Points_ {
            get {
                return ResourceManager.GetString("_ListOfSourcesOfIsoLines_Lines_or_Points_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of sources of principal-stress-lines (Lines or Points).
        /// </summary>
        public static string _ListOfSourcesOfPrincipalStressLines_Lines_or_Points_ {
            get {
                return ResourceManager.GetString("_ListOfSourcesOfPrincipalStressLines_Lines_or_Points_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of sources of stream-lines (Lines or Points).
        /// </summary>
        public static string _ListOfSourcesOfStreamLines_Lines_or_Points_ {
            get {
                return ResourceManager.GetString("_ListOfSourcesOfStreamLines_Lines_or_Points_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of the anchor points of the principal resultant forces vector-fields.
        /// </summary>
        public static string _ListOfTheAnchorPointsOfThePrincipalResultantForcesVectorFields {
            get {
                return ResourceManager.GetString("_ListOfTheAnchorPointsOfThePrincipalResultantForcesVectorFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of the points in the principal strain vector-field.
        /// </summary>
        public static string _ListOfThePointsInThePrincipalStrainVectorField {
            get {
                return ResourceManager.GetString("_ListOfThePointsInThePrincipalStrainVectorField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of values for linearly interpolation of the force/load.
        ///[0].
        /// </summary>
        public static string _ListOfValuesForLinearlyInterpolationOfTheForceLoad0 {
            get {
                return ResourceManager.GetString("_ListOfValuesForLinearlyInterpolationOfTheForceLoad0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to List of values L[min(i,T.Count)] linearly interpolation of the force/load. The load at t=T[i] will equal the load given in K[min(i.T.Count)]..
        /// </summary>
        public static string _ListOfValuesLinearlyInterpolationOfTheForceLoad0 {
            get {
                return ResourceManager.GetString("_ListOfValuesLinearlyInterpolationOfTheForceLoad0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lists the connected parts of the active line elements of a model.
        /// </summary>
        public static string _ListsTheConnectedPartsOfTheActiveLineElementsOfAModel {
            get {
                return ResourceManager.GetString("_ListsTheConnectedPartsOfTheActiveLineElementsOfAModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LL int.
        /// </summary>
        public static string _LLInter {
            get {
                return ResourceManager.GetString("_LLInter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L[n] [m].
        /// </summary>
        public static string _LnToBeam {
            get {
                return ResourceManager.GetString("_LnToBeam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L[n] [m].
        /// </summary>
        public static string _LnToTruss {
            get {
                return ResourceManager.GetString("_LnToTruss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load.
        /// </summary>
        public static string _Load {
            get {
                return ResourceManager.GetString("_Load", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Load_Case.
        /// </summary>
        public static string _Load_minus_Case {
            get {
                return ResourceManager.GetString("_Load_minus_Case", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load_Case_Combinator (Quadaria3D).
        /// </summary>
        public static string _Load_minus_Case_minus_Combinator_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Load_minus_Case_minus_Combinator_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load_Case_Combination_Rules (Quadaria3D).
        /// </summary>
        public static string _Load_minus_CaseCombinationRules_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Load_minus_CaseCombinationRules_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load_Case_Selector (Quadaria3D).
        /// </summary>
        public static string _Load_minus_CaseSelector_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Load_minus_CaseSelector_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loads_S_ of the model.
        /// </summary>
        public static string _Load_S_OfTheModel {
            get {
                return ResourceManager.GetString("_Load_S_OfTheModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case.
        /// </summary>
        public static string _LoadCase {
            get {
                return ResourceManager.GetString("_LoadCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Combination.
        /// </summary>
        public static string _LoadCaseCombination {
            get {
                return ResourceManager.GetString("_LoadCaseCombination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Combination name.
        /// </summary>
        public static string _LoadCaseCombinationName {
            get {
                return ResourceManager.GetString("_LoadCaseCombinationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Combinations.
        /// </summary>
        public static string _LoadCaseCombinations {
            get {
                return ResourceManager.GetString("_LoadCaseCombinations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Combination-Settings (Quadaria3D).
        /// </summary>
        public static string _LoadCaseCombinationSettings_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_LoadCaseCombinationSettings_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Combination-Settings.
        /// </summary>
        public static string _LoadCaseCombiSettings {
            get {
                return ResourceManager.GetString("_LoadCaseCombiSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load_Case_Factors.
        /// </summary>
        public static string _LoadCaseFactors {
            get {
                return ResourceManager.GetString("_LoadCaseFactors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Index.
        /// </summary>
        public static string _LoadCaseIndex {
            get {
                return ResourceManager.GetString("_LoadCaseIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Names.
        /// </summary>
        public static string _LoadCaseNames {
            get {
                return ResourceManager.GetString("_LoadCaseNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Cases.
        /// </summary>
        public static string _LoadCases {
            get {
                return ResourceManager.GetString("_LoadCases", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Cases-Disp.
        /// </summary>
        public static string _LoadCasesDisp {
            get {
                return ResourceManager.GetString("_LoadCasesDisp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Case-Selection.
        /// </summary>
        public static string _LoadCaseSelection {
            get {
                return ResourceManager.GetString("_LoadCaseSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load the case selection for which results should be taken from a solved structural model. Provide a string of the following form &quot;Load-Case-Combination name&quot; or &quot;(n) load-case-name&quot; or a number n that specifies a predefined load-case-combination or nothing.
        ///The last load-case of a combination will be also output.
        ///The additional option n will be removed in future versions. Please specify a load-case-combination in a model file using the key &quot;[LOAD CASE COMBINATIONS]&quot;.
        /// </summary>
        public static string _LoadCaseSelectionForWhichToRetrieveResultsProvideAStringOfTheFollowingFormLoadCaseCombinationName_or_ {
            get {
                return ResourceManager.GetString("_LoadCaseSelectionForWhichToRetrieveResultsProvideAStringOfTheFollowingFormLoadCaseComb" +
                        "inationName_or_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load cases for which to calculate deflections. If given, then load cases which are not mentioned here do NOT contribute to the results. An asterisk can be used as wildcard. If not given, then deflections are calculated only for the load case which is specified by the &quot;Load case&quot; parameter. If a load case name is both present in an entry of this list without asterisks and listed in a load case combination, a message is thrown.
        /// </summary>
        public static string _LoadCasesForWhichToCalculateDeflections {
            get {
                return ResourceManager.GetString("_LoadCasesForWhichToCalculateDeflections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Cases_NII_.
        /// </summary>
        public static string _LoadCasesNII {
            get {
                return ResourceManager.GetString("_LoadCasesNII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Cases_Util_.
        /// </summary>
        public static string _LoadCasesUtil {
            get {
                return ResourceManager.GetString("_LoadCasesUtil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Load_Case: {0}].
        ///.
        /// </summary>
        public static string _LoadCaseText {
            get {
                return ResourceManager.GetString("_LoadCaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load-Direction.
        /// </summary>
        public static string _LoadDirection {
            get {
                return ResourceManager.GetString("_LoadDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load direction with respect to the chosen orientation.
        ///* Global stands for the orientation system of the model 
        ///* Local stands for the local orientation system of an element 
        ///* Joined local is same as Local but with a modified local system for joints where multiple elements are joined
        /// </summary>
        public static string _LoadDirectionWithRespectToTheChosenOrientation {
            get {
                return ResourceManager.GetString("_LoadDirectionWithRespectToTheChosenOrientation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load factors of all converged states.
        /// </summary>
        public static string _LoadFactorsOfAllConvergedStates {
            get {
                return ResourceManager.GetString("_LoadFactorsOfAllConvergedStates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load for a structural model.
        /// </summary>
        public static string _LoadForAStructuralModel {
            get {
                return ResourceManager.GetString("_LoadForAStructuralModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loads.
        /// </summary>
        public static string _Loads {
            get {
                return ResourceManager.GetString("_Loads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loads (Quadaria3D).
        /// </summary>
        public static string _Loads_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Loads_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loads_Scale.
        /// </summary>
        public static string _LoadsScale {
            get {
                return ResourceManager.GetString("_LoadsScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load symbols as geometry (-1 Gravities, 1 Point_Loads, 2 Moments_Loads, 3 Line_Loads)..
        /// </summary>
        public static string _LoadSymbolsAsGeometryN0Gravities1PointLoads2MomentsLoads3LineLoads {
            get {
                return ResourceManager.GetString("_LoadSymbolsAsGeometryN0Gravities1PointLoads2MomentsLoads3LineLoads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load_Values.
        /// </summary>
        public static string _LoadValues {
            get {
                return ResourceManager.GetString("_LoadValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local.
        /// </summary>
        public static string _Local {
            get {
                return ResourceManager.GetString("_Local", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local?.
        /// </summary>
        public static string _Local_questionmark_ {
            get {
                return ResourceManager.GetString("_Local_questionmark_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local_Axes.
        /// </summary>
        public static string _LocalAxes {
            get {
                return ResourceManager.GetString("_LocalAxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local_Axes_Scale.
        /// </summary>
        public static string _LocalAxesScale {
            get {
                return ResourceManager.GetString("_LocalAxesScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local_Coordinate_System.
        /// </summary>
        public static string _LocalCoordinateSystem {
            get {
                return ResourceManager.GetString("_LocalCoordinateSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local_Eccentricities[0].
        /// </summary>
        public static string _LocalEccentricities0 {
            get {
                return ResourceManager.GetString("_LocalEccentricities0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Local_Eccentricity[0].
        /// </summary>
        public static string _LocalEccentricity0 {
            get {
                return ResourceManager.GetString("_LocalEccentricity0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loc-Axes.
        /// </summary>
        public static string _LocAxes {
            get {
                return ResourceManager.GetString("_LocAxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loc-Axes-Scale.
        /// </summary>
        public static string _LocAxesScale {
            get {
                return ResourceManager.GetString("_LocAxesScale", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Longitudinal axis of beam or mesh of middle surface of shell.
        ///!! Returns null after model assembly since from then on only node indices for elements reference nodes !!.
        /// </summary>
        public static string _LongitudinalAxisOfBeamOrMeshOfMiddleSurfaceOfShellReturnsNullAfterModelAssemblySinceFromThenOnOnlyNo {
            get {
                return ResourceManager.GetString("_LongitudinalAxisOfBeamOrMeshOfMiddleSurfaceOfShellReturnsNullAfterModelAssemblySinceFro" +
                        "mThenOnOnlyNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower_Flange_Thickness[0].
        /// </summary>
        public static string _LowerFlangeThickness0 {
            get {
                return ResourceManager.GetString("_LowerFlangeThickness0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower_Flange_Width[0].
        /// </summary>
        public static string _LowerFlangeWidth0 {
            get {
                return ResourceManager.GetString("_LowerFlangeWidth0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower_Result_Threshold.
        /// </summary>
        public static string _LowerResultThreshold {
            get {
                return ResourceManager.GetString("_LowerResultThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower_Thick.
        /// </summary>
        public static string _LowerThick {
            get {
                return ResourceManager.GetString("_LowerThick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower_Thick_2.
        /// </summary>
        public static string _LowerThick_2 {
            get {
                return ResourceManager.GetString("_LowerThick_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lower_Width.
        /// </summary>
        public static string _LowerWidth {
            get {
                return ResourceManager.GetString("_LowerWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LSS.
        /// </summary>
        public static string _LSS {
            get {
                return ResourceManager.GetString("_LSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M1.
        /// </summary>
        public static string _M1 {
            get {
                return ResourceManager.GetString("_M1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M1_Val.
        /// </summary>
        public static string _M1_minus_Val {
            get {
                return ResourceManager.GetString("_M1_minus_Val", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M1_Vec.
        /// </summary>
        public static string _M1_minus_Vec {
            get {
                return ResourceManager.GetString("_M1_minus_Vec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M2.
        /// </summary>
        public static string _M2 {
            get {
                return ResourceManager.GetString("_M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M2_Val.
        /// </summary>
        public static string _M2_minus_Val {
            get {
                return ResourceManager.GetString("_M2_minus_Val", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M2_Vec.
        /// </summary>
        public static string _M2_minus_Vec {
            get {
                return ResourceManager.GetString("_M2_minus_Vec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make_Element_Set (Quadaria3D).
        /// </summary>
        public static string _MakeElement_minus_Set_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_MakeElement_minus_Set_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapper.
        /// </summary>
        public static string _Mapper {
            get {
                return ResourceManager.GetString("_Mapper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapper (Quadaria3D).
        /// </summary>
        public static string _Mapper_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Mapper_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mapping.
        /// </summary>
        public static string _Mapping {
            get {
                return ResourceManager.GetString("_Mapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass.
        /// </summary>
        public static string _Mass {
            get {
                return ResourceManager.GetString("_Mass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass[0].
        /// </summary>
        public static string _Mass0 {
            get {
                return ResourceManager.GetString("_Mass0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass_Of_Reinforcement_In[0].
        /// </summary>
        public static string _MassOfReinforcementIn0 {
            get {
                return ResourceManager.GetString("_MassOfReinforcementIn0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass_Of_Structure_In[0].
        /// </summary>
        public static string _MassOfStructureIn0 {
            get {
                return ResourceManager.GetString("_MassOfStructureIn0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass_Of_Structure_In[0]. !!Point-Masses are not included since Version 2.0.0!!.
        /// </summary>
        public static string _MassOfStructureIn0PointMassesAreNotIncludedSinceVersion200 {
            get {
                return ResourceManager.GetString("_MassOfStructureIn0PointMassesAreNotIncludedSinceVersion200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass_Of_The_Elements [0].
        /// </summary>
        public static string _MassOfTheElements0 {
            get {
                return ResourceManager.GetString("_MassOfTheElements0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mat.
        /// </summary>
        public static string _Mat {
            get {
                return ResourceManager.GetString("_Mat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mat_Reinf.
        /// </summary>
        public static string _Mat_minus_Reinf {
            get {
                return ResourceManager.GetString("_Mat_minus_Reinf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match_Cross-Section.
        /// </summary>
        public static string _MatchCross_minus_Section {
            get {
                return ResourceManager.GetString("_MatchCross_minus_Section", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Match_CS.
        /// </summary>
        public static string _MatchCS {
            get {
                return ResourceManager.GetString("_MatchCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mat_Concr.
        /// </summary>
        public static string _MatConcr {
            get {
                return ResourceManager.GetString("_MatConcr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material.
        /// </summary>
        public static string _Material {
            get {
                return ResourceManager.GetString("_Material", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material_Concrete.
        /// </summary>
        public static string _Material_minus_Concrete {
            get {
                return ResourceManager.GetString("_Material_minus_Concrete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material_Reinforcement.
        /// </summary>
        public static string _Material_minus_Reinforcement {
            get {
                return ResourceManager.GetString("_Material_minus_Reinforcement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material_Names.
        /// </summary>
        public static string _MaterialNames {
            get {
                return ResourceManager.GetString("_MaterialNames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material of an element.
        /// </summary>
        public static string _MaterialOfAnElement {
            get {
                return ResourceManager.GetString("_MaterialOfAnElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material of reinforcement used for the cross-section (overrules the material definition supplied at the  &quot;Assemble Model&quot; component).
        /// </summary>
        public static string _MaterialOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ {
            get {
                return ResourceManager.GetString("_MaterialOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTh" +
                        "eAssemble_minus_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material_Of_The_Element.
        /// </summary>
        public static string _MaterialOfTheElement {
            get {
                return ResourceManager.GetString("_MaterialOfTheElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material_Properties.
        /// </summary>
        public static string _MaterialProperties {
            get {
                return ResourceManager.GetString("_MaterialProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material_Properties (Quadaria3D).
        /// </summary>
        public static string _MaterialProperties_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_MaterialProperties_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials.
        /// </summary>
        public static string _Materials {
            get {
                return ResourceManager.GetString("_Materials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials_Concrete.
        /// </summary>
        public static string _Materials_minus_Concrete {
            get {
                return ResourceManager.GetString("_Materials_minus_Concrete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials_Reinforcement.
        /// </summary>
        public static string _Materials_minus_Reinforcement {
            get {
                return ResourceManager.GetString("_Materials_minus_Reinforcement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials_S_ of the model which were provided directly at the &quot;Assemble Component&quot;. Those materials which were defined directly at the &quot;Shape&quot;-Components are NOT included in this materials-list unless listed at a  &quot;Material Selection&quot; component.
        /// </summary>
        public static string _Materials_S_OfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseMaterialsWhichWereDefinedD {
            get {
                return ResourceManager.GetString("_Materials_S_OfTheModelWhichWereProvidedDirectlyAtTheAssembleComponentThoseMaterialsWhi" +
                        "chWereDefinedD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material safety factor for the compressive concrete strength.
        /// </summary>
        public static string _MaterialSafetyFactorForTheCompressiveConcreteStrength {
            get {
                return ResourceManager.GetString("_MaterialSafetyFactorForTheCompressiveConcreteStrength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material safety factor for reinforcement steel.
        /// </summary>
        public static string _MaterialSafetyFactorForTheReinforcementSteel {
            get {
                return ResourceManager.GetString("_MaterialSafetyFactorForTheReinforcementSteel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material safety factor in case that buckling does not lead to failure.
        /// </summary>
        public static string _MaterialSafetyFactorInCaseThatBucklingDoesNotLeadToFailure {
            get {
                return ResourceManager.GetString("_MaterialSafetyFactorInCaseThatBucklingDoesNotLeadToFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material safety factor in case that buckling leads to failure.
        /// </summary>
        public static string _MaterialSafetyFactorInCaseThatBucklingLeadsToFailure {
            get {
                return ResourceManager.GetString("_MaterialSafetyFactorInCaseThatBucklingLeadsToFailure", resourceCulture);
            }
        }
        
        public static string _MaterialsBeUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_Component {
            get {
                return ResourceManager.GetString("_MaterialsBeUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_m" +
                        "inus_Component", resourceCulture);
            }
        }
        
        public static string _MaterialSelection_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_MaterialSelection_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials of reinforcement used for the cross-section (overrules the material definition supplied at the  &quot;Assemble Model&quot; component).
        ///Use Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialsOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ {
            get {
                return ResourceManager.GetString("_MaterialsOfReinforcementUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtT" +
                        "heAssemble_minus_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials of the elements to be selected. There is an &quot;and&quot;-relation in place with respect to the other criteria (e.g., cross-section …).
        /// </summary>
        public static string _MaterialsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOtherCriteria {
            get {
                return ResourceManager.GetString("_MaterialsOfTheElementsToBeSelectedThereIsAnAnd_minus_RelationInPlaceWithRespectToTheOt" +
                        "herCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials used for the cross-section (overrules the material definitions supplied at the  &quot;Assemble Component&quot;).
        ///Use MaterialC &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionsSuppliedAtTheAssemble_minus_ComponentI {
            get {
                return ResourceManager.GetString("_MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionsSuppliedAtTheAssemble_mi" +
                        "nus_ComponentI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Materials used for the cross-section (overrules the material definition supplied at the  &quot;Assemble Model&quot; component).
        ///If not provided then the material will not be altered.
        ///Use MaterialB &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIf {
            get {
                return ResourceManager.GetString("_MaterialsUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_min" +
                        "us_ComponentIf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material to disassemble.
        /// </summary>
        public static string _MaterialToDisassemble {
            get {
                return ResourceManager.GetString("_MaterialToDisassemble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material&lt;n&gt;_&lt;p&gt; to for the cross-section (overrules the material definition supplied at the  &quot;Assemble Model&quot; component).
        ///If not provided then the material will not be altered.
        ///Use MaterialB &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialToForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfNot {
            get {
                return ResourceManager.GetString("_MaterialToForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_C" +
                        "omponentIfNot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material used for the cross-section. If nothing is given, the material will not be affected.
        ///Use MaterialB &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected {
            get {
                return ResourceManager.GetString("_MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material used for the cross-section (overrules the material definition supplied at the &quot;Load Cross_Section&quot; component).
        ///Use MaterialC &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN {
            get {
                return ResourceManager.GetString("_MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus" +
                        "_ComponentIfN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material used for the cross-section (overrules the material definition supplied at the  &quot;Assemble Model&quot; component).
        ///Use MaterialB &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN_2 {
            get {
                return ResourceManager.GetString("_MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus" +
                        "_ComponentIfN_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Material used for the cross-section (overrules the material definition supplied at the  &quot;Assemble Model&quot; component).
        ///Use MaterialC &amp; MaterialT &amp; MaterialL &amp; MaterialR &amp; Material&lt;n&gt; selection with &lt;n&gt; identifying reinforcement elements.
        /// </summary>
        public static string _MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus_ComponentIfN_3 {
            get {
                return ResourceManager.GetString("_MaterialUsedForTheCrossSectionOverrulesTheMaterialDefinitionSuppliedAtTheAssemble_minus" +
                        "_ComponentIfN_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mat_Props.
        /// </summary>
        public static string _MatProps {
            get {
                return ResourceManager.GetString("_MatProps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mats_Concr.
        /// </summary>
        public static string _MatsConcr {
            get {
                return ResourceManager.GetString("_MatsConcr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mat_Select.
        /// </summary>
        public static string _MatSelect {
            get {
                return ResourceManager.GetString("_MatSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mats_Reinf.
        /// </summary>
        public static string _MatsReinf {
            get {
                return ResourceManager.GetString("_MatsReinf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max_Change_Iter.
        /// </summary>
        public static string _MaxChangeIter {
            get {
                return ResourceManager.GetString("_MaxChangeIter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max_Conv_Iter.
        /// </summary>
        public static string _MaxConvIter {
            get {
                return ResourceManager.GetString("_MaxConvIter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max_Disp.
        /// </summary>
        public static string _MaxDisp {
            get {
                return ResourceManager.GetString("_MaxDisp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max_E_Len.
        /// </summary>
        public static string _MaxELen {
            get {
                return ResourceManager.GetString("_MaxELen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max_H.
        /// </summary>
        public static string _MaxH {
            get {
                return ResourceManager.GetString("_MaxH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_absolute_shear_stress [0] including torsion and shear in local y- or z- direction.
        /// </summary>
        public static string _MaximumAbsoluteShearStress0IncludingTorsionAndShearInLocalY_minus_OrZ_minus_Direction {
            get {
                return ResourceManager.GetString("_MaximumAbsoluteShearStress0IncludingTorsionAndShearInLocalY_minus_OrZ_minus_Direction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum admissible displacement[0] for all load cases. If negative no limit exists. If given as a vector, the displacement control is done for all displacement vectors of the end points and all mid points of the beam. A real number is controlling the resulting displacement vector..
        /// </summary>
        public static string _MaximumAdmissibleDisplacement0ForAllLoadCasesIfNegativeNoLimitExistsIfGivenAsAVectorTheDisplacementC {
            get {
                return ResourceManager.GetString("_MaximumAdmissibleDisplacement0ForAllLoadCasesIfNegativeNoLimitExistsIfGivenAsAVectorTh" +
                        "eDisplacementC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum angle Deg between a Mesh-Face and the y-Ori for adding a Line-Joint to it.
        /// </summary>
        public static string _MaximumAngleDegBetweenAMesh_minus_FaceAndTheY_minus_OriForAddingALine_minus_JointToIt {
            get {
                return ResourceManager.GetString("_MaximumAngleDegBetweenAMesh_minus_FaceAndTheY_minus_OriForAddingALine_minus_JointToIt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Axial_Normal_Stress[0] calculated from SigN/A + My/Wy + Mz/Wz.
        /// </summary>
        public static string _MaximumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or_Wz {
            get {
                return ResourceManager.GetString("_MaximumAxialNormalStress0CalculatedFromSigN_or_A_plus__minus_My_or_Wy_plus__minus_Mz_or" +
                        "_Wz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Deformation.
        /// </summary>
        public static string _MaximumDeformation {
            get {
                return ResourceManager.GetString("_MaximumDeformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Displacement.
        /// </summary>
        public static string _MaximumDisplacement {
            get {
                return ResourceManager.GetString("_MaximumDisplacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Displacement [0].
        /// </summary>
        public static string _MaximumDisplacement0 {
            get {
                return ResourceManager.GetString("_MaximumDisplacement0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Displacement[0] of each load-case of the model at end-points and mid-points of elements.
        /// </summary>
        public static string _MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_PointsOfElements {
            get {
                return ResourceManager.GetString("_MaximumDisplacement0OfEachLoad_minus_CaseOfTheModelAtEnd_minus_PointsAndMid_minus_Poin" +
                        "tsOfElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Displacement[0] of the displayed model parts. The setting of the Def_Dir- input is taken into account.
        /// </summary>
        public static string _MaximumDisplacement0OfTheDisplayedModelPartsTheSettingOfTheDefDir_minus_InputIsTakenIntoAccount {
            get {
                return ResourceManager.GetString("_MaximumDisplacement0OfTheDisplayedModelPartsTheSettingOfTheDefDir_minus_InputIsTakenInt" +
                        "oAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Displacement[0] of the model after the BESO procedure.
        /// </summary>
        public static string _MaximumDisplacement0OfTheModelAfterBESO {
            get {
                return ResourceManager.GetString("_MaximumDisplacement0OfTheModelAfterBESO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Displacement[0] of the model after the elimination process.
        /// </summary>
        public static string _MaximumDisplacement0OfTheModelAfterEliminationProcess {
            get {
                return ResourceManager.GetString("_MaximumDisplacement0OfTheModelAfterEliminationProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Element_Length.
        /// </summary>
        public static string _MaximumElementLength {
            get {
                return ResourceManager.GetString("_MaximumElementLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Height[0].
        /// </summary>
        public static string _MaximumHeight0 {
            get {
                return ResourceManager.GetString("_MaximumHeight0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum height [0] of cross-sections in selected cross-section range. If 0, no limit is assumed.
        /// </summary>
        public static string _MaximumHeight0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed {
            get {
                return ResourceManager.GetString("_MaximumHeight0OfCrossSectionsInSelectedCrossSectionRangeIf0NoLimitIsAssumed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Iterations.
        /// </summary>
        public static string _MaximumIterations {
            get {
                return ResourceManager.GetString("_MaximumIterations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum length of elements [0] that take part in the felting procedure. If 0, no limit exists.
        /// </summary>
        public static string _MaximumLengthOfElements0ThatTakePartInTheFeltingProcedureIf0NoLimitExists {
            get {
                return ResourceManager.GetString("_MaximumLengthOfElements0ThatTakePartInTheFeltingProcedureIf0NoLimitExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Number_Of_Connections.
        /// </summary>
        public static string _MaximumNumberOfConnections {
            get {
                return ResourceManager.GetString("_MaximumNumberOfConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of connections to be added. If 0, no limits exists.
        /// </summary>
        public static string _MaximumNumberOfConnectionsToBeAddedIf0NoLimitExists {
            get {
                return ResourceManager.GetString("_MaximumNumberOfConnectionsToBeAddedIf0NoLimitExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Number_Of_Equilibrium_Iterations.
        /// </summary>
        public static string _MaximumNumberOfEquilibriumIterations {
            get {
                return ResourceManager.GetString("_MaximumNumberOfEquilibriumIterations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations.
        /// </summary>
        public static string _MaximumNumberOfIterations {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations for constantly adding or removing elements in the structure. After that: Additional iteration to reach convergence although elements are incessantly changed.
        /// </summary>
        public static string _MaximumNumberOfIterationsForConstantlyAddingOrRemovingElementsInTheStructureAfterThatAdditionalItera {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterationsForConstantlyAddingOrRemovingElementsInTheStructureAfterThatAdditionalItera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations for reaching convergence during which elements can be added and removed..
        /// </summary>
        public static string _MaximumNumberOfIterationsForReachingConvergenceDuringWhichElementsCanBeAddedAndRemoved {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterationsForReachingConvergenceDuringWhichElementsCanBeAddedAndRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations for the tension compression elimination.
        /// </summary>
        public static string _MaximumNumberOfIterationsForTheTensionCompressionElimination {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterationsForTheTensionCompressionElimination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations of the BESO procedure.
        /// </summary>
        public static string _MaximumNumberOfIterationsOfTheBESOProcedure {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterationsOfTheBESOProcedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations to be used for the Cross-Section optimization with respect to the maximum admissible displacement.
        /// </summary>
        public static string _MaximumNumberOfIterationsToBeUsedForTheCrossSectionOptimizationWithRespectToTheMaximumAdmissibleDisp {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterationsToBeUsedForTheCrossSectionOptimizationWithRespectToTheMaximumAdmissibleDisp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of iterations to be used for the Ultimate Limit State (ULS) Cross-Section optimization ; Cross-Section optimization with respect to the maximum admissible material stress. Cross-sections are changed only at the elements with the maximum material stress. Maximum material stress span around +stress (in tension) and -stress (in compression).
        /// </summary>
        public static string _MaximumNumberOfIterationsToBeUsedForTheUltimateLimitState_ULS_CrossSectionOptimizationCrossSectionOp {
            get {
                return ResourceManager.GetString("_MaximumNumberOfIterationsToBeUsedForTheUltimateLimitState_ULS_CrossSectionOptimizationCr" +
                        "ossSectionOp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum number of mises vector iterations for determining the eigenvalues.
        /// </summary>
        public static string _MaximumNumberOfMisesVectorIterationsForDeterminingTheEigenvalues {
            get {
                return ResourceManager.GetString("_MaximumNumberOfMisesVectorIterationsForDeterminingTheEigenvalues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Offset.
        /// </summary>
        public static string _MaximumOffset {
            get {
                return ResourceManager.GetString("_MaximumOffset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum_Offset_From_Point_On_Previous_Beam_Set.
        /// </summary>
        public static string _MaximumOffsetFromPointOnPreviousBeam_minus_Set {
            get {
                return ResourceManager.GetString("_MaximumOffsetFromPointOnPreviousBeam_minus_Set", resourceCulture);
            }
        }
    }
}
