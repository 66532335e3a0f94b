/*
 * Stores the shell display settings (local axes, principal stresses, fiber position, layer, drawn
 * entity, result deformation and their scaling factors) and round-trips them through .NET
 * ISerializable. GetObjectData writes each value under a short string key, and the protected
 * constructor reads the same keys back, so the two lists must stay in step.
 */
using Quadaria.GHopper.Models;
using System;
using System.Runtime.Serialization;

namespace Quadaria.GHopper.Models
{
    [Serializable]
    public class Component_ShellViewPreferences : ISerializable
    {
        /// <summary>
        /// Default values for the settings; only the three scaling-factor properties are given one
        /// of them here, starting at 1 through their initializers.
        /// </summary>
        public const int DefaultShellLayerIndex = 0;
        public const bool DefaultDisplayLocalAxes = false;
        public const double DefaultScalingFactorLocalAxes = 1;
        public const bool DefaultDisplayResultDeformation = false;
        public const double DefaultScalingFactorResultDeformation = 1.0;
        public const double DefaultFiberPosition = 0.0;
        public const bool DefaultDisplayPrincipalStresses = false;
        public const double DefaultScalingFactorPrincipalDirections = 1;
        public const DrawableShellEntity DefaultShellEntityToDraw = DrawableShellEntity.CrossSection;

        public double ScalingFactorLocalAxes { get; set; } = 1;

        public double ScalingFactorPrincipalDirections { get; set; } = 1;

        public double ScalingFactorResultDeformation { get; set; } = 1;

        public Component_ShellViewPreferences() { }

        protected Component_ShellViewPreferences(SerializationInfo info, StreamingContext context)
        {
            if (info == null) throw new System.ArgumentNullException();

            // Each Get call throws a SerializationException if its key is absent, so stored data
            // that lacks any of these nine keys cannot be read.
            this.DisplayLocalAxes = info.GetBoolean("1");
            this.ScalingFactorLocalAxes = info.GetDouble("2");
            this.ScalingFactorPrincipalDirections = info.GetDouble("3");
            this.DisplayPrincipalStresses = info.GetBoolean("4");
            this.FiberPosition = info.GetDouble("5");
            this.ShellLayerIndex = info.GetInt32("13");
            // The enum is read back as an integer and cast to DrawableShellEntity.
            this.ShellEntityToDraw = (DrawableShellEntity)(info.GetInt32("14"));
            this.DisplayResultDeformation = info.GetBoolean("15");
            this.ScalingFactorResultDeformation = info.GetDouble("16");

        }
        public bool DisplayLocalAxes { get; set; }

        public bool DisplayResultDeformation { get; set; }

        public bool DisplayPrincipalStresses { get; set; }

        public double FiberPosition { get; set; }

        public int ShellLayerIndex { get; set; }

        public DrawableShellEntity ShellEntityToDraw { get; set; }

        /// <summary>
        /// The keys are not consecutive: after "5" they continue at "13". Renaming a key here or in
        /// the constructor breaks reading data already stored.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("1", this.DisplayLocalAxes);
            info.AddValue("2", this.ScalingFactorLocalAxes);
            info.AddValue("3", this.ScalingFactorPrincipalDirections);
            info.AddValue("4", this.DisplayPrincipalStresses);
            info.AddValue("5", this.FiberPosition);
            info.AddValue("13", this.ShellLayerIndex);
            info.AddValue("14", ShellEntityToDraw);
            info.AddValue("15", this.DisplayResultDeformation);
            info.AddValue("16", this.ScalingFactorResultDeformation);


        }

    }
}
