using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;

using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;

namespace Quadaria.Exporters.Ifc
{
  internal sealed partial class IfcExportBuilder
  {
    #region Elements

    /// <summary>
    /// Exports a surface element: each face of its mesh becomes an analytical surface member.
    /// </summary>
    /// <remarks>
    /// Face corners are mapped to model nodes through the element's node indices or, lacking those, by position.
    /// Faces that cannot be matched to nodes or have fewer than three distinct nodes are skipped. Each member
    /// is connected to its corner nodes and registered with its cross-section; the members share one property
    /// set and, if requested, one physical element.
    /// </remarks>
    private void BuildElement2D(ModelMembrane membrane, Model model)
    {
      IMesh mesh = membrane.mesh;
      if (mesh == null || mesh.Faces == null || mesh.Faces.Count == 0)
      {
        AddWarning($"{LogPrefix} surface element {membrane.ind} has no mesh and was skipped.");
        return;
      }

      double thickness = membrane.crosec != null ? membrane.crosec.getHeight() : 0.0;
      CroSec_Shell shellSection = membrane.crosec as CroSec_Shell;
      IfcStructuralSurfaceMemberTypeEnum memberType = membrane is ModelShell
        ? IfcStructuralSurfaceMemberTypeEnum.SHELL : IfcStructuralSurfaceMemberTypeEnum.MEMBRANE_ELEMENT;

      IReadOnlyList<int> vertexNodes = membrane.node_inds;
      // A mapping shorter than the vertex list could not be indexed by every face corner, so all
      // vertices fall back to the position match.
      bool vertexMapFits = vertexNodes != null && vertexNodes.Count >= mesh.Vertices.Count;
      if (!vertexMapFits)
        AddWarning($"{LogPrefix} surface element {membrane.ind} carries no vertex-node mapping — " +
          "its mesh vertices are matched to nodes by position.");

      var faceMembers = new List<IIfcObjectDefinition>();
      var meshFaces = new List<IIfcFace>();
      int faceIndex = -1;

      foreach (Face3 face in mesh.Faces)
      {
        faceIndex++;
        int[] corners = face.IsQuad ? new[] { face.A, face.B, face.C, face.D } : new[] { face.A, face.B, face.C };

        var corner = new List<NodeRef>();
        var cornerNodes = new HashSet<int>();
        bool cornersAreNodes = true;
        foreach (int c in corners)
        {
          // A negative index from either lookup counts as "no node"; the bound on _nodes.Count
          // also rejects indices past the exported node list.
          int node = vertexMapFits ? vertexNodes[c] : GetNode(mesh.Vertices[c]);
          if (node < 0 || node >= _nodes.Count)
          {
            cornersAreNodes = false;
            break;
          }
          // A corner repeated as the same node (e.g. a collapsed quad) is kept once, so a quad
          // with two coincident corners still exports as a triangle.
          if (cornerNodes.Add(node))
            corner.Add(EnsureNode(node));
        }
        if (!cornersAreNodes)
        {
          AddWarning($"{LogPrefix} a face of surface element {membrane.ind} could not be matched to model nodes and was skipped.");
          continue;
        }
        // Checked after duplicate removal: three or four corners that land on fewer than three
        // distinct nodes enclose no area.
        if (corner.Count < 3)
        {
          AddWarning($"{LogPrefix} a degenerate face of surface element {membrane.ind} (fewer than three distinct nodes) was skipped.");
          continue;
        }

        // Layer heights are in model units; _toLen converts the summed thickness to the exported
        // length unit.
        double facethickness = GetFaceThickness(shellSection, faceIndex, thickness) * _toLen;
        IIfcStructuralSurfaceMember member = BuildFaceSurfaceMember(corner, facethickness, memberType);
        _analyticalItems.Add(member);
        faceMembers.Add(member);
        // The set of distinct node indices is passed, not the ordered corner list.
        RegisterFaceMember(membrane.ind, member, cornerNodes);

        foreach (NodeRef node in corner)
          ConnectMember(member, node, null, null);

        RegisterCroSecMember(membrane.crosec, member);

        if (Settings.PhysicalRepresentation)
          meshFaces.Add(BuildFace(corner));
      }

      // A property set with no related objects would be dangling, so it is only created when at
      // least one face survived.
      if (faceMembers.Count > 0)
        BuildElementPset(membrane, faceMembers);

      // Called even when every face was skipped; the method returns early on an empty member list.
      BuildPhysicalElement2D(membrane, faceMembers);
    }

