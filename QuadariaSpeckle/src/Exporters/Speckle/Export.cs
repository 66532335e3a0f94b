using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Drawing;
using Rhino;
using System;
using System.Text;
using Grasshopper.Kernel;
using Quadaria.Geometry;
using Objects.Structural.Geometry;
using Quadaria.Nodes;
using Quadaria.Elements.States.Selectors;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Joints;
using Quadaria.Supports;
using Quadaria.Materials;
using Quadaria.Utilities;
using Quadaria.Models;
using Objects.Geometry;
using Objects.Primitive;
using Objects.Structural.Materials;
using Objects.Structural.Analysis;
using Property = Objects.Structural.Properties.Property;
using Point = Objects.Geometry.Point;
using Node = Objects.Structural.Geometry.Node;
using LoadCase = Objects.Structural.Loading.LoadCase;
using LoadType = Objects.Structural.Loading.LoadType;
using Model = Quadaria.Models.Model;
using ActionType = Objects.Structural.Loading.ActionType;
using UnitSystem = Rhino.UnitSystem;
using Speckle.Core.Models;
using Speckle.Core.Models.Extensions;
using Speckle.Core.Transports;
using Objects.Structural.Properties;
using Objects.Structural.Properties.Profiles;
using Quadaria.Elements.States;
using Quadaria.Loads.Beam;
using Quadaria.Loads.Combination;
using Objects.Structural.Loading;
using Objects.Structural.Results;

namespace Quadaria.Exporters.Speckle
{
  // Inside the namespace, so that the loads' directions are Speckle's and not Quadaria.Exporters.LoadDirection.
  using LoadDirection = Objects.Structural.Loading.LoadDirection;

  public static class Export
  {
    #region convert factors
    internal static double to_m       = UnitsConversionFactory.Conv().InOutConversion["m"].toUnit(1d);
    internal static double to_m2      = UnitsConversionFactory.Conv().InOutConversion["m2"].toUnit(1d);
    private static double to_m3      = UnitsConversionFactory.Conv().InOutConversion["m3"].toUnit(1d);
    internal static double to_m4      = UnitsConversionFactory.Conv().InOutConversion["m4"].toUnit(1d);
    private static double to_m6      = UnitsConversionFactory.Conv().InOutConversion["m6"].toUnit(1d);
    internal static double to_kN      = UnitsConversionFactory.Conv().InOutConversion["kN"].toUnit(1d);
    internal static double to_kNm     = UnitsConversionFactory.Conv().InOutConversion["kNm"].toUnit(1d);
    private static double to_kN_m    = UnitsConversionFactory.Conv().InOutConversion["kN/m"].toUnit(1d);
    private static double to_kN_cm2  = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"].toUnit(1d);
    private static double to_1_C     = UnitsConversionFactory.Conv().InOutConversion["1/C°"].toUnit(1d);
    private static double force_to_mass = UnitsConversionFactory.Conv().InOutConversion["ForceToMass"].toUnit(1d);
    private static double to_kg      = UnitsConversionFactory.Conv().InOutConversion["m"].toUnit(1d);
    private static double to_kg_m3   = UnitsConversionFactory.Conv().InOutConversion["kg/m3"].toUnit(1d);
    #endregion

    #region convert objects
    /// <summary>
    /// Converts quadaria crosssections to speckle Properties.
    /// </summary>
    public static Dictionary<string, Property> ConvertCrossSections(Model model, ConfigData configData, Dictionary<string, StructuralMaterial> materials, MessageLogger logger)
    {
      Dictionary<string, Property> crosecs = new Dictionary<string, Property>();

      foreach (var croSec in model.crosecs)
      {
        GetOrAddCroSec(croSec, crosecs, materials, configData, logger);
      }

      return crosecs;
    }

    public static Property GetOrAddCroSec(CroSec croSec, Dictionary<string, Property> crosecs, Dictionary<string, StructuralMaterial> materials, ConfigData configData, MessageLogger logger)
    {
      // Cross sections are keyed by name, so two different sections with the same name collapse
      // into the first one converted.
      if (string.IsNullOrEmpty(croSec.name))
        throw new Exception("Cross sections need to have unique names to export.");

      //Do not export double per cross sections
      if (crosecs.TryGetValue(croSec.name, out Property propReturn))
      {
        return propReturn;
      }

      //We do not need to add applicationID for crosecs, because they are referenced by name
      Property sectionProperty = null;

      // Cross sections that are neither beam nor shell leave the property null, and that null is
      // stored under the name and returned on later lookups too.
      switch (croSec)
      {
        case CroSec_Beam elementBeam:
          sectionProperty = new Property1D(croSec.name, GetOrAddMaterial(croSec.material, materials), elementBeam.ToSpeckle(configData, logger));
          break;
        case CroSec_Shell elementShell:
          // Shell thickness is taken as the section height scaled to metres.
          sectionProperty = new Property2D(croSec.name, GetOrAddMaterial(croSec.material, materials), Objects.Structural.PropertyType2D.Shell, croSec.getHeight() * to_m);
          break;
      }

      //Do not export double per cross sections
      crosecs[croSec.name] = sectionProperty;

      return sectionProperty;
    }

