using System;
using System.Drawing;
using System.Runtime.Serialization;

using Quadaria.Utilities;

namespace Quadaria.Loads { 
    /// <summary>
    /// A temperature load causes an uniform expansion of all beam material.
    /// Other elements are not affecated.
    /// </summary>
    [DataContract]
    [Serializable]
    public class TemperatureLoad : PreTensionLoad {
        // temperature increment of beam caused by a temperature load
        public double incT { get { return this.EPS0; } }

        public TemperatureLoad () { }

        public TemperatureLoad (
          string beam_id,
          double incT,
          int loadcase
        )
          : base(beam_id, incT, loadcase) { }

        /// <summary>
        /// Construct a duplicate of a given temperature-load.
        /// </summary>
        /// <param name="other">Temperature-load of type PreTensionLoad to be duplicated</param>
        public TemperatureLoad (PreTensionLoad other)
          : base(other) { }

        /// <summary>
        /// A string containing information about the TemperatureLoad it is applied to.
        /// </summary>
        public override string toString () {
            UnitsConversionFactory convKNcm2Pa = Utilities.UnitsConversionFactories.Conv();
            UnitConversion _dT = convKNcm2Pa.dT();

            // incT is held in base units and converted to the display unit only for this text.
            string str = "TemperatureInc: Beam Id(" + this._beam_id + ") ΔT=" + _dT.toUnit((double)this.incT) + $"{_dT.unitB} LC[{this._loadcase}]";

            return str;
        }


        #region nonpublic - meso

        protected override double disp_scale_factor { get { return 0.1; } } // unit-independent scale-factor
        protected override double anno_scale_factor { get { return +1.0; } } // unit-independent scale-factor
        protected override string anno_text_long { get { return @"Temperature"; } }
        protected override string anno_text_short { get { return $"ΔT"; } }
        protected override string anno_text_unit { // = base-unit
            get {
                UnitsConversionFactory convKNcm2Pa = Utilities.UnitsConversionFactories.Conv();
                UnitConversion _dT = convKNcm2Pa.dT();
                return _dT.unitB;
            }
        } 

        /// <summary>
        /// Turns the temperature increment into an initial strain, ΔT · alphaT. For example, ΔT 30
        /// with alphaT 1e-5 gives a strain of 3e-4.
        /// </summary>
        public override void addToElement (feb.Element fe_elem, uint lc) {
            double dT_ = this.incT * fe_elem.material().alphaT();
            feb.InitialStrain is_ = new feb.InitialStrain(dT_);
            // Clears the wrapper's ownership flag so the native element frees the strain after
            // add. Otherwise the managed finalizer could delete it while it is still attached.
            is_.swigCMemOwn = false;
            fe_elem.add(lc, is_);  // transfer-of-ownership
        }

        public override Color charColor() {
            return Color.IndianRed;
        }

        #endregion nonpublic - meso
    } 
} 
