/*
 * Turns lists of Grasshopper wrapper objects into plain lists of their wrapped values, compares
 * int arrays by their first two entries, and reads key/value settings from an ini file through one
 * shared instance. INIReader parses the file once, on the first Instance call, into a dictionary
 * that all typed getters read. The getters without a default throw on a missing key or a bad
 * format. The overloads with a default catch any exception and return that default.
 */
using System.Collections.Generic;

using Rhino.Geometry;
using Rhino;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;


using Quadaria.Materials;
using Quadaria.Supports;
using Quadaria.Geometry;
using Quadaria.CrossSections;
using Quadaria.Loads;
using Quadaria.Elements;
using Quadaria.Models;


namespace Quadaria.Utilities
{
	/// <summary>
	/// Each overload reads Count from the input list, so the list itself must not be null. Null
	/// wrappers inside it are dropped.
	/// </summary>
	public class FromGH
	{
		public static List<FemMaterial> Values(List<GH_FemMaterial> in_gh_list)
		{
			// The capacity is the input size, but skipped nulls make the result shorter; for
			// example, three wrappers with one null yield two values.
			List<FemMaterial> in_list = new List<FemMaterial>(in_gh_list.Count);
			foreach (GH_FemMaterial in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<CroSec> Values(List<GH_CrossSection> in_gh_list)
		{
			List<CroSec> in_list = new List<CroSec>(in_gh_list.Count);
			foreach (GH_CrossSection in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<GrassElement> Values(List<GH_Element> in_gh_list)
		{
			List<GrassElement> in_list = new List<GrassElement>(in_gh_list.Count);
			foreach (GH_Element in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<ElemSet> Values(List<GH_ElemSet> in_gh_list)
		{
			List<ElemSet> in_list = new List<ElemSet>(in_gh_list.Count);
			foreach (GH_ElemSet in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<Load> Values(List<GH_Load> in_gh_list)
		{
			List<Load> in_list = new List<Load>(in_gh_list.Count);
			foreach (GH_Load in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<Support> Values(List<GH_Support> in_gh_list)
		{
			List<Support> in_list = new List<Support>(in_gh_list.Count);
			foreach (GH_Support in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<bool> Values(List<GH_Boolean> in_gh_list)
		{
			List<bool> in_list = new List<bool>(in_gh_list.Count);
			foreach (GH_Boolean in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<Point3d> Values(List<GH_Point> in_gh_list)
		{
			List<Point3d> in_list= new List<Point3d>(in_gh_list.Count);
			foreach (GH_Point in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<Vector3d> Values(List<GH_Vector> in_gh_list)
		{
			List<Vector3d> in_list = new List<Vector3d>(in_gh_list.Count);
			foreach (GH_Vector in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<Curve> Values(List<GH_Curve> in_gh_list)
		{
			List<Curve> in_list= new List<Curve>(in_gh_list.Count);
			foreach (GH_Curve in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<string> Values(List<GH_String> in_gh_list)
		{
			List<string> in_list = new List<string>(in_gh_list.Count);
			foreach (GH_String in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<int> Values(List<GH_Integer> in_gh_list)
		{
			List<int> in_list = new List<int>(in_gh_list.Count);
			foreach (GH_Integer in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<double> Values(List<GH_Number> in_gh_list)
		{
			List<double> in_list = new List<double>(in_gh_list.Count);
			foreach (GH_Number in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}

		public static List<Mesh> Values(List<GH_Mesh> in_gh_list)
		{
			List<Mesh> in_list = new List<Mesh>(in_gh_list.Count);
			foreach (GH_Mesh in_gh in in_gh_list)
				if (null != in_gh) in_list.Add(in_gh.Value);
			return in_list;
		}
	}
}

/// <summary>
/// Only indices 0 and 1 are read, so arrays must have at least two elements and any further entries
/// are ignored by both Equals and GetHashCode.
/// </summary>
public class IntArr2EqualityComparer : IEqualityComparer<int[]>
{
	public bool Equals(int[] x, int[] y)
	{
		if (x[0] != y[0])
			return false;
		if (x[1] != y[1])
			return false;
		return true;
	}
	public int GetHashCode(int[] obj)
	{
		// For {1, 2} the hash is 17*23+1 = 392, then 392*23+2 = 9018.
		int result = 17;
		result = result * 23 + obj[0];
		result = result * 23 + obj[1];
		return result;
	}
}
namespace Quadaria.Utilities
{
	using System.Text.RegularExpressions;
        using System.IO;
        using System.Drawing;
        using System.Globalization;
	
	public class INIReader
	{
		/// <summary>
		/// Created lazily by Instance and then reused for the rest of the process.
		/// </summary>
		private static INIReader instance = null;
		
		/// <summary>
		/// Maps trimmed keys to trimmed values. It stays empty when no file is found, so every
		/// getter that takes a default then returns its default.
		/// </summary>
		private Dictionary<string, string> _values = null;
		
		/// <summary>
		/// Non-empty only when neither the given path nor the fixed fallback path exists.
		/// </summary>
		public string warning = "";

		private INIReader(string path)
		{
			_values = new Dictionary<string, string>();
			string default_path = "C:/quadaria.ini";
			// The given path is tried first, then the fixed fallback; only when both are missing
			// does the constructor return without parsing.
			if (!File.Exists(path)) {
				if (!File.Exists(default_path)) {
					warning = "Neither file " + path + " nor " +
						"file " + default_path + " found. " + "\n" +
						"Default values will be used " +
						"instead of ini-file values.";
					return;
				}
				else
					path = default_path;
			}

			List<string> lines = new List<string>();

			using(StreamReader file = new StreamReader(path)) {
				while (!file.EndOfStream) {
					// Each line keeps its leading whitespace here; readValues trims both ends
					// before matching.
					string s = file.ReadLine().TrimEnd();
					lines.Add(s);
				}
			}

			readValues(lines);
		}

		private void readValues(List<string> lines)
                {
                        // Both '#' and ';' start a comment, and both are inserted into the regex
                        // character classes below.
                        string comchar = "#;";
                        string commentPattern = "(\\s*["+comchar+"](?<comment>.*))?";
                        // The entry is everything before the first '='. The value is one or more
                        // characters other than '=', '#' or ';', optionally followed by a comment.
                        // For example, "color = red ; note" gives entry "color" and value "red".
                        // Lines like "a=b=c" or "a=" do not match and are skipped.
                        Regex kvPattern = new Regex("^"
                            + "[ \\t]*(?<entry>([^=])+)="
                            + "(?<value>([^="+comchar+"])+)"
                            + commentPattern
                            + "$");

                        for (int i = 0; i < lines.Count; i++) {
                                string s = lines[i].Trim();
                                // Blank lines and lines that start with a comment character are
                                // skipped before the key/value match.
                                if ((s == "") || Regex.IsMatch(s, $"^[ \\t]*[{comchar}]"))
                                        continue;
                                Match match = kvPattern.Match(s);
                                if (match.Success) {
					string entry = match.Groups["entry"].Value.Trim();
                                        string value = match.Groups["value"].Value.Trim();
					// A key that appears again overwrites its earlier value, so the last
					// occurrence wins.
					_values[entry] = value;
                                }
                        }
                }
		
		/// <summary>
		/// The path only matters on the first call; after that the existing instance is returned
		/// whatever path is passed.
		/// </summary>
		public static INIReader Instance(string path)
		{
			if (null == instance)
				instance = new INIReader(path);
			return instance;
		}
		
		public static INIReader Instance()
		{
			if (null == instance) {
				// The default location is a Quadaria subfolder under the path returned by
				// GrassshopperPluginPath.
				string path = Quadaria.Utilities.Utils.GrassshopperPluginPath()
					+ @"Quadaria\quadaria.ini";
				return Instance(path);
			}
			return instance;
		}
		
		public string asString(string key)
		{
			// The dictionary indexer throws KeyNotFoundException for an absent key; the
			// default-taking overload relies on this.
			string val = _values[key];
			// Removes every double quote, not only surrounding ones, so "\"a\"b\"" becomes ab.
			val = val.Replace("\"", "");
			return val;
		}
		
		public string asString(string key, string default_value)
		{
			try {
				return asString(key);
			} catch (System.Exception) {
			} // closing catch
			return default_value;
		}
		
		public bool asBool(string key)
		{
			string val = _values[key];
			// Case-insensitive: "true" and "True" give true, and any other text, such as "yes" or
			// "1", gives false.
			val = val.Trim().ToUpper();
			return (val == "TRUE");
		}
		
		public bool asBool(string key, bool default_value)
		{
			try {
				return asBool(key);
			} catch (System.Exception) {
			} // closing catch
			return default_value;
		}
		
		public int asInt(string key)
		{
			// Parses with the current culture and throws FormatException on non-integer text.
			return System.Int32.Parse(_values[key]);
		}
		
		public int asInt(string key, int default_value)
		{
			try {
				return asInt(key);
			} catch (System.Exception) {
			} // closing catch
			return default_value;
		}
		
		public double asDouble(string key)
		{
			// Invariant culture makes '.' the decimal separator whatever the system locale is.
			return System.Double.Parse(_values[key], CultureInfo.InvariantCulture);
		}
		
		public double asDouble(string key, double default_value)
		{
			try {
				return asDouble(key);
			} catch (System.Exception) {
			} // closing catch
			return default_value;
		}
		
		public Color asColor(string key)
		{
			Color color;
			string s_color = _values[key];
			// An unknown name does not throw here, so the default overload falls back only when
			// the key is missing.
			color = Color.FromName(s_color);
			return color;
		}
		
		public Color asColor(string key, Color default_value)
		{
			try {
				return asColor(key);
			} catch (System.Exception) {
			} // closing catch
			return default_value;
		}
		
		public List<Color> asColorList(string key)
		{
			List<Color> color_list = new List<Color>();
			string s_value = _values[key];
			// Entries are separated by '|', and each is either an "(r, g, b)" triple or a color
			// name. For example, "(255,0,0)|Blue" gives opaque red followed by Blue.
			string[] s_colors = s_value.Split('|');
			// Each component is one to three digits. A value such as 300 matches, but
			// Color.FromArgb then throws, so the default overload returns its default list.
			Regex rgb_pattern = new Regex("\\(" +
				"[ \\t]*(\\d{3}|\\d{2}|\\d{1})[ \\t]*," +
				"[ \\t]*(\\d{3}|\\d{2}|\\d{1})[ \\t]*," +
				"[ \\t]*(\\d{3}|\\d{2}|\\d{1})[ \\t]*" +
				"\\)");
			foreach (string s_col in s_colors) {
				Match rgb_match = rgb_pattern.Match(s_col);
				if (rgb_match.Success) {
					int iR = System.Convert.ToInt32(rgb_match.Groups[1].Value.Trim());
					int iG = System.Convert.ToInt32(rgb_match.Groups[2].Value.Trim());
					int iB = System.Convert.ToInt32(rgb_match.Groups[3].Value.Trim());
					// Alpha is fixed at 255, so triples always produce opaque colors.
					color_list.Add(Color.FromArgb(255, iR, iG, iB));
				} else {
					// Text that is not a triple is looked up as a color name after trimming the
					// spaces around it.
					color_list.Add(Color.FromName(s_col.Trim()));
				}
			}
			return color_list;
		}
		
		public List<Color> asColorList(string key,
				List<Color> default_value)
		{
			try {
				return asColorList(key);
			} catch (System.Exception) {} // closing catch
			return default_value;
		}
	}  // closing class INIReader
}  // closing namespace
