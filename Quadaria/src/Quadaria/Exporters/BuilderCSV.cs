using System;
using System.Collections.Generic;
using System.Text;
using Quadaria.Elements;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Materials;
using Quadaria.CrossSections;
using Quadaria.Supports;
using Quadaria.Utilities;
using Quadaria.Loads;
using Rhino.Geometry;

namespace Quadaria.Exporters
{
  /// <summary>
  /// A builder for quadaria models in .csv (comma seperated values) firmat that
  /// is parsable by the coresponding importer.
  /// </summary>
  public class BuilderCSV : ExportBuilder
  {
    public enum Language { english, german };
    Language _language;

    public BuilderCSV( Language lang )
    {
      _language = lang;
    }

    /** Info of final product. */    
    StringBuilder _product = new StringBuilder();    
    public StringBuilder getProduct()
    { return _product; }

    // Model data that is part of the product.
    StringBuilder _nodes = new StringBuilder();
    StringBuilder _materials = new StringBuilder();
    StringBuilder _crosecs = new StringBuilder();
    StringBuilder _elements = new StringBuilder();
    StringBuilder _hinges = new StringBuilder();
    StringBuilder _eccentricities = new StringBuilder();
    StringBuilder _supports = new StringBuilder();

    protected class LoadCase
    {      
      public string header = "";
      public StringBuilder _nodalforces = new StringBuilder();
      public StringBuilder _nodaltrans = new StringBuilder();
      public StringBuilder _nodalrots = new StringBuilder();
      public StringBuilder _elemloads = new StringBuilder();

      public string product()
      {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine( header );
        sb.AppendLine( "Nodal Forces:" );
        sb.AppendLine( "Nodes; P-X[kN]; P-Y[kN]; P-Z[kN]" );
        sb.AppendLine( _nodalforces.ToString() );
        sb.AppendLine( "Element Loads:" );
        sb.AppendLine( "Elements; Load-Type; Load Dir; P-1[kN/m]; P-2[kN/m]; A[m]; B[m]" );
        sb.AppendLine( _elemloads.ToString() );
        sb.AppendLine( "Imposed Displacements:" );
        sb.AppendLine( "Support Nodes; d-X[m]; d-Y[m]; d-Z[m]" );
        sb.AppendLine( _nodaltrans.ToString() );
        sb.AppendLine( "Imposed Rotations:" );
        sb.AppendLine( "Support Nodes; Phi-X[rad]; Phi-Y[rad]; Phi-Z[rad]" );
        sb.AppendLine( _nodalrots.ToString() );
        return sb.ToString();
      }
    }

    // Loadcases of the model.
    List<LoadCase> _loadcases = new List<LoadCase>();    
    // Maps cross sections to an index in 'w_crosecs'.
    Dictionary<Pair<CroSec, FemMaterial>, int> _crosec_num = new Dictionary<Pair<CroSec, FemMaterial>, int>();
    // Maps natural bool vectors to an index in _hinges in quadaria 'csv' format.
    Dictionary<List<bool>, int> _joints_num = new Dictionary<List<bool>, int>();

