/*
 * Holds the display settings for beam results. These cover cross-section scaling and meshing,
 * which of six force components are shown and how their values are scaled and converted, EN1993
 * check parameters, and colored axis polylines. Persistence goes through the ISerializable pair
 * GetObjectData and the protected constructor, which must stay in step key for key. Clone and
 * PreviewDisabled build copies for display, the latter with force previews switched off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Quadaria.Elements.States;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;
using Newtonsoft.Json;
using Point = Quadaria.Geometry.Point3;

namespace Quadaria.Models
{
    #region BeamDisplay
    [DataContract]
    [Serializable]
    public class BeamDisplay : ICloneable, ISerializable
    {
        #region fields and data members

        [DataMember]
        public double CrossSectionScaleFactor = 1;

        [DataMember]
        public bool DisplayCrossSectionForceNumbers { get; set; }

        /// <summary>
        /// Six flags, one per force component. Clone duplicates the array so a clone can change
        /// flags without touching the source.
        /// </summary>
        [DataMember]
        public bool[] CrossSectionForcesToDisplay = new bool[6];

        /// <summary>
        /// Not persisted. C# runs field initializers before any constructor body, so this array is
        /// rebuilt on every construction, including deserialization. Positions 0 to 2 use
        /// point-load conversion and 3 to 5 use point-moment conversion.
        /// </summary>
        [NonSerialized] [JsonIgnore]
        public UnitConversion[] DisplayCroSecForcesConversion =
          new[]
          {
            UnitsConversionFactory.Conv().PointLoad(),
            UnitsConversionFactory.Conv().PointLoad(),
            UnitsConversionFactory.Conv().PointLoad(),
            UnitsConversionFactory.Conv().PointMoment(),
            UnitsConversionFactory.Conv().PointMoment(),
            UnitsConversionFactory.Conv().PointMoment()
          };

        /// <summary>
        /// Starts at a minimum read from IniConfig, as nCroSecFaces does; stored values replace
        /// both on deserialization.
        /// </summary>
        [DataMember] public int elementSectNumber =
          IniConfig.MinNumberOfSegmentsForResults;

        [DataMember]
        public bool fillCSF;

        [DataMember] public int nCroSecFaces =
          IniConfig.MinReferenceNumberOfFacesForMeshingCrossSections;

        [NonSerialized] [JsonIgnore]
        private readonly Dictionary<Element1DOption, UnitConversion>
          _forceValuesConversionFactors =
            new Dictionary<Element1DOption, UnitConversion>(6)
            {
              {
                Element1DOption.Nx, UnitsConversionFactory.Conv().PointLoad()
              },
              {
                Element1DOption.Vy, UnitsConversionFactory.Conv().PointLoad()
              },
              {
                Element1DOption.Vz, UnitsConversionFactory.Conv().PointLoad()
              },
              {
                Element1DOption.Mt, UnitsConversionFactory.Conv().PointMoment()
              },
              {
                Element1DOption.My, UnitsConversionFactory.Conv().PointMoment()
              },
              {
                Element1DOption.Mz, UnitsConversionFactory.Conv().PointMoment()
              }
            };

        #endregion fileds and data members

        #region constructors and (de)serialization

        public BeamDisplay() { }

        /// <summary>
        /// Reads each value back under the key GetObjectData used, so names must match exactly; for
        /// example, elementSectNumber is stored as "ElementSectNumber". SerializationInfo throws
        /// for a missing key, so a new member needs an entry on both sides. Initializers have
        /// already run, so members not read here, such as ColoredBeamAxes and
        /// ForceValuesLocalAxisToBeUsed, keep their defaults.
        /// </summary>
        protected BeamDisplay(SerializationInfo info, StreamingContext context)
        {
          this.CrossSectionScaleFactor = info.GetDouble("CrossSectionScaleFactor");
          this.CrossSectionForcesToDisplay =
            (bool[]) info.GetValue("CrossSectionForcesToDisplay", typeof(bool[]));
          this.elementSectNumber = info.GetInt32("ElementSectNumber");
          this.fillCSF = info.GetBoolean("FillCSF");
          this.nCroSecFaces = info.GetInt32("NCroSecFaces");
          this.ColoredBeamAxesThickness =
            info.GetInt32("ColoredBeamAxesThickness");
          this.DisplayCrossSectionForceNumbers =
            info.GetBoolean("DisplayCrossSectionForceNumbers");
          this.ForceValuesScalingFactors =
            info.DeserializeDict<Element1DOption, double>(
              "ForceValuesScalingFactors");
          this.EN1993_gammaM0 = info.GetDouble("EN1993_gammaM0");
          this.EN1993_gammaM1 = info.GetDouble("EN1993_gammaM1");
          this.EN1993_swayFrame = info.GetBoolean("EN1993_swayFrame");
          this.EN1993_elasticDesign = info.GetBoolean("EN1993_elasticDesign");
          this.EN1993_nSamples = info.GetInt32("EN1993_nSamples");
        }

        /// <summary>
        /// Writes thirteen values. The conversion tables, ColoredBeamAxes and
        /// ForceValuesLocalAxisToBeUsed are not written and come back as their defaults.
        /// </summary>
        public void GetObjectData(SerializationInfo info,
          StreamingContext context)
        {
          info.AddValue("CrossSectionScaleFactor", CrossSectionScaleFactor);
          info.AddValue("CrossSectionForcesToDisplay", CrossSectionForcesToDisplay);
          info.AddValue("ElementSectNumber", elementSectNumber);
          info.AddValue("FillCSF", fillCSF);
          info.AddValue("NCroSecFaces", nCroSecFaces);
          info.AddValue("ColoredBeamAxesThickness", ColoredBeamAxesThickness);
          info.AddValue("DisplayCrossSectionForceNumbers",
            DisplayCrossSectionForceNumbers);
          info.SerializeDict<Element1DOption, double>(ForceValuesScalingFactors,
            "ForceValuesScalingFactors");
          info.AddValue("EN1993_gammaM0", EN1993_gammaM0);
          info.AddValue("EN1993_gammaM1", EN1993_gammaM1);
          info.AddValue("EN1993_swayFrame", EN1993_swayFrame);
          info.AddValue("EN1993_elasticDesign", EN1993_elasticDesign);
          info.AddValue("EN1993_nSamples", EN1993_nSamples);
        }

        #endregion constructors and (de)serialization

        #region properties

        /// <summary>
        /// The five EN1993 settings start from the IniConfig entry of the same name through Like,
        /// with 1.0, true or 3 as its argument; deserialization then overwrites them with stored
        /// values.
        /// </summary>
        [DataMember]
        public double EN1993_gammaM0 { get; set; } =
          IniConfig["EN1993_gammaM0"].Like(1.0);

        [DataMember]
        public double EN1993_gammaM1 { get; set; } =
          IniConfig["EN1993_gammaM1"].Like(1.0);

        [DataMember]
        public bool EN1993_swayFrame { get; set; } =
          IniConfig["EN1993_swayFrame"].Like(true);

        [DataMember]
        public bool EN1993_elasticDesign { get; set; } =
          IniConfig["EN1993_elasticDesign"].Like(true);

        [DataMember] public int EN1993_nSamples { get; set; } =
          IniConfig["EN1993_nSamples"].Like(3);

        [DataMember]
        public int ColoredBeamAxesThickness { get; set; } = 1;

        /// <summary>
        /// Neither persisted nor copied: Clone gives the clone a new empty list.
        /// </summary>
        public IEnumerable<(PolyLine3, Color)> ColoredBeamAxes { get; set; } =
          new List<(PolyLine3, Color)>();

        /// <summary>
        /// Read-only and not persisted. Each instance starts with the same map of every component
        /// to 1 or 2, and edits made through the dictionary do not survive serialization.
        /// </summary>
        public Dictionary<Element1DOption, int> ForceValuesLocalAxisToBeUsed
        {
          get;
        } =
          new Dictionary<Element1DOption, int>(6)
          {
            {
              Element1DOption.Nx, 2
            },
            {
              Element1DOption.Vy, 1
            },
            {
              Element1DOption.Vz, 2
            },
            {
              Element1DOption.Mt, 2
            },
            {
              Element1DOption.My, 2
            },
            {
              Element1DOption.Mz, 1
            }
          };

        /// <summary>
        /// Per-component display scale, 1 for each by default. The setter is private, so callers
        /// change entries through the indexer or through the two grouped properties below.
        /// </summary>
        [DataMember]
        public Dictionary<Element1DOption, double> ForceValuesScalingFactors {
          get; private set;
        } =
          new Dictionary<Element1DOption, double>(6)
          {
            {
              Element1DOption.Nx, 1
            },
            {
              Element1DOption.Vy, 1
            },
            {
              Element1DOption.Vz, 1
            },
            {
              Element1DOption.Mt, 1
            },
            {
              Element1DOption.My, 1
            },
            {
              Element1DOption.Mz, 1
            }
          };

        /// <summary>
        /// Setting writes one value to Nx, Vy and Vz, while reading returns Nx only. Example: after
        /// setting 2.5, all three are 2.5; if Vy is then set to 4 through the dictionary, the
        /// getter still returns 2.5.
        /// </summary>
        public double croSecForcesScalekN
        {
          get => ForceValuesScalingFactors[Element1DOption.Nx];
          set
          {
            ForceValuesScalingFactors[Element1DOption.Nx] = value;
            ForceValuesScalingFactors[Element1DOption.Vy] = value;
            ForceValuesScalingFactors[Element1DOption.Vz] = value;
          }
        }

        /// <summary>
        /// Same pattern for the moments: the setter writes Mt, My and Mz, and the getter reads Mt.
        /// </summary>
        public double croSecForcesScalekNm
        {
          get => ForceValuesScalingFactors[Element1DOption.Mt];
          set
          {
            ForceValuesScalingFactors[Element1DOption.Mt] = value;
            ForceValuesScalingFactors[Element1DOption.My] = value;
            ForceValuesScalingFactors[Element1DOption.Mz] = value;
          }
        }

        public IReadOnlyDictionary<Element1DOption, UnitConversion>
          ForceValuesConversionFactors => _forceValuesConversionFactors;

        #endregion properties

        #region methods

        /// <summary>
        /// a method that only copies data members
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
          // MemberwiseClone copies references, so the scaling and local-axis dictionaries and the
          // conversion tables stay shared with the source. Setting croSecForcesScalekN on a clone
          // therefore also changes the original. Only the flag array is duplicated and the axis
          // list replaced.
          BeamDisplay result = (BeamDisplay)MemberwiseClone();
          result.CrossSectionForcesToDisplay =
            (bool[])CrossSectionForcesToDisplay.Clone();
          result.ColoredBeamAxes =
            new List<(PolyLine3, Color)>();
          return result;
        }

        public BeamDisplay PreviewDisabled()
        {
          BeamDisplay result = (BeamDisplay)Clone();
          // A fresh array of six false values hides every force component in the copy while the
          // source keeps its own array.
          result.CrossSectionForcesToDisplay = new bool[6];
          result.fillCSF = false;
          result.DisplayCrossSectionForceNumbers = false;
          return result;
        }

        #endregion methods
      }
    #endregion BeamDisplay
}
