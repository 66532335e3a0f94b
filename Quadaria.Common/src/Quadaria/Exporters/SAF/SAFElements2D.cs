/*
 * Converts active membrane and shell model elements into SAF 2D surface members, openings and
 * regions, and collects them in three concurrent bags. Export walks the model's membranes and
 * calls Convert. Convert registers the material, then picks a surface path or a mesh fallback. The
 * surface path builds one member from the planar outer boundary plus its openings; the mesh path
 * builds one triangle member per mesh face. Both paths record the generated names per element
 * index and finish with SetSurfaceMemberBehaviour. SurfaceMemberRegion adds regions that point to
 * a member name, and GetResult joins all three bags.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using feb;
using SAF.DataAccess.Contracts.ExcelModule;
using SAF.DataAccess.Contracts.Storage;
using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Entities;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Exceptions;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Materials;
using SAF.DataAccess.Models.Sections;
using SAF.DataAccess.Models.StructuralElements;
using SAF.DataAccess.Models.StructuralLoads;
using SAF.DataAccess.Models.Subtypes;
using SAF.Infrastructure.Resources;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Exporters.SAF
{
	/// <summary>
	/// In this class, the transformation from Quadaria element 2D to SAF element 2D is implemented.
	/// </summary>
	public class SAFElements2D : IExportElements<IExcelModuleObject>
	{
		/// <summary>
		/// Scale factors taken in the constructor from converting 1.0 with the "m" and "m2"
		/// conversions. Model lengths and areas are multiplied by them before being wrapped as
		/// meters or square meters.
		/// </summary>
		protected readonly double to_m, to_m2;

		/// <summary>
		/// Opening names get a suffix from the current opening bag count, so "Opening_0",
		/// "Opening_1" and so on, counted across all elements.
		/// </summary>
		internal const string Prefix2DElementOpening = "Opening_";
		/// <summary>
		/// Region names get a suffix from excel2DElementRegionsCount, so the first region is
		/// "Region_1".
		/// </summary>
		internal const string Prefix2DElementRegion = "Region_";

		private SAFExporter exporter;
		private MessageLogger logger;
		private ConcurrentBag<IExcelModuleObject> excel2DElements;
		private ConcurrentBag<IExcelModuleObject> excel2DElementOpenings;
		private ConcurrentBag<IExcelModuleObject> excel2DElementRegions;
		/// <summary>
		/// Incremented only through Interlocked.Increment in SurfaceMemberRegion, so each region
		/// suffix is distinct even if regions are created concurrently.
		/// </summary>
		private int excel2DElementRegionsCount;
		/// <summary>
		/// Keyed by element ind. The surface path stores one name, while the mesh path stores
		/// "name:0", "name:1" and so on. A later export of the same index replaces the entry.
		/// </summary>
		private Dictionary<int,List<string>> _elementIndexToSurfaceElements2DNames = new Dictionary<int, List<string>>();

		/// <summary>
		/// Defines how many mesh faces are allowed per one quadaria element to export.
		/// If mesh faces exceeds this number the element will not be exported.
		/// </summary>
		public int MaxMeshFaces { get; set; } = 2000;

		/// <summary>
		/// Contains all 2D elements which are relevant to export
		/// </summary>
		/// <param name="exporter"></param>
		/// <param name="logger"></param>
		internal SAFElements2D(SAFExporter exporter, MessageLogger logger)
		{
			this.exporter = exporter;
			this.logger = logger;
			// The exporter's limit replaces the default of 2000.
			this.MaxMeshFaces = exporter.MaxMeshFaces;

			excel2DElements = new ConcurrentBag<IExcelModuleObject>();
			excel2DElementOpenings = new ConcurrentBag<IExcelModuleObject>();
			excel2DElementRegions = new ConcurrentBag<IExcelModuleObject>();

			UnitConversionCollection conversion = UnitsConversionFactory.Conv().InOutConversion;
			to_m = conversion["m"].toUnit(1.0);
			to_m2 = conversion["m2"].toUnit(1.0);
		}

		public System.Collections.Generic.IReadOnlyDictionary<int, System.Collections.Generic.List<string>> ElementIndexToSurfaceElements2DNames
		{
			get
			{
				return _elementIndexToSurfaceElements2DNames;
			}
		}

		public System.Collections.Generic.IReadOnlyList<IExcelModuleObject> Shells
		{
			get
			{
				// Returns a new list copied from the bag, so callers get a snapshot; a
				// ConcurrentBag does not keep insertion order.
				return excel2DElements.ToList();
			}
		}

		/// <summary>
		/// Convert a Quadaria elementMembrane into a SAF element 2D.
		/// </summary>
		/// <param name="element"></param>
		/// <returns></returns>
		public IExcelModuleObject Convert(ModelMembrane element)
		{
			// Inactive elements produce nothing and are not logged.
			if (!element.IsActive) { return null; }
			try
			{
				// Added material if not yet contained
				exporter.Materials.Convert(element.crosec.material);

				// Shells are exported with bending enabled; any other membrane is exported as
				// membrane only.
				switch (element)
				{
					case ModelShell sh:
						ToStructuralSurfaceMember(sh, true);
						break;

					case ModelMembrane slab:
						ToStructuralSurfaceMember(slab, false);
						break;
				}

				// The converted objects go into the bags rather than being returned, so callers
				// always receive null here.
				return null;
			}
			catch
			{
				// Any exception is logged with the element's builder info and then swallowed, so
				// Export continues with the next element. Anything already added to the bags, such
				// as openings, stays there.
				logger.Add(SAFExporter.ErrorMessage(element.BuilderElement()), ErrorLevel.Error);
				return null;
			}
		}

		/// <summary>
		/// Export all quadaria elements.
		/// </summary>
		public void Export()
		{
			// Export shells (native)
			foreach (var quadariaElement in exporter.Model.elems.OfType<ModelMembrane>())
			{
				if (!quadariaElement.IsActive) { continue; }
				Convert(quadariaElement);
			}
		}

		/// <summary>
		/// Get all 2D elements exported.
		/// </summary>
		/// <returns></returns>
		public IReadOnlyCollection<IExcelModuleObject> GetResult()
		{
			// Result order is all members first, then openings, then regions.
			return excel2DElements.Concat(excel2DElementOpenings).Concat(excel2DElementRegions).ToList();
		}

		private void ToStructuralSurfaceMember(ModelMembrane element, bool bending)
		{
			IBrep brep = element.mesh.UnderlyingBrep;
			// Without an underlying brep, or with a non-uniform cross-section height, only the
			// per-face mesh export can represent the element.
			if (brep == null || !element.crosec.uniformHeight())
			{
				StructuralSurfaceMemberFromMesh(element, bending);
				return;
			}

			// The surface path is used only when every brep face is planar within the exporter
			// tolerance.
			bool isPlanar = brep.Faces.All(face => face.UnderlyingSurface().IsPlanar(exporter.ToleranceIsPlanar));
			if (isPlanar)
			{
				StructuralSurfaceMemberFromSurface(element, bending);
			}
			else
			{
				StructuralSurfaceMemberFromMesh(element, bending);
			}
		}
		
		/// <summary>
		/// Determines if any element may be a structural surface member.
		/// If this is a valid element outerBoundaryCurve will be filled with polycurve
		/// of this surface.
		/// </summary>
		/// <param name="brep"></param>
		/// <param name="outerBoundaryCurve"></param>
		/// <param name="logger"></param>
		/// <returns></returns>
		public static bool IsStructuralSurfaceMember(
			IBrep brep,
			out Quadaria.Geometry.ICurve outerBoundaryCurve,
			double toleranceIsPlanar,
			MessageLogger logger = null)
		{
			// The out curve is assigned before the checks. It is therefore set even when the
			// method returns false because a face is not planar.
			outerBoundaryCurve = brep.OuterBoundaryCurve(0, 1e-10);
			if (outerBoundaryCurve == null)
			{
				return false;
			}

			bool isPlanar = brep.Faces.All(face => face.UnderlyingSurface().IsPlanar(toleranceIsPlanar));
			if (!isPlanar)
			{
				return false;
			}

			return true;
		}

		private void StructuralSurfaceMemberFromSurface(ModelMembrane element, bool bending)
		{
			// Planarity is checked again here together with extracting the brep and outer
			// boundary. If it fails, the element falls back to the mesh export.
			if (!ExportUtilities.IsPlanarSurface(
				element,
				exporter.ToleranceIsPlanar,
				out IBrep brep,
				out ICurve outerBoundary,
				logger))
			{
				StructuralSurfaceMemberFromMesh(element, bending);
				return;
			}

			List<double> heights = element.crosec.heights();
			// The surface member carries a single uniform thickness, heights[0]. More than one
			// height therefore forces the per-face mesh export.
			if (heights.Count > 1)
			{
				StructuralSurfaceMemberFromMesh(element, bending);
				return;
			}

			// The local coordinate system comes from the element's first FE element. Its first
			// entry, scaled by to_m, becomes the LCS shift below.
			var csLCS = element.localCoSys(exporter.Model.febmodel.element(element.fe_ind_begin));

			// Openings are exported before the member itself and reference it by Element2DName.
			if (ExportUtilities.GetInnerOpenings(brep, exporter.ToleranceIsPlanar, out var innerOpenings))
			{
				ToStructuralSurfaceMemberOpening(element, innerOpenings);
			}

			var (convCurves, vertices) = outerBoundary.ToExcelCurveShape(true);
			var vertexNames = vertices.Select(i => exporter.getVertexName(i));
			var nodeInds = exporter.Nodes.getVertexInds(vertices);

			// Internal nodes are the element's exportable nodes minus those on the outer boundary.
			// For example, nodes {1..6} with boundary {1,2,3,4} leave InternalNodes {5,6}.
			var nodesExcelComplete = element.node_inds
				.Where(i => exporter.Nodes.exportVertex(i))
				.ToHashSet();

			foreach (int ind in nodeInds)
			{
				nodesExcelComplete.Remove(ind);
			}

			string[] nodes_internal_name = nodesExcelComplete.Select(i => exporter.getVertexName(i)).ToArray();

			var mesh = element.mesh;
			var normal = mesh.faceNormal(mesh.Faces[0]);
			var name = element.Element2DName();
			var element2D = new ExcelStructuralSurfaceMember()
			{
				Name = name,
				Material = element.crosec.materialName,
				Alignment = ExcelMember2DAlignment.Direct,
				EdgeShapes = convCurves.ToArray(),
				Nodes = vertexNames.ToArray(),
				InternalNodes = nodes_internal_name,
				Area = UnitsNet.Area.FromSquareMeters(element.area() * to_m2),
				Layer = element.id,
				LCSAdjustmentLCS = ExcelMember2DLCSType.AdjustByShift,
				LCSAdjustmentX = UnitsNet.Length.FromMeters(csLCS[0].X * to_m),
				LCSAdjustmentY = UnitsNet.Length.FromMeters(csLCS[0].Y * to_m),
				LCSAdjustmentZ = UnitsNet.Length.FromMeters(csLCS[0].Z * to_m),
				LCSAdjustmentRotation = UnitsNet.Angle.Zero,
				StructuralEccentricityZ = UnitsNet.Length.FromMeters(0),
				AnalysisEccentricityZ = UnitsNet.Length.FromMeters(0),
				Behaviour = bending ? ExcelMember2DBehaviour.Mixed : ExcelMember2DBehaviour.Membrane,
				Shape = ExcelMember2DShape.FullCircumference,
				Color = element.color.ToString(),
				ParentId = null
			};

			// Thickness is the single uniform height, scaled to meters.
			element2D.ThicknessType = ExcelSurfaceDistributionVarying.Uniform;
			element2D.Thickness = new ExcelMemberThickness()
			{
				Distribution = ExcelSurfaceDistributionVarying.Uniform,
				ThicknessFirst = UnitsNet.Length.FromMeters(heights[0] * to_m),
			};

			// Runs after Behaviour is set from the bending flag, because it may override it per
			// material.
			SetSurfaceMemberBehaviour(element, element2D, bending);

			// Replaces any earlier name list for this element index with just the one member name.
			_elementIndexToSurfaceElements2DNames[element.ind] = new List<string>() { name };

			excel2DElements.Add(element2D);
		}

		/// <summary>
		/// Returns the name of the region into which the element 2D is located.
		/// This element must be exported in 'StructuralSurfaceMemberFromSurface' before.
		/// </summary>
		public string SurfaceMemberRegion(ModelMembrane element)
		{
			var mesh = element.mesh;
			var brep = mesh.UnderlyingBrep;
			// Returns an empty string, instead of a name, whenever no region can be built.
			if (brep == null) return String.Empty;

			if (!IsStructuralSurfaceMember(brep, out var outerBoundaryCurve, exporter.ToleranceIsPlanar, logger)) return String.Empty;

			// Region outline and node names come from the same boundary conversion as in the
			// surface member path.
			var (convCurves, vertices) = outerBoundaryCurve.ToExcelCurveShape(true);
			var vertexNames = vertices.Select(i => exporter.getVertexName(i)).ToArray();
			var nodeInds = exporter.Nodes.getVertexInds(vertices);

			var normal = mesh.faceNormal(mesh.Faces[0]);

			var heights = element.crosec.heights();

			if (heights.Count > 1)
			{
				// Regions hold one thickness, so an element with several heights gets a warning
				// and no region.
				logger.Add($"[WARNING] Element {element.ind}: can not add surface region because it has non-uniform thickness.");
				return string.Empty;
			}

			// The counter is incremented only after all checks pass, so failed attempts use up no
			// region number.
			string regionName = Prefix2DElementRegion + Interlocked.Increment(ref excel2DElementRegionsCount).ToString();

			// Member2D links the region to the surface member named by Element2DName, which must
			// already be exported.
			var region = new ExcelStructuralSurfaceMemberRegion()
			{
				Name = regionName,
				Material = element.crosec.materialName,
				Thickness = UnitsNet.Length.FromMeters(heights[0] * to_m),
				Alignment = ExcelMember2DAlignment.Direct,
				Member2D = element.Element2DName(),
				Nodes = vertexNames,
				EdgeShapes = convCurves.ToArray(),
				EccentricityEz = UnitsNet.Length.FromMeters(0)
			};

			excel2DElementRegions.Add(region);

			return regionName;
		}

		/// <summary>
		/// Convert quadaria element mesh to SAF elements.
		/// Use this fallback method of exporting only if the 'convert element surface'-method fails.
		/// </summary>
		private void StructuralSurfaceMemberFromMesh(ModelMembrane element, bool bending)
		{
			var faces = element.mesh.Faces;

			// Elements over the limit are skipped entirely with two warnings, and get no entry in
			// the name dictionary.
			if (faces.Count > MaxMeshFaces)
			{
				logger.Add($"[WARNING] Element {element.ind} was not exported because it exceeds the permitted number of MeshFaces.", ErrorLevel.Warning);
				logger.Add($"[WARNING] - Remesh the element with less faces or use the 'Max. Meshfaces'-InputPlug under Export Option to adjust the settings.", ErrorLevel.Warning);
				return;
			}

			List<double> heights = element.crosec.heights();
			List<int> nodeinds = element.fe_node_ind;
			string name = element.Element2DName();

			var names = new List<string>(faces.Count);
			// Mesh face i is paired with triangle element i of the FE tri mesh, so both must share
			// the same face order.
			var triMesh = exporter.Model.febmodel.triMesh(element.fe_id);

			string hex = element.color.ToHex();
			for (int i = 0; i < faces.Count; i++)
			{
				// The first axis of that triangle's local coordinate system becomes the LCS
				// adjustment vector.
				var normalVec = triMesh.elem(i).coosys_loc().axis(0).Convert();
				// Face members are named "<elementName>:<faceIndex>", for example "W1:0", "W1:1".
				var nameSAF = $"{name}:{i}";
				names.Add(nameSAF);

				var element2D = new ExcelStructuralSurfaceMember()
				{
					Name = nameSAF,
					Material = element.crosec.materialName,
					Alignment = ExcelMember2DAlignment.Direct,
					Nodes = new[]
					{
						exporter.getVertexName(nodeinds[faces[i].A]),
						exporter.getVertexName(nodeinds[faces[i].B]),
						exporter.getVertexName(nodeinds[faces[i].C]),
					},
					EdgeShapes = new[]
					{
						new ExcelCurveShape(ExcelCurveGeometricalShape.StartLine),
						new ExcelCurveShape(ExcelCurveGeometricalShape.StartLine),
						new ExcelCurveShape(ExcelCurveGeometricalShape.StartLine),
					},
					ThicknessType = ExcelSurfaceDistributionVarying.Uniform,
					Thickness = new ExcelMemberThickness()
					{
						Distribution = ExcelSurfaceDistributionVarying.Uniform,
						ThicknessFirst = UnitsNet.Length.FromMeters(element.crosec.getHeight(i) * to_m),
					},
					Area = UnitsNet.Area.FromSquareMeters(element.area(i) * to_m2),
					Layer = element.id,
					LCSAdjustmentLCS = ExcelMember2DLCSType.AdjustByShift,
					LCSAdjustmentX = UnitsNet.Length.FromMeters(normalVec.X),
					LCSAdjustmentY = UnitsNet.Length.FromMeters(normalVec.Y),
					LCSAdjustmentZ = UnitsNet.Length.FromMeters(normalVec.Z),
					LCSAdjustmentRotation = UnitsNet.Angle.FromDegrees(0),
					StructuralEccentricityZ = UnitsNet.Length.FromMeters(0),
					AnalysisEccentricityZ = UnitsNet.Length.FromMeters(0),
					Behaviour = bending ? ExcelMember2DBehaviour.Mixed : ExcelMember2DBehaviour.Membrane,
					Shape = ExcelMember2DShape.FullCircumference,
					Color = hex,
					ParentId = null
				};

				SetSurfaceMemberBehaviour(element, element2D, bending);

				// The same growing list is stored on every iteration. After the loop, the entry
				// holds the names of all faces.
				_elementIndexToSurfaceElements2DNames[element.ind] = names;

				excel2DElements.Add(element2D);
			}
		}

		private void ToStructuralSurfaceMemberOpening(ModelMembrane element, IEnumerable<ICurve> boundaryCurves)
		{
			foreach (ICurve curve in boundaryCurves)
			{
				// Each inner boundary curve becomes one opening with its own edge shapes and
				// vertex names.
				var (convCurves, vertices) = curve.ToExcelCurveShape(true);
				var vertexNames = vertices.Select(i => exporter.getVertexName(i)).ToArray();

				var excelOpening = new ExcelStructuralSurfaceMemberOpening()
				{
					Name = Prefix2DElementOpening + excel2DElementOpenings.Count.ToString(),
					Member2D = element.Element2DName(),
					Nodes = vertexNames,
					EdgeShapes = convCurves.ToArray()
				};

				excel2DElementOpenings.Add(excelOpening);
			}
		}

		/// <summary>
		/// Finds the point closest to testPoint. It returns that point's index only if the distance
		/// is within tolerance, otherwise -1. An empty list also gives -1, because minDistance
		/// stays at Double.MaxValue.
		/// </summary>
		private int IndexOfWithTolerance(List<Point3> points, Point3 testPoint, double tolerance)
		{
			Point3 closest = Point3.Unset;
			double minDistance = Double.MaxValue;

			foreach (var p in points)
			{
				double distance = p.DistanceTo(testPoint);

				if (distance < minDistance)
				{
					minDistance = distance;
					closest = p;
				}
			}

			if (minDistance <= tolerance)
			{
				// IndexOf returns the first point equal to the closest one, so with duplicates the
				// earliest index is returned.
				return points.IndexOf(closest);
			}

			return -1; // Value not found within tolerance
		}

		private List<int> NakedVertices(IMesh mesh)
		{
			// The hash set keeps each vertex once even though adjacent naked edges share
			// endpoints. The order of the returned list is not defined.
			var verticesIndices = new HashSet<int>();

			var nakedEdges = mesh.NakedEdges();

			foreach (Quadaria.Geometry.Edge3 edge in nakedEdges)
			{
				verticesIndices.Add(edge.A);
				verticesIndices.Add(edge.B);
			}

			return verticesIndices.ToList();
		}

		private void SetSurfaceMemberBehaviour(ModelMembrane element, ExcelStructuralSurfaceMember excelSurface, bool bending)
		{
			// Runs after Behaviour was set from the bending flag and may override it: orthotropic
			// bending becomes Plate, isotropic bending Mixed and an isotropic membrane Membrane, and
			// other materials keep the earlier value.
			switch (element.crosec.material)
			{
				case FemMaterial_Orthotropic ortho:
					if (bending)
					{
						excelSurface.Behaviour = ExcelMember2DBehaviour.Plate;
						return;
					}
					// The warning is logged but the element is still exported with the Membrane
					// behaviour set earlier.
					logger.Add("[WARNING] Orthotropic membrane elements are not supported.");
					break;

				case FemMaterial_Isotrop iso:
					excelSurface.Behaviour = bending ? ExcelMember2DBehaviour.Mixed : ExcelMember2DBehaviour.Membrane;
					break;
			}
		}

	}
}
