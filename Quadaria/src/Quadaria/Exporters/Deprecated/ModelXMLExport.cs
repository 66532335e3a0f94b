/*
 * Writes a structural model as indented, XML-style text through the overridden hooks of
 * ModelTraverse. The text covers vertices, cross sections, elements, materials, joints, supports,
 * and load cases with their point, element and mesh loads. Output goes through the inherited print
 * and println calls, and types the exporter cannot handle are reported through printLogln. The
 * main shared state is _depth, the number of tabs put before a line: opening a tag raises it and
 * closing one lowers it. Each begin hook therefore has to be followed by its matching end hook for
 * the indentation to stay consistent. prepare writes the XML declaration and starts the depth at
 * one, and finish sets it back to zero.
 */
using System.Collections.Generic;
using Quadaria.Nodes;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Loads;

namespace Quadaria.Exporters.Deprecated
{
  /// <summary>
  /// Each override writes its own tags directly, so the text layout is decided entirely by the
  /// order in which ModelTraverse calls these hooks.
  /// </summary>
  public class ModelXMLExport: ModelTraverse
  {
    /// <summary>
    /// Current indentation level in tabs. It is shared by every hook, and each method that raises
    /// it is expected to lower it again before the sibling element is written.
    /// </summary>
    int _depth;

    Dictionary<FemMaterial, int> material_table;

    public ModelXMLExport() : base()
    {
      _depth = 0;
    }

    /// <summary>
    /// Writes d tab characters and no newline, so the text printed next continues on the same
    /// indented line.
    /// </summary>
    void intend(int d)
    {
      for ( int i = 0; i < d; i ++)
        print("\t");
    }

    /// <summary>
    /// Writes a line that does not open a nesting level, for example a leaf tag or a closing tag,
    /// at the current depth.
    /// </summary>
    void printSinglelnTag(string str)
    {
      intend(_depth);
      println(str);
    }

    /// <summary>
    /// Writes an opening tag at the current depth and then increases the depth. Its children are
    /// therefore indented one tab further, and the caller must decrement _depth once when it closes
    /// the tag.
    /// </summary>
    void printNestedTag(string str)
    {
      intend(_depth);
      println(str);
      _depth ++;
    }