    /// <summary>Quadaria_Element property set: element index, identifier, cross-section id/family, local and global eccentricity.</summary>
    private void BuildElementPset(ModelElement element, List<IIfcObjectDefinition> relatedObjects)
    {
      var props = new List<IIfcProperty>
      {
        SingleValue("ElementIndex", Integer(element.ind))
      };
      if (!string.IsNullOrEmpty(element.id))
        props.Add(SingleValue("Identifier", Label(element.id)));
      if (element.crosec != null)
      {
        props.Add(SingleValue("CroSecGuid", Text(element.crosec.id.ToString("D"))));
        if (!string.IsNullOrEmpty(element.crosec.family))
          props.Add(SingleValue("CroSecFamily", Label(element.crosec.family)));
        // the cross-section's own local eccentricity
        Vector3 croSecEcce = element.crosec.ecce_loc;
        // Zero vectors are left out, so only elements with a real offset carry eccentricity
        // properties.
        if (croSecEcce.SquaredLength > 0)
          props.Add(SingleValue("CroSecEccentricityLocal", Text(FormatVector(croSecEcce * _toLen))));
      }
      Vector3 localEcce = element.ecce_loc;
      if (localEcce.SquaredLength > 0)
        props.Add(SingleValue("EccentricityLocal", Text(FormatVector(localEcce * _toLen))));
      Vector3 globalEcce = element.ecce_glo;
      if (globalEcce.SquaredLength > 0)
        props.Add(SingleValue("EccentricityGlobal", Text(FormatVector(globalEcce * _toLen))));

      if (element is ModelElementStraightLine line)
      {
        if (line.res_alpha != 0.0)
          props.Add(SingleValue("OrientationAngle", new IfcPlaneAngleMeasure(line.res_alpha)));
        if (line.crosec is CroSec_Spring spring && spring.c != null)
        {
          string[] names = { "SpringCx", "SpringCy", "SpringCz", "SpringCrx", "SpringCry", "SpringCrz" };
          // Stops at whichever is shorter, so a spring with fewer than six stiffness values
          // exports only the leading ones. The first three are translational (force per length),
          // the rest rotational (moment per radian).
          for (int i = 0; i < names.Length && i < spring.c.Length; i++)
            props.Add(SingleValue(names[i], i < 3
              ? (IIfcValue) new IfcLinearStiffnessMeasure(spring.c[i] * _toForceLen)
              : new IfcRotationalStiffnessMeasure(spring.c[i] * _toMomentRad)));
        }
      }

      IIfcPropertySet pset = New<IIfcPropertySet>(p =>
      {
        p.Name = "Quadaria_Element";
        foreach (IIfcProperty property in props)
          p.HasProperties.Add(property);
      });
      New<IIfcRelDefinesByProperties>(r =>
      {
        foreach (IIfcObjectDefinition o in relatedObjects)
          r.RelatedObjects.Add(o);
        r.RelatingPropertyDefinition = pset;
      });
    }