    /// <summary>
    /// Converts quadaria beam crosssection to speckle crosssection.
    /// Due to the differences in convention for describing crosssections, the export method has some limitations and uses some miss-usage of speckle conventions in order to be translated perfectly to grasshopper.
    /// </summary>
    public static SectionProfile ToSpeckle(this CroSec_Beam crossSection, ConfigData configData, MessageLogger logger)
    {
      const string type = "m";
      UnitConversion factor = UnitsConversionFactory.Conv().InOutConversion[type];

      SectionProfile sectionProfile = null;

      switch (crossSection)
      {
        case CroSec_Trapezoid i:
          Perimeter trapezoid = new Perimeter()
          {
            name = i.name
          };
          trapezoid.SetDetachedProp("Family", i.family);
          trapezoid.SetDetachedProp("Country", i.country_);
          trapezoid.shapeType = Objects.Structural.ShapeType.Rectangular;
          trapezoid.SetDetachedProp("IsTrapezoid", true);
          double h = i.getHeight();
          double wu = i.uf_width;
          double wl = i.lf_width;
          // Corners run counter-clockwise as x, y, z triples: upper flange width at +h/2, lower
          // flange width at -h/2, all centred on the axis. For h 0.4, upper 0.2 and lower 0.3 the
          // first corner is (0.1, 0.2, 0).
          List <double> points = new List <double>
          {
             wu/2, h/2, 0,
             -wu/2, h/2, 0,
             -wl/2, -h/2, 0,
             wl/2, -h/2, 0
          };
          trapezoid.outline = new Polyline(points, configData.UnitLength)
          {
            closed = true
          };
          sectionProfile = trapezoid;
          break;
        case CroSec_Box i:
          Rectangular box = new Rectangular()
          {
            name = i.name
          };
          box.SetDetachedProp("Family", i.family);
          box.SetDetachedProp("Country", i.country_);
          box.shapeType = Objects.Structural.ShapeType.Rectangular;
          box.depth = i.getHeight();
          box.width = i.uf_width;
          box.webThickness = i.w_thick;
          box.flangeThickness = i.uf_thick;
          sectionProfile = box;
          if (!Equals(i.uf_width, i.lf_width))
          {
            logger.Add($"Speckle accepts only box cross sections with upper-width = lower-width. For cross section {i.name} upper width = {i.uf_width}{factor.unitB} and lower width = {i.lf_width}{factor.unitB}." +
                     "The upper width is used.");
          }
          if (!Equals(i.uf_thick, i.lf_thick))
          {
            logger.Add($"Speckle accepts only box cross sections with upper-thickness = lower-thickness. For cross section {i.name} upper thickness = {i.uf_thick} and lower thickness = {i.lf_thick}{factor.unitB}." +
                     "The upper thickness is used.");
          }
          // Fillet radii are not carried over; any non-zero radius is reported and then dropped.
          if(i.fillet_r != 0 || i.fillet_r1 != 0)
          {
            logger.Add("In Speckle it is not possible to specify a fillet radius. For cross section " + i.name + " all fillet radii will be set to zero." +
                     "The upper thickness is used.");
          }
          break;

        case CroSec_T i:
          Tee tee = new Tee()
          {
            name = i.name
          };
          tee.SetDetachedProp("Family", i.family);
          tee.SetDetachedProp("Country", i.country_);
          tee.shapeType = Objects.Structural.ShapeType.Tee;
          tee.depth = i.getHeight();
          tee.width = i.uf_width;
          tee.webThickness = i.w_thick;
          tee.flangeThickness = i.uf_thick;
          sectionProfile = tee;
          break;

        case CroSec_I i:
          ISection section = new ISection
          {
            name = i.name
          };
          section.SetDetachedProp("Family", i.family);
          section.SetDetachedProp("Country", i.country_);
          section.shapeType = Objects.Structural.ShapeType.I;
          section.depth = i.getHeight();
          section.width = i.uf_width;
          section.webThickness = i.w_thick;
          section.flangeThickness = i.uf_thick;
          sectionProfile = section;
          if (!Equals(i.uf_width,i.lf_width))
          {
            logger.Add($"Speckle accepts only I-cross sections with upper-width = lower-width. For cross section {i.name} upper width = {i.uf_width}{factor.unitB} and lower width = {i.lf_width}{factor.unitB}." +
                     "The upper width is used.");
          }
          if (!Equals(i.uf_thick, i.lf_thick))
          {
            logger.Add($"Speckle accepts only I-cross sections with upper-thickness = lower-thickness. For cross section {i.name} upper thickness = {i.uf_thick} and lower thickness = {i.lf_thick}{factor.unitB}." +
                     "The upper thickness is used.");
          }
          break;

        case CroSec_Circle i:
          Circular circle = new Circular()
          {
            name = i.name
          };
          circle.SetDetachedProp("Family", i.family);
          circle.SetDetachedProp("Country", i.country_);
          circle.shapeType = Objects.Structural.ShapeType.Circular;
          // The height is written into the radius field unchanged, without halving.
          circle.radius = i.getHeight();
          circle.wallThickness = i.thick; //0.0 if it is full
          sectionProfile = circle;
          break;

        default:
          logger.Add($"Cross section type {crossSection} not supported.");
          return null;
      }

      // Shared section values are written after the switch; an unsupported type only logs and
      // returns null before reaching these assignments.
      sectionProfile.area = crossSection.A * to_m2;
      sectionProfile.Iyy = crossSection.Iyy * to_m4;
      sectionProfile.Izz = crossSection.Izz * to_m4;
      sectionProfile.J = crossSection.Ipp * to_m4;
      // Shear factors are shear area over gross area, for example Ay 8 over A 10 gives 0.8; an
      // area of zero gives NaN or infinity.
      sectionProfile.Ky = crossSection.Ay / crossSection.A;
      sectionProfile.Kz = crossSection.Az / crossSection.A;
      // Weight is always written as zero; mass comes from the material density instead.
      sectionProfile.weight = 0;
      sectionProfile.units = configData.UnitLength;
      //id wont be valid as we create new one
      sectionProfile.applicationId = CreateApplicationID(crossSection.GetType());
      return sectionProfile;
    }

    /// <summary>
    /// Converts quadaria Elements to speckle Element1Ds.
    /// </summary>
    public static List<Base> ConvertElements(Model model, ConfigData configData, Dictionary<string, Property> croSecsConverted, Dictionary<string, StructuralMaterial> materialsConverted, Dictionary<ElementLoad, List<Base>> loadsToElements, MessageLogger logger)
    {
      //Get mass volume conversions from kN to kg and m3 to m3
      UnitsConversionFactory ucf = UnitsConversionFactory.Conv();
      UnitConversion kgConv = ucf.kg();
      UnitConversion m3Conv = ucf.m3();
      UnitConversion forceToMassConv = ucf.force2mass();

      List<IMesh> crossSectionMeshes1D = new List<IMesh>();
      List<IMesh> crossSectionMeshes2D = new List<IMesh>();
      ModelResult.DrawCrossSectionForElements1D(model, crossSectionMeshes1D);
      ModelResult.DrawCrossSectionForElements2D(model, model.dp.StateSelectorSet, 0, crossSectionMeshes2D);

      List<Base> elements = new List<Base>();

      // Zip pairs elements with meshes by enumeration order and stops at the shorter sequence, so
      // the drawing routine must emit exactly one mesh per straight-line element in the same order
      // as model.elems; sorting by index happens only after pairing.
      List<(ModelElementStraightLine Elem, IMesh Mesh)> elements1D = model.elems.OfType<ModelElementStraightLine>().Zip(crossSectionMeshes1D, (elem, mesh) => (elem, mesh)).ToList();
      foreach ((ModelElementStraightLine element, IMesh mesh) in elements1D.OrderBy(i => i.Elem.ind))
      {
        //Create 1D element and set properties
        Element1D element1D = element.ToSpeckle(model, configData);
        // The cast assumes a beam element always holds a beam cross section; a shell section
        // stored under the same name would throw here.
        element1D.property = (Property1D)GetOrAddCroSec(element.crosec, croSecsConverted, materialsConverted, configData, logger);

        //Calculate cross sections and display values
        if (mesh != null)
        {
          Mesh crossSectionMesh = mesh.ToSpeckle(configData);
          crossSectionMesh.volume = element.Volume(model.nodes);
          element1D.displayValue = new List<Mesh>(){crossSectionMesh};
        }

        elements.Add(element1D);

        // Collects, per element load, every element that carries it; ConvertLoads relies on this
        // map, so elements must be converted before loads.
        foreach (ElementLoad load in element.Elem_loads)
        {
          if (!loadsToElements.TryGetValue(load, out List<Base> loadElements))
          {
            loadElements = new List<Base>();
            loadsToElements.Add(load, loadElements);
          }
          loadElements.Add(element1D);
        }
      }

      //Convert elements (shells)
      List<(ModelMembrane Elem, IMesh Mesh)> elements2D = model.elems.OfType<ModelMembrane>().Zip(crossSectionMeshes2D, (elem, mesh) => (elem, mesh)).ToList();
      foreach ((ModelMembrane element, IMesh mesh) in elements2D.OrderBy(i => i.Elem.ind))
      {
        List<Element2D> speckleElements = element.ToSpeckle(model, configData);
        int count = 0;
        foreach (Element2D speckleElement in speckleElements)
        {
          // The Property2D is shared through the dictionary; an element whose type differs from it
          // gets its own copy of the section with the matching type.
          Property2D shellSectionProperty = (Property2D)GetOrAddCroSec(element.crosec, croSecsConverted, materialsConverted, configData, logger);

          Objects.Structural.PropertyType2D type2D = element is ModelShell ? Objects.Structural.PropertyType2D.Shell : Objects.Structural.PropertyType2D.Fabric; //shell elements should always appear as shells
          if (shellSectionProperty.type != type2D)
            shellSectionProperty = new Property2D(shellSectionProperty.name, shellSectionProperty.material, type2D, shellSectionProperty.thickness);
          speckleElement.property = shellSectionProperty;

          count++;
          elements.Add(speckleElement);
        }
      }

      return elements;
    }

