/*
 * Holds the display settings for a structural model view: visibility flags, scales for loads,
 * reactions, supports, joints and local axes, plot colors, result render limits, a displacement
 * projector and the ids of visible elements. The ISerializable path stores and restores every
 * setting through GetObjectData and the protected constructor, which must use the same key
 * strings. Clone copies the lists and clones the render limits, so a copy can be edited without
 * changing the original. PreviewDisabled builds on Clone to switch off annotations and overlays.
 * maxSectLength derives an evaluation-point spacing that is capped by the number of points allowed
 * in the model.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Quadaria.Geometry;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Results;
using Quadaria.Utilities;
using static Quadaria.Utilities.IniConfigData;

namespace Quadaria.Models
{
	[Serializable(), DataContractAttribute()]
	public class BasicDisplay : ICloneable, ISerializable
	{
		/// <summary>
		/// Clone copies this sequence into a new list, so the clone shares the selection objects
		/// but not the collection.
		/// </summary>
		[DataMemberAttribute()] public IEnumerable<IGeometrySelection> GeometrySelections = new List<IGeometrySelection>();

		[DataMemberAttribute()] private bool _displayEccentricities;
		[DataMemberAttribute()] private bool _displayEccentricitySymbols;
		/// <summary>
		/// Setting this also sets the symbol flag, which has no setter of its own; only
		/// PreviewDisabled and deserialization can make the two differ.
		/// </summary>
		public bool DisplayEccentricities { get { return _displayEccentricities; }
			set { _displayEccentricities = value; _displayEccentricitySymbols = value; } }
		public bool DisplayEccentricitySymbols { get { return _displayEccentricitySymbols; } }
		/// <summary>
		/// The default is the configured maximum distance between evaluation points, converted to
		/// base units by the units factory.
		/// </summary>
		[DataMemberAttribute()] private double _maxSectLength = UnitsConversionFactory.Conv().m().
			toBase(IniConfig.MaxEvaluationPointsDistanceForResults);
		public double maxSectLength { get { 
				// If the spacing would give more points than the model allows, the spacing is
				// widened instead; for example, length 100 and spacing 0.5 give 200 points, and
				// with a limit of 150 the getter returns 100/150, about 0.667.
				if (_modelLineElementLength/_maxSectLength> IniConfig.MaxEvaluationPointsInModel)
				{
					return _modelLineElementLength / IniConfig.MaxEvaluationPointsInModel;
				}
				else
				{
					return _maxSectLength; 
				}
			} 
			// The setter stores the uncapped value; the cap is applied only when the getter is
			// read.
			set { _maxSectLength = value; } 
		}
		/// <summary>
		/// Numerator of the point-count check in maxSectLength.
		/// </summary>
		[DataMemberAttribute()] private double _modelLineElementLength;
		public double modelLineElementLength { get { return _modelLineElementLength; } set { _modelLineElementLength = value; } }

		[DataMemberAttribute()] public List<Color> plotColors = new List<Color>();
		[DataMemberAttribute()] public ResultsRenderLimits resRenderRange = new ResultsRenderLimits();
		[DataMemberAttribute()] public double DisplacementScale { get; set; }
		[DataMemberAttribute()] public List<string> visible_elem_ids = new List<string> { };
		[DataMemberAttribute()] public double LoadScale { get; set; } = 0.2;
		[DataMemberAttribute()] public double ForceScale { get; set; }
		[DataMemberAttribute()] public double LoadOffset { get; set; }
		[DataMemberAttribute()] public double ReactionScale { get; set; } = 0.2;
		[DataMemberAttribute()] public double SupportsScale { get; set; } = 0.2;
		[DataMemberAttribute()] public bool DisplayLocalAxes { get; set; }
		[DataMemberAttribute()] public double LocalAxesScale { get; set; } = 1;
		[DataMemberAttribute()] public double JointScale { get; set; } = 1;
		[DataMemberAttribute()] public double ScalingFactorLoadsAnnotationTextHeight { get; set; } = 1;
		[DataMemberAttribute()] public bool DisplayLoadsValues { get; set; }
		[DataMemberAttribute()] public double AnnotationTextOffset { get; set; } = 0.2;
		[DataMemberAttribute()] public bool DrawReactionForcesTag { get; set; }
		[DataMemberAttribute()] public bool DisplayElementsIds { get; set; }
		[DataMemberAttribute()] public bool DisplayElementIndices { get; set; }
		[DataMemberAttribute()] public bool DisplayCrossSectionsNames { get; set; }
		[DataMemberAttribute()] public bool DisplayMaterialsNames { get; set; }
		[DataMemberAttribute()] public bool DisplayNIIValues { get; set; }

		[DataMemberAttribute()]
		public StructureColorType structureColor;
		[DataMemberAttribute()] private Vector3Projector disp_projector_ = new Vector3Projector();
		[DataMemberAttribute()] public Vector3Projector dispProjector { get { return disp_projector_; } set { disp_projector_ = value; } }
		[DataMemberAttribute()] public bool DisplayNodeTags { get; set; }
		[DataMemberAttribute()] public bool DisplayLoads { get; set; }
		[DataMemberAttribute()] public bool DisplayJoints { get; set; }
		[DataMemberAttribute()] public bool DisplaySupports { get; set; }

		public object Clone()
		{
			// MemberwiseClone copies value fields and references, so the projector stays shared
			// with the original; the lines below replace the mutable collections and render limits
			// with copies.
			BasicDisplay cloned = (BasicDisplay)this.MemberwiseClone();
			cloned.visible_elem_ids = new List<string>(this.visible_elem_ids);
			cloned.GeometrySelections = new List<IGeometrySelection>(this.GeometrySelections);
			cloned.plotColors = new List<Color>(this.plotColors);
			cloned.resRenderRange = (ResultsRenderLimits)this.resRenderRange.Clone();
			return cloned;
		}

		public BasicDisplay()
		{
		}

		/// <summary>
		/// Every key is read without a fallback, so a stream that lacks any of them makes
		/// SerializationInfo throw a SerializationException.
		/// </summary>
		protected BasicDisplay(SerializationInfo info, StreamingContext context)
		{
			// The setter also sets the symbol flag, so the stored symbol value must be read after
			// it, as on the next line, or it would be lost.
			DisplayEccentricities = info.GetBoolean("DisplayEccentricities");
			_displayEccentricitySymbols = info.GetBoolean("DisplayEccentricitySymbols");
			_maxSectLength = info.GetDouble("MaxSectLength");
			_modelLineElementLength = info.GetDouble("ModelLineElementLength");
			plotColors = (List<Color>)info.GetValue("PlotColors", typeof(List<Color>));
			resRenderRange = (ResultsRenderLimits)info.GetValue("ResRenderRange", typeof(ResultsRenderLimits));
			structureColor = (StructureColorType)info.GetValue("StructureColor", typeof(StructureColorType));
			visible_elem_ids = (List<string>)info.GetValue("VisibleElemIds", typeof(List<string>));
			disp_projector_ = (Vector3Projector)info.GetValue("DispProjector", typeof(Vector3Projector));
			DisplacementScale = info.GetDouble("DisplacementScale");
			ForceScale = info.GetDouble("ForceScale");
			LoadScale = info.GetDouble("LoadScale");
			LoadOffset = info.GetDouble("LoadOffset");
			ReactionScale = info.GetDouble("ReactionScale");
			SupportsScale = info.GetDouble("SupportsScale");
			DisplayLocalAxes = info.GetBoolean("DisplayLocalAxes");
			LocalAxesScale = info.GetDouble("LocalAxesScale");
			JointScale = info.GetDouble("JointScale");
			ScalingFactorLoadsAnnotationTextHeight = info.GetDouble("ScalingFactorLoadsAnnotationTextHeight");
			DisplayLoadsValues = info.GetBoolean("DisplayLoadsValues");
			DrawReactionForcesTag = info.GetBoolean("DrawReactionForcesTag");
			// The key strings differ from the property names here and must stay identical to those
			// written in GetObjectData.
			DisplayElementsIds = info.GetBoolean("DisplayElementsID");
			DisplayElementIndices = info.GetBoolean("DisplayElementsTags");
			DisplayCrossSectionsNames = info.GetBoolean("DisplayCrossSectionsNames");
			DisplayMaterialsNames = info.GetBoolean("DisplayMaterialsNames");
			DisplayNIIValues = info.GetBoolean("DisplayNIIValues");
			DisplayNodeTags = info.GetBoolean("DisplayNodeTags");
			DisplayLoads = info.GetBoolean("DisplayLoads");
			DisplayJoints = info.GetBoolean("DisplayJoints");
			DisplaySupports = info.GetBoolean("DisplaySupports");
			AnnotationTextOffset = info.GetDouble("AnnotationTextOffset");
		}

		/// <summary>
		/// Returns a modified clone and leaves this instance untouched; scales, colors, render
		/// limits and the DisplayEccentricities flag keep their values, while element ids, labels,
		/// loads, joints, supports and eccentricity symbols are turned off.
		/// </summary>
		public BasicDisplay PreviewDisabled()
		{
			BasicDisplay disp = (BasicDisplay)this.Clone();
			disp._displayEccentricitySymbols = false;
			disp.visible_elem_ids = new List<string>();
			disp.DisplayLocalAxes = false;
			disp.DisplayLoadsValues = false;
			disp.DrawReactionForcesTag = false;
			disp.DisplayElementsIds = false;
			disp.DisplayElementIndices = false;
			disp.DisplayCrossSectionsNames = false;
			disp.DisplayMaterialsNames = false;
			disp.DisplayNIIValues = false;
			disp.DisplayNodeTags = false;
			disp.DisplayLoads = false;
			disp.DisplayJoints = false;
			disp.DisplaySupports = false;
			return disp;
		}

		/// <summary>
		/// Writes the backing fields, so maxSectLength is stored uncapped and the eccentricity and
		/// symbol flags are stored separately.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("DisplayEccentricities", _displayEccentricities);
			info.AddValue("DisplayEccentricitySymbols", _displayEccentricitySymbols);
			info.AddValue("MaxSectLength", _maxSectLength);
			info.AddValue("ModelLineElementLength", _modelLineElementLength);
			info.AddValue("PlotColors", plotColors);
			info.AddValue("ResRenderRange", resRenderRange);
			info.AddValue("StructureColor", structureColor);
			info.AddValue("VisibleElemIds", visible_elem_ids);
			info.AddValue("DispProjector", disp_projector_);
			info.AddValue("DisplacementScale", DisplacementScale);
			info.AddValue("ForceScale", ForceScale);
			info.AddValue("LoadScale", LoadScale);
			info.AddValue("LoadOffset", LoadOffset);
			info.AddValue("ReactionScale", ReactionScale);
			info.AddValue("SupportsScale", SupportsScale);
			info.AddValue("DisplayLocalAxes", DisplayLocalAxes);
			info.AddValue("LocalAxesScale", LocalAxesScale);
			info.AddValue("JointScale", JointScale);
			info.AddValue("ScalingFactorLoadsAnnotationTextHeight", ScalingFactorLoadsAnnotationTextHeight);
			info.AddValue("DisplayLoadsValues", DisplayLoadsValues);
			info.AddValue("DrawReactionForcesTag", DrawReactionForcesTag);
			info.AddValue("DisplayElementsID", DisplayElementsIds);
			info.AddValue("DisplayElementsTags", DisplayElementIndices);
			info.AddValue("DisplayCrossSectionsNames", DisplayCrossSectionsNames);
			info.AddValue("DisplayMaterialsNames", DisplayMaterialsNames);
			info.AddValue("DisplayNIIValues", DisplayNIIValues);
			info.AddValue("DisplayNodeTags", DisplayNodeTags);
			info.AddValue("DisplayLoads", DisplayLoads);
			info.AddValue("DisplayJoints", DisplayJoints);
			info.AddValue("DisplaySupports", DisplaySupports);
			info.AddValue("AnnotationTextOffset", AnnotationTextOffset);
		}
	}
}