    /// <summary>
    /// Wraps a straight element in a physical element linked to its analytical member.
    /// </summary>
    /// <remarks>
    /// The body is the cross-section profile swept along the element length, placed at the start node
    /// shifted by the member eccentricity in the element's local coordinate system. Springs and elements
    /// without an exported profile get no physical representation.
    /// </remarks>
    private void BuildPhysicalElement1D(ModelElementStraightLine element, IIfcStructuralCurveMember member)
    {
      if (!Settings.PhysicalRepresentation)
        return;
      if (element is ModelSpring || element.crosec is CroSec_Spring)
      {
        AddWarning($"{LogPrefix} spring elements have no cross-section profile and get no physical twin.");
        return;
      }
      if (element.crosec == null || !_croSecProfile.TryGetValue(element.crosec, out IIfcProfileDef profile))
        return;

      Point3 i = _nodes[element.node_inds[0]].pos;
      Point3 j = _nodes[element.node_inds[1]].pos;
      double length = (j - i).Length;
      // A zero-length element has no sweep direction, so no body is built.
      if (length <= PositionTolerance)
        return;
      Vector3[] cos = element.localCoSys(_nodes);
      if (cos == null || cos.Length < 3)
        return;
      Vector3 axis = cos[0].Unitized;
      Vector3 normal = cos[1].Unitized;
      Vector3 binormal = cos[2].Unitized;

      Point3 placement = i;
      Vector3? ecce = GetMemberEccentricity(element);
      // The eccentricity is given in the local axes, so it is combined with the unit axes rather
      // than added as a global vector.
      if (ecce is Vector3 e)
        placement += (e.X * axis) + (e.Y * normal) + (e.Z * binormal);

      IIfcLocalPlacement objectPlacement = ProductPlacement(placement, axis, normal);
      IIfcExtrudedAreaSolid body = Extrusion(profile, length);
      IIfcProductDefinitionShape shape = ProductShape(BodyRepresentation("SweptSolid", body));
      IIfcElement twin = Physical1DProduct(element, axis, GetElementName(element), objectPlacement, shape);

      LinkPhysicalTwin(twin, new[] { member });
      RegisterCroSecMember(element.crosec, twin);
    }

    /// <summary>
    /// Wraps a surface element in a physical wall or slab linked to its analytical face members. A shell of
    /// constant thickness becomes a swept <c>IfcExtrudedAreaSolid</c> where possible; otherwise the closed
    /// shell mesh is exported as a triangulated face set (IFC4) or a faceted Brep.
    /// </summary>
    private void BuildPhysicalElement2D(ModelMembrane membrane, List<IIfcObjectDefinition> faceMembers)
    {
      if (!Settings.PhysicalRepresentation || faceMembers.Count == 0)
        return;
      IMesh mesh = membrane.mesh;
      if (mesh == null || mesh.Faces == null || mesh.Faces.Count == 0)
        return;

      CroSec_Shell shellSection = membrane.crosec as CroSec_Shell;
      double defaultThickness = membrane.crosec != null ? membrane.crosec.getHeight() : 0.0;

      // Face 0 serves as the reference; the loop then also compares face 0 with itself, which is
      // harmless.
      GetFaceHeights(shellSection, 0, defaultThickness, out double top, out double bottom);
      bool constantThickness = true;
      double maxThickness = 0.0;
      for (int f = 0; f < mesh.Faces.Count; f++)
      {
        GetFaceHeights(shellSection, f, defaultThickness, out double t, out double b);
        // Both top and bottom must match, since equal thickness with a different offset would
        // still not fit a single extrusion.
        constantThickness &= Equal(t, top) && Equal(b, bottom);
        // Thickness is top minus bottom of the first layer only, e.g. eccent 0.1 and height 0.2
        // give top 0.2 and bottom 0.0, thickness 0.2.
        maxThickness = Math.Max(maxThickness, t - b);
      }
      if (maxThickness <= PositionTolerance)
      {
        AddWarning($"{LogPrefix} surface elements without thickness get no physical twin.");
        return;
      }

      IIfcRepresentationItem bodyItem;
      string bodyIdentifier;
      IIfcLocalPlacement placement;
      Vector3 normal;

      if (constantThickness && TryBuildShellExtrusion(mesh, top, bottom,
        out IIfcExtrudedAreaSolid solid, out Plane3 plane))
      {
        bodyItem = solid;
        bodyIdentifier = "SweptSolid";
        // For the extrusion the plane's normal is the placement axis, so the solid is swept along
        // the shell normal.
        placement = ProductPlacement(plane.Origin, plane.Normal, plane.XAxis);
        normal = plane.Normal;
      }
      else
      {
        // When no closed shell can be built, the element is left without a physical twin and no
        // warning is added.
        if (!TryBuildClosedShellMesh(membrane, out List<Point3> vertices, out List<int[]> faces))
          return;
        if (IsIfc4)
        {
          bodyItem = TriangulatedFaceSet(vertices, faces);
          bodyIdentifier = "Tessellation";
        }
        else
        {
          bodyItem = FacetedBrep(vertices, faces);
          bodyIdentifier = "Brep";
        }
        // Mesh vertices are in global coordinates, so the tessellated body is placed at the origin
        // with default axes.
        placement = ProductPlacement(new Point3(0, 0, 0), null, null);
        normal = GetMeanNormal(mesh);
      }

      string name = GetElementName(membrane);
      IIfcProductDefinitionShape shape = ProductShape(BodyRepresentation(bodyIdentifier, bodyItem));
      IIfcElement twin;
      // The mean normal decides wall versus slab: a surface whose normal lies within the
      // vertical-angle limit of horizontal is treated as a wall.
      if (ExportUtilities.IsWall(normal, Utils.ToRad(VerticalAngleDeg)))
      {
        twin = Product<IIfcWall>(name, placement, shape, w =>
        {
          // PredefinedType is only set when the schema is IFC4.
          if (IsIfc4)
            w.PredefinedType = IfcWallTypeEnum.NOTDEFINED;
        });
      }
      else
      {
        twin = Product<IIfcSlab>(name, placement, shape, s =>
          s.PredefinedType = IfcSlabTypeEnum.NOTDEFINED);
      }
      LinkPhysicalTwin(twin, faceMembers);
      RegisterCroSecMember(membrane.crosec, twin);
    }

