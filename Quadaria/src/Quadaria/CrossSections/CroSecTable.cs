/*
 * Turns cross-section catalog rows into objects. CroSecTableRow maps one CSV row to text fields,
 * ten dimension values and nineteen property values. It scales each present number by a per-column
 * factor taken from the cross-section unit conversions, and ToString divides by the same factors
 * to write the row back in table units. CroSecTable.read lets the base reader append rows, then
 * fills one reused CroSecTableRow for each new row and passes it to CroSec.buildFromTableRow,
 * gathering all messages in one string. verifyProps compares the stored properties with calculated
 * ones.
 */
using Quadaria.Elements;
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.CrossSections
{
  public class CroSecTableRow
  {
    /// <summary>
    /// Relative deviation limit used by verifyProps; only deviations strictly above it are
    /// reported, so exactly 10.0% passes.
    /// </summary>
    public static double max_verifiy_delta = 0.1;  // 10%

    /// <summary>
    /// Set by readFromTable to true when the first column of the row is blank.
    /// </summary>
    public bool verified;

    public string country = "";
    public string name = "";
    public string family = "";
    public string shape = "";

    // the cross-section's "metric length data"
    private System.Nullable<double>[] _dims;
    public System.Nullable<double>[] dims
    {
      get { return _dims; }
      set { _dims = value; }
    }

    /// <summary>
    /// Ten factors in column order: seven lengths given in mm, then three given in cm. They are
    /// rebuilt on every access.
    /// </summary>
    private double[] dims_conv
    {
      get
      {
        UnitsConversionFactory conv = UnitsConversionFactories.CrossConv();
        UnitConversion mm2cm = conv.cm();
        UnitConversion lmm = conv.mm();
        return new double[] { lmm.toBase(1), lmm.toBase(1), lmm.toBase(1), 
          lmm.toBase(1), lmm.toBase(1), lmm.toBase(1), lmm.toBase(1),
          mm2cm.toBase(1), mm2cm.toBase(1), mm2cm.toBase(1)
        };
      }
    }

    // the cross-section's properties
    //[C1, A, Ay, Az, Iy, Wy_u,  Wy_l,  Wpl_y,  i_y] =
    //   (cm,  cm^2, cm^2, cm^2, cm^4, cm^3, cm^3, cm^3,  cm)
    // [Iz,  Wz,  Wpl_z, i_z,   Ip,  W_t,  C_w]   =
    //   (cm^4, cm^3, cm^3, cm,    cm^4, cm^3, cm^6)
    // [a,   b,   c]
    //    (-,   -,   -).

    private System.Nullable<double>[] _props;
    public System.Nullable<double>[] props
    {
      get { return _props; }
      set { _props = value; }
    }

    /// <summary>
    /// Display names in the same order as props; used only to label the messages from verifyProps.
    /// </summary>
    string[] props_caps = new string[] {
        "zs", "A", "Ay", "Az", "Iyy", "Wely_upper", "Wely_lower", "Wply", 
        "iy", "Izz", "Welz", "Wplz", "iz", "Ipp", "Wt", "Cw", "alpha_y", "alpha_z", "alpha_lt" };

    /// <summary>
    /// Nineteen factors matching props; the last three are 1 because the alpha values have no unit.
    /// </summary>
    private double[] props_conv
    {
      get
      {
        UnitsConversionFactory conv = UnitsConversionFactories.CrossConv();
        UnitConversion mm2cm = conv.cm();
        UnitConversion mm2cm2 = conv.cm2();
        UnitConversion mm2cm3 = conv.cm3();
        UnitConversion mm2cm4 = conv.cm4();
        UnitConversion mm2cm6 = conv.cm6();
        return new double[] { mm2cm.toBase(1), mm2cm2.toBase(1), mm2cm2.toBase(1), mm2cm2.toBase(1), mm2cm4.toBase(1),
          mm2cm3.toBase(1), mm2cm3.toBase(1), mm2cm3.toBase(1), mm2cm.toBase(1),
          mm2cm4.toBase(1), mm2cm3.toBase(1), mm2cm3.toBase(1), mm2cm.toBase(1),
          mm2cm4.toBase(1), mm2cm3.toBase(1), mm2cm6.toBase(1), 1, 1, 1 };
      }
    }

    // internal data for management of catalogs
    public System.Nullable<int> product;

    // serialization

    public string captionHeadings()
    {
      // Thirty-five columns in the order readFromTable reads them: marker, four text fields, ten
      // dimensions, nineteen properties, product.
      return "\"#\";\"country\";\"family\";\"name\";\"shape\";\"h\";\"t_web\";\"b_upper\";\"t_upper\";\"b_lower\";\"t_lower\";\"r\";\"ex\";\"ey\";\"ez\";\"zs\";\"A\";\"A_y\";\"A_z\";\"Iy\";\"Wy_u\";\"Wy_l\";\"Wply\";\"i_y\";\"Iz\";\"Wz\";\"Wplz\";\"i_z\";\"It\";\"Wt\";\"Cw\";\"alpha_y\";\"alpha_z\";\"alpha_lt\";\"Product\"";
    }

    public string captionUnits()
    {
      return "\"#\";\"-\";\"-\";\"-\";\"-\";\"mm\";\"mm\";\"mm\";\"mm\";\"mm\";\"mm\";\"mm\";\"cm\";\"cm\";\"cm\";\"cm\";\"cm2\";\"cm2\";\"cm2\";\"cm4\";\"cm3\";\"cm3\";\"cm3\";\"cm\";\"cm4\";\"cm3\";\"cm3\";\"cm\";\"cm4\";\"cm3\";\"cm6\";\"-\";\"-\";\"-\";\"-\"";
    }

    /// <summary>
    /// Column layout: 0 marker, 1 country, 2 family, 3 name, 4 shape, 5–14 dims, 15–33 props, 34
    /// product. A short row is padded in the caller's list with empty cells so that every index up
    /// to 34 exists. For example, a row of 20 cells gets 16 cells appended (i runs from 20 to 35)
    /// and ends with 36.
    /// </summary>
    public bool readFromTable(List<string> row)
    {

      double[] cdims = dims_conv;
      double[] cprops = props_conv;
      if (row.Count < 6 + cdims.Length + cprops.Length)
        for (int i = row.Count; i <= 6 + cdims.Length + cprops.Length; i++)
          row.Add("");

      verified = ( row[0].Trim() == "" );
      country = row[1];
      family = row[2];
      // remove spaces within the name string.
      name = row[3].Replace(" ", String.Empty);
      shape = row[4];

      int iter = 5;


      // Missing text fields raise an exception that propagates out of CroSecTable.read instead of
      // making this method return false.
      if (family.Trim() == "")
        throw new System.Exception("Cross section without family name encountered.");
      if (name.Trim() == "")
        throw new System.Exception("Cross section without name encountered.");
      if (shape.Trim() == "")
        throw new System.Exception("Cross section without shape identifier (e.g. 'I', 'O',...) encountered.");

      _dims = new System.Nullable<double>[cdims.Length];
      for (int i = 0; i < cdims.Length; i++)
      {
        // A null result stays null; any other value is multiplied by its column factor into the
        // unit base used internally.
        _dims[i] = CSVReader.ToDouble(row[i + iter]);
        if (_dims[i] != null)
          _dims[i] = _dims[i] * cdims[i];
      }

      iter += cdims.Length;


      // Property columns start at index 15, after the five text columns and the ten dimension
      // columns.
      _props = new System.Nullable<double>[cprops.Length];
      for (int i = 0; i < cprops.Length; i++)
      {
        _props[i] = CSVReader.ToDouble(row[i + iter]);
        if (_props[i] != null)
          _props[i] = _props[i] * cprops[i];
      }

      iter += cprops.Length;


      // The product id is read from column 34, right after the last property.
      product = (System.Nullable<int>)CSVReader.ToLong(row[iter]);

      return true;
    }

    public override string ToString()
    {
      // The leading ";" leaves the marker column empty, so reading this text back with
      // readFromTable marks the row as verified.
      string str = ";";
      str += '"' + country + "\";";
      str += '"' + family + "\";";
      str += '"' + name + "\";";
      str += '"' + shape + "\";";

      double[] cdims = dims_conv;
      double[] cprops = props_conv;

      // Dividing by the same factors undoes the scaling done in readFromTable; a null value gives
      // an empty cell.
      for (int i = 0; i < _dims.Length; i++)
      {
        if (_dims[i] != null)
          str += _dims[i] / cdims[i];
        str += ";";
      }
      // Pads with empty cells when the array is shorter than the conversion table, so later
      // columns keep their positions.
      for (int i = _dims.Length; i < cdims.Length; i++)
      {
        str += ";";
      }

      for (int i = 0; i < _props.Length; i++)
      {
        if (_props[i] != null)
          str += _props[i] / cprops[i];
        str += ";";
      }
      for (int i = _props.Length; i < cprops.Length; i++)
      {
        str += ";";
      }

      str += product;

      return str;
    }


    /// <summary>
    /// The parameter, which hides the field of the same name, holds the calculated values;
    /// this.props holds the table values. An entry is skipped when the table value is null or the
    /// calculated value is null or zero. Only indices present in both arrays are compared.
    /// </summary>
    public virtual string verifyProps(System.Nullable<double>[] _props)
    {
      string err = "";
      for (int i = 0;
           i < Math.Min(_props.Length, props.Length);
           i++)
        if (props[i] != null && _props[i].GetValueOrDefault() != 0.0)
        {
          double a = _props[i].GetValueOrDefault();
          double b = (double)props[i];
          // Relative to the size of the calculated value a, which the check above keeps nonzero.
          // Example: a = 10, b = 12 gives 0.2, reported as "20.0%".
          double delta = Math.Abs(a - b) / Math.Abs(a);
          if (delta > max_verifiy_delta)
            err += "cross section '"
              + name + "': property '" + props_caps[i] + "' in table deviates by "
              + String.Format("{0:0.0%}", delta)
              + " from calculated value.\n";
        }

      return err;
    }

  }

  public class CroSecTable : CSVReader
  {
    public List<CroSec> crosecs { get { return _crosecs; } }
    private List<CroSec> _crosecs = new List<CroSec>();

    public CroSecTable() { }

    public string read(string path) { return read(path, -1); }
    /// <summary>
    /// Rows are processed only from the count before this call, so earlier files stay untouched.
    /// </summary>
    public string read(string path, int fieldID)
    {
      string err = "";
      int iter = itemsTable.Count;
      read(path, fieldID, true, true);
      // One row object serves every row; each readFromTable call overwrites its fields before it
      // is passed on.
      CroSecTableRow crosj = new CroSecTableRow();
      for (int i = iter; i < itemsTable.Count; i++)
      {
        if (crosj.readFromTable(itemsTable[i]))
        {
          // Errors found while building the cross-section are appended to err through the ref
          // parameter.
          CroSec crosec = CroSec.buildFromTableRow(crosj, ref err);
          _crosecs.Add(crosec);
        }
        else
          err += "Could not read data from row " + lineNumber(i) + ".\n";
      }


      return err;
    }
  }
}
