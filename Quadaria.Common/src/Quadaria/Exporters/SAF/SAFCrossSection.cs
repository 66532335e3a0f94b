/*
 * Converts model cross sections into SAF cross-section records and caches each result per cross
 * section, so repeated requests return the same object. Convert first looks in the shared
 * dictionary. Otherwise it builds the record under a lock and stores it, and failures are logged
 * and give null. The builder fills the common fields, adds scaled section properties for beam
 * sections, then picks a library shape and its length parameters from the subtype and its
 * dimensions. Export does nothing, so records build up only through Convert calls from other
 * exporters, and GetResult returns what was cached.
 */
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Utilities;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Libraries;
using SAF.DataAccess.Models.StructuralLoad;
using SAF.DataAccess.Models.StructuralLoad.Subtypes;
using SAF.DataAccess.Models.Subtypes.CrossSectionShape;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace Quadaria.Exporters.SAF
{
    public class SAFCrossSection : IExportElements<IExcelModuleObject>
    {
        #region "Fields"

        /// <summary>
        /// Used as the initial CrossSection text of curve members before the converted section's
        /// name is assigned.
        /// </summary>
        internal const string PrefixCroSec = "CroSec";
        /// <summary>
        /// Absolute difference below which two dimensions count as equal when choosing between
        /// symmetric and general shapes, e.g. flange widths 0.3 and 0.3 + 1E-12 count as equal.
        /// </summary>
        internal const double TOLERANCE = 1E-10;
        /// <summary>
        /// Scale factors read once as toUnit(1) from the in/out conversion table. Each dimension is
        /// multiplied by the factor of matching power before it is wrapped as an SI quantity, e.g.
        /// an area uses to_m2 and a warping constant uses to_m6.
        /// </summary>
        protected readonly double to_m;
        protected readonly double to_m2;
        protected readonly double to_m3;
        protected readonly double to_m4;
        protected readonly double to_m6;

        private MessageLogger logger;
        /// <summary>
        /// Cache keyed by the cross-section object; it also holds null values, which come from
        /// spring sections.
        /// </summary>
        private ConcurrentDictionary<CroSec, IExcelModuleObject> excelCroSecs;
        private CroSecAliasNameTable croSecNamesAliases;

        /// <summary>
        /// Serializes the convert-and-insert step in Convert, while cache reads happen outside it.
        /// </summary>
        private readonly object dictionaryLock = new object();
        #endregion "Fields"

        #region "Constructors"
        internal SAFCrossSection(CroSecAliasNameTable croSecNamesAliases, MessageLogger logger)
        {
            excelCroSecs = new ConcurrentDictionary<CroSec, IExcelModuleObject>();
            this.croSecNamesAliases = croSecNamesAliases;
            this.logger = logger;

            UnitConversionCollection units = UnitsConversionFactory.Conv().InOutConversion;
            this.to_m = units["m"].toUnit(1);
            this.to_m2 = units["m2"].toUnit(1);
            this.to_m3 = units["m3"].toUnit(1);
            this.to_m4 = units["m4"].toUnit(1);
            this.to_m6 = units["m6"].toUnit(1);
        }
        #endregion "Constructors"

        #region "Properties"
        public MessageLogger MessageLogger { get { return logger; } }
        #endregion "Properties"

        #region "Methods"
        /// <summary>
        /// Returns the cached record when the cross section was converted before; otherwise it
        /// converts it and caches it. A spring section is cached as null, so later calls return
        /// that null. Any exception is logged as an error with the section's description and gives
        /// null without caching, so a later call tries again.
        /// </summary>
        public IExcelModuleObject Convert(CroSec croSec)
        {
            if (excelCroSecs.ContainsKey(croSec)) 
                return excelCroSecs[croSec];
            
            try
            {
                lock (dictionaryLock)
                {
                    IExcelModuleObject excelCroSec = ToStructuralCrossSection(croSec);
                    excelCroSecs[croSec] = excelCroSec;
                    return excelCroSec;
                }
            }
            catch
            {
                logger.Add(SAFExporter.ErrorMessage(croSec), ErrorLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// Does nothing: records are produced only as Convert is called, for instance from the 1D
        /// element export.
        /// </summary>
        public void Export() { }

        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            // Copies the cached values into a new list, including any null entries; the order
            // follows the dictionary's enumeration, which is not defined.
            return excelCroSecs.Values.ToList();
        }

        /// <summary>
        /// Builds the record in two stages: common fields and section properties first, then shape
        /// and parameters by subtype. Subtypes not matched by the switch keep their General or
        /// beam-derived type, with Shape and Parameters left null.
        /// </summary>
        private IExcelModuleObject ToStructuralCrossSection(CroSec croSec)
        {
            // Springs produce null.
            if ((croSec as CroSec_Spring) != null) return null;

            // These defaults apply to every non-spring section; Profile comes from the alias table
            // keyed by the section name.
            ExcelStructuralCrossSection excelStructCroSec = new ExcelStructuralCrossSection
            {
                Name = croSec.name,
                Material = croSec.materialName,
                CrossSectionType = ExcelCrossSectionType.General,
                Definition = null, // ExcelCompositeShapeDef
                // Profiles
                Shape = null, // ExcelProfileLibraryId
                Parameters = null, // Length[]
                Profile = croSecNamesAliases.Alias(croSec.name),
                FormCode = 0,
                DescriptionId = null,
                Id = croSec.id,
            };

            CroSec_Beam excelBeamCroSec = croSec as CroSec_Beam;
            if (excelBeamCroSec != null)
            {
                // Properties are computed before A, Iyy, Izz, Ipp, Cw, Wply and Wplz are read;
                // each is then scaled by the factor of matching power.
                excelBeamCroSec.calculateProperties();
                excelStructCroSec.CrossSectionalPropertiesA = Area.FromSquareMeters(excelBeamCroSec.A * to_m2);
                excelStructCroSec.CrossSectionalPropertiesIy = AreaMomentOfInertia.FromMetersToTheFourth(excelBeamCroSec.Iyy * to_m4);
                excelStructCroSec.CrossSectionalPropertiesIz = AreaMomentOfInertia.FromMetersToTheFourth(excelBeamCroSec.Izz * to_m4);
                // The It field takes Ipp.
                excelStructCroSec.CrossSectionalPropertiesIt = AreaMomentOfInertia.FromMetersToTheFourth(excelBeamCroSec.Ipp * to_m4);
                excelStructCroSec.CrossSectionalPropertiesIw = WarpingMomentOfInertia.FromMetersToTheSixth(excelBeamCroSec.Cw * to_m6);
                excelStructCroSec.CrossSectionalPropertiesWply = UnitsNet.Volume.FromCubicMeters(excelBeamCroSec.Wply * to_m3);
                excelStructCroSec.CrossSectionalPropertiesWplz = UnitsNet.Volume.FromCubicMeters(excelBeamCroSec.Wplz * to_m3);
                // User-defined or unnamed sections become Parametric, and a named section becomes
                // Manufactured.
                excelStructCroSec.CrossSectionType = (croSec.user_defined || string.IsNullOrEmpty(croSec.name)) 
                    ? ExcelCrossSectionType.Parametric 
                    : ExcelCrossSectionType.Manufactured;
            }

            switch (croSec)
            {
                case CroSec_Trapezoid croSecTrap:
                    // Equal upper and lower widths collapse to a rectangle given by height and
                    // width, e.g. 0.3 and 0.3 give Rectangular. Widths of 0.3 and 0.2 give a
                    // trapezoid that carries both widths.
                    if (Math.Abs(croSecTrap.uf_width - croSecTrap.lf_width) < TOLERANCE)
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.Rectangular; // Rectangle-height-width.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecTrap.getHeight()  * to_m),
                            Length.FromMeters(croSecTrap.uf_width * to_m)
                        };
                    }
                    else
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.TrapezoidalOrot; //  Trapezoid-height-upper_flange-bottom_flange.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecTrap.getHeight()  * to_m),
                            Length.FromMeters(croSecTrap.uf_width * to_m),
                            Length.FromMeters(croSecTrap.lf_width * to_m)
                        };
                    }
                    break;
                case CroSec_Box croSecBox:
                    // The symmetric box needs equal flange widths and equal upper, lower and web
                    // thicknesses, e.g. widths 0.2 and 0.2 with all thicknesses 0.01. It then also
                    // carries both fillet radii.
                    if (Math.Abs(croSecBox.lf_width - croSecBox.uf_width) < TOLERANCE &&
                        Math.Abs(croSecBox.lf_thick - croSecBox.uf_thick) < TOLERANCE &&
                        Math.Abs(croSecBox.uf_thick - croSecBox.w_thick) < TOLERANCE) //  square
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.BoxSymetric; // Box_symmetric-height-width-thickness-external_radius-internal_radius.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecBox.getHeight() * to_m),
                            Length.FromMeters(croSecBox.lf_width * to_m),
                            Length.FromMeters(croSecBox.w_thick * to_m),
                            Length.FromMeters(croSecBox.fillet_r * to_m),
                            Length.FromMeters(croSecBox.fillet_r1 * to_m)
                        };
                    }
                    else
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.BoxOrot; // Box-height-upper_flange-bottom_flange-thickness-thickness_uf-thickness_lf.svg
                        // The general box takes both flange widths separately.
                        // The parameter order here follows the order in the shape name.
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecBox.getHeight() * to_m),
                            Length.FromMeters(croSecBox.uf_width * to_m),
                            Length.FromMeters(croSecBox.lf_width * to_m),
                            Length.FromMeters(croSecBox.w_thick * to_m),
                            Length.FromMeters(croSecBox.uf_thick * to_m),
                            Length.FromMeters(croSecBox.lf_thick * to_m)
                        };
                    }
                    break;
                case CroSec_T croSecT:
                    excelStructCroSec.Shape = ExcelProfileLibraryId.T; // T-height-width-upper_flange_thickness-web_thickness.svg
                    excelStructCroSec.Parameters = new Length[] {
                        Length.FromMeters(croSecT.getHeight() * to_m),
                        Length.FromMeters(croSecT.uf_width * to_m),
                        Length.FromMeters(croSecT.uf_thick * to_m),
                        Length.FromMeters(croSecT.w_thick * to_m)
                    };
                    break;
                case CroSec_I croSecI:
                    if (croSecI.fillet_r == 0.0)
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.I; // I-height-upper_flange-width-web_thickness-upper_flange-thickness.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecI.getHeight() * to_m),
                            Length.FromMeters(croSecI.uf_width * to_m),
                            Length.FromMeters(croSecI.lf_width * to_m),
                            Length.FromMeters(croSecI.lf_thick * to_m),
                            Length.FromMeters(croSecI.uf_thick * to_m),
                            Length.FromMeters(croSecI.w_thick * to_m)
                        };
                    }
                    else if (croSecI.uf_thick == croSecI.lf_thick && croSecI.uf_width == croSecI.lf_width) // IProfileSymmetric
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.ISymmetric; // IProfileSymmetric-height-width-thickness-tweb-radius.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecI.getHeight() * to_m),
                            Length.FromMeters(croSecI.uf_width * to_m),
                            Length.FromMeters(croSecI.uf_thick * to_m),
                            Length.FromMeters(croSecI.w_thick * to_m),
                            Length.FromMeters(croSecI.fillet_r * to_m)
                        };
                    }
                    else // FILLET_I_PROFILE
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.IOrot; // IProfile-height-tweb-width_top-width_bootom-thickness_top-thickness_bottom-radius.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecI.getHeight() * to_m),
                            Length.FromMeters(croSecI.w_thick * to_m),
                            Length.FromMeters(croSecI.uf_width * to_m),
                            Length.FromMeters(croSecI.lf_width * to_m),
                            Length.FromMeters(croSecI.uf_thick * to_m),
                            Length.FromMeters(croSecI.lf_thick * to_m),
                            Length.FromMeters(croSecI.fillet_r * to_m)
                        };
                    }
                    break;
                case CroSec_Circle croSecCircle:
                    // A wall at least half the height fills the section, so a solid round is
                    // written; e.g. height 0.2 with thickness 0.1 gives Round, while thickness
                    // 0.05 gives Ring with height and thickness.
                    if (croSecCircle.getHeight() <= croSecCircle.thick * 2.0)
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.Round; // Round-circumference.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecCircle.getHeight() * to_m),
                        };
                    }
                    else
                    {
                        excelStructCroSec.Shape = ExcelProfileLibraryId.Ring; // Ring-circumference-thickness.svg
                        excelStructCroSec.Parameters = new Length[] {
                            Length.FromMeters(croSecCircle.getHeight() * to_m),
                            Length.FromMeters(croSecCircle.thick * to_m)
                        };
                    }
                    break;
            }

            return excelStructCroSec;
        }
        #endregion "Methods"
    }
}
