/*
 * Holds the intermediate and final values of an AISC check of one element.
 * AISCCalcDetailsElement1D collects the values computed once per element: buckling lengths, Cb,
 * elastic buckling stresses and the nominal axial strengths. AISCCalcDetailsElement1DSection wraps
 * a copy of it for each checked section and adds section-dependent flexural and shear strengths,
 * followed by the allowables that AiscElement1DCheck.CheckSection fills in. GetDetailsAsString
 * formats these values for reports. AISCFlexuralStrength pairs a nominal moment with the limit
 * state and code section that produced it, and AISCFlexuralStrengthYZ bundles one per axis behind
 * flat accessors.
 */
using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Utilities;
using Quadaria.Elements;
using Quadaria.Elements.States;
using Quadaria.Results;
using System.Linq;

namespace Quadaria.CroSecChecker
{
    /// <summary>
    /// Because this is a value type, each section wrapper stores its own copy. Changing the
    /// original after a wrapper is built does not affect that wrapper.
    /// </summary>
    public struct AISCCalcDetailsElement1D
    {
        /// <summary>
        /// Buckling lengths about y and z and for lateral-torsional buckling, copied from the
        /// structure element.
        /// </summary>
        public double lky { get; set; }
        public double lkz { get; set; }
        public double lkLT { get; set; }
        /// <summary>
        /// Set to the element's total length and passed to the shear strength methods.
        /// </summary>
        public double lv { get; set; }
        /// <summary>
        /// Unbraced length for flexure: min(total length, max(LkLT, LkZ)). For example, length 6
        /// with LkLT 4 and LkZ 8 gives 6.
        /// </summary>
        public double lbFlex { get; set; }
        public double Cb { get; set; }
        /// <summary>
        /// Elastic buckling stresses: X for torsional buckling, Y and Z for flexural buckling about
        /// those axes.
        /// </summary>
        public Vector3 FeXYZ { get; set; }
        public bool nonslenderCompression { get; set; }
        public double NominalTensileStrength { get; set; }
        public double NominalCompressiveStrength { get; set; }
    }
    /// <summary>
    /// A new wrapper is created for each section in CroSecCheck. The element-level properties are
    /// read-only pass-throughs, while the public fields below are written by CroSecCheck and
    /// CheckSection.
    /// </summary>
    public class AISCCalcDetailsElement1DSection
    {
        public AISCCalcDetailsElement1DSection(AISCCalcDetailsElement1D calcDetailsElement1D)
        {
            calcDetailsElement1D_ = calcDetailsElement1D;
        }
        /// <summary>
        /// A private field marked as a data member, so the wrapped element values are still
        /// serialized.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        private AISCCalcDetailsElement1D calcDetailsElement1D_;
        public double lky { get { return calcDetailsElement1D_.lky; } }
        public double lkz { get { return calcDetailsElement1D_.lkz; } }
        public double lkLT { get { return calcDetailsElement1D_.lkLT; } }
        public double lv { get { return calcDetailsElement1D_.lv; } }
        public double lbFlex { get { return calcDetailsElement1D_.lbFlex; } }
        public double Cb { get { return calcDetailsElement1D_.Cb; } }
        public Vector3 FeXYZ { get { return calcDetailsElement1D_.FeXYZ; } }
        public bool NonslenderCompression { get { return calcDetailsElement1D_.nonslenderCompression; } }
        public double NominalTensileStrength { get { return calcDetailsElement1D_.NominalTensileStrength; } }
        public double NominalCompressiveStrength { get { return calcDetailsElement1D_.NominalCompressiveStrength; } }

        /// <summary>
        /// CheckSection sets these as nominal strength divided by OmegaTy and OmegaC. They stay 0
        /// until then.
        /// </summary>
        public double AllowableTensileStrength;
        public double AllowableCompressiveStrength;
        /// <summary>
        /// This is a struct field, so until NominalMyMz's result is assigned the accessors below
        /// return zero moments, the limit state yielding and the code section F2, which are the
        /// enums' default values.
        /// </summary>
        public AISCFlexuralStrengthYZ FlexuralStrengthYZ;
        public double NominalFlexuralStrengthY { get { return FlexuralStrengthYZ.Mny; } }
        public double NominalFlexuralStrengthZ { get { return FlexuralStrengthYZ.Mnz; } }
        public AiscElement1DCheck.FlexuralStrengthLimitState FlexuralStrengthLimitStateY { get { return FlexuralStrengthYZ.FSLimitStateY; } }
        public AiscElement1DCheck.FlexuralDesignCodeSection FlexuralDesignCodeSectionY { get { return FlexuralStrengthYZ.FSCodeSectionY; } }
        public AiscElement1DCheck.FlexuralStrengthLimitState FlexuralStrengthLimitStateZ { get { return FlexuralStrengthYZ.FSLimitStateZ; } }
        public AiscElement1DCheck.FlexuralDesignCodeSection FlexuralDesignCodeSectionZ { get { return FlexuralStrengthYZ.FSCodeSectionZ; } }

        /// <summary>
        /// Nominal shear strengths are filled by CroSecCheck. The allowable ones are filled by
        /// CheckSection, with Z going through the overridable AllowableVz.
        /// </summary>
        public double NominalShearStrengthY;
        public double AllowableShearStrengthY;
        public double NominalShearStrengthZ;
        public double AllowableShearStrengthZ;
        /// <summary>
        /// Nominal flexural strength divided by OmegaB, set in CheckSection.
        /// </summary>
        public double AllowableFlexuralStrengthY;
        public double AllowableFlexuralStrengthZ;