    /** Adds a cross sections to 'w_crosecs'.
     *  Returns the number of the cross section in the sections list of 
     *  _product. If there is already a coestion in _product the number of the 
     *  existing sections is returned.*/
    protected int addCroSec( CroSec c, FemMaterial m )
    {
      var cm = new Pair<CroSec, FemMaterial>( c, m );
      int num;
      if ( _crosec_num.TryGetValue( cm, out num ) )
        return num;

      // Indices start at 0 and grow by one per distinct section/material pair, so the returned
      // number is the position of the row in the sections block; a pair is registered only once
      // its row is written, so a pair that fails to export takes no number.
      int n = _crosec_num.Count;
      
      // Put data of new cross section in '_product'.
      String line;
      if ( c is CroSec_Beam )
      {
        if ( c is CroSec_Box )
        {
          if ( c is CroSec_Trapezoid )
          {
            CroSec_Trapezoid kt = (CroSec_Trapezoid)c;
            // Dimensions are multiplied by 1000, so a width of 0.3 is written as 300.
            line = "SB " + kt.uf_width * 1000 + "/" + kt.lf_width * 1000 + "/" +
              kt._height * 1000;
          }
          else
          {
            CroSec_Box kr = (CroSec_Box)c;
            // The middle value is the height minus the upper flange thickness, e.g. 0.5 and 0.02
            // give 480.
            line = "HR " + kr.uf_width * 1000 + "/" + kr.uf_thick * 1000 + "/" + 
              (kr._height - kr.uf_thick)*1000 + "/" + kr.lf_thick * 1000 + "/" + 
              kr.uf_width * 1000 + "/" + kr.lf_width * 1000;
          }
        }
        else if ( c is CroSec_Circle )
        {
          String type;
          if ( _language == BuilderCSV.Language.german )
            type = "Rohr";
          else
            type = "Pipe";
          CroSec_Circle kc = (CroSec_Circle)c;
          line = type + " " + kc.getHeight() * 1000 + "/" + kc.thick_ * 1000;
        }
        else if ( c is CroSec_I )
        {
          CroSec_I ki = (CroSec_I)c;
          line = "IU " + ki._height * 1000 + "/" + ki.uf_width * 1000 + "/" +
            ki.uf_thick * 1000 + "/" + ki.w_thick * 1000 + "/" +
            ki.lf_width * 1000 + "/" + ki.lf_thick * 1000 + "/0/0'," +
            ki._height * 1000;
        }
        else
        {
          logErrorMsg( "Could not export crosssection of type " +
            c.GetType() + "." );
          return -1;
        }
      }
      else if ( c is CroSec_Spring )
      {
        logErrorMsg( "Can not export springs to DStV-format." );
        return -1;
      }
      else
      {
        logErrorMsg( "Could not export cross section of type " + c.GetType() +
          "." );
        return -1;
      }

      // The material column is one-based, so a material with ind 0 is written as material 1.
      _crosecs.AppendLine( m.ind + 1 + "; " + line );
      _crosec_num[cm] = n;
      return n;
    }//addCroSec

    /** Adds the hinges to the final product.
     *  Returns pair of indices [ ind<sub>left</sub>, ind<sub>right</sub>] 
     *  where index ind<sub>left</sub> is the index of the hinge on 
     *  left and index ind<sub>right</sub> is the index of the hinge on
     *  the right end of the beam in list of hinges of the quadaria-csv
     *  model.*/   
    protected List<int> addJoint( CroSec_Joint joint )
    {
      List<int> result = new List<int>();

      // For trusses.
      if ( joint == null )
      {
        // Trusses have no joint and refer to hinge index 0 at both ends.
        result.Add( 0 );
        result.Add( 0 );
        return result;
      }

      for ( int i = 0; i < 2; i++ )
      {
        int j;
        // The lookup is keyed on the list instance returned by condition(i), so it only reuses a
        // hinge row when the same list object is returned again.
        if ( !_joints_num.TryGetValue( joint.condition( i ), out j ) )
        {
          // One row per distinct release pattern: a released degree of freedom writes "; +" and a
          // fixed one an empty field, so a condition of (true, false) gives "&Local; +;".
          string hinge = "&Local";
          foreach ( bool hc in joint.condition( i ) )
          {
            if ( hc )
              hinge += "; +";
            else
              hinge += ";";
          }
          _hinges.AppendLine( hinge );
          // The number is taken after the row is written and before the key is stored, so it
          // equals the row's position counting from 1, leaving 0 for trusses.
          j = _joints_num.Count + 1;
          _joints_num[joint.condition( i )] = j;
        }
        result.Add( j );
      }
      return result;
    }

    /** Adds an element to the Kasigi-csv model */
    protected void addElement( string type, string id, List<int> vi, double alpha,
      int cr_num, List<int> hinge_nums )
    {
      // The section number is written twice, as begin and end section, so each element has one
      // constant section.
      _elements.AppendLine( type + ";" +
          vi[0] + ";" +
          vi[1] + ";" +
          alpha + ";" +
          cr_num + ";" +
          cr_num + ";" +
          hinge_nums[0] + ";" +
          hinge_nums[1] + ";" +
          "0;" +
          ";" + // Part-No.
          id );
    }