    #endregion


    #region Model building helpers

    /// <summary>Face bounded by a closed polyloop (IfcPolyLoop) through the nodes' points.</summary>
    private IIfcFace BuildFace(List<NodeRef> corners)
    {
      IIfcPolyLoop loop = New<IIfcPolyLoop>(l =>
      {
        foreach (NodeRef corner in corners)
          l.Polygon.Add(corner.Point);
      });
      IIfcFaceOuterBound bound = New<IIfcFaceOuterBound>(b =>
      {
        b.Bound = loop;
        b.Orientation = true;
      });
      return New<IIfcFace>(f => f.Bounds.Add(bound));
    }

    /// <summary>
    /// Planar face surface member over the nodes of one mesh face; its edge loop runs through the
    /// nodes' vertices, so neighbouring members share the very same vertices.
    /// </summary>
    private IIfcStructuralSurfaceMember BuildFaceSurfaceMember(List<NodeRef> corners, double thickness,
      IfcStructuralSurfaceMemberTypeEnum memberType)
    {
      var orientedEdges = new List<IIfcOrientedEdge>();
      for (int c = 0; c < corners.Count; c++)
      {
        NodeRef from = corners[c];
        // The modulo closes the loop by joining the last corner back to the first.
        NodeRef to = corners[(c + 1) % corners.Count];
        IIfcEdge edge = New<IIfcEdge>(e =>
        {
          // Edges reuse each node's single vertex, so members that share a node share its vertex
          // in the topology.
          e.EdgeStart = from.Vertex;
          e.EdgeEnd = to.Vertex;
        });
        orientedEdges.Add(New<IIfcOrientedEdge>(o =>
        {
          o.EdgeElement = edge;
          o.Orientation = true;
        }));
      }

      IIfcEdgeLoop edgeLoop = New<IIfcEdgeLoop>(l =>
      {
        foreach (IIfcOrientedEdge edge in orientedEdges)
          l.EdgeList.Add(edge);
      });
      IIfcFaceBound faceBound = New<IIfcFaceBound>(b =>
      {
        b.Bound = edgeLoop;
        b.Orientation = true;
      });
      IIfcPlane plane = New<IIfcPlane>(p => p.Position = New<IIfcAxis2Placement3D>(a =>
      {
        a.Location = corners[0].Point;
        SetFacePlaneAxes(a, corners);
      }));
      IIfcFaceSurface surface = New<IIfcFaceSurface>(f =>
      {
        f.Bounds.Add(faceBound);
        f.FaceSurface = plane;
        f.SameSense = true;
      });

      IIfcProductDefinitionShape shape = ProductShape(TopologyRepresentation("Face", surface));
      // Names are a running counter across all exported members, starting at 1.
      string name = (++_memberNameCounter).ToString(CultureInfo.InvariantCulture);

      return New<IIfcStructuralSurfaceMember>(m =>
      {
        m.Name = name;
        m.Representation = shape;
        m.PredefinedType = memberType;
        // A zero thickness leaves the optional attribute unset instead of writing 0.
        if (thickness > 0.0)
          m.Thickness = thickness;
      });
    }

