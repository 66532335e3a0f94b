/*
 * Holds one row of a semicolon-separated cross-section table and converts it in both directions.
 * readFromTable splits a line of cells into classification text, ten dimensions and twenty section
 * properties, and scales each number from its table unit (mm, cm, cm2 … cm6) into base units
 * through UnitsConversionFactory. ToString divides by the same factors to write the row back.
 * captionHeadings and captionUnits give the two matching header lines, and verifyProps compares
 * the stored properties with another set of values. dims_conv, props_conv, props_caps and both
 * caption strings are all indexed by position, so they must keep the same column order.
 */
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.CrossSections
{
  public class CroSecTableRow
  {
    /// <summary>
    /// Set when the second cell holds "x" in any letter case.
    /// </summary>
    public bool obsolete;  // csv field
    /// <summary>
    /// Read from the last cell; null when that cell does not parse as a number.
    /// </summary>
    public int? product;  // csv field

    /// <summary>
    /// True when the first cell is blank. ToString always writes that cell empty, so a row it
    /// writes reads back as verified.
    /// </summary>
    public bool verified;  // csv field

    // Classification

    public string country = string.Empty;  // csv field  CountryID
    public string family = string.Empty;  // csv field  section family
    public string name = string.Empty;  // csv field  specific member of section family
    public string shape = string.Empty; // csv field

    // verification

    public static double max_verifiy_delta = 0.1;

    /// <summary>
    /// Display names of the twenty properties, in the same order as props_conv and the property
    /// columns; verifyProps uses them in its messages.
    /// </summary>
    private readonly string[] props_caps = { "zs", "A", "Ay", "Az", "Iyy",
      "Wely_upper", "Wely_lower", "Wply", "iy",
      "Izz", "Welz", "Wplz", "iz", "Iyz", "Ipp", "Wt", "Cw",
      "alpha_y", "alpha_z", "alpha_lt" };

    #region properties for readonly access and results from the csv table


    /// <summary>
    /// Ten dimensions in base units, null where the cell was empty or not numeric; the first seven
    /// come from mm columns and the last three from cm columns.
    /// </summary>
    private double?[] _dims;
    public double?[] dims { get => _dims; set => _dims = value; }

    /// <summary>
    /// Twenty section properties in base units, in props_caps order.
    /// </summary>
    private double?[] _props;
    public double?[] props { get => _props; set => _props = value; }

    /// <summary>
    /// Text of the first dimension cell, kept only when that cell is not a number, so a profile can
    /// carry an outline description in place of a height.
    /// </summary>
    private string _geometry = null;
    public string Geometry
    {
      get => _geometry;
      set => _geometry = value;
    }

    /// <summary>
    /// Factors that turn one table unit into base units, one per dimension column; the array is
    /// rebuilt from the conversion factory on every access.
    /// </summary>
    private double[] dims_conv
    {
      get
      {
        UnitsConversionFactory convFac = UnitsConversionFactory.Conv();
        UnitConversion u_cm = convFac.InOutConversion["cm"];
        UnitConversion u_mm = convFac.InOutConversion["mm"];

        return new double[] {
          u_mm.toBase(1.0),
          u_mm.toBase(1.0),
          u_mm.toBase(1.0),

          u_mm.toBase(1.0),
          u_mm.toBase(1.0),
          u_mm.toBase(1.0),
          u_mm.toBase(1.0),
          u_cm.toBase(1.0),
          u_cm.toBase(1.0),
          u_cm.toBase(1.0),
        };
      }
    }

    /// <summary>
    /// Per-property factors, using cm, cm2, cm3, cm4 or cm6 per column as captionUnits lists them,
    /// with 1.0 for the last three columns, which carry no unit.
    /// </summary>
    private double[] props_conv
    {
      get
      {
        UnitsConversionFactory convFac = UnitsConversionFactory.Conv();

        UnitConversion u_cm = convFac.InOutConversion["cm"];
        UnitConversion u_cm2 = convFac.InOutConversion["cm2"];
        UnitConversion u_cm3 = convFac.InOutConversion["cm3"];
        UnitConversion u_cm4 = convFac.InOutConversion["cm4"];
        UnitConversion u_cm6 = convFac.InOutConversion["cm6"];

        return new double[]{ u_cm.toBase(1.0), // zs
          u_cm2.toBase(1.0),
          u_cm2.toBase(1.0),
          u_cm2.toBase(1.0),

          u_cm4.toBase(1.0),

          u_cm3.toBase(1.0),
          u_cm3.toBase(1.0),
          u_cm3.toBase(1.0),

          u_cm.toBase(1.0),

          u_cm4.toBase(1.0),
          u_cm3.toBase(1.0),
          u_cm3.toBase(1.0),
          u_cm.toBase(1.0),

          u_cm4.toBase(1.0),

          u_cm4.toBase(1.0),
          u_cm3.toBase(1.0),
          u_cm6.toBase(1.0),

          1.0,
          1.0,
          1.0,
        };
      }
    }

    #endregion

    #region methods
    /// <summary>
    /// Header line with 37 quoted, semicolon-separated captions that match the cell layout of
    /// readFromTable and ToString.
    /// </summary>
    public string captionHeadings()
    {
      return ("\"#\";" + "\"obsolete\";"
        + "\"country\";\"family\";\"name\";"
        + "\"shape\";\"h\";\"t_web\";\"b_upper\";\"t_upper\";\"b_lower\";\"t_lower\";\"r\";"
        + "\"ex\";\"ey\";\"ez\";"
        + "\"zs\";"
        + "\"A\";\"A_y\";\"A_z\";"
        + "\"Iy\";"
        + "\"Wy_u\";"
        + "\"Wy_l\";"
        + "\"Wply\";"
        + "\"i_y\";"
        + "\"Iz\";"
        + "\"Wz\";"
        + "\"Wplz\";"
        + "\"i_z\";"
        + "\"Iyz\";"
        + "\"It\";"
        + "\"Wt\";"
        + "\"Cw\";"
        + "\"alpha_y\";"
        + "\"alpha_z\";"
        + "\"alpha_lt\";"
        + "\"Product\"");
    }
    /// <summary>
    /// Unit line for the same 37 columns; each unit matches the factor applied to that column in
    /// dims_conv or props_conv.
    /// </summary>
    public string captionUnits()
    {
      return ("\"#\";" + "\"x\";"
        + "\"-\";\"-\";\"-\";"
        + "\"-\";\"mm\";\"mm\";\"mm\";\"mm\";\"mm\";\"mm\";\"mm\";"
        + "\"cm\";\"cm\";\"cm\";"
        + "\"cm\";"
        + "\"cm2\";\"cm2\";\"cm2\";"
        + "\"cm4\";"
        + "\"cm3\";"
        + "\"cm3\";"
        + "\"cm3\";"
        + "\"cm\";"
        + "\"cm4\";"
        + "\"cm3\";"
        + "\"cm3\";"
        + "\"cm\";"
        + "\"cm4\";"
        + "\"cm4\";"
        + "\"cm3\";"
        + "\"cm6\";"
        + "\"-\";"
        + "\"-\";"
        + "\"-\";"
        + "\"-\"");
    }

    /// <summary>
    /// Fills the row from the cells of one table line. Returns false when every cell is blank, and
    /// throws when family, name or shape is empty. Cell layout: 0 verified marker, 1 obsolete, 2
    /// country, 3 family, 4 name, 5 shape, 6–15 dimensions, 16–35 properties, 36 product.
    /// </summary>
    public bool readFromTable(List<String> row)
    {
      if (row.All(string.IsNullOrWhiteSpace))
        return false;

      double[] conv_dims = dims_conv;
      double[] conv_props = props_conv;

      // Short lines are padded with empty cells up to index 36, so missing trailing columns read
      // as null instead of throwing; the caller's list is modified. Example: a 20-cell line gains
      // 17 empty cells.
      if (row.Count <= 6 + conv_dims.Length + conv_props.Length)
      {
        for (int i = row.Count;
          i <= 6 + conv_dims.Length + conv_props.Length;
          i++)
          row.Add(string.Empty);
      }

      int c = 0;
      verified = row[c++].Trim() == string.Empty;
      obsolete = row[c++].Trim().ToLower() == "x";
      country = row[c++];
      family = row[c++];
      name = row[c++].Trim();
      shape = row[c++];

      if (family.Trim() == string.Empty)
        throw new Exception("Cross section without family name encountered.");

      if (name.Trim() == string.Empty)
        throw new Exception("Cross section without name encountered.");

      if (shape.Trim() == string.Empty)
        throw new Exception("Cross section without shape identifier " +
          "(e.g. 'I', 'O',...) encountered.");

      _dims = new double?[conv_dims.Length];
      for (int i = 0; i < conv_dims.Length; i++)
      {
        _dims[i] = CSVReader.ToDouble(row[i + c]);
        if (_dims[i] != null)
          _dims[i] *= conv_dims[i];
      }

      // we have outline geometry for profiles
      if (_dims[0] == null)
        _geometry = row[c];

      // c now points at the first property cell, index 16.
      c += conv_dims.Length;

      _props = new double?[conv_props.Length];
      for (int i = 0; i < conv_props.Length; i++)
      {
        _props[i] = CSVReader.ToDouble(row[i + c]);
        if (_props[i] != null)
          _props[i] *= conv_props[i];
      }

      c += conv_props.Length;

      // c is 36 here, the product column.
      product = (int?)CSVReader.ToLong(row[c]);

      return true;
    }

    /// <summary>
    /// Writes the row back in table units as 37 semicolon-separated cells, the reverse of
    /// readFromTable. With nround &gt;= 0 each value is rounded to that many decimals; a negative
    /// nround writes full precision. Example: a height stored as 200 × u_mm.toBase(1.0) is written
    /// as 200.
    /// </summary>
    public string ToString(int nround = -1)
    {
      // The first cell is left empty.
      string s = ";";
      s += ((obsolete) ? "\"x\";" : ";");
      s += ("\"" + country + "\";");
      s += ("\"" + family + "\";");
      s += ("\"" + name + "\";");
      s += ("\"" + shape + "\";");

      double[] conv_dims = dims_conv;
      double[] conv_props = props_conv;

      for (int i = 0; i < _dims.Length; ++i)
      {
        if (dims[i] != null)
        {
          if (nround < 0)
            s += (dims[i] / conv_dims[i]).Value.ToStringInv();
          else
            s += Math.Round((double)dims[i] / conv_dims[i], nround).ToStringInv();
        }
        // write outline geometry for profiles
        else if (i == 0 && _geometry != null)
          s += ("\"" + _geometry + "\"");

        s += ";";
      }

      // Pads with empty cells when dims was replaced through the setter by a shorter array, so the
      // property columns keep their positions.
      for (int i = _dims.Length; i < conv_dims.Length; ++i)
      {
        s += ";";
      }

      for (int i = 0; i < _props.Length; ++i)
      {
        if (props[i] != null)
        {
          if (nround < 0)
            s += (_props[i] / conv_props[i]).Value.ToStringInv();
          else
            s += Math.Round((double)_props[i] / conv_props[i], nround).ToStringInv();
        }
        s += ";";
      }

      for (int i = _props.Length; i < conv_props.Length; ++i)
      {
        s += ";";
      }

      // A null product appends nothing, which leaves the last cell empty.
      s += product;

      return s;
    }
    /// <summary>
    /// Compares the given calculated values, whose parameter shadows the props field by name, with
    /// the tabulated props. Returns one message line per property whose relative deviation
    /// |calculated − tabulated| / |calculated| exceeds max_verifiy_delta; an empty string means
    /// none did. Example: calculated 100 and tabulated 112 give 0.12, and the message says 12.0%.
    /// </summary>
    public virtual string verifyProps(double?[] _props)
    {
      string s = string.Empty;
      for (int i = 0; i < Math.Min(_props.Length, props.Length); ++i)
      {
        double calculated = _props[i] ?? 0.0;
        // A property is skipped when the table has no value or the calculated value is null or
        // zero, which also keeps the division defined.
        if (props[i] != null && calculated != 0.0)
        {
          double tabulated = (double)props[i];
          double d = Math.Abs(calculated - tabulated) / Math.Abs(calculated);
          if (d > max_verifiy_delta)
            s += "cross section '" + name + "': property '" +
              props_caps[i] + "' in table deviates by " +
              string.Format("{0:0.0%}", d) +
              " from calculated value.\n";
        }
      }
      return s;
    }
    #endregion
    public CroSecTableRow() { }
  }
}