    /// <summary>
    /// Converts a quadaria elements1D to speckle element 1D
    /// </summary>
    public static Element1D ToSpeckle(this ModelElementStraightLine element, Model model, ConfigData configData)
    {
      //Create nodes
      List<Quadaria.Nodes.Node> nodes = element.node_inds.Select(index => model.nodes[index]).ToList();

      //Create curve
      Line3 line = new Line3(nodes[0].pos, nodes[1].pos);
      Line speckleLine = line.ToSpeckle(configData);
      speckleLine.domain = new Interval(0, line.Length);
      speckleLine.bbox = line.boundingBox.ToSpeckle(configData);

      //nodal eccentricity
      Vector speckleEccentricity = (element.totalEccentricity(model) * to_m).ToSpeckle(configData);

      //restraints
      Restraint start = null;
      Restraint end = null;


      //Get joints, this is the designation of different element-types in quadaria
      if (element is ModelBeam beam)
      {

        if (beam.joint != null)
        {
          // Null comes back for agent and line joints, which leaves both end restraints null.
          Restraint[] joints = beam.joint.ToRestraint();
          if (joints != null)
          {
            start = joints[0];
            end = joints[1];
          }
        }
      }
      
      //define element type
      ElementType1D elementType = ElementType1D.Null;
      if (element.crosec is CroSec_Spring)
        elementType = ElementType1D.Spring;
      else if (element is ModelBeam)
        elementType = ElementType1D.Beam;
      else if (element is ModelTruss)
        elementType = ElementType1D.Cable;

      //create alignment
      var axis = element.localCoSys(model.febmodel.element(element.ind));
      Plane yAxis = new Plane(line.PointAtStart.ToSpeckle(configData), axis[2].ToSpeckle(configData), axis[0].ToSpeckle(configData), axis[1].ToSpeckle(configData), configData.UnitLength, CreateApplicationID(typeof(Plane3)));

      Axis localAlignment = new Axis(null, Objects.Structural.AxisType.Cartesian, yAxis)
      {
        applicationId = CreateApplicationID(typeof(Plane3))
      };

      var orientationNode = new Objects.Structural.Geometry.Node(line.PointAtStart.ToSpeckle(configData), null, null, localAlignment)
      { 
        applicationId = CreateApplicationID(typeof(Plane3)) 
      };

      // The local axis plane is passed only when the element has a non-zero rotation angle; the
      // orientation node is attached in every case.
      Element1D element1d = new Element1D(speckleLine, null, elementType, element.id + element.ind, start, end, speckleEccentricity, speckleEccentricity, element.res_alpha != 0 ? yAxis : null)
      {
        orientationNode = orientationNode,
        orientationAngle = element.res_alpha * 180d / Math.PI    ,
        units = configData.UnitLength,
      };
      element1d.applicationId = CreateApplicationID(element.GetType(), element.ind.ToString());

      return element1d;
    }

    /// <summary>
    /// Converts a quadaria membrane element to a collection of speckle element2d.
    /// </summary>
    public static List<Element2D> ToSpeckle(this ModelMembrane element, Model model, ConfigData configData)
    {
      List<Element2D> elements = new List<Element2D>(element.mesh.Faces.Count);
      int i = 0;
      foreach (Face3 face in element.mesh.Faces)
      {
        // Only the first three corners of each face are read, so every face is exported as a
        // triangle.
        List<Point3> points = Enumerable.Range(0, 3).Select(j => face[j]).Select(index => element.mesh.Vertices[index]).ToList();

        // Vertex nodes use the configured length unit, as the display mesh does.
        List<Node> nodes = points.Select(p => new Node(new Point(p.X, p.Y, p.Z, configData.UnitLength))).ToList();

        Element2D element2d = new Element2D(nodes, null)
        {
          name = element.id,
          id = System.Guid.NewGuid().ToString(),
          units = configData.UnitLength,
          applicationId = CreateApplicationID(element.GetType(), element.ind + "_" + i),
        };

        elements.Add(element2d);
        i++;

        //only triangles are supported by quadaria
        Mesh3 secMesh = new Mesh3(points, new List<Face3> { new Face3(0, 1, 2) });

        element2d.displayValue = new List<Mesh>() { secMesh.ToSpeckle(configData) };
      }

      return elements;
    }

    /// <summary>
    /// Converts a quadaria bounding box to speckle box.
    /// </summary>
    public static Box ToSpeckle(this BoundingBox3 bbox, ConfigData configData)
    {
      (double xMin, double xMax) = bbox.Range(0);
      (double yMin, double yMax) = bbox.Range(1);
      (double zMin, double zMax) = bbox.Range(2);

      Box speckleBox = new Box(Plane3.WorldXY.ToSpeckle(configData),
        new Interval(xMin, xMax),
        new Interval(yMin, yMax),
        new Interval(zMin, zMax),
        configData.UnitLength);
      speckleBox.applicationId = CreateApplicationID(bbox.GetType());

      return speckleBox;
    }

    /// <summary>
    /// Converts quadaria line3 to speckle line.
    /// </summary>
    public static Line ToSpeckle(this Line3 line, ConfigData configData)
    {
      return new Line(line.PointAtStart.ToSpeckle(configData), line.PointAtEnd.ToSpeckle(configData),configData.UnitLength, CreateApplicationID(line.GetType()));
    }