    /// <summary>Orients a face plane placement along the Newell normal of the corner loop and its first edge.</summary>
    private void SetFacePlaneAxes(IIfcAxis2Placement3D placement, List<NodeRef> corners)
    {
      List<Vector3> pts = corners.Select(n => new Vector3(n.Point.X, n.Point.Y, n.Point.Z)).ToList();
      Vector3 normal = Vector3.Zero;
      for (int c = 0; c < pts.Count; c++)
        normal += Vector3.CrossProduct(pts[c], pts[(c + 1) % pts.Count]);
      if (!normal.Unitize())
        return;
      Vector3 refDirection = pts[1] - pts[0];
      refDirection -= (refDirection * normal) * normal;
      if (!refDirection.Unitize())
        return;
      placement.Axis = GetOrAddDirection(normal);
      placement.RefDirection = GetOrAddDirection(refDirection);
    }

    /// <summary>
    /// Binds a node (vertex) to a structural member: without eccentricity the member is connected directly
    /// through <c>IfcRelConnectsStructuralMember</c>; with eccentricity it is connected through
    /// <c>IfcRelConnectsWithEccentricity</c>.
    /// </summary>
    private void ConnectMember(IIfcStructuralMember member, NodeRef node, IIfcBoundaryNodeCondition condition,
      Vector3? eccentricity = null)
    {
      if (eccentricity == null)
      {
        New<IIfcRelConnectsStructuralMember>(r =>
        {
          r.RelatingStructuralMember = member;
          r.RelatedStructuralConnection = node.Connection;
          if (condition != null)
            r.AppliedCondition = condition;
        });
      }
      else
      {
        IIfcConnectionPointEccentricity constraint = New<IIfcConnectionPointEccentricity>(c =>
        {
          c.PointOnRelatingElement = node.Vertex;
          // Both points are the same node vertex; the offset between the two elements is carried
          // only by the eccentricity values.
          c.PointOnRelatedElement = node.Vertex;
          Vector3 e = eccentricity.Value;
          // the eccentricities are expressed in the exported (SI) units
          c.EccentricityInX = new IfcLengthMeasure(e.X * _toLen);
          c.EccentricityInY = new IfcLengthMeasure(e.Y * _toLen);
          c.EccentricityInZ = new IfcLengthMeasure(e.Z * _toLen);
        });
        New<IIfcRelConnectsWithEccentricity>(r =>
        {
          r.RelatingStructuralMember = member;
          r.RelatedStructuralConnection = node.Connection;
          r.ConnectionConstraint = constraint;
          if (condition != null)
            r.AppliedCondition = condition;
        });
      }
    }

    /// <summary>
    /// Chains the naked edges of a mesh into closed vertex loops.
    /// Returns null if the naked edges do not form simple closed chains (e.g. T-junctions).
    /// </summary>
    private static List<List<int>> ChainNakedEdgeLoops(IMesh mesh)
    {
      var neighbors = new Dictionary<int, List<int>>();
      void Link(int a, int b)
      {
        if (!neighbors.TryGetValue(a, out List<int> list))
          neighbors[a] = list = new List<int>(2);
        list.Add(b);
      }
      foreach (Edge3 edge in mesh.NakedEdges())
      {
        Link(edge.A, edge.B);
        Link(edge.B, edge.A);
      }
      // In a simple closed chain every boundary vertex has exactly two naked-edge neighbours; any
      // other count (open end, T-junction, bow-tie) rejects the whole mesh.
      if (neighbors.Count == 0 || neighbors.Values.Any(list => list.Count != 2))
        return null;

      var loops = new List<List<int>>();
      var visited = new HashSet<int>();
      foreach (int start in neighbors.Keys)
      {
        if (visited.Contains(start))
          continue;
        var chain = new List<int>();
        int prev = -1;
        int current = start;
        do
        {
          // Reaching an already-visited vertex before coming back to start means the chain is not
          // a simple loop.
          if (!visited.Add(current))
            return null;
          chain.Add(current);
          // Takes the neighbour that is not the one just left. On the first step prev is -1, so
          // neighbour 0 is taken.
          int next = neighbors[current][0] != prev ? neighbors[current][0] : neighbors[current][1];
          prev = current;
          current = next;
        }
        while (current != start);
        // A loop through fewer than three vertices bounds no area.
        if (chain.Count < 3)
          return null;
        loops.Add(chain);
      }
      return loops;
    }

