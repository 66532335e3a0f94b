/*
 * Exposes named text entries as read-only static string properties, one property per resource key.
 * Each getter passes its own key and the shared resourceCulture field to
 * ResourceManager.GetString, so every property reads through one resource manager and one culture
 * setting. Nothing is stored here, and each read repeats the lookup. That means the culture in
 * force at the moment of reading decides which language comes back. Every property's name and key
 * string are the same text, but only the key string reaches the lookup, so renaming one without
 * the other breaks the link to the stored text.
 */
namespace Quadaria.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The key stops part-way through a word at "UpstreamM". GetString compares the whole name
        /// exactly, and case counts unless the resource manager's IgnoreCase is set, so the key
        /// must stay letter for letter as written rather than be completed to a full word.
        /// </summary>
        public static string _ReturnsResultsAsLinesPaintedOnTheShellMeshTheConsideredLoad_minus_CaseIsThatSetAtTheNearestUpstreamM {
            get {
                // When resourceCulture is null, GetString uses the current thread's UI culture. If
                // that culture's resources lack this key, the search falls back through parent
                // cultures to the neutral resources. A key found nowhere yields null rather than
                // an exception.
                return ResourceManager.GetString("_ReturnsResultsAsLinesPaintedOnTheShellMeshTheConsideredLoad_minus_CaseIsThatSetAtTheNearestUpstreamM", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key shares the opening "_ReturnsResultsAs" with the key above and then differs
        /// ("Vectors" against "LinesPainted"), so it names a separate entry. Changing the text of
        /// one leaves the other as it was.
        /// </summary>
        public static string _ReturnsResultsAsVectorsTheConsideredLoad_minus_CaseIsThatSetAtTheNearestUpstreamModelView_minus_Comp {
            get {
                return ResourceManager.GetString("_ReturnsResultsAsVectorsTheConsideredLoad_minus_CaseIsThatSetAtTheNearestUpstreamModelView_minus_Comp", resourceCulture);
            }
        }
        
        public static string _ReturnsStreamLinesAtIntersectionPointOfGivenLineWithShellBasedOnUserSuppliedTangentVectors {
            get {
                // The two literals are joined into one constant before the call:
                // "...SuppliedTange" plus "ntVectors" gives "...SuppliedTangentVectors" with no
                // gap, and that joined string is the key. A space added at either side of the
                // split would make a different key.
                return ResourceManager.GetString("_ReturnsStreamLinesAtIntersectionPointOfGivenLineWithShellBasedOnUserSuppliedTange" +
                        "ntVectors", resourceCulture);
            }
        }
        
        /// <summary>
        /// This short key is also the exact opening of the key at the next property. GetString
        /// matches complete names and never prefixes, so this getter returns only its own entry,
        /// not the longer one.
        /// </summary>
        public static string _ReturnsTheShellsLocalCrossSectionForces {
            get {
                return ResourceManager.GetString("_ReturnsTheShellsLocalCrossSectionForces", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends mid-word at "ToTheS". Anyone searching the resource source for this entry
        /// must search for the key as cut here, since only that exact text reaches the entry.
        /// </summary>
        public static string _ReturnsTheShellsLocalCrossSectionForcesInTheDirectionTAndNRespectivelyParallelAndPerpendicularToTheS {
            get {
                return ResourceManager.GetString("_ReturnsTheShellsLocalCrossSectionForcesInTheDirectionTAndNRespectivelyParallelAndPerpendicularToTheS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key differs from the one above only in "Stresses" where that one has
        /// "CrossSectionForces", so the two texts are edited and translated independently even
        /// though their wording overlaps.
        /// </summary>
        public static string _ReturnsTheShellsLocalStressesInTheDirectionTAndNRespectivelyParallelAndPerpendicularToTheSection {
            get {
                return ResourceManager.GetString("_ReturnsTheShellsLocalStressesInTheDirectionTAndNRespectivelyParallelAndPerpendicularToTheSection", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Principal" in place of "Local" makes this key distinct from
        /// _ReturnsTheShellsLocalCrossSectionForces. Both can be read in the same culture without
        /// affecting each other.
        /// </summary>
        public static string _ReturnsTheShellsPrincipalCrossSectionForces {
            get {
                return ResourceManager.GetString("_ReturnsTheShellsPrincipalCrossSectionForces", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in "_minus_" with nothing after it. That trailing token is part of the
        /// name, so trimming the key to end at "EN1993" would give a different key.
        /// </summary>
        public static string _ReturnsTheUtilizationOfBeamsForTheGivenLoadCaseCombinationAccordingToEurocode3_EN1993_minus_1_minus_ {
            get {
                return ResourceManager.GetString("_ReturnsTheUtilizationOfBeamsForTheGivenLoadCaseCombinationAccordingToEurocode3_EN1993_minus_1_minus_", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends mid-word at "VanMi". The getter returns whatever text is stored under that
        /// exact name and does not check that the text matches the property's wording.
        /// </summary>
        public static string _ReturnsTheUtilizationOfBeamsOrShellsForEachLoadCaseAccordingToEurocode3ForShellsTheRatioBetweenVanMi {
            get {
                return ResourceManager.GetString("_ReturnsTheUtilizationOfBeamsOrShellsForEachLoadCaseAccordingToEurocode3ForShellsTheRatioBetweenVanMi", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the stream-lines key above, this key begins with "_Returns" and speaks of an
        /// intersection point of a given line with a shell. From "TransverseShear" onward it is its
        /// own name with its own entry.
        /// </summary>
        public static string _ReturnsTransverseShearLinesAtIntersectionPointOfGivenLineWithShellTheConsideredLoad_minus_CaseIsThat {
            get {
                return ResourceManager.GetString("_ReturnsTransverseShearLinesAtIntersectionPointOfGivenLineWithShellTheConsideredLoad_minus_CaseIsThat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short keys such as _Rexp, _RF and _Rho go through the same lookup as the long ones; key
        /// length changes nothing about how the entry is found.
        /// </summary>
        public static string _Rexp {
            get {
                return ResourceManager.GetString("_Rexp", resourceCulture);
            }
        }
        
        public static string _RF {
            get {
                return ResourceManager.GetString("_RF", resourceCulture);
            }
        }
        
        public static string _Rho {
            get {
                return ResourceManager.GetString("_Rho", resourceCulture);
            }
        }
        
        /// <summary>
        /// _RM and _Rmin already differ in the case of their second letter, "M" against "m". Under
        /// the default case-sensitive matching, neither getter ever returns the other's text.
        /// </summary>
        public static string _RM {
            get {
                return ResourceManager.GetString("_RM", resourceCulture);
            }
        }
        
        public static string _Rmin {
            get {
                return ResourceManager.GetString("_Rmin", resourceCulture);
            }
        }
        
        /// <summary>
        /// _Rot, _RotGap and _RotationalGap are three independent keys. A shorter one is never
        /// resolved as an abbreviation of a longer one, so each has its own entry.
        /// </summary>
        public static string _Rot {
            get {
                return ResourceManager.GetString("_Rot", resourceCulture);
            }
        }
        
        public static string _RotationalGap {
            get {
                return ResourceManager.GetString("_RotationalGap", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the end-node key. The start-node key at the next property is split across two
        /// literals, but once joined it ends in the same tail,
        /// "ValuesTakeEffectIfCorrespondingDOFIsSetToHinge".
        /// </summary>
        public static string _RotationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge {
            get {
                return ResourceManager.GetString("_RotationalSpringStiffness0AtEnd_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge", resourceCulture);
            }
        }
        
        public static string _RotationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondingDOFIsSetToHinge {
            get {
                // Joining "...IfCorrespondin" with "gDOFIsSetToHinge" yields
                // "...IfCorrespondingDOFIsSetToHinge". The break falls inside a word, so neither
                // half is a usable name alone, and both must stay together in one expression.
                return ResourceManager.GetString("_RotationalSpringStiffness0AtStarting_minus_NodeOfBeamValuesTakeEffectIfCorrespondin" +
                        "gDOFIsSetToHinge", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Joint" here and "Line_minus_Joint" in the next key differ only in the middle of
        /// otherwise matching names. An edit to one resource text must go to the correct one of the
        /// two.
        /// </summary>
        public static string _RotationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge {
            get {
                return ResourceManager.GetString("_RotationalSpringStiffness0OfTheJointValuesTakeEffectIfCorrespondingDOFIsSetToHinge", resourceCulture);
            }
        }
        
        public static string _RotationalSpringStiffness0OfTheLine_minus_JointValuesTakeEffectIfCorrespondingDOFIsSetToHinge {
            get {
                return ResourceManager.GetString("_RotationalSpringStiffness0OfTheLine_minus_JointValuesTakeEffectIfCorrespondingDOFIsSetToHinge", resourceCulture);
            }
        }
        
        public static string _RotationAngleAboutLocalX_minus_AxisDegInAdditionToOrientationGivenByOrientationVector {
            get {
                return ResourceManager.GetString("_RotationAngleAboutLocalX_minus_AxisDegInAdditionToOrientationGivenByOrientationVector", resourceCulture);
            }
        }
        
        /// <summary>
        /// _RotationDeg and _RotationsRad differ in the "s" as well as in the ending, so each is
        /// read from its own entry.
        /// </summary>
        public static string _RotationDeg {
            get {
                return ResourceManager.GetString("_RotationDeg", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing "0" belongs to the key, and the "_R_" with underscores on both sides must
        /// be kept exactly as it stands for the lookup to match.
        /// </summary>
        public static string _Rotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRadForLoad_minus_Cases0 {
            get {
                return ResourceManager.GetString("_Rotations_R_AboutGlobalX_minus_Y_minus_AndZ_minus_DirectionRadForLoad_minus_Cases0", resourceCulture);
            }
        }
        
        public static string _RotationsRad {
            get {
                return ResourceManager.GetString("_RotationsRad", resourceCulture);
            }
        }
        
        public static string _RotGap {
            get {
                return ResourceManager.GetString("_RotGap", resourceCulture);
            }
        }
        
        /// <summary>
        /// _RTol and _RTolerance at the next property are separate keys. Neither getter consults
        /// the other, so their texts can differ in a culture without any error being raised.
        /// </summary>
        public static string _RTol {
            get {
                return ResourceManager.GetString("_RTol", resourceCulture);
            }
        }
        
        public static string _RTolerance {
            get {
                return ResourceManager.GetString("_RTolerance", resourceCulture);
            }
        }
        
        /// <summary>
        /// _Rules is the opening of the long key at the next property, yet it resolves only to its
        /// own entry because names are matched whole.
        /// </summary>
        public static string _Rules {
            get {
                return ResourceManager.GetString("_Rules", resourceCulture);
            }
        }
        
        /// <summary>
        /// If the entry stored under this key were not a string, GetString would throw
        /// InvalidOperationException instead of returning text. Every entry read through these
        /// getters must therefore be a string resource.
        /// </summary>
        public static string _RulesForCombiningLoad_minus_CasesThisIsTheSyntaxInANutshellNblanksAreIgnoredEverythingAfterIsARemark {
            get {
                return ResourceManager.GetString("_RulesForCombiningLoad_minus_CasesThisIsTheSyntaxInANutshellNblanksAreIgnoredEverythingAfterIsARemark", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both _S_minus_ keys share the opening "_S_minus_", and only the rest of the name,
        /// "Forces" or "Hypo", decides which entry is read.
        /// </summary>
        public static string _S_minus_Forces {
            get {
                return ResourceManager.GetString("_S_minus_Forces", resourceCulture);
            }
        }
        
        /// <summary>
        /// When no usable neutral resources exist at all, GetString throws
        /// MissingManifestResourceException. That is different from a key merely absent from
        /// existing resources, which yields null.
        /// </summary>
        public static string _S_minus_Hypo {
            get {
                return ResourceManager.GetString("_S_minus_Hypo", resourceCulture);
            }
        }
        
        /// <summary>
        /// _Scale, _Scale0, _Scale0To0 and _Scale0To1 are four separate keys. The digits and "To"
        /// are part of each name, so reading _Scale0 never returns the text for _Scale0To1.
        /// </summary>
        public static string _Scale {
            get {
                return ResourceManager.GetString("_Scale", resourceCulture);
            }
        }
        
        public static string _Scale0 {
            get {
                return ResourceManager.GetString("_Scale0", resourceCulture);
            }
        }
        
        public static string _Scale0To0 {
            get {
                return ResourceManager.GetString("_Scale0To0", resourceCulture);
            }
        }
        
        public static string _Scale0To1 {
            get {
                return ResourceManager.GetString("_Scale0To1", resourceCulture);
            }
        }
        
        /// <summary>
        /// "_ScaleHere..." and "_ScalesThe..." at a later property are near-identical but not the
        /// same key. The extra "s" and "Here" against "The" are enough to select different entries.
        /// </summary>
        public static string _ScaleHereTheDisplayOfStructureSymbolsOrResults {
            get {
                return ResourceManager.GetString("_ScaleHereTheDisplayOfStructureSymbolsOrResults", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key _ScalesTheLoadSymbols further down differs from this one only by "The", and each
        /// getter reads its own entry.
        /// </summary>
        public static string _ScalesLoadSymbols {
            get {
                return ResourceManager.GetString("_ScalesLoadSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// This follows the same pattern as the load-symbol pair: _ScalesSupportConditionSymbols
        /// and _ScalesTheSupportSymbols name different entries.
        /// </summary>
        public static string _ScalesSupportConditionSymbols {
            get {
                return ResourceManager.GetString("_ScalesSupportConditionSymbols", resourceCulture);
            }
        }
        
        public static string _ScalesTheDeformation1CorrespondsToTheRealDisplacements {
            get {
                return ResourceManager.GetString("_ScalesTheDeformation1CorrespondsToTheRealDisplacements", resourceCulture);
            }
        }
        
        public static string _ScalesTheDisplayOfStructureSymbolsOrResults {
            get {
                return ResourceManager.GetString("_ScalesTheDisplayOfStructureSymbolsOrResults", resourceCulture);
            }
        }
        
        /// <summary>
        /// _ScalesTheJointSymbols is the full opening of the longer key at the next property, which
        /// continues with "NPinkCircle...". Reading the shorter one never yields the longer text.
        /// </summary>
        public static string _ScalesTheJointSymbols {
            get {
                return ResourceManager.GetString("_ScalesTheJointSymbols", resourceCulture);
            }
        }
        
        public static string _ScalesTheJointSymbolsNPinkCircleStandForReleasedRotationsLightYellowArrowsForReleasedTranslations {
            get {
                return ResourceManager.GetString("_ScalesTheJointSymbolsNPinkCircleStandForReleasedRotationsLightYellowArrowsForReleasedTranslations", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has a getter and no setter, so callers cannot replace this text through the
        /// class. It changes only through the stored resources or the culture used for the lookup.
        /// </summary>
        public static string _ScalesTheLengthMOfSegmentsOfDeformedBeamsNReduceThisValueToMakeTheDeformedShapeOfBeamsAppearSmoother {
            get {
                return ResourceManager.GetString("_ScalesTheLengthMOfSegmentsOfDeformedBeamsNReduceThisValueToMakeTheDeformedShapeOfBeamsAppearSmoother", resourceCulture);
            }
        }
        
        public static string _ScalesTheLoadSymbols {
            get {
                return ResourceManager.GetString("_ScalesTheLoadSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the one at the next property differ by "LayerS" in the middle and in where
        /// they end, one at "_minus_A" and the other at "_minus_". They are separate entries.
        /// </summary>
        public static string _ScalesTheLocalElementCoordinateSystemSymbolsNRed_or_Green_or_BlueCorrespondsToLocalX_minus_Y_minus_A {
            get {
                return ResourceManager.GetString("_ScalesTheLocalElementCoordinateSystemSymbolsNRed_or_Green_or_BlueCorrespondsToLocalX_minus_Y_minus_A", resourceCulture);
            }
        }
        
        public static string _ScalesTheLocalLayerSElementCoordinateSystemSymbolsNRed_or_Green_or_BlueCorrespondsToLocalX_minus_Y_minus_ {
            get {
                return ResourceManager.GetString("_ScalesTheLocalLayerSElementCoordinateSystemSymbolsNRed_or_Green_or_BlueCorrespondsToLocalX_minus_Y_minus_", resourceCulture);
            }
        }
        
        /// <summary>
        /// The result is read afresh on every access. A caller that stores the returned string
        /// keeps the text of the culture in force when it was read, even if the culture changes
        /// later.
        /// </summary>
        public static string _ScalesTheNumericalRangeOfDisplayedResults {
            get {
                return ResourceManager.GetString("_ScalesTheNumericalRangeOfDisplayedResults", resourceCulture);
            }
        }
        
        public static string _ScalesTheSupportSymbols {
            get {
                return ResourceManager.GetString("_ScalesTheSupportSymbols", resourceCulture);
            }
        }
        
        /// <summary>
        /// The shorter reaction-symbol key here is a whole-name match and never returns the longer
        /// "NGreenArrows..." text of the key at the next property.
        /// </summary>
        public static string _ScalesTheSymbolsForReactionForces_or_MomentsAtSupports {
            get {
                return ResourceManager.GetString("_ScalesTheSymbolsForReactionForces_or_MomentsAtSupports", resourceCulture);
            }
        }
        
        public static string _ScalesTheSymbolsForReactionForces_or_MomentsAtSupportsNGreenArrowsStandForForcesInTheDirectionOfTheA {
            get {
                return ResourceManager.GetString("_ScalesTheSymbolsForReactionForces_or_MomentsAtSupportsNGreenArrowsStandForForcesInTheDirectionOfTheA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends mid-word at "DisplayS". It is passed to GetString exactly as written, like
        /// the other cut keys here.
        /// </summary>
        public static string _ScalesTheVectorDisplayOfPrincipalStressesInTheElementCentersUseTheResultThresholdSliderInTheDisplayS {
            get {
                return ResourceManager.GetString("_ScalesTheVectorDisplayOfPrincipalStressesInTheElementCentersUseTheResultThresholdSliderInTheDisplayS", resourceCulture);
            }
        }
        
        /// <summary>
        /// _ScalingFactors and the key at the next property share their opening words. The longer
        /// one continues with "ForTranslationalInertia..." and has its own entry.
        /// </summary>
        public static string _ScalingFactors {
            get {
                return ResourceManager.GetString("_ScalingFactors", resourceCulture);
            }
        }
        
        public static string _ScalingFactorsForTranslationalInertiaInGlobalDirections {
            get {
                return ResourceManager.GetString("_ScalingFactorsForTranslationalInertiaInGlobalDirections", resourceCulture);
            }
        }
        
        /// <summary>
        /// The closing "0" and the "N20NN" run are literal parts of this key. The getter does no
        /// formatting or substitution on the text it returns.
        /// </summary>
        public static string _SecondPrincipalIn_minus_PlaneForceN20NNCompressiveForces0TensileForces0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalIn_minus_PlaneForceN20NNCompressiveForces0TensileForces0", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SecondPrincipalMoment0, _SecondPrincipalMomentM20, _SecondPrincipalMomentValue0 and
        /// _SecondPrincipalMomentVector0 share one stem, and the suffix after "Moment" selects the
        /// entry.
        /// </summary>
        public static string _SecondPrincipalMoment0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalMoment0", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalMomentM20 {
            get {
                return ResourceManager.GetString("_SecondPrincipalMomentM20", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalMomentValue0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalMomentValue0", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "_or_" tokens between Shell, Element and M20 are literal text of the key, matched
        /// exactly like the rest of the name.
        /// </summary>
        public static string _SecondPrincipalMomentValuePath_minus_StructureShell_or_Element_or_M20 {
            get {
                return ResourceManager.GetString("_SecondPrincipalMomentValuePath_minus_StructureShell_or_Element_or_M20", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalMomentVector0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalMomentVector0", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalMomentVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_Ele {
            get {
                return ResourceManager.GetString("_SecondPrincipalMomentVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_Ele", resourceCulture);
            }
        }
        
        /// <summary>
        /// The normal-force keys follow the same stem-and-suffix layout as the moment keys above:
        /// Value0, ValuePath..., Vector0 and VectorInGlobal... each name a separate entry.
        /// </summary>
        public static string _SecondPrincipalNormalForce0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalNormalForce0", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalNormalForceValue0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalNormalForceValue0", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalNormalForceValuePath_minus_StructureShell_or_Element_or_N20 {
            get {
                return ResourceManager.GetString("_SecondPrincipalNormalForceValuePath_minus_StructureShell_or_Element_or_N20", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalNormalForceVector0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalNormalForceVector0", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalNormalForceVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_ {
            get {
                return ResourceManager.GetString("_SecondPrincipalNormalForceVectorInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureShell_or_", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SecondPrincipalStrainDirection reads "Strain", while the key at the next property reads
        /// "Stress" and has a longer tail. They are independent keys.
        /// </summary>
        public static string _SecondPrincipalStrainDirection {
            get {
                return ResourceManager.GetString("_SecondPrincipalStrainDirection", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key names "StructureLayer" in its path part, where the moment and normal-force keys
        /// above name "StructureShell", so it selects a different entry even where the surrounding
        /// words match.
        /// </summary>
        public static string _SecondPrincipalStressDirectionInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureLayer_or_ {
            get {
                return ResourceManager.GetString("_SecondPrincipalStressDirectionInGlobalCoordinatesOnTheDeformedStructurePath_minus_StructureLayer_or_", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalStressValue0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalStressValue0", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalStressValuePath_minus_StructureLayer_or_Element_or_Sig20 {
            get {
                return ResourceManager.GetString("_SecondPrincipalStressValuePath_minus_StructureLayer_or_Element_or_Sig20", resourceCulture);
            }
        }
        
        public static string _SecondPrincipalStressVector0 {
            get {
                return ResourceManager.GetString("_SecondPrincipalStressVector0", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SecondPrincipalVector has no "Moment", "NormalForce" or "Stress" between "Principal"
        /// and "Vector", so it is a key apart from the Vector0 keys above.
        /// </summary>
        public static string _SecondPrincipalVector {
            get {
                return ResourceManager.GetString("_SecondPrincipalVector", resourceCulture);
            }
        }
        
        /// <summary>
        /// _Seg_minus_L, _SegmentLength and _SegmentLength0 are three keys. The trailing "0" alone
        /// is enough to make _SegmentLength0 read a different entry from _SegmentLength.
        /// </summary>
        public static string _Seg_minus_L {
            get {
                return ResourceManager.GetString("_Seg_minus_L", resourceCulture);
            }
        }
        
        public static string _SegmentLength {
            get {
                return ResourceManager.GetString("_SegmentLength", resourceCulture);
            }
        }
        
        public static string _SegmentLength0 {
            get {
                return ResourceManager.GetString("_SegmentLength0", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SelectedCross_minus_Section and _SelectedElements share only "_Selected" and resolve to
        /// separate entries.
        /// </summary>
        public static string _SelectedCross_minus_Section {
            get {
                return ResourceManager.GetString("_SelectedCross_minus_Section", resourceCulture);
            }
        }
        
        public static string _SelectedElements {
            get {
                return ResourceManager.GetString("_SelectedElements", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends mid-word at "Combinat". Compare the key at _SelectLoadCaseToBeDisplayed...,
        /// which begins with "_SelectLoadCase" rather than "_SelectedLoadCase" and is a separate
        /// entry.
        /// </summary>
        public static string _SelectedLoadCaseToBeRetrievedInEachPointOfTheStructureTheStringHasTheFollowingFormatLoadCaseCombinat {
            get {
                return ResourceManager.GetString("_SelectedLoadCaseToBeRetrievedInEachPointOfTheStructureTheStringHasTheFollowingFormatLoadCaseCombinat", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys ending in "_Quadaria3D_" are distinct from their shorter counterparts, such as
        /// _Settings versus _Settings_Quadaria3D_. Each resolves to its own text.
        /// </summary>
        public static string _SelectElements_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_SelectElements_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SelectElements_Quadaria3D_ above, this key and _SelectElems at the next property all
        /// start with "_SelectElem". Each resolves only to its own complete name.
        /// </summary>
        public static string _SelectElementsBasedOnGivenCriteria {
            get {
                return ResourceManager.GetString("_SelectElementsBasedOnGivenCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SelectElems and _SElem further down differ in the case of the second letter as well as
        /// in length. Default case-sensitive matching keeps them apart.
        /// </summary>
        public static string _SelectElems {
            get {
                return ResourceManager.GetString("_SelectElems", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key stops at "AxialForce" and has no trailing "s". Adding one would name a different
        /// key.
        /// </summary>
        public static string _SelectLoadCaseCombinationToBeUsedForDeterminingTheAxialForcesInMembersTheMinimumAndMaximumAxialForce {
            get {
                return ResourceManager.GetString("_SelectLoadCaseCombinationToBeUsedForDeterminingTheAxialForcesInMembersTheMinimumAndMaximumAxialForce", resourceCulture);
            }
        }
        
        public static string _SelectLoadCaseToBeDisplayedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoadCaseComb {
            get {
                return ResourceManager.GetString("_SelectLoadCaseToBeDisplayedInEachPointOfTheStructureByProvidingAStringOfTheFollowingFormLoadCaseComb", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "_or_" between the two "SelectionCriter..." parts is literal key text. The key is
        /// cut mid-word after the second "SelectionCriter".
        /// </summary>
        public static string _SelectResultsToBeDisplayedByProvidingAStringOfTheFollowingFormSelectionCriterion1_or_SelectionCriter {
            get {
                return ResourceManager.GetString("_SelectResultsToBeDisplayedByProvidingAStringOfTheFollowingFormSelectionCriterion1_or_SelectionCriter", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key at the next property is this one followed by "UsingEC3". Both are read by
        /// complete name, so each getter returns its own text.
        /// </summary>
        public static string _SelectsOptimumCrossSectionsForBeamsAndShellsInTheModel {
            get {
                return ResourceManager.GetString("_SelectsOptimumCrossSectionsForBeamsAndShellsInTheModel", resourceCulture);
            }
        }
        
        public static string _SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3 {
            get {
                return ResourceManager.GetString("_SelectsOptimumCrossSectionsForBeamsAndShellsInTheModelUsingEC3", resourceCulture);
            }
        }
        
        public static string _SelectsOptimumReinforcementForShellsAccordingToTheApproachProposedByMarti_SeeMartiPDimensioningAndDe {
            get {
                // The @ prefix makes this a verbatim literal. The string holds no backslashes or
                // quotes, so it is the same key a regular literal would give.
                return ResourceManager.GetString(@"_SelectsOptimumReinforcementForShellsAccordingToTheApproachProposedByMarti_SeeMartiPDimensioningAndDe", resourceCulture);
            }
        }
        
        public static string _SelectsResultsForDisplayOrRetrievalBasedOnUserDefinedSelectionCriteriaTheGoverningLoadCaseMayVaryFor {
            get {
                return ResourceManager.GetString("_SelectsResultsForDisplayOrRetrievalBasedOnUserDefinedSelectionCriteriaTheGoverningLoadCaseMayVaryFor", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the one at the next property differ right after "_minus_1": one continues
        /// with "_minus_None0", the other with "None0". That single token keeps them separate
        /// entries.
        /// </summary>
        public static string _SelectTheResponsePropertiesToBeDisplayed_minus_1_minus_None0_minus_CrossSection1_minus_Thickness2_minus_ {
            get {
                return ResourceManager.GetString("_SelectTheResponsePropertiesToBeDisplayed_minus_1_minus_None0_minus_CrossSection1_minus_Thickness2_minus_", resourceCulture);
            }
        }
        
        public static string _SelectTheResponsePropertiesToBeDisplayed_minus_1None0_minus_CrossSectionDisplayOfRenderedBeamCrossSe {
            get {
                return ResourceManager.GetString("_SelectTheResponsePropertiesToBeDisplayed_minus_1None0_minus_CrossSectionDisplayOfRenderedBeamCrossSe", resourceCulture);
            }
        }
        
        public static string _SelectTheSymbolStyle {
            get {
                return ResourceManager.GetString("_SelectTheSymbolStyle", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SElem is matched with its uppercase "E", and a lookup for the same letters in another
        /// case would not reach this entry under default matching.
        /// </summary>
        public static string _SElem {
            get {
                return ResourceManager.GetString("_SElem", resourceCulture);
            }
        }
        
        /// <summary>
        /// _Set is the opening of nearly every key that follows, but it returns only the text
        /// stored for the bare name.
        /// </summary>
        public static string _Set {
            get {
                return ResourceManager.GetString("_Set", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SetBkL and _SetBucklingLength at the next property are distinct keys. The short form is
        /// not resolved through the long one.
        /// </summary>
        public static string _SetBkL {
            get {
                return ResourceManager.GetString("_SetBkL", resourceCulture);
            }
        }
        
        public static string _SetBucklingLength {
            get {
                return ResourceManager.GetString("_SetBucklingLength", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits and "_minus_" tokens in "N0_minus_None1_minus_Elements2..." belong to the
        /// key. They take no part in the lookup beyond being matched as text.
        /// </summary>
        public static string _SetHereTheDisplayOfCrossSectionColorsN0_minus_None1_minus_Elements2_minus_CrossSections3_minus_Mater {
            get {
                return ResourceManager.GetString("_SetHereTheDisplayOfCrossSectionColorsN0_minus_None1_minus_Elements2_minus_CrossSections3_minus_Mater", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SetId and _SetIdentifier are separate keys, each with its own entry.
        /// </summary>
        public static string _SetId {
            get {
                return ResourceManager.GetString("_SetId", resourceCulture);
            }
        }
        
        public static string _SetIdentifier {
            get {
                return ResourceManager.GetString("_SetIdentifier", resourceCulture);
            }
        }
        
        public static string _SetOfElements {
            get {
                return ResourceManager.GetString("_SetOfElements", resourceCulture);
            }
        }
        
        public static string _SetsAHingeAtTheConnectionOfABeamToAnotherElementOrNode {
            get {
                return ResourceManager.GetString("_SetsAHingeAtTheConnectionOfABeamToAnotherElementOrNode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends with the letter "N" after "Thresholds". That letter is part of the name, so
        /// the key without it is a different one.
        /// </summary>
        public static string _SetsInterpretationOfResultsThresholdsN {
            get {
                return ResourceManager.GetString("_SetsInterpretationOfResultsThresholdsN", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SetsOfBeams is the opening of _SetsOfBeamsToBeConnected at the next property, and each
        /// resolves only to its own complete name.
        /// </summary>
        public static string _SetsOfBeams {
            get {
                return ResourceManager.GetString("_SetsOfBeams", resourceCulture);
            }
        }
        
        public static string _SetsOfBeamsToBeConnected {
            get {
                return ResourceManager.GetString("_SetsOfBeamsToBeConnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Strain" here and "Temperature" in the key at the next property decide the entry. The
        /// rest of the two names matches.
        /// </summary>
        public static string _SetsStrainLoadsOnElements {
            get {
                return ResourceManager.GetString("_SetsStrainLoadsOnElements", resourceCulture);
            }
        }
        
        public static string _SetsTemperatureStrainsOnElements {
            get {
                return ResourceManager.GetString("_SetsTemperatureStrainsOnElements", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three analysis-type keys differ only after "ToLarge" or "ToSmall". The
        /// SmallDisplacements key is also the opening of the "...WithSecondOrderTheory" key, yet
        /// the two stay separate entries.
        /// </summary>
        public static string _SetsTheAnalysisTypeOfALoad_minus_CaseToLargeDisplacements {
            get {
                return ResourceManager.GetString("_SetsTheAnalysisTypeOfALoad_minus_CaseToLargeDisplacements", resourceCulture);
            }
        }
        
        public static string _SetsTheAnalysisTypeOfALoad_minus_CaseToSmallDisplacements {
            get {
                return ResourceManager.GetString("_SetsTheAnalysisTypeOfALoad_minus_CaseToSmallDisplacements", resourceCulture);
            }
        }
        
        public static string _SetsTheAnalysisTypeOfALoad_minus_CaseToSmallDisplacementsWithSecondOrderTheory {
            get {
                return ResourceManager.GetString("_SetsTheAnalysisTypeOfALoad_minus_CaseToSmallDisplacementsWithSecondOrderTheory", resourceCulture);
            }
        }
        
        /// <summary>
        /// Within "Load_minus_Case_minus_Combination", both "_minus_" tokens are literal, and the
        /// key must keep them exactly as written to match.
        /// </summary>
        public static string _SetsTheCalculationOptionsForALoad_minus_Case_minus_Combination {
            get {
                return ResourceManager.GetString("_SetsTheCalculationOptionsForALoad_minus_Case_minus_Combination", resourceCulture);
            }
        }
        
        public static string _SetsTheCharacteristicParametersOfAMaterial {
            get {
                return ResourceManager.GetString("_SetsTheCharacteristicParametersOfAMaterial", resourceCulture);
            }
        }
        
        public static string _SetsTheDistanceBetweenBeamAxisAndTheLineDescribingTheCrossSectionForcesDistribution {
            get {
                return ResourceManager.GetString("_SetsTheDistanceBetweenBeamAxisAndTheLineDescribingTheCrossSectionForcesDistribution", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and the one at the next property differ only at the end, "InGlobalCoordinates"
        /// against "InLocalBeamCoordinates".
        /// </summary>
        public static string _SetsTheEccentricityOfACrossSectionRelativeToTheElementAxisInGlobalCoordinates {
            get {
                return ResourceManager.GetString("_SetsTheEccentricityOfACrossSectionRelativeToTheElementAxisInGlobalCoordinates", resourceCulture);
            }
        }
        
        public static string _SetsTheEccentricityOfACrossSectionRelativeToTheElementAxisInLocalBeamCoordinates {
            get {
                return ResourceManager.GetString("_SetsTheEccentricityOfACrossSectionRelativeToTheElementAxisInLocalBeamCoordinates", resourceCulture);
            }
        }
        
        public static string _SetsTheLocalCoordinateSystemOfElements {
            get {
                return ResourceManager.GetString("_SetsTheLocalCoordinateSystemOfElements", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends mid-word at "AxisFl". GetString receives it without change, just as for
        /// every other key here.
        /// </summary>
        public static string _SetsTheLocalZ_minus_AxisAccordingToAGivenVectorAndAddsARotationAngleDAlphaDegAboutLongitudinalAxisFl {
            get {
                return ResourceManager.GetString("_SetsTheLocalZ_minus_AxisAccordingToAGivenVectorAndAddsARotationAngleDAlphaDegAboutLongitudinalAxisFl", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SetsTheNumberOfGeneratedConnections and the key at the next property share
        /// "_SetsTheNumberOf" and then go separate ways into different entries.
        /// </summary>
        public static string _SetsTheNumberOfGeneratedConnections {
            get {
                return ResourceManager.GetString("_SetsTheNumberOfGeneratedConnections", resourceCulture);
            }
        }
        
        public static string _SetsTheNumberOfMeshFacesOverABeamsCrossSectionThatAreUsedForRendering {
            get {
                return ResourceManager.GetString("_SetsTheNumberOfMeshFacesOverABeamsCrossSectionThatAreUsedForRendering", resourceCulture);
            }
        }
        
        public static string _SetsTheOrientationOfShellsOnTheFlyOrCrawlsAroundTheModelAndOrientatesShellsThere {
            get {
                return ResourceManager.GetString("_SetsTheOrientationOfShellsOnTheFlyOrCrawlsAroundTheModelAndOrientatesShellsThere", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "_plus_1" in this key is literal name text, matched together with the "_minus_" at
        /// its end.
        /// </summary>
        public static string _SetThePositionWithinTheCurrentLayerOnWhichResultsAreCalculatedAValueOf_plus_1CorrespondsToTheUpper_minus_ {
            get {
                return ResourceManager.GetString("_SetThePositionWithinTheCurrentLayerOnWhichResultsAreCalculatedAValueOf_plus_1CorrespondsToTheUpper_minus_", resourceCulture);
            }
        }
        
        public static string _Settings {
            get {
                return ResourceManager.GetString("_Settings", resourceCulture);
            }
        }
        
        public static string _Settings_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_Settings_Quadaria3D_", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key reads "OfTheBeam" before "Flips", while the key at the next property reads
        /// "OfTheElementFlipsEG". That difference keeps the two entries apart.
        /// </summary>
        public static string _SetX_minus_OrientationOfTheBeamFlipsX_minus_AxisOfTheBeamIfItPointsInOppositeDirectionToThisVectorIf {
            get {
                return ResourceManager.GetString("_SetX_minus_OrientationOfTheBeamFlipsX_minus_AxisOfTheBeamIfItPointsInOppositeDirectionToThisVectorIf", resourceCulture);
            }
        }
        
        public static string _SetX_minus_OrientationOfTheElementFlipsEGX_minus_AxisOfTheBeamIfItPointsInOppositeDirectionToThisVec {
            get {
                return ResourceManager.GetString("_SetX_minus_OrientationOfTheElementFlipsEGX_minus_AxisOfTheBeamIfItPointsInOppositeDirectionToThisVec", resourceCulture);
            }
        }
        
        /// <summary>
        /// _SFacs and _ScalingFactors are unrelated as keys. Whatever their texts, one is never
        /// looked up in place of the other.
        /// </summary>
        public static string _SFacs {
            get {
                return ResourceManager.GetString("_SFacs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The X-direction key here and the Y-direction key at the next property differ by one
        /// letter, and that letter alone selects the entry.
        /// </summary>
        public static string _ShearForceInLocalX_minus_Direction0 {
            get {
                return ResourceManager.GetString("_ShearForceInLocalX_minus_Direction0", resourceCulture);
            }
        }
        
        public static string _ShearForceInLocalY_minus_Direction0 {
            get {
                return ResourceManager.GetString("_ShearForceInLocalY_minus_Direction0", resourceCulture);
            }
        }
        
        /// <summary>
        /// _ShearForceVy0 is the opening of the longer Vy0 key below it. The Vz0 pair that follows
        /// repeats this layout with "z" for "y".
        /// </summary>
        public static string _ShearForceVy0 {
            get {
                return ResourceManager.GetString("_ShearForceVy0", resourceCulture);
            }
        }
        
        public static string _ShearForceVy0InLocalY_minus_DirectionOfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1 {
            get {
                return ResourceManager.GetString("_ShearForceVy0InLocalY_minus_DirectionOfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1", resourceCulture);
            }
        }
        
        public static string _ShearForceVz0 {
            get {
                return ResourceManager.GetString("_ShearForceVz0", resourceCulture);
            }
        }
        
        public static string _ShearForceVz0InLocalZ_minus_DirectionOfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1 {
            get {
                return ResourceManager.GetString("_ShearForceVz0InLocalZ_minus_DirectionOfSpecifiedBeamElementsOfGivenLoad_minus_CaseSelection1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three shear-strength keys follow. They differ after "_ShearStrength0"
        /// ("BetweenDirections1And2", "BetweenTheFirstAndSecondMaterialDirection", "Dir1_or_2"),
        /// and each is read from its own entry.
        /// </summary>
        public static string _ShearStrength0BetweenDirections1And2 {
            get {
                return ResourceManager.GetString("_ShearStrength0BetweenDirections1And2", resourceCulture);
            }
        }
        
        public static string _ShearStrength0BetweenTheFirstAndSecondMaterialDirection {
            get {
                return ResourceManager.GetString("_ShearStrength0BetweenTheFirstAndSecondMaterialDirection", resourceCulture);
            }
        }
        
        public static string _ShearStrength0Dir1_or_2 {
            get {
                return ResourceManager.GetString("_ShearStrength0Dir1_or_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// _Shell is the opening of most keys that follow. It returns only the text stored under
        /// the bare name.
        /// </summary>
        public static string _Shell {
            get {
                return ResourceManager.GetString("_Shell", resourceCulture);
            }
        }
        
        public static string _Shell_S_OfTheModel {
            get {
                return ResourceManager.GetString("_Shell_S_OfTheModel", resourceCulture);
            }
        }
        
        public static string _ShellConst {
            get {
                return ResourceManager.GetString("_ShellConst", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "And_or_Or" run in this key is literal text and must be kept exactly as it stands
        /// for the lookup to find the entry.
        /// </summary>
        public static string _ShellElementsAnd_or_OrIdsThatWillBeIncludedInTheCutSectionByDefaultAllElementsAreIncluded {
            get {
                return ResourceManager.GetString("_ShellElementsAnd_or_OrIdsThatWillBeIncludedInTheCutSectionByDefaultAllElementsAreIncluded", resourceCulture);
            }
        }
        
        /// <summary>
        /// _ShellForces_Quadaria3D_ carries the suffix described at _SelectElements_Quadaria3D_ and
        /// resolves only to its own suffixed name.
        /// </summary>
        public static string _ShellForces_Quadaria3D_ {
            get {
                return ResourceManager.GetString("_ShellForces_Quadaria3D_", resourceCulture);
            }
        }
        
        public static string _ShellId {
            get {
                return ResourceManager.GetString("_ShellId", resourceCulture);
            }
        }
        
        /// <summary>
        /// _ShellId, _ShellId_or_Ind and _ShellIdentifier at the next property are three keys.
        /// Appending "_or_Ind" or "entifier" makes a separate entry, never a variant of _ShellId.
        /// </summary>
        public static string _ShellId_or_Ind {
            get {
                return ResourceManager.GetString("_ShellId_or_Ind", resourceCulture);
            }
        }
        
        public static string _ShellIdentifier {
            get {
                return ResourceManager.GetString("_ShellIdentifier", resourceCulture);
            }
        }
    }
}