    /// <summary>
    /// Converts quadaria IMesh to speckle mesh.
    /// </summary>
    public static Mesh ToSpeckle(this IMesh mesh, ConfigData configData)
    {
      List<double> vertices = new List<double>(mesh.Vertices.Count*3);
      List<int> colors = new List<int>(mesh.Vertices.Count);

      List<int> faces = new List<int>();

      foreach (Face3 face in mesh.Faces)
      {
        int numberOfPoints = 3;
        if (face.IsQuad)
          numberOfPoints = 4;

        // Speckle meshes store faces as a corner count followed by the vertex indices, for example
        // 3,0,1,2 or 4,0,1,2,3.
        faces.Add(numberOfPoints); //is quad?
        for(int i = 0; i < numberOfPoints; i++)
        {
          faces.Add(face[i]);
        }
      }

      foreach (Point3 point in mesh.Vertices)
      {
        vertices.Add(point.X);
        vertices.Add(point.Y);
        vertices.Add(point.Z);
      }

      // The count is read before the null check, so a null colour list throws before the check is
      // reached.
      if (mesh.VertexColors.Count != 0 && mesh.VertexColors != null)
      {
        foreach (Color color in mesh.VertexColors)
          colors.Add(color.ToArgb());
      }
      return new Mesh(vertices, faces, colors, new List<double>(), configData.UnitLength, CreateApplicationID(mesh.GetType()));
    }

    /// <summary>
    /// Converts quadaria plane to speckle plane.
    /// </summary>
    public static Plane ToSpeckle(this Plane3 plane, ConfigData configData)
    {
      return new Plane(
        plane.Origin.ToSpeckle(configData),
        plane.ZAxis.ToSpeckle(configData),
        plane.XAxis.ToSpeckle(configData),
        plane.YAxis.ToSpeckle(configData),
        configData.UnitLength,
        CreateApplicationID(plane.GetType()));
    }

    /// <summary>
    /// Converts quadaria point3 to speckle point.
    /// </summary>
    public static Point ToSpeckle(this Point3 point, ConfigData configData)
    {
      return new Point(point.X, point.Y, point.Z, configData.UnitLength, CreateApplicationID(point.GetType()));
    }

    /// <summary>
    /// Converts quadaria vector3 to speckle vector.
    /// </summary>
    public static Vector ToSpeckle(this Vector3 vector, ConfigData configData)
    {
      return new Vector(vector.X, vector.Y, vector.Z, configData.UnitLength, CreateApplicationID(vector.GetType()));
    }

    /// <summary>
    /// Converts Quadaria joints to speckle2 Restraints.
    /// </summary>
    public static Restraint[] ToRestraint(this Joint joint)
    {
      // Agent and line joints carry no per-end stiffness table and return null; callers then leave
      // both ends unrestrained.
      if (joint is JointAgent || joint is JointLine)
      {
        return null;       
      }

      //Converts directional properties of the joints to two restraints of speckle2
      List<double?[]> chunks = new List<double?[]>(){
        joint.props.Skip(0).Take(6).ToArray(),
        joint.props.Skip(6).Take(6).ToArray()};

      Restraint[] restraints = new Restraint[2];

      for (int i = 0; i < 2; i++)
      {
        // One letter per degree of freedom: null gives F (fixed), zero gives R (released), and any
        // other value gives S (spring) with its stiffness stored. For example null, null, 0, 5,
        // null, null gives FFRSFF.
        StringBuilder typeBuilder = new StringBuilder();//create string for restraints which looks like FFRSFF
        double[] direction = new double[6];
        for (int j = 0; j < chunks[i].Length; j++)
        {
          if (chunks[i][j] == null)
          {
            typeBuilder.Append('F');
            continue;
          }
          //zero stiffness is equal to a released degree of freedom
          if (chunks[i][j] == 0)
          {
            typeBuilder.Append('R');
            continue;
          }

          typeBuilder.Append('S');
          direction[j] = (double)chunks[i][j];
        }
        Restraint restraint = new Restraint(typeBuilder.ToString(), direction[0], direction[1], direction[2],
          direction[3], direction[4], direction[5]);
        restraint.applicationId = CreateApplicationID(joint.GetType(), i.ToString());
        restraints[i] = restraint;
      }
      return restraints;
    }

    /// <summary>
    /// Converts quadaria loads to speckle loads.
    /// </summary>
    public static List<Base> ConvertLoads(Model model, ConfigData configData, MessageLogger Logger, List<Objects.Structural.Geometry.Node> nodes, List<Base> elements, Dictionary<ElementLoad, List<Base>> loadsToElements)
    {
      List<Base> loads = new List<Base>();

      //Load cases and load combinations are not reflected in the API of the quadaria. But the so-called load components and the load-combinations carry load names as strings. Using these names, we reconstruct the relationship between load case combinations and their load cases. In speckle every load is associated with exactly one load case.
      Dictionary<string, LoadCase> loadCasesConverted = new Dictionary<string, LoadCase>();

      //Convert point masses, quadaria has the ability to define none-structural point masses in the model such as engines or equipment or furnitures.. 
      //Theses are normally non-structural-point loads that don't actually affect deflection or rotation at this node
      //In these kind of structural calculation engineers either ignore them in the anlysis (except EQ) 
      //or use some formula to calculate their effect on the structure in analysis.
      if (model.pmass.Any())
        Logger.Add("Export of PointMass is not supported.", ErrorLevel.Warning);

      //Self_weight in quadaria is seperated in x,y and z directions. This allows for horizontal applied gravity-forces for the design of ice and wind-shields or similar structures. Gravity loads in speckle are simple in the form of one vector.
      foreach (KeyValuePair<string, GravityLoad> gravity in model.gravities)
      {
        // Every gravity entry goes into a Dead, Permanent load case named after its dictionary
        // key.
        loads.Add(gravity.Value.ToSpeckle(getOrAddLoadCase(loadCasesConverted, gravity.Key, LoadType.Dead, ActionType.Permanent), configData));
      }

      //quadaria-structure-analysis-software handles point loads and element loads as independent load classes. A point can experience a mixture of element and point load in 3 translatory and 3 rotatory degrees of freedom. In speckle point loads and element loads are handled alike. Storing 6 loads per node. Hence, quadaria-point loads are converted to a list of speckle point loads per degree of freedom, whilst element loads can be converted directly
      foreach (PointLoad pointLoad in model.ploads)
      {
        // Node lookup uses the load's node index as a position in the node list, so that list must
        // be ordered by node index, as ConvertNodes ensures.
        IEnumerable < LoadNode > pointloads = pointLoad.ToSpeckle(getOrAddLoadCase(loadCasesConverted, pointLoad.LcName, LoadType.Live, ActionType.Permanent), nodes[pointLoad.node_ind]);
        loads.AddRange(pointloads);
      }

      // Each element load is converted once and applied to all elements collected for it during
      // element conversion.
      foreach (KeyValuePair<ElementLoad, List<Base>> loadAndElement in loadsToElements)
      {
        ElementLoad quadariaLoad = loadAndElement.Key;

        //First check for not supported loads.

        //Some loads are not supported and give an corresponding warning.
        if (quadariaLoad is RotationalGap)
        {
          Logger.Add($"Load-case {quadariaLoad.LcName}: Export of RotationalGap-loads is not supported.",ErrorLevel.Warning);
          continue;
        }
        if (quadariaLoad is TranslationalGap)
        {
          Logger.Add($"Load-case {quadariaLoad.LcName}: Export of TranslationalGap-loads is not supported.", ErrorLevel.Warning);
          continue;
        }
        if (quadariaLoad is TemperatureLoad || quadariaLoad is StrainLoad)
        {
          Logger.Add($"Load-case {quadariaLoad.LcName}: Export of temperature- or Strain-loads is not supported.", ErrorLevel.Warning);
          continue;
        }

        //Get elements name to access load case
        string caseName = quadariaLoad.LcName;

        //Try getting the load-case belonging to the element name.
        LoadCase loadCase = getOrAddLoadCase(loadCasesConverted, caseName, LoadType.Live, ActionType.Permanent);

        //Element loads can be converted directly. The speckle element creation prior to all of this is important as references are made to these elements
        IEnumerable<Objects.Structural.Loading.LoadBeam> quadariaLoads = quadariaLoad.ToSpeckle(loadCase, loadAndElement.Value);

        //If no load was returned, ignore the load,
        if (quadariaLoads != null) loads.AddRange(quadariaLoads);
      }

      //Load in quadaria can take the form of a single load name or a combination of load-cases and their loads with a specific problem type such as sum or SRSS or number of things.
      foreach (var combination in model.lcCombinationCollection.OrderedLoadCaseCombinations)
      {
        // Combinations with a single load case are treated as plain load cases and are not
        // reported.
        if (combination.LoadCases.Count == 1)
          continue;

        // The combination object is built but not kept; only the warning reaches the output.
        ToSpeckle(combination);
        Logger.Add($"Load-case-combination {combination.Name}: Export of load case combinations is not supported.", ErrorLevel.Warning);
      }

      return loads;
    }