    /// <summary>
    /// Every (normalized) edge of the given faces with the indices of the faces that use it.
    /// </summary>
    private static Dictionary<Edge3, List<int>> GetFacesAtEdges(List<int[]> faces)
    {
      var facesAtEdges = new Dictionary<Edge3, List<int>>();
      for (int f = 0; f < faces.Count; f++)
      {
        int[] face = faces[f];
        for (int i = 0; i < face.Length; i++)
        {
          // Normalizing makes A→B and B→A the same key, so a face shared by two faces lists both
          // faces.
          Edge3 edge = new Edge3(face[i], face[(i + 1) % face.Length]).Normalized();
          if (!facesAtEdges.TryGetValue(edge, out List<int> list))
            facesAtEdges[edge] = list = new List<int>(2);
          list.Add(f);
        }
      }
      return facesAtEdges;
    }

    /// <summary>Top and bottom of the first shell layer of one mesh face, or half the fallback thickness either side.</summary>
    private static void GetFaceHeights(CroSec_Shell shellSection, int faceIndex, double fallbackThickness,
      out double top, out double bottom)
    {
      // Null at any level (no shell section, no per-face sections, no layers) falls back to a
      // layer centred on the mid-plane.
      IReadOnlyList<ShellLayer> layers = shellSection?.elem_crosecs?[faceIndex]?.Layers;
      if (layers == null || layers.Count == 0)
      {
        top = fallbackThickness * 0.5;
        bottom = -fallbackThickness * 0.5;
        return;
      }
      ShellLayer first = layers[0];
      top = first.eccent + (first.height * 0.5);
      bottom = first.eccent - (first.height * 0.5);
    }

    /// <summary>Total (layered) thickness of one mesh face, or the fallback.</summary>
    private static double GetFaceThickness(CroSec_Shell shellSection, int faceIndex, double fallback)
    {
      if (shellSection == null)
        return fallback;
      IReadOnlyList<ShellLayer> layers = shellSection.elem_crosecs?[faceIndex]?.Layers;
      if (layers == null || layers.Count == 0)
        return fallback;
      double total = 0.0;
      foreach (ShellLayer layer in layers)
        total += layer.height;
      // Layer heights are summed; layer eccentricities are ignored here.
      return total;
    }

    /// <summary>
    /// A planar mesh bounded by one loop of naked edges becomes its outline extruded along the
    /// mesh normal from bottom to top. Returns false for a curved mesh or one with openings.
    /// </summary>
    private bool TryBuildShellExtrusion(IMesh mesh, double top, double bottom,
      out IIfcExtrudedAreaSolid solid, out Plane3 plane)
    {
      solid = null;
      plane = null;
      List<List<int>> loops = ChainNakedEdgeLoops(mesh);
      Vector3 normal = GetMeanNormal(mesh);
      if (loops == null || loops.Count != 1 || normal.Length <= PositionTolerance)
        return false;
      normal = normal.Unitized;
      Point3 origin = mesh.Vertices[loops[0][0]];
      if (mesh.Vertices.Any(v => Math.Abs((v - origin) * normal) > PositionTolerance))
        return false;

      // The extrusion starts at the bottom of the shell and runs along the normal by its thickness.
      plane = new Plane3(origin + normal * bottom, normal);
      Plane3 basePlane = plane;
      List<Point2> outline = loops[0]
        .Select(i => mesh.Vertices[i] - basePlane.Origin)
        .Select(d => new Point2(d * basePlane.XAxis, d * basePlane.YAxis))
        .ToList();
      IIfcArbitraryClosedProfileDef profile = New<IIfcArbitraryClosedProfileDef>(p =>
      {
        p.ProfileType = IfcProfileTypeEnum.AREA;
        p.OuterCurve = ClosedPolyline(outline);
      });
      solid = Extrusion(profile, top - bottom);
      return true;
    }

