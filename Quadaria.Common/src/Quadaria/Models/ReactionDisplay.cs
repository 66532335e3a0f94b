/*
 * Settings for drawing reaction results: which components are shown (Fz only by default), size
 * range, thickness, threshold, annotations, sign filters, and separate scales for forces and
 * moments. Persisted through its data-member attributes; Clone and PreviewDisabled give copies for
 * display.
 */
using System;
using System.Collections.Generic;
using Quadaria.Geometry;

namespace Quadaria.Models
{
    [System.Runtime.Serialization.DataContract]
    [Serializable]
    public class ReactionDisplay : ICloneable
    {
        [System.Runtime.Serialization.DataMember]
        public bool DisplayReactions { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<ReactionForcesDisplay> ResultsToDisplay { get; set; } = new List<ReactionForcesDisplay>{ReactionForcesDisplay.Fz};
        [System.Runtime.Serialization.DataMember]
        public Interval3 SizeRange { get; set; } = new Interval3(0.1, 2.0);
        [System.Runtime.Serialization.DataMember]
        public int Thickness { get; set; } = 3;
        [System.Runtime.Serialization.DataMember]
        public bool AsPercentage { get; set; } = true;
        [System.Runtime.Serialization.DataMember]
        public double Threshold { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool DisplayAnnotations { get; set; } = true;
        [System.Runtime.Serialization.DataMember]
        public bool DisplayPositiveValues { get; set; } = true;
        [System.Runtime.Serialization.DataMember]
        public bool DisplayNegativeValues { get; set; } = true;
        [System.Runtime.Serialization.DataMember]
        public double ScalingFactorForces { get; set; } = 1.0;
        [System.Runtime.Serialization.DataMember]
        public double ScalingFactorMoments { get; set; } = 1.0;
        [System.Runtime.Serialization.DataMember]
        public double AnnotationScale { get; set; } = 1.0;

        #region methods

        /// <summary>
        /// a method that only copies data members
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Shallow copy: the ResultsToDisplay list is shared by reference, so adding a
            // component to a clone's list also adds it to the source's.
            return this.MemberwiseClone();
        }

        public ReactionDisplay PreviewDisabled()
        {
            // Only DisplayReactions is switched off; every other setting is kept, so turning it
            // back on restores the earlier look.
            var newReactionDisplay = (ReactionDisplay) this.Clone();
            newReactionDisplay.DisplayReactions = false;
            return newReactionDisplay;
        }
        #endregion methods
    }
}
