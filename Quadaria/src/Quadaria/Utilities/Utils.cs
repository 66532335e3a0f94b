/*
 * Collects static helpers used across the plug-in: turning solver error codes into exceptions,
 * loading the default material and cross-section tables from CSV files under the plug-in path,
 * reading element identifiers and cross-section parameters from component inputs, converting
 * Grasshopper goo to Rhino types, and small geometry routines for beam axes, mesh faces and
 * preview drawing. The table readers find their files through GrassshopperPluginPath, and
 * readCroSecDataFromComponent passes its element input on to readElementIDs. The value types Tuple
 * and Pair compare field by field, and ToGH wraps Rhino and plug-in objects in Grasshopper goo
 * lists.
 */
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Rhino.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using Grasshopper;
using System.IO;

using System.Windows.Forms; // only for Quadaria.Utilities.Utils.GrasshopperPluginPath()

using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Elements;

namespace Quadaria.Utilities
{
  /// <summary>
  /// This is a 2nd class facility. Use it at your own risk.
  /// The implementation will likely change in future versions.
  /// </summary>
  public class Utils<T>
  {
    /// <summary>
    /// Pads l in place to length s by repeating its last element, e.g. [a, b] with s = 4 becomes
    /// [a, b, b, b]. A list already s long or longer is left alone. When padding is needed the list
    /// must hold at least one element, since l[l.Count - 1] is read.
    /// </summary>
    public static void blowUp (List<T> l, int s)
    {
      if (l.Count < s)
      {
        T lastElem = l[l.Count - 1];
        for (int i = l.Count; i < s; i++)
        {
          l.Add (lastElem);
        }
      }
      
    }
  }
    
  /// <summary>
  /// This is a 2nd class facility. Use it at your own risk.
  /// The implementation will likely change in future versions.
  /// </summary>
  public class Utils
  {
    /// <summary>
    /// An axis counts as vertical in localCoordinateSystem when |Z| divided by its length reaches
    /// 1/verticality_tol, a value just below 1.
    /// </summary>
    public static double verticality_tol = 1.000000005;
    
    /// <summary>
    /// Turns a nonzero solver flag into an exception whose message tells the user what to check;
    /// flag 0 returns quietly. analysis is queried only for the memory error, to report the matrix
    /// size. A flag matching no case falls past the switch to the generic exception at the end, so
    /// every nonzero flag throws.
    /// </summary>
    public static void handleError (int error_flg, feb.Deform analysis)
    {
      string message;
      switch (error_flg)
      {
      case 0: // no error
        return;

      case (int)feb.ERROR_CODE.SINGULAR_STIFF_MAT:
        message =
          "Singular Stiffness-matrix: Can not solve static system.\n" +
          "Make sure that boundary conditions are set so that the structure can not move in rigid body modes.\n" +
          "When you analyze a flat shell structure lock the rotation perpendicular to the plate in at least one node.\n" +
          "Use the \'Eigen Modes\'-component and activate the display of local coordinate axes: The first eigenmode will be the rigid body motion.";

        throw new Exception(message);

      case (int)feb.ERROR_CODE.MEM_ALLOC:
        {
          long bandwidth = analysis.stiffness_bandwidth();
          long numequ = analysis.stiffness_numequ();
          // The estimate is (bandwidth + 1) times numequ, scaled by a fixed factor and reported as
          // GB; e.g. bandwidth 999 and 100000 equations give about 0.745.
          double emem = 7.450580596923828e-9 * ((double)bandwidth + 1.0) * (double)numequ;

          message =
          "Memory allocation error. The equations for solving the static system do not fit into your computer. ";
          message = message +
          "The matrix to be allocated has " +
          numequ + " rows and " + bandwidth + " columns of doubles. ";
          message = message +
          "This amounts to " +
          string.Format("{0:0.###}", emem) + "GB of memory.";

          throw new Exception(message);
        }
      case (int)feb.ERROR_CODE.NO_ACTIVE_ELEMS:
        message = "There are no active elements in the system.";
        throw new Exception(message);

      case (int)feb.ERROR_CODE.BUCKLING:
        message = "The structural system buckles under the given loads.";
        throw new Exception(message);
      }

      throw new Exception(
        "Unknown error occurred while solving for the structural response of the system.");
    }

