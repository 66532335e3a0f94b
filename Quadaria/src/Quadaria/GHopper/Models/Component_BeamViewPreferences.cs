/*
 * Holds the user's beam result display settings, stores them through ISerializable under fixed
 * string keys, and writes them into a model's beam display settings. A fresh instance takes its
 * values from the static and const defaults: six cross-section force flags all off, unit force and
 * moment scales, two mesh faces and line thickness one. The serialization constructor reads back
 * exactly the keys GetObjectData writes, so the two must change together. SetPreviewOptions is the
 * only place these settings reach the model.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Models;

namespace Quadaria.GHopper.Models
{
    [Serializable]
    public class Component_BeamViewPreferences : ISerializable
    {
        /// <summary>
        /// ToArray gives each instance its own array, so toggling one instance's flags leaves the
        /// shared static default untouched.
        /// </summary>
        public bool[] DisplayCrossSectionForces { get; set; }
            = DefaultDisplayCrossSectionForces.ToArray();

        public bool DisplayCrossSectionForcesAsMeshes { get; set; }

        public bool DisplayCrossSectionForceNumbers { get; set; }

        public double ScalingFactorForce { get; set; } = DefaultScalingFactorForceKn;

        public double ScalingFactorMoment { get; set; } = DefaultScalingFactorMomentKnm;

        public int CrossSectionMeshFaceCount { get; set; } = DefaultCrossSectionMeshFaceCount;

        public DrawableBeamEntity BeamEntityToDraw { get; set; }

        public int LineThickness { get; set; } = DefaultLineThickness;

        /// <summary>
        /// Six flags, all false. SetPreviewOptions copies them from index 0 into the display's
        /// array, which must hold at least six entries or CopyTo throws.
        /// </summary>
        public static readonly bool[] DefaultDisplayCrossSectionForces = new bool[6];
        public const bool DefaultDisplayCrossSectionForcesAsMeshes = false;
        public const bool DefaultDisplayCrossSectionForceNumbers = false;
        public const double DefaultScalingFactorForceKn = 1d;
        public const double DefaultScalingFactorMomentKnm = 1d;
        public const int DefaultCrossSectionMeshFaceCount = 2;
        public const int DefaultLineThickness = 1;
        public const DrawableBeamEntity DefaultBeamResultToDraw = DrawableBeamEntity.None;

        public Component_BeamViewPreferences()
        {
        }

        protected Component_BeamViewPreferences(SerializationInfo info, StreamingContext context)
        {
            // The check only covers a null info; a stream missing any key below makes the matching
            // Get call throw, so data written with a different key set will not load.
            if (info == null)
                throw new ArgumentNullException();
            DisplayCrossSectionForces = (bool[])info.GetValue("1", typeof (bool[]));
            DisplayCrossSectionForceNumbers = info.GetBoolean("2");
            ScalingFactorForce = info.GetDouble("3");
            ScalingFactorMoment = info.GetDouble("4");
            DisplayCrossSectionForcesAsMeshes = info.GetBoolean("5");
            CrossSectionMeshFaceCount = info.GetInt32("10");
            // The enum is stored as its int value, so changing the numbers behind
            // DrawableBeamEntity members changes what old data loads as.
            BeamEntityToDraw = (DrawableBeamEntity) info.GetInt32("11");
            LineThickness = info.GetInt32("12");
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("1", DisplayCrossSectionForces);
            info.AddValue("2", DisplayCrossSectionForceNumbers);
            info.AddValue("3", ScalingFactorForce);
            info.AddValue("4", ScalingFactorMoment);
            info.AddValue("5", DisplayCrossSectionForcesAsMeshes);
            info.AddValue("10", CrossSectionMeshFaceCount);
            info.AddValue("11", (int) BeamEntityToDraw);
            info.AddValue("12", LineThickness);
        }

        public void SetPreviewOptions(Model model)
        {
            // The display settings are first replaced by PreviewDisabled's result, and the beam
            // settings written below are read from that result.
            model.dp = model.dp.PreviewDisabled();
            BeamDisplay beamDisplay = model.dp.beam;
            beamDisplay.fillCSF = DisplayCrossSectionForcesAsMeshes;
            // Only the force scale is multiplied by the length unit conversion of 1 m to base
            // units; for example, a factor of 2 with a conversion of 1 gives 2. The moment scale
            // passes through unchanged.
            beamDisplay.croSecForcesScalekN = ScalingFactorForce * Quadaria.Utilities.UnitsConversionFactory.Conv().m().toBase(1d);
            beamDisplay.croSecForcesScalekNm = ScalingFactorMoment;
            beamDisplay.nCroSecFaces = CrossSectionMeshFaceCount;
            beamDisplay.DisplayCrossSectionForceNumbers = DisplayCrossSectionForceNumbers;
            beamDisplay.ColoredBeamAxesThickness = LineThickness;
            DisplayCrossSectionForces.CopyTo(beamDisplay.CrossSectionForcesToDisplay, 0);
        }
    }
}