    /// <summary>
    /// Get an existing speckle LoadCase from a collection. This handles cases where a quadaria-model-load-case is split into multiple speckle-loads.
    /// For example a quadaria load-case with a self-weight and distributed surface loading on beams would be split into two different speckle load-cases.
    /// </summary>
    public static LoadCase getOrAddLoadCase(Dictionary<string, LoadCase> loadCasesConverted, string loadCaseName, LoadType lt, ActionType at)
    {
      // Look for existing load-case.
      if (loadCasesConverted.TryGetValue(loadCaseName, out LoadCase loadCase))
      {
        return loadCase;
      }
      // If no matching load-case exists create a new one inside the dictionary.
      LoadCase speckleLoadCase = new LoadCase(loadCaseName, lt, string.Empty, at, string.Empty);
      speckleLoadCase.applicationId = CreateApplicationID(speckleLoadCase.GetType(), speckleLoadCase.name);
      loadCasesConverted[loadCaseName] = speckleLoadCase;
      return speckleLoadCase;
    }

    /// <summary>
    /// Convert a quadaria load-case-combination to a speckle load-case-combination.
    /// </summary>
    public static LoadCombination ToSpeckle(this LoadCaseCombination loadCaseCombination)
    {
      LoadCombination loadCombination = new LoadCombination(loadCaseCombination.Name, new List<Base>(), new List<double>(), CombinationType.LinearAdd);
      loadCombination.applicationId = CreateApplicationID(loadCaseCombination.GetType(), loadCaseCombination.Name);
      return loadCombination;

    }

    /// <summary>
    /// Convert a quadaria gravity load to a speckle gravity load.
    /// </summary>
    public static LoadGravity ToSpeckle(this GravityLoad gravity, LoadCase loadcase, ConfigData configData)
    {
      Vector gravityVec = gravity.force.ToSpeckle(configData) * to_kN;

      //Give name to gravity
      string name = "Gravity " + gravity.LcName;

      //Create gravity load
      LoadGravity returnedGravity = new LoadGravity(loadcase, gravityVec, name);
      returnedGravity.units = "kN";
      returnedGravity.applicationId = CreateApplicationID(gravity.GetType(), gravity.LcName);
      return returnedGravity;
    }

    /// <summary>
    /// Converts quadaria pointload into speckle2 loads. Points can take external point forces and moments in all six degrees of freedom.
    /// </summary>
    public static IEnumerable<Objects.Structural.Loading.LoadNode> ToSpeckle(this PointLoad pointload, LoadCase lc, Objects.Structural.Geometry.Node node)
    {
      Vector3 force = pointload.force;
      Vector3 moment = pointload.moment;
      List<double> forceAndMoment = new List<double>{force.X, force.Y, force.Z, moment.X, moment.Y, moment.Z}; //we will loop over this

      List <LoadNode> loads = new List<LoadNode>();

      //loop over all six degrees of freedom
      for (int i = 0; i < 6; i ++)
      {
        double value = forceAndMoment[i];
        //skip all point forces with a value of zero
        if (value == 0)
          continue;

        double speckleVal = 0;
        switch (i)
        {
          //normal forces
          case 0:
            speckleVal = value * to_kN;
            break;
          case 1:
            speckleVal = value * to_kN;
            break;
          case 2:
            speckleVal = value * to_kN;
            break;
          //moments
          case 3:
            speckleVal = value * to_kNm;
            break;
          case 4:
            speckleVal = value * to_kNm;
            break;
          case 5:
            speckleVal = value * to_kNm;
            break;
        }

        // The loop index is cast to a load direction, so indices 0 to 5 must match the order X, Y,
        // Z, XX, YY, ZZ of forces followed by moments.
        LoadNode speckleLoad = new LoadNode(lc, new List<Objects.Structural.Geometry.Node>(){node}, null, (LoadDirection)i, speckleVal, pointload.node_ind.ToString())
        {
          units = "kN"
        };
        speckleLoad.applicationId = CreateApplicationID(pointload.GetType());
        loads.Add(speckleLoad);
      }

      return loads;
    }

    /// <summary>
    /// Converts a mesh load to speckle point loads. Meshloads need to be defined over nodes. Quadarias MeshLoad class represents loads over a generic mesh. 
    /// This mesh represents a spatially varying loading-pattern. Effectively, the mesh load is internally handled as set of point loads at the nodes of the 
    /// underlying structural mesh. Therefore, the loads of the mesh are retrieved as set of joined loads in each of the six possibleload directions.
    /// </summary>
    public static IEnumerable<Objects.Structural.Loading.LoadNode> ToSpeckle(this MeshLoad meshload, LoadCase loadcase, List<Objects.Structural.Geometry.Node> nodes)
    {
      List<LoadNode> loads = new List<LoadNode>();
      
      List<Mesh_PointLoad> pointloads = meshload.pointLoads();

      foreach (PointLoad pointload in pointloads)
      {
        loads.AddRange(pointload.ToSpeckle(loadcase, nodes[pointload.node_ind]));
      }
      return loads;
    }


    /// <summary>
    /// Get the directions of any element load.
    /// </summary>
    public static LoadDirection[] GetLoadDirections(ElementLoad load)
    {
      //First get the three element directions of  a beam element
      LoadDirection[] directions = new LoadDirection[3];

      // Load types outside these four leave all three directions at the enum default.
      switch (load)
      {
        case DistributedForce distributedForce:
        case ConcentratedForce concentratedForce:
          directions[0] = LoadDirection.X;
          directions[1] = LoadDirection.Y;
          directions[2] = LoadDirection.Z;
          break;
        case DistributedMoment distributedMoment:
        case ConcentratedMoment concentratedMoment:
          directions[0] = LoadDirection.XX;
          directions[1] = LoadDirection.YY;
          directions[2] = LoadDirection.ZZ;
          break;
      }
      return directions;
    }