    /// <summary>
    /// The shell as a closed triangle mesh: every vertex is offset along its (area-weighted)
    /// normal to the top and to the bottom of the faces around it, and the naked edges are closed
    /// by side faces. Returns false if the result is not closed (e.g. T-junctions on the boundary).
    /// </summary>
    private bool TryBuildClosedShellMesh(ModelMembrane membrane, out List<Point3> vertices, out List<int[]> faces)
    {
      vertices = null;
      faces = null;
      IMesh mesh = membrane.mesh;
      List<List<int>> loops = ChainNakedEdgeLoops(mesh);
      if (loops == null)
        return false;
      CroSec_Shell shellSection = membrane.crosec as CroSec_Shell;
      double defaultThickness = membrane.crosec != null ? membrane.crosec.getHeight() : 0.0;

      int n = mesh.Vertices.Count;
      var normals = new Vector3[n];
      var tops = new double[n];
      var bottoms = new double[n];
      var counts = new int[n];
      var corners = new List<int[]>(mesh.Faces.Count);
      IReadOnlyList<Vector3> areas = mesh.faceAreas(false);
      for (int f = 0; f < mesh.Faces.Count; f++)
      {
        Face3 face = mesh.Faces[f];
        int[] c = face.IsQuad ? new[] { face.A, face.B, face.C, face.D } : new[] { face.A, face.B, face.C };
        corners.Add(c);
        GetFaceHeights(shellSection, f, defaultThickness, out double t, out double b);
        foreach (int v in c)
        {
          normals[v] += areas[f];
          tops[v] += t;
          bottoms[v] += b;
          counts[v]++;
        }
      }

      vertices = new List<Point3>(2 * n);
      for (int v = 0; v < n; v++)
      {
        if (counts[v] == 0 || normals[v].Length <= 0.0)
          return false;
        vertices.Add(mesh.Vertices[v] + normals[v].Unitized * (tops[v] / counts[v]));
      }
      for (int v = 0; v < n; v++)
        vertices.Add(mesh.Vertices[v] + normals[v].Unitized * (bottoms[v] / counts[v]));

      // Top faces keep the mesh orientation, bottom faces are reversed; both are fanned into
      // triangles.
      faces = new List<int[]>();
      var directedEdges = new HashSet<(int, int)>();
      foreach (int[] c in corners)
      {
        for (int k = 1; k + 1 < c.Length; k++)
        {
          faces.Add(new[] { c[0], c[k], c[k + 1] });
          faces.Add(new[] { n + c[0], n + c[k + 1], n + c[k] });
        }
        for (int k = 0; k < c.Length; k++)
          directedEdges.Add((c[k], c[(k + 1) % c.Length]));
      }

      // Each naked edge gets a side quad turned against the top face that runs along it.
      foreach (List<int> loop in loops)
      {
        for (int k = 0; k < loop.Count; k++)
        {
          int a = loop[k];
          int b = loop[(k + 1) % loop.Count];
          if (!directedEdges.Contains((a, b)))
            (a, b) = (b, a);
          faces.Add(new[] { b, a, n + a });
          faces.Add(new[] { b, n + a, n + b });
        }
      }

      // Closed means every edge is shared by exactly two triangles.
      return GetFacesAtEdges(faces).Values.All(list => list.Count == 2);
    }

    /// <summary>Area-weighted mean of the face normals of a mesh.</summary>
    private static Vector3 GetMeanNormal(IMesh mesh)
    {
      Vector3 sum = Vector3.Zero;
      double weight = 0.0;
      foreach (Vector3 area in mesh.faceAreas(false))
      {
        sum += area;
        // faceAreas yields area-weighted normal vectors, so dividing by the total area gives the
        // mean. Opposing faces can cancel, giving a short or zero vector.
        weight += area.Length;
      }
      return weight > 0.0 ? sum / weight : Vector3.Zero;
    }

    #endregion
  }
}