    /** Adds an element of type beam to the Kasigi-csv model */
    protected void addBeam( ModelBeam beam, Model model, List<int> vi, int cr_num)
    {
      // Add joints.
      var hi = addJoint( beam.joint );

      // Element's rotation.
      double alpha = beam.res_alpha;

      addElement( "&beam", beam.id, vi, alpha, cr_num, hi );

      // Add eccentricity.
      // Set eccentricities.
      if ( beam.hasEccent )
      {
        var etotal = beam.totalEccentricity( model );
        // The element number is one-based, while ind is zero-based.
        _eccentricities.AppendLine( ( beam.ind + 1 ) + "; B&oth; &Global; " +
          etotal.X + "; " +
          etotal.Y + "; " +
          etotal.Z );
      }      
    }//addBeam

    public override void newProduct()
    {

    }

    /// <summary>
    /// The blocks are written in a fixed order of nodes, supports, materials, sections, hinges,
    /// elements, eccentricities and load cases.
    /// </summary>
    public override void finishProduct()
    {
      _product.AppendLine( "Nodes: -----------------------" );
      _product.AppendLine( "Coordinate System; Ref. Node; X[m]; Y[m]; Z[m]" );
      _product.AppendLine( _nodes.ToString() );

      _product.AppendLine( "Supports: --------------------" );
      _product.AppendLine( "Node; Rot-X[deg]; Rot-Y[deg]; X; Y; Z; Phi-X; Phi-Y; Phi-Z" );
      _product.AppendLine( _supports.ToString() );

      _product.AppendLine( "Materials: -------------------" );
      _product.AppendLine( "Material Description; Elast. modulus E[kN/cm^2]; "+
        "Shear modulus G[kN/cm^2]; Density gamma[kN/cm^3]; Coeff. Therm. "+
        "alpha [1/°C]" );
      _product.AppendLine( _materials.ToString() );

      _product.AppendLine( "Sections: --------------------" );
      _product.AppendLine( "Mat No; Section Description" );
      _product.AppendLine( _crosecs.ToString() );

      _product.AppendLine( "Hinges: ----------------------" );
      _product.AppendLine( "Ref. Axis; N; V-2; V-3; T; M-2; M-3" );
      _product.AppendLine( _hinges.ToString() );

      _product.AppendLine( "Elements: --------------------" );
      _product.AppendLine( "Element Type; Node Begin; Node End; Rotation; "+
        "Section Begin; Section End; Hinge Begin; Hinge End, Part No;;;"+
        "Comments" );
      _product.AppendLine( _elements.ToString() );

      _product.AppendLine( "Eccentric Connections: -------" );
      _product.AppendLine( "Elements; Elem Side; Ref. Axis; Ecc-X[m]; Ecc-Y[m]; " +
        "Ecc-Z[m]" );
      _product.AppendLine( _eccentricities.ToString() );

      _product.AppendLine( "Load cases: ------------------" );
      int c = 1;
      foreach ( LoadCase lc in _loadcases )
      {
        // Load cases are numbered from 1 in the order they were built.
        _product.AppendLine( "Load case " + c++ + "\n" );
        _product.AppendLine( lc.product() );
      }
    }

    public override void buildVertex( Node v )
    {
      string coord_system;
      if ( _language == Language.english )
        coord_system = "Cartesian";
      else
        coord_system = "Kartesisch";      
      _nodes.AppendLine( coord_system + "; 0;" + v.pos.X + ";" + v.pos.Y + ";" +
        v.pos.Z );
    }

    public override void buildMaterial( FemMaterial m )
    {
      // E and G are divided by 100*100 to turn per square metre into per square centimetre, e.g.
      // 21000000 becomes 2100; gamma is divided by 10^6 for per cubic centimetre.
      _materials.AppendLine( m.name +
        ";" + m.E / (100.0 * 100.0) +
        ";" + m.G / (100.0 * 100.0) +
        ";" + m.gamma / 1000000.0 +
        ";1.0" );
    }
        