    /// <summary>
    /// Converts quadaria element loads to speckle ones. Element loads can take the form of ConcentratedForces, DistributedForces, ConcentratedMoments, DistributedMoments.
    /// </summary>
    public static IEnumerable<Objects.Structural.Loading.LoadBeam> ToSpeckle(this ElementLoad load, LoadCase loadcase, List<Base> elements)
    {
      IEnumerable<Objects.Structural.Loading.LoadBeam> returnLoads = Enumerable.Empty<Objects.Structural.Loading.LoadBeam>();
      switch(load)
      {
        case ConcentratedLoad concentratedLoad:
          returnLoads = concentratedLoad.ToSpeckle(loadcase, elements);
          break;
        case DistributedLoad distributedLoad:
          returnLoads = distributedLoad.ToSpeckle(loadcase, elements);
          break;
        // Returning null rather than an empty sequence signals an unsupported type; ConvertLoads
        // checks for null.
        default:
          return null;
      }
      return returnLoads;
    }

    /// <summary>
    /// Converts quadaria distributed element loads to speckle distributed beam loads. Distributed loads in quadaria can take the form of distributed loads over subsegments of elements.
    /// </summary>
    public static IEnumerable<Objects.Structural.Loading.LoadBeam> ToSpeckle(this DistributedLoad load, LoadCase loadcase, List<Base> elements)
    {
      //initialize state
      Vector3 directionVec = load.Direction;
      List<double> positions = load.Positions.ToList();
      // The last position is removed, so for positions 0, 0.5 and 1 only 0 and 0.5 are passed on;
      // the values list keeps its full length.
      positions.RemoveAt(positions.Count - 1);

      // Projected is set only for loads oriented along global Z.
      bool projected = load.LoadOrientation == LoadOrientation.Projected;

      List<double> values = load.Values.ToList();
      //convert positions and values to speckle understandings
      List<Vector3> vectors = values.Select(value => value * directionVec).ToList();

      LoadDirection[] loadDirection = GetLoadDirections(load);

      //Get all directions and create one load per direction

      string appId = CreateApplicationID(load.GetType());

      for (int i = 0; i < 3; i++)
      {
        //Quadaria often defines all directions even when they mainly only use one axis. This causes for some divisions by zero.
        //Thus a check is performed. All zero-axis loads etiher local or global are skipped.
        if (vectors.All(v => v[i] == 0))
          continue;
        Objects.Structural.Loading.LoadBeam speckleLoadBeam = new Objects.Structural.Loading.LoadBeam(loadcase, elements, BeamLoadType.Uniform, loadDirection[i], load.LoadOrientation == LoadOrientation.Local ? Objects.Structural.LoadAxisType.Local : Objects.Structural.LoadAxisType.Global, vectors.Select(vector => vector[i]).ToList(), positions, projected, "Distributed Load");
        // The component index is appended so the up to three loads made from one element load keep
        // distinct IDs.
        speckleLoadBeam.applicationId = $"{appId}_{i}"; //has to be unique
        yield return speckleLoadBeam;
      }
    }

    /// <summary>
    /// Converts quadaria ConcentratedLoad into speckle2.LoadBeam.
    /// </summary>
    public static IEnumerable<Objects.Structural.Loading.LoadBeam> ToSpeckle(this ConcentratedLoad load, LoadCase loadcase, List<Base> elements)
    {
      double position = load.Position;
      Vector3 value = load.Values;
      
      LoadDirection[] loadDirection = GetLoadDirections(load);

      //initialize 
      string appId = CreateApplicationID(load.GetType());

      //Quadaria often defines all directions even when they mainly only use one axis. This causes for some divisions by zero.
      //Thus a check is performed. All zero-axis loads etiher local or global are skipped.
      for (int i = 0; i < 3; i++)
      {
        if (value[i] == 0) continue;

        Objects.Structural.Loading.LoadBeam speckleBeamLoad = new Objects.Structural.Loading.LoadBeam(loadcase, elements,
          BeamLoadType.Point, loadDirection[i],
          load.LoadOrientation == LoadOrientation.Local
            ? Objects.Structural.LoadAxisType.Local
            : Objects.Structural.LoadAxisType.Global,
          new List<double>() { value[i] }, new List<double>() { position }, load.LoadOrientation == LoadOrientation.Projected, "Concentrated Load");
        speckleBeamLoad.applicationId = $"{appId}_{i}"; //has to be unique, could result in collisions using IDs alone
        
        yield return speckleBeamLoad;
      }

    }


    /// <summary>
    /// Convert quadaria materials to speckle materials.
    /// </summary>
    public static Dictionary<string, StructuralMaterial> ConvertMaterials(Model model)
    {
      Dictionary<string, StructuralMaterial> materials = new Dictionary<string, StructuralMaterial>();
      foreach (FemMaterial material in model.materials)
      {
        GetOrAddMaterial(material, materials);
      }

      return materials;
    }

    private static StructuralMaterial GetOrAddMaterial(FemMaterial material, Dictionary<string, StructuralMaterial> materials)
    {
      // Materials are keyed by name; different materials with the same name collapse into the
      // first one converted.
      if (string.IsNullOrEmpty(material.name))
        throw new Exception("Materials need to have unique names to export.");

      //Do not export double per name
      if (materials.TryGetValue(material.name, out StructuralMaterial matReturn))
      {
        return matReturn;
      }

      StructuralMaterial mat = material.ToSpeckle();
      //Do not export double per name
      materials[material.name] = mat;

      return mat;

    }

    /// <summary>
    /// Convert quadaria material to speckle2 Materials.
    /// </summary>
    public static StructuralMaterial ToSpeckle(this FemMaterial material)
    {
      StructuralMaterial mat = ConstructMaterial(material);
      mat.id = material.id.ToString();
      mat.applicationId = CreateApplicationID(material.GetType());
      return mat;
    }

