/*
 * Writes a model as a text exchange file of numbered instructions. prepare writes the header,
 * beginModel opens the data section with a substructure, and the visit methods append vertices,
 * nodes, cross sections, materials, elements, joints, eccentricities, load cases, loads and
 * supports, each as one line "#n=...". Dictionaries map model indices to the instruction numbers
 * already written, so later lines can refer to earlier ones as "#n". This makes the order of calls
 * matter: nodes, cross sections and materials must be visited before elements, load cases before
 * loads, and elements before element loads; a missing entry is logged and the item is skipped or
 * given a shared dummy. finish ends the file and restores the thread culture that prepare
 * replaced.
 */
using System;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;
using Quadaria.Nodes;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Licenses;
using Quadaria.Exporters.Deprecated;
using System.Collections.Generic;

namespace Quadaria.Exporters.Deprecated
{
  public class ModelDSTVExport : ModelTraverse
  {
    /// <summary>
    /// Used only to choose the prefix of circular cross section names.
    /// </summary>
    public enum Language { english, german };

    /// <summary>
    /// Each map goes from a model index to the instruction number written for it; Dictionary.Add
    /// throws on a duplicate index, so each item may be visited only once between prepare calls.
    /// </summary>
    private Dictionary<int, int> _node_instruc_mapping;
    private Dictionary<int, int> _mat_instruc_mapping;
    private Dictionary<int, int> _crosec_instruc_mapping;
    private Dictionary<int, int> _loadc_instruc_mapping;
    private Dictionary<int, int> _elem_instruc_mapping;
    /// <summary>
    /// -1 means no dummy has been written yet; the first element lacking a mapped cross section or
    /// material creates one, and every later such element reuses that instruction number.
    /// </summary>
    int _dummy_crossec = -1;
    int _dummy_material = -1;

    /// <summary>
    /// Number the next instruction will get; prepare resets it to 1.
    /// </summary>
    private int _instruct_count;
    /// <summary>
    /// Instruction number of the SUBSTRUCTURE line, which every NODE line refers to.
    /// </summary>
    private int _substruct_id;

    private List<ModelElement> _elems;
    private List<Node> _verts;
    Language _language;
    /// <summary>
    /// Thread culture saved by prepare and put back by finish.
    /// </summary>
    System.Globalization.CultureInfo _culture;

    public ModelDSTVExport(Language lang) { _language = lang; }

    /// <summary>
    /// Prints "#n=instr", advances the counter and returns n, so consecutive calls give consecutive
    /// numbers: after prepare the first call returns 1 and the second returns 2.
    /// </summary>
    private int addInstruction(string instr)
    {
      println("#"+_instruct_count+"="+instr);
      _instruct_count += 1;
      return _instruct_count - 1;
    }

    private string timeStemp()
    {
      // get the date into the format  1994-11-05T13:15:30
      return System.DateTime.Now.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
    }