    public override void buildElement( ModelElement e, Model model )
    {
      // The nodes' indices in the final product.
      List<int> vi = new List<int>();
      // Node numbers in the output are one-based.
      vi.Add( e._node_inds[0] + 1 );
      vi.Add( e._node_inds[1] + 1 );
      
      // Add CroSec data to _product.
      int cro_ind = addCroSec( e.crossection, e.material );

      // No joints in the case of trusses.
      var hi = addJoint( null );

      if ( e is ModelTruss )
      {
        var truss = (e as ModelTruss);
        double alpha = truss.res_alpha;
        addElement( "&Truss", e.id, vi, alpha, cro_ind, hi );
      }
      else if ( e is ModelSpring )
      {
        logErrorMsg( "Element [" + e.id + "] is of none-exportable type SPRING. "+
          "Will be exported as BEAM." );
        addElement( "&Beam", e.id, vi, 0, cro_ind, hi );
      }
      else if ( e is ModelBeam )
      {        
        addBeam( (e as ModelBeam), model, vi, cro_ind );
      }
      else
      {
        logErrorMsg( "Could not export element of type " + e.GetType() + "." );
      }
    }//buildElement

    public override void buildLoadCase( int lc_ind, Model model )
    {
      LoadCase lc = new LoadCase();

      // Find gravity in 'lc_ind'.      
      Vector3d g = new Vector3d( 0, 0, 0);
      // A gravity whose loadcase is negative applies to every case; if several match, the last one
      // in the dictionary's enumeration order wins.
      foreach ( GravityLoad gravity in model.gravities.Values )
      {
        if ( gravity.loadcase < 0 || gravity.loadcase == lc_ind )
          g = gravity.force;
      }
      // With no matching gravity the header is written with zeros.
      lc.header = "gx;gy;gz\n" + g.X + ";" + g.Y + ";" + g.Z + "\n";
      _loadcases.Add( lc );
    }//buildLoadCase

    public override void buildSupport( Support s )
    {
      // Normal vector, i.e. when standing on the ground the result is zero.
      string plane = "";
      // Six fields, one per degree of freedom, with "+" marking a fixed one.
      for ( int i = 0; i < 6; i++ )
        plane += (s._condition[i] ? "+" : "") + ";";
      Vector3d alpha = s.alpha();
      _supports.AppendLine( s.node_ind + 1 + ";" + alpha.X + ";" + alpha.Y + ";" + plane );

      // Write imposed displacements and rotations to loadcases.
      int start = s.loadcase < 0 ? 0 : s.loadcase;
      int end = s.loadcase < 0 ? _loadcases.Count - 1 : s.loadcase;
      for ( int i = start; i <= end; i++ )
      {
        // imposed displacment
        bool isTransOpposed = false;
        string displacements = "";
        for ( int j = 0; j < 3; j++ )
        {
          if ( s._condition[j] )
          {
            displacements += s._displacement[j] + ";";
            isTransOpposed = true;
          }
          else
          {
            displacements += ";";
          }
        }
        if ( isTransOpposed )
        {
          // Trailing separators are trimmed, so a support fixed only in X writes just the node and
          // one value.
          displacements = displacements.TrimEnd( ';' );
          // A row is written only when at least one translation is fixed.
          _loadcases[i]._nodaltrans.AppendLine( ( s.node_ind + 1 ) + ";" + displacements );
        }
        // imposed rotations
        bool isRotOpposed = false;
        string rotations = "";
        for ( int j = 3; j < 6; j++ )
        {
          if ( s._condition[j] )
          {
            rotations += s._displacement[j] + ";";
            isRotOpposed = true;
          }
          else
          {
            rotations += ";";
          }
        }
        if ( isRotOpposed )
        {
          rotations = rotations.TrimEnd( ';' );
          _loadcases[i]._nodalrots.AppendLine( ( s.node_ind + 1 ) + ";" + rotations );
        }
      }
    }//buildSupport

    public override void buildPointLoad( PointLoad p )
    {
      // As with supports, a negative loadcase means every load case that already exists.
      int start = p.loadcase < 0 ? 0 : p.loadcase;
      int end = p.loadcase < 0 ? _loadcases.Count - 1 : p.loadcase;
      for ( int i = start; i <= end; i++ )
        _loadcases[i]._nodalforces.AppendLine( p.node_ind + 1 + ";" + p.force.X +
          ";" + p.force.Y + ";" + p.force.Z );
    }//buildPointLoad
  }
}
