/*
 * Holds the user's settings for drawing support reactions, with defaults, and saves and restores
 * them through SerializationInfo under fixed keys. It also copies them onto a model's reaction
 * display. Every assignment to ResultsToDisplay, including the one made during deserialization,
 * passes through AllExpanded, so an 'all' entry becomes the individual components. In
 * SetPreviewOptions the two scaling factors and both ends of SizeRange are multiplied by one
 * shared conversion factor, while the other values are copied unchanged.
 */
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Quadaria.GHopper.Models
{
    [Serializable]
    public class Component_ReactionViewPreferences
    {
        /// <summary>
        /// Used only to seed _resultsToDisplay; because it is 'all', a fresh instance starts with
        /// every component already expanded.
        /// </summary>
        public static readonly ReactionForcesDisplay DefaultResultsToDisplay =
            ReactionForcesDisplay.all;

        public const double DefaultAnnotationScale = 1.0;

        /// <summary>
        /// Interval is a value type, so SizeRange starts with its own copy of these bounds;
        /// SetPreviewOptions later multiplies both ends by the same factor as the force and moment
        /// scaling.
        /// </summary>
        public static readonly Interval DefaultSizeRange = new Interval(0.1, 2.0);

        public const bool DefaultScalingOption = true; // is the effect a percentage or not

        public const double DefaultForcesScalingFactorKN = 0.5;

        public const double DefaultForcesScalingFactorKNM = 0.5;

        public const bool DefaultDisplayAnnotations = true;

        public const bool DefaultShowPositive = true;

        public const bool DefaultShowNegative = true;

        public const int DefaultThickness = 3;

        public const double DefaultThreshold = 0.0;

        /// <summary>
        /// Starts with the default selection; 'all' stands for each of the six components (the
        /// buttons and the display take one component each). The same list instance is handed to
        /// the display in SetPreviewOptions, not a copy.
        /// </summary>
        public List<ReactionForcesDisplay> ResultsToDisplay
        {
            get => _resultsToDisplay;
            // A list holding 'all' is replaced by a new list of every component, and any other
            // entries in it are dropped; a list without 'all' is stored as the same instance.
            set => _resultsToDisplay = AllExpanded(value);
        }

        private List<ReactionForcesDisplay> _resultsToDisplay = AllExpanded(new List<ReactionForcesDisplay> { DefaultResultsToDisplay });

        /// <summary>
        /// Builds the expansion by casting each integer from zero up to, but not including, the
        /// numeric value of 'all' back to the enum, so the result holds the values 0 to all-1 in
        /// ascending order.
        /// </summary>
        private static List<ReactionForcesDisplay> AllExpanded(List<ReactionForcesDisplay> results) =>
            results.Contains(ReactionForcesDisplay.all)
                ? Enumerable.Range(0, (int)ReactionForcesDisplay.all).Select(i => (ReactionForcesDisplay)i).ToList()
                : results;

        public double AnnotationScale { get; set; } = DefaultAnnotationScale;

        public Interval SizeRange { get; set; } = DefaultSizeRange;

        public bool AsPercentage { get; set; } = DefaultScalingOption;

        public double ForceValuesScalingFactorKN { get; set; } = DefaultForcesScalingFactorKN;

        public double ForceValuesScalingFactorKNM { get; set; } = DefaultForcesScalingFactorKNM;

        public bool DisplayAnnotations { get; set; } = DefaultDisplayAnnotations;

        public bool DisplayPositiveValues { get; set; } = DefaultShowPositive;

        public bool DisplayNegativeValues { get; set; } = DefaultShowNegative;

        public double Threshold { get; set; } = DefaultThreshold;

        public int Thickness { get; set; } = DefaultThickness;

        public Component_ReactionViewPreferences()
        {
        }

        /// <summary>
        /// Deserialization constructor: reads back each key that GetObjectData writes, and a key
        /// that is absent makes the SerializationInfo getters throw.
        /// </summary>
        protected Component_ReactionViewPreferences(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException();
            }

            AnnotationScale = info.GetDouble("AnnotationScale");
            AsPercentage = info.GetBoolean("AsPercentage");
            ForceValuesScalingFactorKN = info.GetDouble("ForceValuesScalingFactorKN");
            ForceValuesScalingFactorKNM = info.GetDouble("ForceValuesScalingFactorKNM");
            // Assigned through the property, so a stored list containing 'all' is expanded on
            // load.
            ResultsToDisplay =
                (List<ReactionForcesDisplay>)info.GetValue("ResultsToDisplay",
                    typeof(List<ReactionForcesDisplay>));
            DisplayAnnotations = info.GetBoolean("DisplayAnnotations");
            DisplayPositiveValues = info.GetBoolean("DisplayPositiveValues");
            DisplayNegativeValues = info.GetBoolean("DisplayNegativeValues");
            // The interval is stored as two doubles, SizeRange0 and SizeRange1, and rebuilt here
            // from them in that order.
            SizeRange = new Interval(info.GetDouble("SizeRange0"), info.GetDouble("SizeRange1"));
            Threshold = info.GetDouble("Threshold");
            Thickness = info.GetInt32("Thickness");
        }

        /// <summary>
        /// Key names here must stay identical to those read in the deserialization constructor;
        /// renaming one side breaks reading previously saved data.
        /// </summary>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("AnnotationScale", AnnotationScale);
            info.AddValue("AsPercentage", AsPercentage);
            info.AddValue("ForceValuesScalingFactorKN", ForceValuesScalingFactorKN);
            info.AddValue("ForceValuesScalingFactorKNM", ForceValuesScalingFactorKNM);
            info.AddValue("ResultsToDisplay", ResultsToDisplay);
            info.AddValue("DisplayAnnotations", DisplayAnnotations);
            info.AddValue("DisplayPositiveValues", DisplayPositiveValues);
            info.AddValue("DisplayNegativeValues", DisplayNegativeValues);
            info.AddValue("SizeRange0", SizeRange.T0);
            info.AddValue("SizeRange1", SizeRange.T1);
            info.AddValue("Threshold", Threshold);
            info.AddValue("Thickness", Thickness);
        }

        /// <summary>
        /// Replaces the model's display with the result of PreviewDisabled, then writes every
        /// preference onto that display's reaction settings; reactions are switched on whatever the
        /// preferences say.
        /// </summary>
        public void SetPreviewOptions(Model model)
        {
            model.dp = model.dp.PreviewDisabled();

            // Taken after dp was replaced, so the settings land on the display the model now
            // holds.
            ReactionDisplay x = model.dp.reaction;

            x.DisplayReactions = true;

            // One factor serves forces, moments and the size range. Example: with a factor of
            // 1000, a forces factor of 0.5 becomes 500 and a size range of 0.1 to 2.0 becomes 100
            // to 2000.
            double kNtoBaseConversionRate
                = UnitsConversionFactory.Conv().m().toBase(1.0);

            x.DisplayAnnotations = DisplayAnnotations;
            x.DisplayPositiveValues = DisplayPositiveValues;
            x.DisplayNegativeValues = DisplayNegativeValues;
            x.AnnotationScale = AnnotationScale;
            x.AsPercentage = AsPercentage;
            x.ScalingFactorForces
                = ForceValuesScalingFactorKN * kNtoBaseConversionRate;
            x.ScalingFactorMoments
                = ForceValuesScalingFactorKNM * kNtoBaseConversionRate;

            x.ResultsToDisplay = ResultsToDisplay;

            x.SizeRange = new Interval3
            (
                SizeRange.T0 * kNtoBaseConversionRate,
                SizeRange.T1 * kNtoBaseConversionRate
            );

            // Threshold and Thickness are copied without any unit conversion.
            x.Threshold = Threshold;

            x.Thickness = Thickness;
        }
    }
}