    /// <summary>
    /// Resetting the maps and the counter here lets one exporter write another file; because the
    /// previous culture is saved only here, finish must come after it.
    /// </summary>
    protected override void prepare()
    {
      _node_instruc_mapping = new Dictionary<int, int>();
      _mat_instruc_mapping = new Dictionary<int, int>();
      _crosec_instruc_mapping = new Dictionary<int, int>();
      _loadc_instruc_mapping = new Dictionary<int, int>();
      _elem_instruc_mapping = new Dictionary<int, int>();
      _instruct_count = 1;
      // Numbers are written with a decimal point whatever the system's culture, until finish().
      _culture = System.Threading.Thread.CurrentThread.CurrentCulture;
      System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

      // The .stpx format does not specify universal units, 
      // millimeters are expected. Angles are in degrees.
      println(@"ISO-10303-21;
HEADER;
FILE_DESCRIPTION(('PSS_2000_04'),'2(IN)/2(OUT)');
FILE_NAME('export.stp','"+timeStemp()+@"',('Author'),('Company'),'"+
          Component_License.version()+@"');
FILE_SCHEMA(('PSS_2000_04'));
ENDSEC;"
              );
    }

    protected override void finish()
    {
      println("END-ISO-10303-21;");
      System.Threading.Thread.CurrentThread.CurrentCulture = _culture;
    }


    // model characteristics
    protected override void beginModel(Model m)
    {
      println("DATA;");

      // After prepare these three vertices are #1, #2 and #3. The substructure refers to them as
      // ins_vtex1, +1 and +2, which holds only because addInstruction numbers consecutively.
      int ins_vtex1 = addInstruction("VERTEX($,0.0,0.0,0.0,$);");
      int ins_vtex2 = addInstruction("VERTEX($,1.0,0.0,0.0,$);");
      int ins_vtex3 = addInstruction("VERTEX($,0.0,0.0,1.0,$);");

      _substruct_id = addInstruction("SUBSTRUCTURE(1,.THREE_DIM.,''," 
                                    + "#" + ins_vtex1 + ",#" + (ins_vtex1 + 1)
                                    + ",#" + (ins_vtex1 + 2) + ");");
    }

    protected override void endModel(Model m)
    {
      println(@"ENDSEC;");
    }


    // nodes (vertices):
    protected override void beginVertices(List<Node> vs)
    {
      _verts = vs;
    }

    protected override void endVertices(List<Node> vs)
    {

    }

    // elements
    protected override void beginElements(List<ModelElement> es)
    {
      _elems = es;
    }

    protected override void endElements(List<ModelElement> es)
    {

    }

    // materials
    protected override void beginMaterials(List < FemMaterial > ms)
    {

    }

    protected override void endMaterials(List<FemMaterial> ms)
    {

    }


    // nodes
    protected int addVertex(Rhino.Geometry.Point3d v)
    {
      // Coordinates are multiplied by 1000 to get millimeters, so the point (0.5, 0, 1.25) is
      // written as VERTEX($,500,0,1250,$); the culture set in prepare keeps the decimal separator
      // a point.
      return addInstruction("VERTEX($,"+v.X*1000+","+v.Y*1000+","+v.Z*1000+",$);");
    }

    /// <summary>
    /// Each node writes two instructions, a VERTEX and a NODE that points to it and to the
    /// substructure. Only the NODE number is stored, so elements, loads and supports refer to
    /// nodes, not vertices.
    /// </summary>
    protected override void visitVertex(Node v)
    {
      int ins_vtex = addVertex(v.pos);

      // The node gets a one-based number: model index 0 is written as 1.
      int ins_node = addInstruction("NODE('EXP_"+v.ind+"',"+(v.ind+1)+",'',#" 
                                    + _substruct_id+",#"
                                    + ins_vtex+");");

      _node_instruc_mapping.Add(v.ind, ins_node);
    }

    protected override void visitCroSec(CroSec c)
    {
      // Only beam cross sections are written. A section whose type matches none of the inner
      // branches is neither written nor mapped, so its elements later get the dummy section.
      if (c is CroSec_Beam) {
        if (c is CroSec_Box)
        {
          // Trapezoid is tested inside the box branch before the general box case, so it gets an
          // SB name. Example: uf_width 0.25, lf_width 0.5 and _height 0.75 yield 'SB250X500X750'
          // and 'SB 250/500/750'.
          if (c is CroSec_Trapezoid)
          {
            CroSec_Trapezoid t = (CroSec_Trapezoid)c;
            int crosec_DIN_index = addInstruction("CROSS_SECTION("+c.ind+",.SO.,$,"
                                 + "'SB" + t.uf_width * 1000 + "X"
                                 + t.lf_width * 1000 + "X"
                                 + t._height * 1000 + "'," + "'SB "
                                 + t.uf_width * 1000 + "/"
                                 + t.lf_width * 1000 + "/"
                                 + t._height * 1000 + "',$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$);");
            _crosec_instruc_mapping.Add((int)c.ind, crosec_DIN_index);
          }
          else {
            CroSec_Box cb = (CroSec_Box)c;
            // The HR name lists upper width, upper thickness, height minus upper thickness, lower
            // thickness, upper width again and lower width, each in millimeters.
            int crosec_DIN_index = addInstruction("CROSS_SECTION(" + c.ind + ",.SO.,$,"
                                 + "'HR" + cb.uf_width * 1000 + "X"
                                 + cb.uf_thick * 1000 + "X"
                                 + (cb._height - cb.uf_thick) * 1000 + "X"
                                 + cb.lf_thick * 1000 + "X"
                                 + cb.uf_width * 1000 + "X"
                                 + cb.lf_width * 1000 + "'," + "'HR "
                                 + cb.uf_width * 1000 + "/"
                                 + cb.uf_thick * 1000 + "/"
                                 + (cb._height - cb.uf_thick) * 1000 + "/"
                                 + cb.lf_thick * 1000 + "/"
                                 + cb.uf_width * 1000 + "/"
                                 + cb.lf_width * 1000 + "',$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$);");
            _crosec_instruc_mapping.Add((int)c.ind, crosec_DIN_index);
          }
        }
        else if (c is CroSec_Circle)
        {
          string rohr = "";
          // This is the only place where the chosen language changes the output.
          if (_language == Language.german)
          {
            rohr = "Rohr";
          }
          else
          {
            rohr = "Pipe";
          }
          CroSec_Circle cc = (CroSec_Circle)c;

          // Diameter (getHeight) and wall thickness appear in the name and again as numeric
          // fields; in English, 0.125 and 0.0625 give 'Pipe125X62.5' and 'Pipe 125/62.5'.
          int crosec_DIN_index = addInstruction("CROSS_SECTION(" + (c.ind + 1) + ",.RO.,$,"
                               + "'" + rohr + cc.getHeight() * 1000 + "X" + cc.thick_ * 1000 + "'" + ",'" + rohr + " "
                               + cc.getHeight() * 1000 + "/" + cc.thick_ * 1000 + "'," + cc.getHeight() * 1000 + ",$," 
                               + cc.thick_ * 1000 + ",$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$);");
          _crosec_instruc_mapping.Add((int)c.ind, crosec_DIN_index);
        }
        else if (c is CroSec_I)
        {
          CroSec_I ci = (CroSec_I)c;

          int crosec_DIN_index = addInstruction("CROSS_SECTION(" + c.ind + ",.I.,$,"
                               + "'IU" + ci._height * 1000 + "X" + ci.uf_width * 1000 + "X"
                               + ci.uf_thick * 1000 + "X" + ci.w_thick * 1000 + "X" + ci.lf_width * 1000 + "X"
                               + ci.lf_thick * 1000 + "X" + "0X0" + "'" + "," + "'IU " + ci._height * 1000 + "/"
                               + ci.uf_width * 1000 + "/" + ci.uf_thick * 1000 + "/" + ci.w_thick * 1000 + "/"
                               + ci.lf_width * 1000 + "/" + ci.lf_thick * 1000 + "/0/0'," + ci._height * 1000 + ","
                               + ci.uf_width * 1000 + "," + ci.w_thick * 1000 + "," + ci.uf_thick * 1000 + ","
                               + "0.00,$,$,$,$,$,$,$,$,$,$," + ci.lf_thick * 1000 + ",$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$);");
          _crosec_instruc_mapping.Add((int)c.ind, crosec_DIN_index);
        }
      }
      else if (c is CroSec_Spring)
      {
        printLogln("Spring is not allowed " + c.GetType());
      }
      else
      {
        printLogln("Could not export crosssection of type " + c.GetType());
      }

    }

    protected override void visitElement(Model model, ModelElement e)
    {
      // Both end nodes must already be mapped by visitVertex. Otherwise the element is logged and
      // skipped entirely, so it gets no entry in the element map and element loads on it are later
      // ignored.
      if (!_node_instruc_mapping.ContainsKey(e._node_inds[0])) {
        printLogln("element [" + e.id + "] has invalid start node index :" + e._node_inds[0] + ".");
        return;
      }
      if(!_node_instruc_mapping.ContainsKey(e._node_inds[1])) {
        printLogln("element [" + e.id + "] has invalid end node index :" + e._node_inds[1] + ".");
        return;
      }

      int startnode = _node_instruc_mapping[e._node_inds[0]];
      int endnode = _node_instruc_mapping[e._node_inds[1]];

      // The local coordinate system comes from the finite element model's counterpart of this
      // element, found by fe_id.
      feb.Element febe = model.febmodel.element(e.fe_id);
      Rhino.Geometry.Vector3d[] ex = e.localCoSys(febe);

      // The orientation reference is a new VERTEX at the start node plus the third local axis
      // ex[2]; it goes through addVertex and is therefore scaled to millimeters.
      Rhino.Geometry.Vector3d v = new Rhino.Geometry.Vector3d(model.nodes[e._node_inds[0]].pos) + ex[2];
      int jointvector = addVertex(new Rhino.Geometry.Point3d(v));

      int mod_crosec = -1;
      // A missing cross section is logged, and the element uses the shared dummy section, which is
      // created the first time it is needed.
      if (!_crosec_instruc_mapping.ContainsKey((int)e.crossection.ind))
      {
        printLogln("cross section not found for element ["+e.id+"].");
        if (_dummy_crossec == -1)
        {
          _dummy_crossec = addInstruction("CROSS_SECTION($,.SO.,$,"
                   + "'SB" + 50 + "X"
                   + 50 + "X"
                   + 100 + "'," + "'SB "
                   + 50 + "/"
                   + 50 + "/"
                   + 100 + "',$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$,$);");
          mod_crosec= _dummy_crossec;
        }
        else
        {
          mod_crosec = _dummy_crossec;
        }
      }
      else
      {
        mod_crosec = _crosec_instruc_mapping[(int)e.crossection.ind];
      }

      // Materials follow the same pattern as cross sections, with their own dummy written only
      // once.
      int mod_material = -1;
      if (!_mat_instruc_mapping.ContainsKey((int)e.material.ind))
      {
        printLogln("material not found for element ["+e.id+"].");
        if (_dummy_material == -1)
        {
          // The dummy material line is written only once and its number is reused afterwards.
          _dummy_material = addInstruction("MATERIAL($,'Steel',210000,80760,785/1000000.,1,235.0,$,$,$);");
        }
        mod_material = _dummy_material;
      } else
      {
        mod_material = _mat_instruc_mapping[(int)e.material.ind];

      }

      int ins_elem = -1;

      // Truss, spring and unrecognised types write the same ELEMENT line with a timestamp and
      // differ only in the TRUSS or BEAM keyword, so a spring is exported as a beam; both cross
      // section fields get the same instruction.
      if (e is ModelTruss)
      {
        ins_elem = addInstruction("ELEMENT('ELEM_" + e.ind + "',1,'" + timeStemp() + "',.TRUSS.,(#" + startnode
                              + ",#" + endnode + ")," + "#" + jointvector + ",$,$,#" + mod_crosec + ",#" + mod_crosec
                              + ",#"+mod_material+");");
        }
        else if(e is ModelSpring)
        {
        printLogln("element ["+e.id+"] is of none-exportable type SPRING. Will be exported as type BEAM.");
        ins_elem = addInstruction("ELEMENT('ELEM_" + e.ind + "',1,'" + timeStemp() + "',.BEAM.,(#" + startnode
                              + ",#" + endnode + ")," + "#" + jointvector + ",$,$,#" + mod_crosec + ",#" + mod_crosec
                              + ",#" + mod_material + ");");
      }
        else if(e is ModelBeam) {
        ModelBeam mb = (ModelBeam)e;
        // Beams write an empty string where the other types write the timestamp. They are also the
        // only type that writes joints and eccentricities, which refer to ins_elem.
        ins_elem = addInstruction("ELEMENT('ELEM_" + e.ind + "',1,''"+",.BEAM.,(#" + startnode
                              + ",#" + endnode + ")," + "#" + jointvector + ",$,$,#" + mod_crosec + ",#" + mod_crosec
                              + ",#" + mod_material + ");");


        // export joints

        CroSec_Joint joint = mb.joint;
        if(joint != null)
        {
          // i is the end index: 0 uses the start node and 1 the end node, through e._node_inds[i].
          for (int i = 0; i < 2; i++)
          {
            List<bool> cnd= joint.condition(i);
            string joint_para="";
            bool has_joint=false;
            foreach(bool b in cnd)
            {
              // A true joint condition means released (FREE), which is the opposite of supports,
              // where true means CONSTRAINED.
              if (b)
              {
                  has_joint = true;
                  joint_para += "LAGER_TYP(.FREE.),";
              }
              else
              {
                  joint_para += "LAGER_TYP(.CONSTRAINED.),";
              }
            }
            // A connectivity line is written only if at least one component at this end is free; a
            // fully fixed end writes nothing.
            if (has_joint)
            {
              // The checks at the top of the method guarantee that both end nodes are mapped.
              int node = _node_instruc_mapping[e._node_inds[i]];
              addInstruction("ELEMENT_NODE_CONNECTIVITY(1,#" + ins_elem
                                             + ",#" + node + ",.ECS.," + joint_para + "$);");
            }
          }
        }

        // The same total eccentricity vector, scaled to millimeters, is written twice, once for
        // each end node.
        if (mb.hasEccent) {
          Rhino.Geometry.Vector3d ecc = mb.totalEccentricity(model);
          addInstruction("ELEMENT_ECCENTRICITY($,.SCS.,#"+ins_elem+",#" + startnode+","
                  +ecc.X*1000+","+ecc.Y*1000+","+ecc.Z*1000+");");
          addInstruction("ELEMENT_ECCENTRICITY($,.SCS.,#" + ins_elem + ",#" + endnode + ","
                  + ecc.X*1000 + "," + ecc.Y*1000 + "," + ecc.Z*1000 + ");");
        }
      } else
      {
        printLogln("Could not export element of type " +e.GetType());
        ins_elem = addInstruction("ELEMENT('ELEM_" + e.ind + "',1,'" + timeStemp() + "',.BEAM.,(#" + startnode
                              + ",#" + endnode + ")," + "#" + jointvector + ",$,$,#" + mod_crosec + ",#" + mod_crosec
                              + ",#"+mod_material+");");


      }

      // Every path that reaches this line maps the element, so element loads can find it; a
      // duplicate ind throws.
      _elem_instruc_mapping.Add((int)e.ind, ins_elem);
    }


    /// <summary>
    /// Each load case becomes an ACTION numbered id + 1. Without gravity its three components are
    /// zero; otherwise the gravity force components are written unscaled. The map lets point and
    /// element loads refer to this line.
    /// </summary>
    protected override void beginLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
    {
      int instr=-1;
      if (g == null)
      {
        instr = addInstruction("ACTION('LC_" + id + "'," + (id + 1) + ",'',.PERMANENT.,0.000000000,0.000000000,0.000000000,1.000000000,'LC_" + id + "');");
      }
      else
      {
        instr = addInstruction("ACTION('LC_" + id + "'," + (id + 1) + ",'',.PERMANENT.," + g.force.X + "," + g.force.Y + "," + g.force.Z + ",1.000000000,'LC_" + id + "');");
      }
      _loadc_instruc_mapping.Add(id, instr);
    }

    protected override void visitJoint(CroSec_Joint m) {
    }

    /// <summary>
    /// E, G and fy are divided by 1000 and gamma by 10^6 before writing; for example, E = 210000000
    /// is written as 210000.
    /// </summary>
    protected override void visitMaterial(FemMaterial m)
    {
      int idx_stp = addInstruction("MATERIAL($,'" + m.name + "'," + (m.E / 1000.0) + "," +
                                  (m.G / 1000.0) + "," + (m.gamma / 1.0e6) + ",1.0,"
                                  + (m.fy / 1000.0) + ",$,$,$);");
      _mat_instruc_mapping.Add((int)m.ind, idx_stp);
    }


    // nodal loading
    protected override void visitPointLoad(PointLoad p)
    {
      // A point load needs both its node and its load case to be mapped already; otherwise it is
      // logged and dropped.
      if (!_node_instruc_mapping.ContainsKey(p.node_ind))
      {
        printLogln("error export point load: node[" + p.node_ind + "] was not found.");
        return;
      }
      if (!_loadc_instruc_mapping.ContainsKey(p.loadcase))
      {
        printLogln("error export point load: loadcase["+p.loadcase+"] was not found.");
        return;
      }

      int node = _node_instruc_mapping[p.node_ind];
      int loadc = _loadc_instruc_mapping[p.loadcase];
      // One NODAL_ACTION is written per non-zero force component, scaled by 1000; a force of (0,
      // 0, -2) writes only a UZ line with value -2000.
      if (p.force.X != 0)
        addInstruction("NODAL_ACTION(" + (p.node_ind+1) + ",(#" + node + "),#" + loadc + ",.WCS.,.UX.,.FORCE."
                 + "," + p.force.X * 1000
                 + ");");
      if (p.force.Y != 0)
        addInstruction("NODAL_ACTION(" + (p.node_ind+1) + ",(#" + node + "),#" + loadc + ",.WCS.,.UY.,.FORCE."
                 + "," + p.force.Y * 1000
                 + ");");
      if (p.force.Z != 0)
        addInstruction("NODAL_ACTION(" + (p.node_ind+1) + ",(#" + node + "),#" + loadc + ",.WCS.,.UZ.,.FORCE."
                 + "," + p.force.Z * 1000
                 + ");");
    }

    /// <summary>
    /// Writes one constant element load over the whole length, from 0.0 to len, with equal start
    /// and end values.
    /// </summary>
    void addElementAction(int elem_id, int lc, double len, feb.Load.loadOrientation ori, string component, double value)
    {
      // A zero component writes no line at all.
      if(value==0) {
        return;
      }

      // ECS is the default: proj maps to WCS, global maps to WCS_ECS, and any other orientation
      // keeps ECS.
      string cosy = "ECS";
      switch(ori)
      {
        case feb.Load.loadOrientation.proj:
          cosy = "WCS";
          break;
        case feb.Load.loadOrientation.@global:
          cosy = "WCS_ECS";
          break;
      }     

      addInstruction("ELEMENT_ACTION($,(#" + elem_id + "),#" + lc + ",." + cosy + ".,0.0," + len + ",." + component + ".,.FORCE.," + value + "," + value + ");");
    }

    protected override void visitElementLoad(Model model, ElementLoad l)
    {
      if (!_loadc_instruc_mapping.ContainsKey(l.loadcase))
      {
        printLogln("error export element load: loadcase "+l.loadcase+" not found.");
        return;
      }

      int loadc = _loadc_instruc_mapping[l.loadcase];

      // The load names its elements through the selector. Ids with no exported element, meaning no
      // entry in the element map, are skipped without a log entry.
      List<int> dsel = model.element_selector.select(l.beamId);
      int elem_ind;
      ModelElementStraightLine sl;

      // Pre-tension is written as a temperature action along X, with EPS0 at both ends over the
      // element length in millimeters, and only for straight-line elements.
      if (l is PreTensionLoad) {
        PreTensionLoad preload = (PreTensionLoad)l;
        foreach (int id in dsel)
        {
          if (_elem_instruc_mapping.TryGetValue(id, out elem_ind))
          {
            sl = model.elems[id] as ModelElementStraightLine;
            if (sl != null)
            {
              addInstruction("ELEMENT_ACTION($,(#" + elem_ind + "),#" + loadc + ",.WCS_ECS.,0.0," + sl.elementLength(model) * 1000 + ",.X.,.TEMPERATURE."
            + "," + preload.EPS0 + "," + preload.EPS0 + ");");
            }
          }
        }
      } else if (l is UniformlyDistLoad) {
        UniformlyDistLoad udl = (UniformlyDistLoad)l;

        foreach (int id in dsel)
        {
          // Uniform loads apply only to beams; each non-zero component of udl.Load becomes its own
          // action in the load's orientation.
          if (_elem_instruc_mapping.TryGetValue(id, out elem_ind))
          {
            ModelBeam mb = model.elems[id] as ModelBeam;
            if (mb != null)
            {
              double len = mb.elementLength(model) * 1000;
              addElementAction(elem_ind, loadc, len, l.fe_orient, "UX", udl.Load.X);
              addElementAction(elem_ind, loadc, len, l.fe_orient, "UY", udl.Load.Y);
              addElementAction(elem_ind, loadc, len, l.fe_orient, "UZ", udl.Load.Z);
            }
          }
        }
      } else
      {
        printLogln("Could not export load of type " + l.GetType());
      }

   }

    protected override void visitMeshLoad(MeshLoad m)
    {
      // arbitrary variable load not implementable
    }

    protected override void visitSupport(Support s)
    {
      // The support's node must already be mapped; otherwise the dictionary lookup throws.
      int node = _node_instruc_mapping[s.node_ind];
      string su_pa = "";
      // The six conditions give six entries in order: true writes CONSTRAINED and false writes
      // FREE.
      for (int i = 0; i < 6; i++)
      {
        su_pa += (s._condition[i]) ? "LAGER_TYP(.CONSTRAINED.)," : "LAGER_TYP(.FREE.),";
      }

      Rhino.Geometry.Vector3d alpha = s.alpha();
      // The angles from alpha() are written unscaled, ahead of the six conditions.
      addInstruction("BOUNDARY_CONDITION($,#" + node + "," + alpha.X + "," + alpha.Y + "," + alpha.Z + ","
               + su_pa + "$);");
    }
  }

}