    private static StructuralMaterial ConstructMaterial(FemMaterial material)
    {
      //Get right material type
      Objects.Structural.MaterialType materialType = GetMaterialType(material);

      StructuralMaterial result = new StructuralMaterial();

      //Needed param for creating speckle materials
      UnitsConversionFactory inoutFactory = UnitsConversionFactory.Conv();
      UnitConversion forceToMassConv = inoutFactory["ForceToMass"];

      switch (materialType)
      {
        case Objects.Structural.MaterialType.Concrete:
          // For concrete, ft is used for both tensile and compressive failure strain slots and
          // density is gamma converted from force to mass per volume.
          result = new Concrete(material.name, null, material.family, null, material.E(0),
            material.fc(0), material.ft(0), material.ft(0), 0, 0, 0, material.family == "LightweightConcrete",
            material.nue12(), material.G3(0), forceToMassConv.toUnit(material.gamma()), material.alphaT(0), 0);
          break;
        case Objects.Structural.MaterialType.Steel:
        case Objects.Structural.MaterialType.Aluminium:
        case Objects.Structural.MaterialType.Rebar:
        case Objects.Structural.MaterialType.Other:
          // Aluminium, rebar and other families are all exported with the steel constructor, using
          // ft for both yield and ultimate strength.
          result = new Steel(material.name, null, material.family, null, material.E(0), material.ft(0),
            material.ft(0), 0, material.nue12(), material.G3(0), forceToMassConv.toUnit(material.gamma()),
            material.alphaT(0), 0);
          break;
        case Objects.Structural.MaterialType.Timber:
          result = new Timber(material.name, material.family, null, material.family, null, material.ft(0),
            material.E(0), material.nue12(), material.G3(0), forceToMassConv.toUnit(material.gamma()),
            material.alphaT(0), 0);
          break;
        default:
          // GetMaterialType maps unknown families to Other, so this branch is only reached if new
          // enum values are returned.
          throw new Exception("Unknown material for export to speckle.");
      }

      // Thermal expansion is set again after construction so it is present for every material
      // type.
      result.thermalExpansivity = material.alphaT(0);

      result.dampingRatio = 0.0;
      result.materialSafetyFactor = 1.0;
      // Quadaria has no cost value, so 1.0 is used as a neutral placeholder.
      result.cost = 1.0; //no default value in quadaria

      return result;
    }

    private static Objects.Structural.MaterialType GetMaterialType(FemMaterial material)
    {
      switch (material.family)
      {
        // Family names must match exactly, case included; anything else becomes Other and is
        // exported as steel.
        case "Aluminum":
          return Objects.Structural.MaterialType.Aluminium;
        case "Concrete":
        case "LightweightConcrete":
          return Objects.Structural.MaterialType.Concrete;
        case "ReinfSteel":
          return Objects.Structural.MaterialType.Rebar;
        case "Steel":
          return Objects.Structural.MaterialType.Steel;
        case "Wood":
        case "Hardwood":
        case "ConiferousTimber":
        case "GlulamTimber":
          return Objects.Structural.MaterialType.Timber;
        default:
          return Objects.Structural.MaterialType.Other;
      }
    }

    /// <summary>
    /// Converts quadaria nodes to speckle nodes. It is not possible to export the different restraints within quadaria as one node has multiple supports. Therefore these nodes do not have any restraints or support applied.
    /// </summary>
    public static List<Objects.Structural.Geometry.Node> ConvertNodes(Model model, ConfigData configData)
    {
      Objects.Structural.Geometry.Node[] res = new Objects.Structural.Geometry.Node[model.nodes.Count];
      // Each slot is written by exactly one iteration, so the parallel loop needs no locking and
      // the list keeps node-index order.
      System.Threading.Tasks.Parallel.For(0, res.Length,
          i =>
          {
            res[i] = model.nodes[i].ToSpeckle(configData);
          });

      return res.ToList();
    }

    /// <summary>
    /// Converts quadaria nodes to speckle Nodes. It is not possible to export the different restraints within quadaria as one node has multiple supports. Therefor these nodes do not have any restraints or support applied.
    /// </summary>
    public static Objects.Structural.Geometry.Node ToSpeckle(this Quadaria.Nodes.Node node, ConfigData configData)
    {
      Objects.Structural.Geometry.Node quadariaNode = new Objects.Structural.Geometry.Node(node.pos.ToSpeckle(configData), "Node-" + node.ind, null, null);
      quadariaNode.applicationId = CreateApplicationID(node.GetType(), node.ind.ToString());
      return quadariaNode;
    }

    public static IEnumerable<Base> GetElementResults(Model model, ConfigData configData)
    {
      // Returns null rather than an empty sequence when displacements are not ready, so callers
      // must check for null.
      if (!model.displacementsReady())
        return null;


      //Convert element results for all load cases
      //The group param of the 1d result object wont help to find it if its processed by some api,
      //so rather give back results with the loadcase as property.
      var results = new ConcurrentBag<Base>();

      double maxDistance = model.dp.basic.maxSectLength; //in m, default is 0
      int minIntervals = model.dp.beam.elementSectNumber;

      var resultSelectors1D = new List<(string, IStateElement1DSelector)>();
      var resultSelectors2D = new List<(string, IStateElement2DSelector)>();

      //Assemble state selectors
      foreach (string key in model.lcCombinationCollection.OrderedLoadCaseCombinations.Select(i => i.Name).ToList())
      {
        resultSelectors1D.Add((key, StateSelectorFactory.GetSelectorElement1D(model, key)));
        resultSelectors2D.Add((key, StateSelectorFactory.GetSelectorElement2D(model, key)));
      }

      //Process 1D Element results
      Parallel.ForEach(model.elems.OfType<ModelElementStraightLine>(), element1D =>
      {
        //skip inactive elements
        if (!element1D.IsActive)
          return;

        //preprocess calculation stops
        double elementLength = element1D.elementLength(model);
        // Sample stations along the element from 0 to its length; both the maximum section length
        // and the minimum interval count feed the split, and one result object is created per
        // station and per load-case combination.
        List<double> subpositions = Interval3.Create(0, elementLength).Split(maxDistance, minIntervals).ToList();


        //for loadcase in combination
        foreach ((string loadCase, IStateElement1DSelector stateSelector) in resultSelectors1D)
        {
          // First throws if no combination carries this name; the selector keys come from the same
          // ordered collection, so a match exists as long as names are not changed in between.
          LoadCaseCombination speckleLoadCombination = model.lcCombinationCollection.OrderedLoadCaseCombinations.Where(l => l.Name == loadCase).First();

          // The state is read lazily per position; zipping with the same subpositions list below
          // keeps each state paired with the position it was evaluated at.
          IEnumerable<IStateElement1D> stateElements = subpositions.Select(p => element1D.GetState1D(p, model, stateSelector, false, out Quadaria.Loads.Combination.LoadCase _, out int _));

          IEnumerable<(IStateElement1D State, double Position)> states = stateElements.Zip(subpositions, (state, position) => (state, position));

          var element1DOption = Element1DResultTypesExtension.ToCrossSectionForces(new[] { true, true, true, true, true, true }).ToArray();

          foreach ((IStateElement1D state, double position) in states)
          {
            //cross section forces in following order: Fx, Fy, Fz, Mx, My, Mz
            double[] forces = new double[6];
            List<int> sortingIndices = null;
            for (int i = 0; i < 6; i++)
              forces[i] = state.GetResult(element1DOption[i], out sortingIndices).First();

            //Orientation of the element at the specified position
            int rotationIndex = 0;
            Vector3 orientation = state.GetRotation(out rotationIndex);

            //Let's have one result object per 1D element
            results.Add(new Result1D(element1D.ToSpeckle(model, configData), speckleLoadCombination.ToSpeckle(), (float)(position*to_m), (float)0, (float)0, (float)0,
              (float)orientation.X, (float)orientation.Y, (float)orientation.Z,
              //cross section forces in following order: Fx, Fy, Fz, Mx, My, Mz
              (float)(forces[0]*to_kN), (float)(forces[1]*to_kN), (float)(forces[2]*to_kN), (float)(forces[3]*to_kNm), (float)(forces[4]*to_kNm), (float)(forces[5]*to_kNm),
              0, 0, 0, 0, 0, 0, 0, 0, 0));
          }
        }   
      });

      // Shell results are not produced: inactive shells are skipped and the per-combination loop
      // body adds nothing.
      Parallel.ForEach(model.elems.OfType<ModelMembrane>(), element2D =>
      {
        //skip inactive elements
        if (!element2D.IsActive)
          return;

        //for loadcase in combination
        foreach ((string loadCase, IStateElement2DSelector stateSelector) in resultSelectors2D)
        {
        }
      });

      return results;
    }