        /// <summary>
        /// Each value is converted with the shared factory's kN and kNm converters and followed by
        /// the converter's unit label. "0.##" keeps at most two decimals, so 12.3456 prints as
        /// 12.35 and 5 prints as 5. string.Format uses the current culture here, unlike the
        /// invariant formatting in the builder's ToString.
        /// </summary>
        public string GetDetailsAsString(int elemIndex)
        {
            UnitsConversionFactory convFormatter = UnitsConversionFactory.Conv();
            UnitConversion unitConvNonMetric_forceMoment = convFormatter.kNm();
            UnitConversion unitConvNonMetric_forceKips = convFormatter.kN();
            UnitConversion unitConvNonMetric_stressKipsInch = convFormatter.kN_cm2();

            List<string> details = new List<string>()
            {
                "AISC 360-10",
                " elem:"+elemIndex.ToString(),
                " nonslenderCompression:"+ NonslenderCompression.ToString(),

                " AllowPTen: "+string.Format("{0:0.##}", unitConvNonMetric_forceKips.toUnit(AllowableTensileStrength)) + unitConvNonMetric_forceKips.unitB,
                " AllowPComp: "+string.Format("{0:0.##}", unitConvNonMetric_forceKips.toUnit(AllowableCompressiveStrength)) + unitConvNonMetric_forceKips.unitB,
                " FlexuralStrengthLimitStateY: "+FlexuralStrengthLimitStateY.ToString(),
                " FlexuralStrengthCodeSectionY: "+FlexuralDesignCodeSectionY.ToString(),
                " NominalFlexuralStrengthY: "+string.Format("{0:0.##}", unitConvNonMetric_forceMoment.toUnit(NominalFlexuralStrengthY)) + unitConvNonMetric_forceMoment.unitB,
                " AllowFlexuralStrengthY: "+string.Format("{0:0.##}", unitConvNonMetric_forceMoment.toUnit(AllowableFlexuralStrengthY)) + unitConvNonMetric_forceMoment.unitB,

                " FlexuralStrengthLimitStateZ: "+FlexuralStrengthLimitStateZ.ToString(),
                " FlexuralStrengthCodeSectionZ: "+FlexuralDesignCodeSectionZ.ToString(),
                " NominalFlexuralStrengthZ: "+string.Format("{0:0.##}", unitConvNonMetric_forceMoment.toUnit(NominalFlexuralStrengthZ)) + unitConvNonMetric_forceMoment.unitB,
                " AllowFlexuralStrengthZ: "+string.Format("{0:0.##}", unitConvNonMetric_forceMoment.toUnit(AllowableFlexuralStrengthZ)) + unitConvNonMetric_forceMoment.unitB,

                " AllowShearStrengthZ: "+string.Format("{0:0.##}", unitConvNonMetric_forceKips.toUnit(AllowableShearStrengthZ)) + unitConvNonMetric_forceKips.unitB,
                " AllowShearStrengthY: "+string.Format("{0:0.##}", unitConvNonMetric_forceKips.toUnit(AllowableShearStrengthY)) + unitConvNonMetric_forceKips.unitB
            };

            // The first item is the code label, the second the element index, and the remaining
            // items follow in list order, all separated by ";".
            return String.Join(";", details);
        }
    }
    /// <summary>
    /// A nominal moment together with the limit state and code section that produced it.
    /// </summary>
    public struct AISCFlexuralStrength
    {
        public AISCFlexuralStrength(double nominalFlexuralStrength, AiscElement1DCheck.FlexuralStrengthLimitState limitState, AiscElement1DCheck.FlexuralDesignCodeSection codeSection)
        {
            NominalFlexuralStrength = nominalFlexuralStrength;
            FSLimitState = limitState;
            FSCodeSection = codeSection;
        }

        public double NominalFlexuralStrength { get; set; }
        public AiscElement1DCheck.FlexuralStrengthLimitState FSLimitState { get; set; }
        public AiscElement1DCheck.FlexuralDesignCodeSection FSCodeSection { get; set; }
    }
    /// <summary>
    /// One flexural result per axis. The read-only properties below flatten the nested fields so
    /// the section wrapper can expose them directly.
    /// </summary>
    public struct AISCFlexuralStrengthYZ
    {
        public AISCFlexuralStrength FlexuralStrengthY;
        public AISCFlexuralStrength FlexuralStrengthZ;
        public AISCFlexuralStrengthYZ(AISCFlexuralStrength flexuralStrengthY, AISCFlexuralStrength flexuralStrengthZ)
        {
            FlexuralStrengthY = flexuralStrengthY;
            FlexuralStrengthZ = flexuralStrengthZ;
        }

        public double Mny
        {
            get
            {
                return FlexuralStrengthY.NominalFlexuralStrength;
            }
        }
        public AiscElement1DCheck.FlexuralStrengthLimitState FSLimitStateY
        {
            get
            {
                return FlexuralStrengthY.FSLimitState;
            }
        }
        public AiscElement1DCheck.FlexuralDesignCodeSection FSCodeSectionY
        {
            get
            {
                return FlexuralStrengthY.FSCodeSection;
            }
        }
        public double Mnz
        {
            get
            {
                return FlexuralStrengthZ.NominalFlexuralStrength;
            }
        }
        public AiscElement1DCheck.FlexuralStrengthLimitState FSLimitStateZ
        {
            get
            {
                return FlexuralStrengthZ.FSLimitState;
            }
        }
        public AiscElement1DCheck.FlexuralDesignCodeSection FSCodeSectionZ
        {
            get
            {
                return FlexuralStrengthZ.FSCodeSection;
            }
        }
    }
}
