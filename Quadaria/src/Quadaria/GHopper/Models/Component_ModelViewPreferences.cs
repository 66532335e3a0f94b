/*
 * Holds the display settings for previewing a structural model and moves them two ways. Through
 * ISerializable, the protected constructor and GetObjectData read and write every setting under
 * the string keys "1" to "31". Through SetPreviewOptions, the settings go into the BasicDisplay of
 * a model. That method first replaces model.dp with the result of PreviewDisabled(). It then
 * converts the length-like factors into base units. If a load case combination index is set, it
 * also builds a slash-separated selection string for that combination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Models;
using Quadaria.Results;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Models
{
    /// <summary>
    /// The [Serializable] attribute plus ISerializable means formatters call GetObjectData to write
    /// an instance and the protected constructor to read it back. Both sides must use the same keys
    /// and types.
    /// </summary>
    [Serializable]
    public class Component_ModelViewPreferences : ISerializable
    {
        /// <summary>
        /// Most of the property initializers below repeat these starting values as literals instead
        /// of referring to the constants, so changing a constant does not change the property it
        /// mirrors.
        /// </summary>
        public const string DefaultResultSelection = "LC0";

        public const double DefaultScalingFactorDisplacements = 50;
        public const bool DefaultDisplayDisplacements = true;

        public const bool DefaultDisplayReactions = false;

        public const bool DefaultDisplayLoads = true;

        public const bool DefaultDisplaySupports = true;
        public const bool DefaultDisplayLocalAxes = false;
        public const bool DefaultDisplayJoints = true;

        public const bool DefaultDisplayNodeIndices = false;

        public const bool DefaultDisplayElementIndices = false;

        public const bool DefaultDisplayElementIds = false;

        public const bool DefaultDisplayCrossSectionNames = false;

        public const bool DefaultDisplayMaterialNames = false;

        public const bool DefaultDisplayEccentricities = true;


        public const bool DefaultDisplayLoadValues = false;
        public const bool DefaultDisplayElements = true;

        public const bool DefaultDisplayNIIValues = false;

        /// <summary>
        /// Shows results from 0 to 100 with AsPercentage set. ResultsRange is initialized from this
        /// field.
        /// </summary>
        public static readonly ResultsRenderLimits DefaultResultsRenderLimits =
            new ResultsRenderLimits
            {
                LowerLimit = 0,
                UpperLimit = 100,
                AsPercentage = true
            };

        public const double DefaultOffsetFactorLoads = 0.0;
        public const double DefaultOffsetFactorElementAnnotation = 0.2;

        public const double DefaultScalingFactorReactions = 1.0;
        public const double DefaultScalingFactorLoads = 0.2;
        public const double DefaultScalingFactorSupports = 0.2;
        public const double DefaultScalingFactorLocalAxes = 1.0;
        public const double DefaultScalingFactorJoints = 1.0;
        public const double DefaultMaxEvaluationPointsDistance = 1.0;

        public const StructureColorType DefaultCrossSectionColorsPatterns =
            StructureColorType.Default;

        public const double DefaultScalingFactorLoadsAnnotationTextHeight = 1.0;

        /// <summary>
        /// -1 means no load case combination is chosen. DisplayLoadCaseCombinationSelected treats
        /// any index of 0 or more as a choice.
        /// </summary>
        public const int DefaultDisplayLoadCaseCombinationInd = -1;

        public const int DefaultDisplayLoadCaseInd = 0;

        public const bool DefaultDisplayLoadCaseCombinationMin = true;
        public const bool DefaultDisplayLoadCaseCombinationMax = true;

        /// <summary>
        /// Index into model.lcActivation.LoadCaseCombinations, used by SetPreviewOptions. The
        /// starting value -1 skips the combination selection entirely.
        /// </summary>
        public int DisplayLoadCaseCombinationInd { get; set; } = -1;

        /// <summary>
        /// When true, SetPreviewOptions appends a "min" segment to the selection string.
        /// DisplayLoadCaseCombinationMax does the same with "max".
        /// </summary>
        public bool DisplayLoadCaseCombinationMin { get; set; } = true;

        public bool DisplayLoadCaseCombinationMax { get; set; } = true;

        public bool DisplayEccentricities { get; set; } = true;
        public bool DisplayLoads { get; set; } = true;
        public bool DisplayJoints { get; set; } = true;
        public bool DisplaySupports { get; set; } = true;
        public bool DisplayElements { get; set; } = true;
        public bool DisplayDisplacements { get; set; } = true;
        /// <summary>
        /// Multiplied by SU in SetPreviewOptions to give bd.maxSectLength, so the value is read as
        /// metres.
        /// </summary>
        public double MaxEvaluationPointsDistance { get; set; } = 1.0;

        /// <summary>
        ///     Offset der Element Annotation in relativem Abstand vom Bezugspunkt
        /// </summary>
        public double OffsetFactorElementAnnotation { get; set; } = 0.2;

        /// <summary>
        /// Passed to bd.DisplacementScale without the unit factor SU. It is replaced by 0 whenever
        /// DisplayDisplacements is false.
        /// </summary>
        public double ScalingFactorDisplacements { get; set; } = 50;

        public double ScalingFactorLoads { get; set; } = 0.2;
        public double ScalingFactorReactions { get; set; } = 1.0;
        public double ScalingFactorSupports { get; set; } = 0.2;
        public double ScalingFactorLocalAxes { get; set; } = 1.0;
        public double ScalingFactorJoints { get; set; } = 1.0;

        public ResultsRenderLimits ResultsRange { get; set; } = DefaultResultsRenderLimits;

        /// <summary>
        /// Leaves every property at its initializer. Properties without one start as false, 0 or
        /// the enum's default value.
        /// </summary>
        public Component_ModelViewPreferences()
        {
        }

        /// <summary>
        ///     Initialisiert eine neue Instanz der Component_ModelViewPreferences Klasse.
        /// </summary>
        protected Component_ModelViewPreferences(SerializationInfo info, StreamingContext context)
        {
            // A null info is rejected before any value is read.
            if (info == null) throw new ArgumentNullException();

            // Each key must match the one GetObjectData writes for the same property.
            // SerializationInfo throws SerializationException for an absent key, so stored data
            // lacking any of these 31 keys cannot be read here.
            DisplayEccentricities = info.GetBoolean("1");
            DisplayLocalAxes = info.GetBoolean("2");
            DisplayElementsIDs = info.GetBoolean("3");
            DisplayElementsTags = info.GetBoolean("4");
            DisplayCrossSectionsNames = info.GetBoolean("5");
            DisplayMaterialsNames = info.GetBoolean("6");
            DisplayNIIValues = info.GetBoolean("7");
            DisplayNodeTags = info.GetBoolean("8");

            DisplayLoads = info.GetBoolean("9");
            DisplayJoints = info.GetBoolean("10");
            DisplaySupports = info.GetBoolean("11");
            DisplayReactions = info.GetBoolean("12");
            DisplayLoadsValues = info.GetBoolean("13");
            DisplayElements = info.GetBoolean("14");
            DisplayDisplacements = info.GetBoolean("15");
            MaxEvaluationPointsDistance = info.GetDouble("16");
            ScalingFactorDisplacements = info.GetDouble("17");
            ScalingFactorLoads = info.GetDouble("18");
            ScalingFactorReactions = info.GetDouble("19");
            ScalingFactorSupports = info.GetDouble("20");
            ScalingFactorLocalAxes = info.GetDouble("21");
            ScalingFactorJoints = info.GetDouble("22");
            // GetValue returns object, so these casts must match the types that GetObjectData
            // passed to AddValue under keys "23" and "24".
            ResultsRange = (ResultsRenderLimits) info.GetValue("23", typeof(ResultsRenderLimits));
            StructureColorType = (StructureColorType) info.GetValue("24", typeof(StructureColorType));
            ScalingFactorLoadsAnnotationTextHeight = info.GetDouble("25");
            DisplayLoadCaseCombinationInd = info.GetInt32("26");
            DisplayLoadCaseInd = info.GetInt32("27");
            DisplayLoadCaseCombinationMin = info.GetBoolean("28");
            DisplayLoadCaseCombinationMax = info.GetBoolean("29");
            OffsetFactorLoads = info.GetDouble("30");
            OffsetFactorElementAnnotation = info.GetDouble("31");
        }

        public bool DisplayLoadCaseCombinationSelected => DisplayLoadCaseCombinationInd >= 0;

        public int DisplayLoadCaseInd { get; set; }

        /// <summary>
        /// Starts true, because DisplayLoadCaseInd has no initializer and is therefore 0. Only a
        /// negative index leaves the load case segment out of the selection string.
        /// </summary>
        public bool DisplayLoadCaseSelected => DisplayLoadCaseInd >= 0;

        public bool DisplayLocalAxes { get; set; }

        public bool DisplayElementsIDs { get; set; }

        public bool DisplayElementsTags { get; set; }

        public bool DisplayCrossSectionsNames { get; set; }

        public bool DisplayMaterialsNames { get; set; }

        public bool DisplayNIIValues { get; set; }

        public bool DisplayNodeTags { get; set; }

        public double ScalingFactorLoadsAnnotationTextHeight { get; set; } = 1.0;

        public bool DisplayReactions { get; set; }

        public bool DisplayLoadsValues { get; set; }

        public double OffsetFactorLoads { get; set; }

        public StructureColorType StructureColorType { get; set; }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the same 31 keys the protected constructor reads. A new setting needs a new
            // key in both places. A derived class overriding this method must call the base
            // version to keep these keys.
            info.AddValue("1", DisplayEccentricities);
            info.AddValue("2", DisplayLocalAxes);
            info.AddValue("3", DisplayElementsIDs);
            info.AddValue("4", DisplayElementsTags);
            info.AddValue("5", DisplayCrossSectionsNames);
            info.AddValue("6", DisplayMaterialsNames);
            info.AddValue("7", DisplayNIIValues);
            info.AddValue("8", DisplayNodeTags);
            info.AddValue("9", DisplayLoads);
            info.AddValue("10", DisplayJoints);
            info.AddValue("11", DisplaySupports);
            info.AddValue("12", DisplayReactions);
            info.AddValue("13", DisplayLoadsValues);
            info.AddValue("14", DisplayElements);
            info.AddValue("15", DisplayDisplacements);
            info.AddValue("16", MaxEvaluationPointsDistance);
            info.AddValue("17", ScalingFactorDisplacements);
            info.AddValue("18", ScalingFactorLoads);
            info.AddValue("19", ScalingFactorReactions);
            info.AddValue("20", ScalingFactorSupports);
            info.AddValue("21", ScalingFactorLocalAxes);
            info.AddValue("22", ScalingFactorJoints);
            info.AddValue("23", ResultsRange);
            info.AddValue("24", StructureColorType);
            info.AddValue("25", ScalingFactorLoadsAnnotationTextHeight);
            info.AddValue("26", DisplayLoadCaseCombinationInd);
            info.AddValue("27", DisplayLoadCaseInd);
            info.AddValue("28", DisplayLoadCaseCombinationMin);
            info.AddValue("29", DisplayLoadCaseCombinationMax);
            info.AddValue("30", OffsetFactorLoads);
            info.AddValue("31", OffsetFactorElementAnnotation);
        }

        public void SetPreviewOptions(Model model)
        {
            // Done first so that every assignment below lands on the BasicDisplay of the replaced
            // model.dp, which the next line takes as bd.
            model.dp = model.dp.PreviewDisabled();
            BasicDisplay bd = model.dp.basic;

            // SU is the number of base units in one metre, so factors given in metres follow the
            // model's unit system. For example, if one metre is 100 base units, ScalingFactorLoads
            // 0.2 gives LoadScale 20. At one base unit per metre it stays 0.2.
            double SU = UnitsConversionFactory.Conv().m().toBase(1);
            bd.ForceScale = SU;
            bd.LoadScale = ScalingFactorLoads * SU;
            bd.ReactionScale = ScalingFactorReactions * SU;
            bd.SupportsScale = ScalingFactorSupports * SU;
            bd.LocalAxesScale = ScalingFactorLocalAxes * SU;
            bd.JointScale = ScalingFactorJoints * SU;

            bd.DisplayLoadsValues = DisplayLoadsValues;
            // Unlike LoadOffset, the annotation offset is passed without SU, as a relative
            // distance from the reference point.
            bd.AnnotationTextOffset = OffsetFactorElementAnnotation;
            bd.LoadOffset = OffsetFactorLoads * SU;
            // This line only ever sets the flag to true, and only when model.forcesReady() returns
            // true. Otherwise bd keeps whatever value it had after PreviewDisabled.
            if (DisplayReactions && model.forcesReady()) bd.DrawReactionForcesTag = true;
            bd.DisplayEccentricities = DisplayEccentricities;
            bd.DisplayLocalAxes = DisplayLocalAxes;
            bd.DisplayElementsIds = DisplayElementsIDs;
            bd.DisplayElementIndices = DisplayElementsTags;
            bd.DisplayCrossSectionsNames = DisplayCrossSectionsNames;
            bd.DisplayMaterialsNames = DisplayMaterialsNames;
            bd.DisplayNIIValues = DisplayNIIValues;
            bd.DisplayNodeTags = DisplayNodeTags;

            bd.DisplayLoads = DisplayLoads;
            bd.DisplayJoints = DisplayJoints;
            bd.DisplaySupports = DisplaySupports;
            bd.maxSectLength = MaxEvaluationPointsDistance * SU;
            // Builds a new ResultsRenderLimits from ResultsRange, so bd does not hold the object
            // this property refers to.
            bd.resRenderRange = new ResultsRenderLimits(ResultsRange);
            bd.structureColor = StructureColorType;
            bd.DisplacementScale = DisplayDisplacements ? ScalingFactorDisplacements : 0;

            // Unlike DisplacementScale, the annotation text height is converted with SU.
            bd.ScalingFactorLoadsAnnotationTextHeight = ScalingFactorLoadsAnnotationTextHeight * SU;

            // With the default index of -1 this block is skipped, and SetDisplayLoadCase is not
            // called at all.
            if (DisplayLoadCaseCombinationSelected)
            {
                // The index is used as stored, with no range check against LoadCaseCombinations.
                Quadaria.Loads.Combination.LoadCaseCombination loadCaseCmd = model.lcActivation
                    .LoadCaseCombinations[DisplayLoadCaseCombinationInd];

                string lcName = loadCaseCmd.Name;

                var selectionParts = new List<string> { lcName };

                // The load case index is added only when the combination has more than one load
                // case and the index is 0 or more. For a combination named "C1" with three load
                // cases, index 1, and both min and max on, the string is "C1/1/min/max". With only
                // one load case it is "C1/min/max". With one load case and min and max both off it
                // is just "C1".
                if (loadCaseCmd.LoadCases.Count > 1 && DisplayLoadCaseSelected) selectionParts.Add(DisplayLoadCaseInd.ToString());

                if (DisplayLoadCaseCombinationMin) selectionParts.Add("min");

                if (DisplayLoadCaseCombinationMax) selectionParts.Add("max");

                model.dp.SetDisplayLoadCase(model, string.Join("/", selectionParts));
            }
        }
    }
}