    /// <summary>
    /// Converts quadaria supports to speckle nodes. It is not possible to export the different restraints and supports within quadaria as speckle islands. Therefore these nodes do not have any restraints or supports applied.
    /// </summary>
    public static List<Base> ConvertSupports(Model model, List<Objects.Structural.Geometry.Node> nodesConverted, ConfigData configData)
    {
      Base[] res = new Base[model.supports.Count];
      //converts quadaria supports into speckle nodes
      Parallel.For(0, res.Length,
          i =>
          {
            // Supports are converted in parallel into fixed slots, keeping the order of
            // model.supports.
            res[i] = model.supports[i].ToSpeckle(nodesConverted, configData);
          });

      return res.ToList();
    }

    /// <summary>
    /// Converts quadaria nodes to speckle nodes. It is not possible to export the different restraints within quadaria as one node has multiple supports. Therefor these nodes do not have any restraints or support applied.
    /// Speckle nodes have fewer restraint combinations compared to quadaria, therefore the restraint conditions need to be adapted upon export. Some combinations will have to be exported as a set of two or more restraints on the same node.
    /// </summary>
    public static Objects.Structural.Geometry.Node ToSpeckle(this Support support, List<Objects.Structural.Geometry.Node> nodesConverted, ConfigData configData)
    {
      string typeBuilder;

      //if there is an roller the type will not be simple any more, FFRSFF
      bool simple = support.Condition.All(c => c);
      typeBuilder = simple ? "FFFFFF" : "RRRRRR";

      if (typeBuilder == "RRRRRR")
      {
        typeBuilder = "";
        foreach (bool condition in support.Condition)
        {
          if (condition)
            typeBuilder += "F";
          else
            typeBuilder += "R";
        }
      }

      Restraint restraint = new Restraint(typeBuilder)
      {
        units = configData.UnitLength
      };
      restraint.applicationId = CreateApplicationID(support.GetType(), support.node_ind + "-Cond");

      // The axis comes from the support's own plane, even though it is labelled Global.
      Objects.Structural.Geometry.Node supportReturn = new Objects.Structural.Geometry.Node(support.position.ToSpeckle(configData), "Support-" + support.node_ind, restraint, new Axis("Global", Objects.Structural.AxisType.Cartesian, support.plane().ToSpeckle(configData)));

      supportReturn.units = configData.UnitLength;
      supportReturn.applicationId = CreateApplicationID(support.GetType(), support.node_ind.ToString());
      return supportReturn;
    }

    #endregion

    #region build stuff

    /// <summary>
    /// Creates speckle Analysis Information.
    /// </summary>
    public static ModelInfo CreateModelInfo()
    {
      return new ModelInfo(null, null, null, null, null, null, "Quadaria3D");
    }

    #endregion

    #region get and set

    /// <summary>
    /// Validates wether the actual unit system and ini-values are compatible.
    /// </summary>
    public static bool ValidateUnitSystem()
    {
      UnitSystem unitSystem = RhinoDoc.ActiveDoc.ModelUnitSystem;

      //unset rhino unit system causes exceptions in the unit possibilities
      if (unitSystem == UnitSystem.Unset || unitSystem == UnitSystem.None || unitSystem == UnitSystem.CustomUnitSystem)
        return false;

      //Get actual unit system from rhino
      string unit = GetUnitString(unitSystem);
      if (string.IsNullOrEmpty(unit))
        return false;

      HashSet<UnitSystem> metric = new HashSet<UnitSystem>
      {
        UnitSystem.Meters,
        UnitSystem.Centimeters,
        UnitSystem.Millimeters,
        UnitSystem.Decimeters,
        UnitSystem.Kilometers,
        UnitSystem.Microns,
        UnitSystem.Nanometers,
        UnitSystem.Angstroms
      };
      HashSet<UnitSystem> unitsystems = new HashSet<UnitSystem>
      {
        UnitSystem.Feet,
        UnitSystem.Inches,
        UnitSystem.Mils,
        UnitSystem.Microinches
      };

      //check for type of unit system
      if (metric.Contains(unitSystem))
      {
        //if ini-types and the unit system of Rhino dont match
        if (IniConfigData.IniConfig.UnitSystem != Quadaria.Utilities.UnitSystem.SI)
          return false;
      }
      else if (unitsystems.Contains(unitSystem))
      {
        if (IniConfigData.IniConfig.UnitSystem != Quadaria.Utilities.UnitSystem.imperial)
          return false;
      }
      else
        return false;

      // The Rhino unit string must also match the configured length unit exactly, so millimetres
      // in Rhino with metres in the ini fails.
      return unit == IniConfigData.IniConfig.UnitLength;
    }

    /// <summary>
    /// Creates a universally unique application ID for a speckle object
    /// </summary>
    public static string CreateApplicationID(Type k3dObjectType, string info = null)
    {
      // A new GUID is made on every call, so the same object converted twice gets two different
      // IDs; the type name and info are there only to be read.
      if (string.IsNullOrEmpty(info))
        return System.Guid.NewGuid().ToString() + "-" + k3dObjectType.Name;
      return System.Guid.NewGuid().ToString() + "-" + k3dObjectType.Name + "-" + info;
    }

    /// <summary>
    /// Converts the unit system of an geometry object coming from Rhino to Quadarias unit string
    /// </summary>
    private static string GetUnitString(UnitSystem unitsystem)
    {
      Dictionary<UnitSystem, string> dictionary = new Dictionary<UnitSystem, string>()
      {
        {UnitSystem.Meters, "m" },
        {UnitSystem.Centimeters, "cm" },
        {UnitSystem.Millimeters, "mm" },
        {UnitSystem.Decimeters, "dm" },
        {UnitSystem.Kilometers, "km" },
        {UnitSystem.Microns, "µm" },
        {UnitSystem.Nanometers, "nm" },
        {UnitSystem.Angstroms, "Å" },
        {UnitSystem.Feet, "ft" },
        {UnitSystem.Inches, "in" },
        {UnitSystem.Mils, "Mils" },
        {UnitSystem.Microinches, "µin" },
        {UnitSystem.Parsecs, "pc" },
      };
      return dictionary.TryGetValue(unitsystem, out string value) ? value : null;
    }
    #endregion
  }

}
