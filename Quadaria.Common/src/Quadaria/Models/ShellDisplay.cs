/*
 * Display settings for shell results: fiber position, layer index, flags for principal stresses,
 * local axes and deformed shape, and a deformation scale. Persisted through its DataContract and
 * Serializable attributes alone, with no custom serialization code.
 */
using System;
using System.Runtime.Serialization;

namespace Quadaria.Models
{
    #region ShellDisplay

    [DataContract]
    [Serializable]
    public class ShellDisplay : ICloneable
    {
        #region fields and data members

        [DataMember]
        public double fiberPosition;

        [DataMember]
        public int layerInd;

        [DataMember]
        public bool DisplayPrincipalStresses { get; set; }

        [DataMember]
        public bool DisplayLocalAxes { get; set; }

        [DataMember]
        public bool DisplayResultDeformation { get; set; }

        [DataMember]
        public double FactorResultDeformationScale { get; set; } = 1.0;

        #endregion fileds and data members

        #region constructors and (de)serialization

        public ShellDisplay () { }

        #endregion constructors and (de)serialization

        #region methods

        /// <summary>
        /// a method that only copies data members
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
          // Every member is a value type, so this shallow copy shares nothing with the source.
          return this.MemberwiseClone();
        }

        public ShellDisplay PreviewDisabled()
        {
          // The three display flags are turned off; fiberPosition, layerInd and the deformation
          // scale carry over unchanged.
          var newShellDisplay = (ShellDisplay) this.Clone();
          newShellDisplay.DisplayPrincipalStresses = false;
          newShellDisplay.DisplayLocalAxes = false;
          newShellDisplay.DisplayResultDeformation = false;
          return newShellDisplay;
        }
        #endregion methods
      }

    #endregion ShellDisplay

}