    /// <summary>
    /// Builds the default material list from MaterialProperties.csv in the plug-in path's data
    /// folder. Each row of the CSV's items table becomes one FemMaterial filled by
    /// readBaseProperties and wrapped as GH_FemMaterial, in file order.
    /// </summary>
    public static List<GH_FemMaterial> readDefaultMaterialTable ()
    {
      CSVReader csv = new CSVReader ();
      string ghalib_dir = GrassshopperPluginPath ();
      string matPath = ghalib_dir + @"quadaria\MaterialProperties.csv";
      csv.read (matPath, -1, true, true);

      List<GH_FemMaterial> materials = new List<GH_FemMaterial>();

      for (int i = 0; i < csv.itemsTable.Count; i++)
      {
        FemMaterial fm = new FemMaterial();
        fm.readBaseProperties(csv.itemsTable[i], csv);
        materials.Add(new GH_FemMaterial(fm));
      }
      return materials;
    }
    
      
    /// <summary>
    /// Loads CrossSectionValues.csv through CroSecTable and wraps each entry as GH_CrossSection.
    /// The foreach casts every entry of crosecs.crosecs to CroSec_Beam, so the table has to hold
    /// only beam cross sections.
    /// </summary>
    public static List<GH_CrossSection> readDefaultCrosecTable ()
    {
      CroSecTable crosecs = new CroSecTable();
      string ghalib_dir = GrassshopperPluginPath ();
      string crosecPath = ghalib_dir + @"Quadaria\CrossSectionValues.csv";
      crosecs.read (crosecPath);

      List<GH_CrossSection> retCrosecs = new List<GH_CrossSection>();

      foreach (CroSec_Beam crosec in crosecs.crosecs)
      {
        retCrosecs.Add (new GH_CrossSection ((CroSec)crosec));
      }

      return retCrosecs;
    }

    /// <summary>
    /// Reads a cross-section component's inputs by a fixed plug layout: 0 target elements, 1
    /// family, 2 name, 3 local eccentricity vector, then one plug per entry of default_values from
    /// index 4 on. The length of default_values sets how many numeric parameters are read.
    /// </summary>
    public static void readCroSecDataFromComponent
      (IGH_DataAccess DA, double[] default_values,
      out List<string> beamIDs,
      out double[] in_params, out string family, out string name,
      out Vector3d locecc, out string msg)
    {
      msg = "";
      
      //
      // Read the input parameters. If not specified, use the default values.
      //

      GH_String FamElem = new GH_String("");
      // Family and name start as empty GH_Strings, so empty strings come out when their plugs give
      // no data.
      DA.GetData<GH_String>(1, ref FamElem); family = FamElem.Value;

      GH_String NameElem = new GH_String("");
      DA.GetData<GH_String>(2, ref NameElem); name = NameElem.Value;


      GH_Vector geo_eccentricity = new GH_Vector();
      DA.GetData<GH_Vector>(3, ref geo_eccentricity); locecc = geo_eccentricity.Value;

      int num_params = default_values.Length;
      in_params = new double[num_params];
      for (int i = 0; i < num_params; i++)
      {
        // Each parameter holds its default before GetData, so a plug that gives no data leaves the
        // default in place.
        in_params[i] = default_values[i];
        DA.GetData<double>(i + 4, ref in_params[i]);
      }

      //
      // Read the Elements' identifiers.
      //

      beamIDs = new List<string>();
      List<IGH_Goo> gh_target_elem = new List<IGH_Goo>();
      DA.GetDataList (0, gh_target_elem);

      // msg is replaced by readElementIDs's message, which stays empty unless an input item was
      // rejected.
      Utils.readElementIDs (gh_target_elem, out beamIDs, out msg);
    }