    /// <summary>
    /// Runs before anything else is written. The depth starts at one, so the model tag and
    /// everything below it gets one leading tab.
    /// </summary>
    protected override void prepare()
    {
      println(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>");
      _depth = 1;
    }

    protected override void finish()
    {
      _depth = 0;
    }

    /// <summary>
    /// Each model gets a new material table, and the model tag opens one nesting level that
    /// endModel closes.
    /// </summary>
    protected override void beginModel(Model m)
    {
      material_table = new Dictionary<FemMaterial, int>();
      printNestedTag("<model>");
    }

    /// <summary>
    /// The closing tag is written while the depth is still the children's depth, and the depth goes
    /// back down only afterwards, so the next output starts at the model tag's level.
    /// </summary>
    protected override void endModel(Model m)
    {
      printSinglelnTag("</model>");
      _depth --;
    }

    /// <summary>
    /// The count attribute is the length of the list passed in. For three nodes the line is
    /// &lt;vertices count = 3&gt;.
    /// </summary>
    protected override void beginVertices(List<Node> vs)
    {
      printNestedTag("<vertices count = " + vs.Count + ">");
    }

    protected override void endVertices(List<Node> vs)
    {
      printSinglelnTag("</vertices>");
      _depth--;
    }

    protected override void beginElements(List<ModelElement> es)
    {
      printNestedTag("<elements count = " + es.Count + ">");
    }

    protected override void endElements(List<ModelElement> es)
    {
      printSinglelnTag("</elements>");
      _depth--;
    }

    protected override void beginMaterials(List<FemMaterial> ms)
    {
      printNestedTag("<materials count = " + ms.Count + ">");
    }

    protected override void endMaterials(List<FemMaterial> ms)
    {
      printSinglelnTag("</materials>");
      _depth --;
    }

    /// <summary>
    /// The vertex tag raises the depth for its two children. Here the depth is lowered before the
    /// closing tag, so &lt;/vertex&gt; lines up with &lt;vertex ...&gt;.
    /// </summary>
    protected override void visitVertex(Node v)
    {
      printNestedTag("<vertex ind = \"" + v.ind + "\">");

      printSinglelnTag("<position>" + v.pos.X + " " + v.pos.Y + " " + v.pos.Z + "</position>");
      // The displaced position is written from pos_disp in the same space-separated X Y Z form as
      // the original position.
      printSinglelnTag("<position_displ>" + v.pos_disp.X + " " + v.pos_disp.Y + " " + v.pos_disp.Z + "</position_displ>");

      _depth--;
      printSinglelnTag("</vertex>");
    }

    /// <summary>
    /// Chooses the output by runtime type, and the first matching check wins. Beam cross sections
    /// get a type-specific header followed by a shared basic block. Springs get a condition line,
    /// joints write nothing here, and anything else is logged.
    /// </summary>
    protected override void visitCroSec(CroSec c)
    {

      // The variable current is used after the inner branch to write the properties every
      // beam-type section has, whichever subtype header was written before.
      if (c is CroSec_Beam)
      {
        CroSec_Beam current = (CroSec_Beam)c;

        if (c is CroSec_Box)
        {
          CroSec_Box current_box = (CroSec_Box)c;

          // intend writes tabs, and printNestedTag then adds its own indentation on the same line,
          // so the box header starts with twice the current depth in tabs.
          intend(_depth);
          printNestedTag("<crosec ind = \"" + c.ind + "\" type = \"box\">");

          printSinglelnTag("<height>" + current_box._height + "</height>");
          printSinglelnTag("<ufwidth>" + current_box.uf_width + "</ufwidth>");
          printSinglelnTag("<ufthick>" + current_box.uf_thick + "</ufthick>");
          printSinglelnTag("<lfwidth>" + current_box.lf_width + "</lfwidth>");
          printSinglelnTag("<lfthick>" + current_box.lf_thick + "</lfthick>");
        }
        else if (c is CroSec_Circle)
        {
          CroSec_Circle current_circle = (CroSec_Circle)c;

          intend(_depth);
          printNestedTag("<crosec ind = \"" + c.ind + "\" type = \"circle\">");

          printSinglelnTag("<thickness>" + current_circle.thick_ + "</thickness>");
          printSinglelnTag("<diameter>" + current_circle.getHeight() + "</diameter>");
        }
        else if (c is CroSec_Trapezoid)
        {
          CroSec_Trapezoid current_trapez = (CroSec_Trapezoid)c;

          intend(_depth);
          printNestedTag("<crosec ind = \"" + c.ind + "\" type = \"trapez\">");

          printSinglelnTag("<height>" + current_trapez._height + "</height>");
          printSinglelnTag("<ufwidth>" + current_trapez.uf_width + "</ufwidth>");
          printSinglelnTag("<ufthick>" + current_trapez.uf_thick + "</ufthick>");
          printSinglelnTag("<lfwidth>" + current_trapez.lf_width + "</lfwidth>");
          printSinglelnTag("<lfthick>" + current_trapez.lf_thick + "</lfthick>");
        }
        else if (c is CroSec_I)
        {
          CroSec_I current_i = (CroSec_I)c;

          intend(_depth);
          printNestedTag("<crosec ind = \"" + c.ind + "\" type = \"i\">");

          printSinglelnTag("<height>" + (current_i)._height + "</height>");
          printSinglelnTag("<ufwidth>" + ((CroSec_I)c).uf_width + "</ufwidth>");
          printSinglelnTag("<ufthick>" + ((CroSec_I)c).uf_thick + "</ufthick>");
          printSinglelnTag("<lfwidth>" + ((CroSec_I)c).lf_width + "</lfwidth>");
          printSinglelnTag("<lfthick>" + ((CroSec_I)c).lf_thick + "</lfthick>");
        }
        else
        {
          // Beam sections that match none of the four shapes still get a header, tagged custom, so
          // the basic block below always has an enclosing crosec tag.
          printNestedTag("<crosec ind = \"" + c.ind + "\" type = \"custom\">");
        }

        // Opens a second nesting level inside crosec. Together with the two decrements below, the
        // beam branch leaves _depth where it was on entry.
        printNestedTag("<basic>");
        printSinglelnTag("<family>" + current.family + "</family>");
        printSinglelnTag("<name>" + current.name + "</name>");
        printSinglelnTag("<area>" + current.A + "</area>");
        printSinglelnTag("<alphay>" + current.alpha_y + "</alphay>");
        printSinglelnTag("<alphaz>" + current.alpha_z + "</alphaz>");
        printSinglelnTag("<ay>" + current.Ay + "</ay>");
        printSinglelnTag("<az>" + current.Az + "</az>");
        printSinglelnTag("<ipp>" + current.Ipp + "</ipp>");
        printSinglelnTag("<iy>" + current.iy + "</iy>");
        printSinglelnTag("<iyy>" + current.Iyy + "</iyy>");
        printSinglelnTag("<iz>" + current.iz + "</iz>");
        printSinglelnTag("<izz>" + current.Izz + "</izz>");
        printSinglelnTag("<wely_upper>" + current.Wely_z_neg + "</wely_upper>");
        printSinglelnTag("<wely_lower>" + current.Wely_z_pos + "</wely_lower>");
        printSinglelnTag("<welz_left>" + current.Welz_y_neg + "</welz_left>");
        printSinglelnTag("<welz_right>" + current.Welz_y_pos + "</welz_right>");
        printSinglelnTag("<wply>" + current.Wply + "</wply>");
        printSinglelnTag("<wplz>" + current.Wplz + "</wplz>");
        // The depth is lowered before </basic> is printed, but println adds no tabs, so this
        // closing tag begins at the start of the line.
        _depth --;
        println("</basic>");

        // An eccentricity line is written only when at least one local component is non-zero. A
        // section at (0, 0, 0) produces no eccentricity tag at all.
        if (current.ecce_loc.X != 0 || current.ecce_loc.Y != 0 || current.ecce_loc.Z != 0)
          printSinglelnTag("<eccentricity>" + current.ecce_loc.X + " " + current.ecce_loc.Y + " " + current.ecce_loc.Z + "</eccentricity>");

        _depth--;
        printSinglelnTag("</crosec>");
      }
      else if (c is CroSec_Joint)
      {
        CroSec_Joint current = (CroSec_Joint)c;

      }
      else if (c is CroSec_Spring)
      {
        // A spring section writes one condition line with the six entries c[0] to c[5], separated
        // by spaces.
        CroSec_Spring current = (CroSec_Spring)c;

        printNestedTag("<crosec ind = \"" + current.ind + "\" type = \"spring\">");

        printSinglelnTag("<condition>" + current.c[0] + " " + current.c[1] + " " + current.c[2] + " " + current.c[3] + " " + current.c[4] + " " + current.c[5] + "</condition>");

        if (current.ecce_loc.X != 0 || current.ecce_loc.Y != 0 || current.ecce_loc.Z != 0)
          printSinglelnTag("<eccentricity>" + current.ecce_loc.X + " " + current.ecce_loc.Y + " " + current.ecce_loc.Z + "</eccentricity>");

        _depth--;
        printSinglelnTag("</crosec>");
      }
      else 
      {
        // Unknown section types are only logged, plus one marker line. No tag is opened and _depth
        // is not changed.
        printLogln("Could not export crosssection of type " + c.GetType());
        println("</crosec type = \"UNKNOWN\">");
      }
    }

    /// <summary>
    /// Beams, trusses and springs share the same node, rotation and cross-section lines. Each
    /// branch opens an element tag, and the code after the branches writes the eccentricities and
    /// closes that tag.
    /// </summary>
    protected override void visitElement(Model model, ModelElement e)
    {
      // ModelTruss is excluded explicitly, so trusses always reach the Truss branch below and
      // never this Beam branch.
      if (e is ModelBeam && !(e is ModelTruss)) 
      {
        ModelBeam current = (ModelBeam)e;

        printNestedTag("<element ind = \"" + e.ind + "\" type = \"Beam\">");

        printSinglelnTag("<startnode>" + e._node_inds[0] + "</startnode>");
        printSinglelnTag("<endnode>" + e._node_inds[1] + "</endnode>");
        printSinglelnTag("<rotation>" + current.res_alpha + "</rotation>");
        // The start and end cross-section tags both come from the single crosec_beam, so they
        // always carry the same index.
        printSinglelnTag("<startcrosec>" + current.crosec_beam.ind+ "</startcrosec>");
        printSinglelnTag("<endcrosec>" + current.crosec_beam.ind+ "</endcrosec>");
        

        // The joint is cast to CroSec_Joint before the null check. A null joint skips the joint
        // output, and the cast changes nothing for it.
        CroSec_Joint j = (CroSec_Joint)current.joint;
        if (j != null) 
        {
          // The joint values are read as twelve nullable entries: indices 0 to 5 belong to the
          // start node and 6 to 11 to the end node.
          double?[] vals = j.c;
          bool hasStart = false, hasEnd = false;

          // One pass sets each flag when any entry of its half is not null. For example, if only
          // vals[8] is set, hasStart stays false and hasEnd becomes true.
          for ( int i = 0; i < 6; i ++)
          {
            hasStart |= (vals[i] != null);
            hasEnd |= (vals[i + 6] != null);
          }


          if (hasStart) 
          {
            printNestedTag("<joint node = \"" + e._node_inds[0] + "\">");
            // A null entry turns into an empty string in the concatenation. With only vals[2] = 1
            // set, the line is <values>  1   </values>, with the empty slots shown as extra
            // spaces.
            printSinglelnTag("<values>" + vals[0] + " "+ vals[1] + " " + vals[2] + " " + vals[3] + " " + vals[4] + " " + vals[5] + "</values>");
            _depth --;
            printSinglelnTag("</joint>");
          }

          if (hasEnd) 
          {
            printNestedTag("<joint node = \"" + e._node_inds[1] + "\">");
            printSinglelnTag("<values>" + vals[6] + " "+ vals[7] + " " + vals[8] + " " + vals[9] + " " + vals[10] + " " + vals[11] + "</values>");
            _depth --;
            printSinglelnTag("</joint>");
          }
        }


        
      } 
      else if (e is ModelTruss) 
      {
        ModelTruss current = (ModelTruss)e;

        printNestedTag("<element ind = \"" + e.ind + "\" type = \"Truss\">");

        printSinglelnTag("<startnode>" + e._node_inds[0] + "</startnode>");
        printSinglelnTag("<endnode>" + e._node_inds[1] + "</endnode>");
        printSinglelnTag("<rotation>" + current.res_alpha + "</rotation>");
        printSinglelnTag("<startcrosec>" + current.crosec_beam.ind + "</startcrosec>");
        printSinglelnTag("<endcrosec>" + current.crosec_beam.ind + "</endcrosec>");
        
      }
      else if (e is ModelSpring) 
      {
        ModelSpring current = (ModelSpring)e;

        printNestedTag("<element ind = \"" + e.ind + "\" type = \"Spring\">");

        printSinglelnTag("<startnode>" + e._node_inds[0] + "</startnode>");
        printSinglelnTag("<endnode>" + e._node_inds[1] + "</endnode>");
        printSinglelnTag("<rotation>" + current.res_alpha + "</rotation>");
        printSinglelnTag("<startcrosec>" + current.crossection.ind+ "</startcrosec>");
        printSinglelnTag("<endcrosec>" + current.crossection.ind  + "</endcrosec>");
        
      }
      else 
      {
        // Returning here skips the eccentricity and closing lines below. That is needed because
        // this branch never opened an element tag or raised _depth.
        printLogln("Could not export element of type " + e.GetType());
        return;
      }

      // Global and local eccentricities are each written only when one of their components is
      // non-zero, with the global one first.
      if (e.ecce_glo.X != 0 || e.ecce_glo.Y != 0 || e.ecce_glo.Z != 0)
        printSinglelnTag("<eccentricity type = \"GLOBAL\">" + e.ecce_glo.X + " " + e.ecce_glo.Y + " " + e.ecce_glo.Z + "</eccentricity>");

      if (e.ecce_loc.X != 0 || e.ecce_loc.Y != 0 || e.ecce_loc.Z != 0)
        printSinglelnTag("<eccentricity type = \"LOCAL\">" + e.ecce_loc.X + " " + e.ecce_loc.Y + " " + e.ecce_loc.Z + "</eccentricity>");

      // Undoes the printNestedTag of whichever branch ran, so the closing tag lines up with its
      // opening tag.
      _depth--;
      printSinglelnTag("</element>");
    }

    /// <summary>
    /// The load-case hooks write their tags by calling intend and println directly. Each begin hook
    /// raises _depth after its line and each end hook lowers it after its line, the same pairing
    /// that printNestedTag and the end hooks above use.
    /// </summary>
    protected override void beginLoadCases(int num_lcs)
    {
      intend(_depth);
      println("<loadcases count = " + num_lcs + ">");
      _depth++;
    }

    protected override void endLoadCases(int num_lcs)
    {
      intend(_depth);
      println("</loadcases>");
      _depth--;
    }

    protected override void beginLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
    {
      intend(_depth);
      println("<loadcase ind = " + id + ">");
      _depth++;

      intend(_depth);

      // A load case without gravity still gets a gravity line, written as the zero vector.
      if (g == null)
        println("<gravity>0 0 0</gravity>");
      else
        println("<gravity>" + g.force.X + " " + g.force.Y + " " + g.force.Z + "</gravity>");
    }

    protected override void endLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
    {
      intend(_depth);
      println("</loadcase>");
      _depth--;
    }

    protected override void beginPointLoads(int lc, List<PointLoad> ps)
    {
      intend(_depth);
      println("<pointloads count = " + ps.Count + ">");
      _depth++;
    }

    protected override void endPointLoads(int lc, List<PointLoad> ps)
    {
      intend(_depth);
      println("</pointloads>");
      _depth--;
    }

    protected override void beginElementLoads(int lc, List<ElementLoad> ps)
    {
      intend(_depth);
      println("<elemloads count = " + ps.Count + ">");
      _depth++;
    }

    protected override void endElementLoads(int lc, List<ElementLoad> ps)
    {
      intend(_depth);
      println("</elemloads>");
      _depth--;
    }

    protected override void beginMeshLoads(int lc, List<MeshLoad> ps)
    {
      intend(_depth);
      println("<meshloads count = " + ps.Count + ">");
      _depth++;
    }

    protected override void endMeshLoads(int lc, List<MeshLoad> ps)
    {
      intend(_depth);
      println("</meshloads>");
      _depth--;
    }

    /// <summary>
    /// Reads c as six entries, with 0 to 2 forming the start condition and 3 to 5 the end
    /// condition, and lowers the depth before the closing tag.
    /// </summary>
    protected override void visitJoint(CroSec_Joint m)
    {
      intend(_depth);
      println("<joint ind = \"" + m.ind + "\">");
      _depth++;

      intend(_depth);
      // The explicit newline inside the string plus the one added by println leaves a blank line
      // after the name.
      println("<name>" + m.name +"</name>\n");

      intend(_depth);
      println("<condstart>" + m.c[0] + " " + m.c[1] + " " + m.c[2] + "</condstart>");

      intend(_depth);
      println("<condend>" + m.c[3] + " " + m.c[4] + " " + m.c[5] + "</condend>");

      _depth--;
      intend(_depth);
      println("</joint>");
    }

    /// <summary>
    /// Writes every material property as an attribute of one opening line, followed by a closing
    /// line at the same depth. The depth is not changed.
    /// </summary>
    protected override void visitMaterial(FemMaterial m)
    {
      intend(_depth);
      println("<material ind = \"" + m.ind 
        + "\" family = \"" + m.family 
        + "\" name = \"" + m.name 
        + "\" elastic = \"" + m.E 
        + "\" shear = \"" + m.G
        + "\" thermexp = \"" + m.alphaT
        + "\" specweight = \"" + m.gamma + "\">");
      intend(_depth);
      println("</material>");
    }

    /// <summary>
    /// Writes the node index and the force vector as children one level deeper, then goes back to
    /// the entry depth before closing.
    /// </summary>
    protected override void visitPointLoad(PointLoad p)
    {
      intend(_depth);
      println("<pointload>");
      _depth++;

      intend(_depth);
      println("<nodeid>" + p.node_ind + "</nodeid>");
      intend(_depth);
      println("<force>" + p.force.X + " " + p.force.Y + " " + p.force.Z + "</force>");

      _depth--;
      intend(_depth);
      println("</pointload>");
    }

    /// <summary>
    /// The opening line is indented once before the type check, so each branch only prints the rest
    /// of that line. The element id and orientation lines are written after the branch for every
    /// load type.
    /// </summary>
    protected override void visitElementLoad(Model model, ElementLoad l)
    {
      intend(_depth);

      // Pretension loads write their initial strain as eps. Uniform loads write their load vector,
      // and each of these two branches raises the depth for the shared lines below.
      if (l is PreTensionLoad)
      {
        PreTensionLoad current = (PreTensionLoad)l;

        println("<elemload type = \"pretension\">");
        _depth++;

        intend(_depth);
        println("<eps>" + current.EPS0 + "</eps>");

      }
      else if (l is UniformlyDistLoad)
      {
        UniformlyDistLoad current = (UniformlyDistLoad)l;

        println("<elemload type = \"uniform\">");
        _depth++;

        intend(_depth);
        println("<load>" + current.Load.X + " " + current.Load.Y + " " + current.Load.Z + "</load>");

      }
      else 
      {
        printLogln("Could not export load of type " + l.GetType());
        println("<elemload type = \"UNKNOWN\">");
      }

      // Common to all element loads: the element id comes from beamId and the orientation from
      // fe_orient.
      intend(_depth);
      println("<elemid>" + l.beamId + "</elemid>");
      intend(_depth);
      println("<orient>" + l.fe_orient + "</orient>");

      // Lowers the depth raised by the pretension or uniform branch before the closing tag is
      // written at the opening tag's level.
      _depth--;
      intend(_depth);
      println("</elemload>");

    }

    protected override void visitMeshLoad(MeshLoad m)
    {
      intend(_depth);
      println("<meshload>");
      _depth++;

      intend(_depth);
      // The mesh load's stress vector is written under a force tag, followed by the area it acts
      // on.
      println("<force>" + m.stress.X + " " + m.stress.Y + " " + m.stress.Z + "</force>");
      intend(_depth);
      println("<area>" + m.area + "</area>");

      _depth--;
      intend(_depth);
      println("</meshload>");
    }

    /// <summary>
    /// Writes the support node followed by six condition entries and three displacement entries,
    /// read from _condition and _displacement.
    /// </summary>
    protected override void visitSupport(Support s)
    {
      intend(_depth);
      println("<support>");
      _depth++;

      intend(_depth);
      println("<nodeid>" + s.node_ind + "</nodeid>");

      intend(_depth);
      println("<condition>" + s._condition[0] + " " + s._condition[1] + " " + s._condition[2] + " " + s._condition[3] + " " + s._condition[4] + " " + s._condition[5] + "</condition>");

      // This line is printed without intend, so it starts at the beginning of the line even though
      // it sits inside the support tag.
      println("<displacement>" + s._displacement[0] + " " + s._displacement[1] + " " + s._displacement[2] + "</displacement>");

      _depth--;
      intend(_depth);
      println("</support>");
    }
  }
}