    /// <summary>
    /// Turns the 'Elems|Ids' input into identifier strings: strings pass through, integers become
    /// their decimal text, and elements give their id. An empty input yields one empty-string entry
    /// rather than an empty list. An element without an id sets msg but the loop goes on; an item
    /// of any other type sets msg and returns at once, leaving beamIDs with the ids gathered before
    /// it.
    /// </summary>
    public static void readElementIDs (List<IGH_Goo> in_gh_target_elem,
      out List<string> beamIDs, out string msg)
    {
      msg = "";
      beamIDs = new List<string>();
      if (in_gh_target_elem.Count == 0)
      {
        beamIDs.Add ("");
      }
      else
      {
        for (int elemI = 0; elemI < in_gh_target_elem.Count; elemI++)
        {
          GH_String idItem = in_gh_target_elem[elemI] as GH_String;
          if (idItem != null)
            beamIDs.Add(idItem.Value);
          else
          {
            GH_Integer stringElem_id = in_gh_target_elem[elemI] as GH_Integer;
            if (stringElem_id != null)
              beamIDs.Add (stringElem_id.Value.ToString ());

            else
            {
              GH_Element geom = in_gh_target_elem[elemI] as GH_Element;
              if (geom == null)
              {
                msg = "Input-plug \'Elems|Ids\': Input item number " +
                  elemI + ": is neither an element identifier (string), index (integer) or an element.";
                return;
              }
              else
              {
                string id = geom.Value.id;
                if (id == "")
                {
                  msg = "Input-plug \'Elems|Ids\': Input item number " +
                    elemI + ": element has no identifier.";
                }
                else
                {
                  beamIDs.Add (id);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Collects strings and integers (as decimal text) from generic goo. Empty input gives an empty
    /// list. The first item of another type stops the scan, sets msg with its index and leaves
    /// values holding the items before it.
    /// </summary>
    public static void readStrings (List<IGH_Goo> in_gh_generic, out List<string> values, out string msg)
    {
      msg = "";
      values = new List<string> ();
      if (in_gh_generic.Count == 0)
      {
        return;
      }
      
      for (int elemI = 0; elemI < in_gh_generic.Count; elemI++)
      {
        GH_String idItem = in_gh_generic[elemI] as GH_String;
        if (idItem != null)
          values.Add (idItem.Value);
        else
        {
          GH_Integer stringElem_id = in_gh_generic[elemI] as GH_Integer;
          if (stringElem_id != null)
            values.Add (stringElem_id.Value.ToString ());
          else
          {
            msg = "Input item number " + elemI +
              ": element is no string or integer number.";
            return;
          }
        }
      }
    }

    /// <summary>
    /// Older plug layout: 0 element ids, 1 to n the numeric parameters, then family at n + 1 and
    /// name at n + 2, where n is default_values.Length; e.g. with 3 defaults, family comes from
    /// plug 4 and name from plug 5. When the id list cannot be read, a single empty id is used.
    /// </summary>
    public static void readCroSecDataFromComponent_deprecated(IGH_DataAccess DA,
      double[] default_values,
      out List<string> beamIDs,
      out double[] in_params, out string family, out string name)
    {
      beamIDs = new List<string>();
      List<GH_String> gh_target_elem = new List<GH_String>();
      
      if (!(DA.GetDataList(0, gh_target_elem)))
      {
        gh_target_elem.Add(new GH_String(""));
      }
      
      foreach (GH_String id in gh_target_elem) { beamIDs.Add(id.Value); }

      int num_params = default_values.Length;
      in_params = new double[num_params];

      for (int i = 0; i < num_params; i++)
      {
        in_params[i] = default_values[i];
        DA.GetData(i + 1, ref in_params[i]);
      }

      int par_num = num_params + 1;

      GH_String FamElem = new GH_String("");
      DA.GetData(par_num, ref FamElem); family = FamElem.Value;

      GH_String NameElem = new GH_String("");
      DA.GetData(par_num + 1, ref NameElem); name = NameElem.Value;
    }
    
    /// <summary>
    /// Accepts exactly GH_Number, GH_Integer or GH_String; the type test is exact, so subclasses
    /// return false. A number is truncated toward zero by the cast, e.g. 2.7 gives 2 and -2.7 gives
    /// -2. A string Convert.ToInt32 cannot parse returns false with value unchanged, since the
    /// exception comes before the assignment.
    /// </summary>
    public static bool convert (IGH_Goo item, ref int value)
    {
      if (item.GetType () == typeof (GH_Number))
      {
        value = (int)((GH_Number)item).Value;
        return true;
      }
      else if (item.GetType () == typeof (GH_Integer))
      {
        value = ((GH_Integer)item).Value;
        return true;
      }
      else if (item.GetType () == typeof (GH_String))
      {
        try
        {
          value = System.Convert.ToInt32 (((GH_String)item).Value);
          return true;
        }
        catch
        {
          return false;
        }
      }
      else
        return false;
    }
    
    /// <summary>
    /// Reads a GH_Vector or GH_Point into a point; a vector becomes the point with the same
    /// coordinates, e.g. vector (1,2,3) gives point (1,2,3). Any other type returns false and
    /// leaves value as it was.
    /// </summary>
    public static bool convert (IGH_Goo item, ref Point3d value)
    {
      if (item.GetType () == typeof (GH_Vector))
      {
        Vector3d v = new Vector3d();
        item.CastTo<Vector3d> (out v);
        value = new Point3d (v);
        return true;
      }
      else if (item.GetType () == typeof (GH_Point))
      {
        Point3d p;
        p = new Point3d();
        item.CastTo<Point3d> (out p);
        value = p;
        return true;
      }
      
      return false;
    }
    
    /// <summary>
    /// Only an exact GH_Line is accepted; on false, value is untouched.
    /// </summary>
    public static bool convert (IGH_Goo item, ref Line value)
    {
      if (item.GetType () == typeof (GH_Line))
      {
        Line l;
        l = new Line();
        item.CastTo<Line> (out l);
        value = l;
        return true;
      }
      return false;
    }
    
    /// <summary>
    /// Only an exact GH_String counts; integers are not turned into text here, unlike in
    /// readStrings.
    /// </summary>
    public static bool convert (IGH_Goo item, ref string value)
    {
      if (item.GetType () == typeof (GH_String))
      {
        value = ((GH_String)item).Value;
        return true;
      }
      return false;
    }
    
    // calculate unit vectors of local coordinate system for 3D bar
    public static Vector3d[] localCoordinateSystem(Vector3d x, double alpha)
    {
      // local axes
      Vector3d[] localAxis = new Vector3d[3];
      // length of x
      double len_x = x.Length;
      
      // check for zero length x
      if (len_x <= 4.94e-322)
      {
        // A zero-length direction is replaced by global X, which gives the axes (1,0,0), (0,1,0),
        // (0,0,1).
        x = new Vector3d (1, 0, 0);
        len_x = 1;
      }
      
      // check for vertical or nearly vertical bars
      if (Math.Abs (x.Z / len_x) >= 1/verticality_tol)
      {
        // Vertical case: local x is global +Z, y is global Y and z is global -X, a right-handed
        // set; for a downward axis x and z flip to -Z and +X while y stays.
        localAxis[0].Z = 1.0;
        localAxis[1].Y = 1.0;
        localAxis[2].X = -1.0;
        if (x.Z < 0)
        {
          localAxis[0].Z = -1.0;
          localAxis[2].X = 1.0;
        }
      }
      else
      {
        // local x is parallel to the vector x
        localAxis[0].X = x.X / len_x;
        localAxis[0].Y = x.Y / len_x;
        localAxis[0].Z = x.Z / len_x;
        
        // local y is horizontal and perpendicular to x
        double xy = Math.Sqrt(Math.Pow(localAxis[0].X, 2) + Math.Pow(localAxis[0].Y, 2));
        // Dividing by xy, the horizontal length of the unit axis, makes y a unit vector; xy cannot
        // be near zero here because the vertical branch took those axes. Example: x = (3,4,0)
        // gives local x (0.6,0.8,0) and y (-0.8,0.6,0).
        localAxis[1].X = -localAxis[0].Y / xy;
        localAxis[1].Y = localAxis[0].X / xy;
        localAxis[1].Z = 0;
        
        // local z is perpendicular to local x and y
        localAxis[2].X = localAxis[0].Y * localAxis[1].Z - localAxis[0].Z * localAxis[1].Y;
        localAxis[2].Y = -(localAxis[0].X * localAxis[1].Z - localAxis[0].Z * localAxis[1].X);
        localAxis[2].Z = localAxis[0].X * localAxis[1].Y - localAxis[0].Y * localAxis[1].X;
      }
      
      // rotate local y and z with angle alpha about local x
      if (alpha != 0)
      {
        // alpha is in degrees and local x stays fixed; the rotation turns y toward z, e.g. alpha =
        // 90 makes the new y the old z and the new z minus the old y.
        double c = Math.Cos(alpha * Math.PI / 180);
        double s = Math.Sin(alpha * Math.PI / 180);
        Vector3d v = c * localAxis[1] + s * localAxis[2];
        localAxis[2] = c * localAxis[2] - s * localAxis[1];
        localAxis[1] = v;
      }
      
      return localAxis;
    }
    
    /// <summary>
    /// Adds quad faces joining consecutive cross-section rings of vertices already in mesh. Each
    /// group of groupSize faces uses groupSize + 1 vertices, so one cross section spans stride =
    /// sum of (groupSize + 1) vertices and the matching vertex of the next section lies stride
    /// further on. Example: groupSizes {4} and start_ind 0 give stride 5 and first faces (1,6,5,0)
    /// and (2,7,6,1). n_crosec sections produce n_crosec - 1 bands of faces.
    /// </summary>
    public static void generateBeamMesh(Mesh mesh, List<int> groupSizes, int start_ind, int n_crosec)
    {
      int stride = 0;
      foreach (int m in groupSizes) { stride = m + 1 + stride; }
      
      for (int crosecI = 0; crosecI < n_crosec - 1; crosecI++)
        foreach (int groupSize in groupSizes)
        {
          for (int meshI = 0; meshI < groupSize; meshI++)
          {
            mesh.Faces.AddFace(meshI + start_ind + 1,
                               meshI + start_ind + stride + 1,
                               meshI + start_ind + stride,
                               meshI + start_ind);
          }
          // Moves past all groupSize + 1 vertices of this group, so the next group, or after the
          // last group the next cross section, starts at its own first vertex.
          start_ind += groupSize + 1;
        }
    }
    
    /// <summary>
    /// Cuts everything from the first '#' on and trims whitespace, e.g. "E 210000 # steel" becomes
    /// "E 210000"; a line holding only a comment becomes empty.
    /// </summary>
    public static string removeComment (string line)
    {
      int i = line.IndexOf('#');
      if (i != -1)
        line = line.Substring(0,i);
      line = line.Trim();
      return line;
    }

    /// <summary>
    /// Writes msg between two marker lines on the Rhino command line.
    /// </summary>
    public static void issueWarning (string msg)
    {
      Rhino.RhinoApp.WriteLine("--- Quadaria: WARNING ---");
      Rhino.RhinoApp.WriteLine(msg);
      Rhino.RhinoApp.WriteLine("---");
    }

    /// <summary>
    /// Gives the folder the table readers prepend to their file names.
    /// </summary>
    public static string GrassshopperPluginPath ()
    {
      string here = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\";
      // Two folders up from the executable's folder, then Plug-ins. If no Quadaria folder exists
      // there, Grasshopper's AppData Libraries folder is used instead. The returned path always
      // ends in a backslash, because callers append file names directly.
      string executablePath = System.IO.Directory.GetParent(here).Parent.FullName + @"\Plug-ins\";
      if (!Directory.Exists(executablePath + @"Quadaria"))
        executablePath = Folders.AppDataFolder + @"Libraries\";
      return executablePath;
    }

    public static string RemoveNonPrintableCharacters (string s)
    {
      // remove every characters which is not in the range of 0x20 ... oxFF
      StringBuilder buffer = new StringBuilder();
      for (int i = 0; i < s.Length; i++)
      {
        char c = s[i];
        // The cast keeps the low 8 bits of the char, and a char is kept when that value is at
        // least 0x20, e.g. 'A' (0x41) stays and a tab (0x09) is dropped.
        byte b = (byte)c;
        if (b >= 0x20)
        {
          buffer.Append(c);
        }
      }
      return buffer.ToString();
    }

    /// <summary>
    /// Draws the support at origin in the frame cosys: for each true flag in conditions[0..2] an
    /// arrow of length 3 * scale along that axis in colors[0], and for each true flag in
    /// conditions[3..5] a circle of radius scale centred 2 * scale along the axis, lying in the
    /// plane normal to it, in colors[1]. conditions needs six entries, colors two and cosys three.
    /// </summary>
    public static void drawSupportSymbols (IGH_PreviewArgs args,
      double scale, Color[] colors, List<bool> conditions,
      Point3d origin, Vector3d[] cosys)
    {
      Line[] lines = new Line[3];

      // Show Free Displacements (bool[0:2]) as arrows
      for (int i = 0; i < 3; i++)
      {
        lines[i] = new Line(origin, cosys[i] * 3.0 * scale);
        if (conditions[i])
        {
          args.Display.DrawLine(lines[i], colors[0], 3);
          args.Display.DrawArrow(lines[i], colors[0]);
        }
      }

      // Show Free Rotations (bool[3:5]) as circles
      for (int j = 0; j < 3; j++)
      {
        if (conditions[j + 3])
        {
          Point3d pt = new Point3d(origin + 2.0*scale*cosys[j]);
          Circle circ = new Circle(new Plane(pt, new Vector3d(cosys[j])), scale);
          args.Display.DrawCircle(circ, colors[1], 2);
        }
      }
    }

    /// <summary>
    /// Copies the three axes of the solver's coordinate system into Rhino vectors, axis(0) to
    /// axis(2) in that order.
    /// </summary>
    public static Vector3d[] convert (feb.CooSys coosys)
    {
      Vector3d[] cosys = new Vector3d[3];
      for (int i = 0; i < 3; i++)
      {
        cosys[i] = new Vector3d(coosys.axis((uint)i).x(), coosys.axis((uint)i).y(), coosys.axis((uint)i).z());
      }
      return cosys;
    }

    /// <summary>
    /// Formats value with num_fmt, e.g. "{0:0.00}" turns 1.2345 into "1.23", and draws it as 2D
    /// text of height 20 centred at the transformed point's X and Y, with Y shifted by offset; the
    /// transformed Z is not used.
    /// </summary>
    public static void drawAnnotation (IGH_PreviewArgs args, Point3d p0,
      Transform transform, string num_fmt, double value, Color color, int offset)
    {
      Point3d p = new Point3d(p0);
      p.Transform(transform);
      string str = string.Format(num_fmt, value);
      args.Display.Draw2dText(str, color, new Point2d(p.X, p.Y + offset), true, 20);
    }

    /// <summary>
    /// Both VectReal overloads copy element by element between the solver's vector type and
    /// List&lt;double&gt;; the argument type picks the direction.
    /// </summary>
    public static List<double> VectReal (feb.VectReal vec)
    {
      List<double> list = new List<double>();
      list.AddRange (vec);
      return list;
    }

    public static feb.VectReal VectReal (List<double> vec)
    {
      feb.VectReal retVec = new feb.VectReal ();
      foreach (double el in vec)
      {
        double tmpEl = el;
        retVec.Add(tmpEl);
      }
      return retVec;
    }

    /// <summary>
    /// Unit normal from the cross product of edges AB and AC, so only the first three corners count
    /// and a quad's D is not used; the direction follows the A, B, C winding. A degenerate face
    /// returns the zero vector instead of dividing by zero.
    /// </summary>
    public static Vector3d faceNormal(Mesh mesh, MeshFace face)
    {
      Point3f A = mesh.Vertices[face.A];
      Point3f B = mesh.Vertices[face.B];
      Point3f C = mesh.Vertices[face.C];
      Vector3d AB = (Vector3d)(B - A);
      Vector3d AC = (Vector3d)(C - A);
      Vector3d n = Vector3d.CrossProduct(AB,AC);
      double length = n.Length;
      if (length != 0.0) n = n / length;

      return n;
    }

    /// <summary>
    /// Uses the same AB × AC product as faceNormal, but only tests its length against a tiny
    /// threshold instead of normalising it.
    /// </summary>
    public static bool nonZeroArea (Mesh mesh, int A, int B, int C)
    {
      // checks whether a triangle would
      // have nonzero area given three vertex indexes.
      Vector3d AB = (Vector3d)(mesh.Vertices[B] - mesh.Vertices[A]);
      Vector3d AC = (Vector3d)(mesh.Vertices[C] - mesh.Vertices[A]);

      if (Vector3d.CrossProduct(AB, AC).Length < 4.94e-322) 
      {
        return false;
      }
      else
      {
        return true;
      }
    }

    public static double characteristicFaceSize (Mesh mesh)
    {
      // return the average triangle edge length

      double cs = 0.0;
      // Two edges per face are summed, hence the division by 2 * Count; e.g. one face with AB = 1
      // and AC = 3 gives 2. A mesh without faces returns 1.0.
      foreach (MeshFace face in mesh.Faces)
      {
        cs += mesh.Vertices[face.A].DistanceTo(mesh.Vertices[face.B]);
        cs += mesh.Vertices[face.A].DistanceTo(mesh.Vertices[face.C]);
      }
      if (mesh.Faces.Count != 0)
      {
        return cs / (2 * mesh.Faces.Count);
      }
      else
      {
        return 1.0;
      }
    }

    /// <summary>
    /// Gets area and unit normal of face face_ind from the sum of cross products of consecutive
    /// corner position vectors around A, B, C, D and back to A; for a planar polygon that sum is
    /// twice the area along the normal. Example: the unit square (0,0,0), (1,0,0), (1,1,0), (0,1,0)
    /// sums to (0,0,2), giving area 1 and normal (0,0,1). For a triangle D equals C, so the C to D
    /// term is zero and the same loop works.
    /// </summary>
    public static double faceArea (int face_ind, Mesh mesh, out Vector3d n)
    {
      MeshFace face = mesh.Faces[face_ind];
      Rhino.Geometry.Collections.MeshVertexList verts = mesh.Vertices;
      Rhino.Geometry.Collections.MeshFaceNormalList norms = mesh.FaceNormals;
      
      int[] ind = new int[5] { face.A, face.B, face.C, face.D, face.A };
      n = new Vector3d (0.0, 0.0, 0.0);
      double face_area = 0.0;
      Vector3d p_prev, p_next;
      Point3f p = verts[ind[0]];
      p_prev = new Vector3d (p.X, verts[ind[0]].Y, verts[ind[0]].Z);
      for (int i = 1; i <= 4; ++i)
      {
        p = verts[ind[i]];
        p_next = new Vector3d (p.X, verts[ind[i]].Y, verts[ind[i]].Z);
        n = n + Vector3d.CrossProduct(p_prev, p_next);
        p_prev = p_next;
      }
      face_area = n.Length / 2.0;
      n.Unitize();

      return face_area;  
    }

    /// <summary>
    /// Averages the corners, three for a triangle and four for a quad; for a quad that is not a
    /// parallelogram this mean can differ from the area centroid.
    /// </summary>
    public static Point3d faceCOG (int face_ind, Mesh mesh)
    {
      MeshFace face = mesh.Faces[face_ind];
      Rhino.Geometry.Collections.MeshVertexList verts = mesh.Vertices;

      Point3d p = verts[face.A];
      p += verts[face.B];
      p += verts[face.C];
      if (face.IsTriangle == true)
      {
        p = p / 3.0;
      }
      else
      {
        p += verts[face.D];
        p = p / 4.0;
      }
      return p;      
    }

    /// <summary>
    /// Loads all points into the solver's k-d tree and returns, as a List&lt;int&gt;, the index
    /// list the tree's order gives for tolerance LTol. An empty point list returns an empty list
    /// before any tree is built.
    /// </summary>
    public static List<int> uniqueVertexIndexes (List<Point3d> points, double LTol)
    {
      if (points.Count == 0) return new List<int>();
      
      feb.NKDTree vtree = new feb.NKDTree ((uint)(points.Count));
      foreach (Point3d pnt in points)
      {
        vtree.insert(pnt.X, pnt.Y, pnt.Z);
      }
    
      feb.VectInt order = vtree.order(LTol);
      
      List<int> re_index = new List<int> (order.Count);
      re_index.AddRange (order);
      return re_index;
    }
  }

  /// <summary>
  /// Represents a 3-tuple akin but different from Pair<T,U>.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <typeparam name="U"></typeparam>
  /// <typeparam name="W"></typeparam>
  public struct Tuple<T, U, W>
  : IEquatable<Tuple<T, U, W>>
  {
    readonly T first;
    readonly U second;
    readonly W third;

    public Tuple(T first, U second, W third)
    {
      this.first = first;
      this.second = second;
      this.third = third;
    }
    public T First { get { return first; } }
    public U Second { get { return second; } }
    public W Third { get { return third; } }

    /// <summary>
    /// XOR of the field hashes ignores field order, so (1, 2, x) and (2, 1, x) hash alike; equal
    /// hashes do not imply Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return first.GetHashCode() ^ second.GetHashCode() ^ third.GetHashCode();
    }

    /// <summary>
    /// The exact runtime type must match before the unboxing cast, so a boxed tuple with other type
    /// arguments is never equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }
      return Equals((Tuple<T,U,W>)obj);
    }

    public bool Equals(Tuple<T, U, W> other)
    {
      // Each field is compared by calling Equals on other's field with this one's as argument.
      return other.first.Equals(first) && other.second.Equals(second) && other.third.Equals(third);
    }
  }

  /// <summary>
  /// Represents a 2-tuple akin but different from Tuple<T,U>.
  /// </summary>
  /// <typeparam name="T"></typeparam>
  /// <typeparam name="U"></typeparam>
  public struct Pair<T, U>
  : IEquatable<Pair<T,U>>
  {
    readonly T first;
    readonly U second;

    public Pair(T first, U second)
    {
      this.first = first;
      this.second = second;
    }
    public T First { get { return first; } }
    public U Second { get { return second; } }

    public override int GetHashCode()
    {
      // Same XOR scheme as Tuple: swapped fields hash alike, and a pair of two equal fields hashes
      // to 0.
      return first.GetHashCode() ^ second.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (obj == null || GetType() != obj.GetType())
      {
        return false;
      }
      return Equals((Pair<T,U>)obj);
    }

    public bool Equals(Pair<T, U> other)
    {
      return other.first.Equals(first) && other.second.Equals(second);
    }
  }

  /// <summary>
  /// Each Values overload wraps a list's items in their Grasshopper goo type, sizing the result to
  /// the input count. Null entries are skipped for the reference types (elements, meshes, curves,
  /// materials); vectors, points and lines are value types, so every entry is kept.
  /// </summary>
  public class ToGH
  {
    public static List<GH_Vector> Values (List<Vector3d> in_list)
    {
      List<GH_Vector> ret_list = new List<GH_Vector>(in_list.Count);
      foreach (Vector3d vec in in_list)
      {
        ret_list.Add(new GH_Vector(vec));
      }
      return ret_list;
    }

    public static List<GH_Point> Values(List<Point3d> in_list)
    {
      List<GH_Point> ret_list = new List<GH_Point>(in_list.Count);
      foreach (Point3d vec in in_list)
      {
        ret_list.Add(new GH_Point(vec));
      }
      return ret_list;
    }

    public static List<GH_Element> Values(List<GrassBeam> in_list)
    {
      List<GH_Element> ret_list = new List<GH_Element>(in_list.Count);
      // GrassBeam and GrassShell lists are both iterated as GrassElement, so either kind becomes
      // GH_Element.
      foreach (GrassElement elem in in_list)
      {
        if (elem != null)
          ret_list.Add(new GH_Element(elem));
      }
      return ret_list;
    }

    public static List<GH_Element> Values(List<GrassShell> in_list)
    {
      List<GH_Element> ret_list = new List<GH_Element>(in_list.Count);
      foreach (GrassElement elem in in_list)
      {
        if (elem != null)
          ret_list.Add(new GH_Element(elem));
      }
      return ret_list;
    }
    
    public static List<GH_Mesh> Values(List<Mesh> in_list)
    {
      List<GH_Mesh> ret_list = new List<GH_Mesh>(in_list.Count);
      foreach (Mesh mesh in in_list)
      {
        if (mesh != null)
          ret_list.Add(new GH_Mesh(mesh));
      }
      return ret_list;
    }
    
    public static List<GH_Curve> Values(List<Curve> in_list)
    {
      List<GH_Curve> ret_list = new List<GH_Curve>(in_list.Count);
      foreach (Curve curv in in_list)
      {
        if (curv != null)
          ret_list.Add(new GH_Curve(curv));
      }
      return ret_list;
    }
    
    public static List<GH_Line> Values(List<Line> in_list)
    {
      List<GH_Line> ret_list = new List<GH_Line>(in_list.Count);
      foreach (Line li in in_list)
      {
        ret_list.Add(new GH_Line(li));
      }
      return ret_list;
    }

    public static List<GH_FemMaterial> Values(List<FemMaterial> in_list)
    {
      List<GH_FemMaterial> ret_list = new List<GH_FemMaterial>(in_list.Count);
      foreach (FemMaterial fm in in_list)
      {
        if (fm != null)
          ret_list.Add(new GH_FemMaterial(fm));
      }
      return ret_list;
    }
  }
}
