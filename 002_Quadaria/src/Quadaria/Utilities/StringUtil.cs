using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Quadaria.Utilities
{
  /// <summary>
  /// String helpers of the configuration, the messages and the command lines.
  /// </summary>
  public static class StringUtil
  {
    /// <summary>
    /// Shortens <paramref name="s"/> to <paramref name="maxLength"/> characters: the head, the
    /// ellipsis ("…" by default) and the last <paramref name="tail"/> characters.
    /// </summary>
    public static string Shorten(this string s, int maxLength, string ellipsis = null, int tail = 0)
    {
      if (s == null || s.Length <= maxLength) return s;
      ellipsis = ellipsis ?? "…";
      int head = Math.Max(0, maxLength - ellipsis.Length - tail);
      return s.Substring(0, head) + ellipsis + s.Substring(s.Length - Math.Min(tail, s.Length - head));
    }

    /// <summary>
    /// A configured format text as a format string: surrounding quotes are removed; null stays null.
    /// </summary>
    public static string ToFormat(this string s)
    {
      if (s == null) return null;
      var t = s.Trim();
      if (t.Length >= 2 && (t[0] == '"' || t[0] == '\'') && t[t.Length - 1] == t[0])
        t = t.Substring(1, t.Length - 2);
      return t;
    }

    public static string WithoutBlankLines(this string s)
    {
      return string.Join("\n", Regex.Split(s ?? string.Empty, IniGrammar.line_break)
        .Where(line => !string.IsNullOrWhiteSpace(line)));
    }

    /// <summary>
    /// A non-empty text with the separator appended (or put in front); an empty text stays empty.
    /// </summary>
    public static string AddSeparator(this string s, string separator, bool before = false)
    {
      if (string.IsNullOrEmpty(s)) return s ?? string.Empty;
      return before ? separator + s : s + separator;
    }

    /// <summary>
    /// Command-line arguments joined by spaces; an argument with spaces or quotes is quoted.
    /// </summary>
    public static string ArgumentsAsString(IEnumerable<string> args)
    {
      return string.Join(" ", args.Select(a =>
        a.Length > 0 && a.IndexOfAny(new[] { ' ', '\t', '"' }) < 0 ? a : "\"" + a.Replace("\"", "\\\"") + "\""));
    }

    /// <summary>
    /// One bulleted line an item, at most <paramref name="maxItems"/>; a last line tells how many more there are.
    /// </summary>
    public static string AsBulletString(IEnumerable<string> items, int maxItems, string bullet)
    {
      var list = items.ToList();
      var lines = list.Take(maxItems).Select(i => bullet + " " + i).ToList();
      if (list.Count > maxItems)
        lines.Add(bullet + " … " + (list.Count - maxItems) + " more");
      return string.Join("\n", lines);
    }

    /// <summary>
    /// Letters and digits in the mathematical bold characters, for texts that cannot be formatted.
    /// </summary>
    public static string BoldSham(string s)
    {
      var text = new StringBuilder();
      foreach (char c in s ?? string.Empty)
      {
        if (c >= 'A' && c <= 'Z') text.Append(char.ConvertFromUtf32(0x1D400 + c - 'A'));
        else if (c >= 'a' && c <= 'z') text.Append(char.ConvertFromUtf32(0x1D41A + c - 'a'));
        else if (c >= '0' && c <= '9') text.Append(char.ConvertFromUtf32(0x1D7CE + c - '0'));
        else text.Append(c);
      }
      return text.ToString();
    }

    public static string PrefixLines(string text, string prefix)
    {
      return string.Join("\n", Regex.Split(text ?? string.Empty, IniGrammar.line_break).Select(l => prefix + l));
    }

    /// <summary>
    /// Trims every line of the text.
    /// </summary>
    public static string LineTrim(string text)
    {
      return string.Join("\n", Regex.Split(text ?? string.Empty, IniGrammar.line_break).Select(l => l.Trim()));
    }

    /// <summary>
    /// Removes control and zero-width characters (line breaks and tabs stay).
    /// </summary>
    public static string RemoveInvisibleChars(string s)
    {
      if (s == null) return null;
      return new string(s.Where(c =>
        c == '\n' || c == '\r' || c == '\t' ||
        !(char.IsControl(c) || c == '\u200B' || c == '\u200C' || c == '\u200D' || c == '\u2060' || c == '\uFEFF')).ToArray());
    }

    /// <summary>
    /// An empty, missing or "auto" value means: resolve automatically.
    /// </summary>
    public static bool IniValueIsAuto(string value)
    {
      return string.IsNullOrWhiteSpace(value) || value.Trim().Equals("auto", StringComparison.OrdinalIgnoreCase);
    }

    public static string NormalizeAuto(string value)
    {
      return IniValueIsAuto(value) ? "auto" : value.Trim();
    }

    /// <summary>
    /// A unit in its canonical spelling: trimmed, the Greek mu as the micro sign, "u" before a
    /// unit letter as micro; with <paramref name="deleteSpace"/> without any spaces.
    /// </summary>
    public static string NormalizeUnit(string unit, bool deleteSpace = false)
    {
      if (unit == null) return null;
      var u = unit.Trim().Replace('\u03BC', '\u00B5');
      u = Regex.Replace(u, @"^u(?=[mN]\b|in\b)", "\u00B5");
      return deleteSpace ? Regex.Replace(u, @"\s+", string.Empty) : u;
    }

    public static string NormalizeUnit(ref string unit, bool deleteSpace = false)
    {
      return unit = NormalizeUnit(unit, deleteSpace);
    }

    /// <summary>
    /// "rgb(r, g, b)", or the name of a known colour.
    /// </summary>
    public static string FromColor(Color color)
    {
      if (color.IsNamedColor) return color.Name;
      if (color.A != 255) return $"rgba({color.R}, {color.G}, {color.B}, {color.A})";
      return $"rgb({color.R}, {color.G}, {color.B})";
    }

    /// <summary>
    /// A colour from a name, "#rgb", "#rrggbb", "#aarrggbb", "rgb(r, g, b)", "rgba(r, g, b, a)" or
    /// "r, g, b"; components may be numbers, percentages or "#hh".
    /// </summary>
    public static Color ParseColor(string text)
    {
      var s = text.Trim();
      var m = Regex.Match(s, @"^(?:rgba?\s*\()?\s*([^,|()\s]+)\s*[,\s]\s*([^,|()\s]+)\s*[,\s]\s*([^,|()\s]+)(?:\s*[,\s]\s*([^,|()\s]+))?\s*\)?$");
      if (m.Success)
      {
        int Component(string c) =>
          c.EndsWith("%") ? (int)Math.Round(255 * double.Parse(c.TrimEnd('%'), CultureInfo.InvariantCulture) / 100)
          : c.StartsWith("#") ? int.Parse(c.Substring(1), NumberStyles.HexNumber)
          : int.Parse(c, CultureInfo.InvariantCulture);
        int r = Component(m.Groups[1].Value), g = Component(m.Groups[2].Value), b = Component(m.Groups[3].Value);
        return m.Groups[4].Success ? Color.FromArgb(Component(m.Groups[4].Value), r, g, b) : Color.FromArgb(r, g, b);
      }
      var hex = Regex.Match(s, @"^#([0-9a-fA-F]{3,8})$");
      if (hex.Success)
      {
        var h = hex.Groups[1].Value;
        if (h.Length == 3 || h.Length == 4) h = string.Concat(h.Select(c => new string(c, 2)));
        if (h.Length == 6) h = "FF" + h;
        if (h.Length == 8) return Color.FromArgb(int.Parse(h, NumberStyles.HexNumber));
      }
      var named = Color.FromName(s);
      if (named.IsKnownColor) return named;
      throw new FormatException("'" + text + "' is no colour.");
    }

    /// <summary>
    /// The value as a <typeparamref name="T"/> (numbers in the invariant culture, enums by name,
    /// colours as in ParseColor); throws when it is none. The second argument only names the type.
    /// </summary>
    public static T ParseAs<T>(this string value, T typeWitness = default)
    {
      return (T)Parse(value, typeof(T));
    }

    public static IEnumerable<T> ParseAs<T>(IEnumerable<string> values)
    {
      return values.Select(v => v.ParseAs<T>()).ToList();
    }

    /// <summary>
    /// Parses a value of the configuration type named <paramref name="typeName"/> (bool, int,
    /// double, culture, an enum of this library); other type names take any text.
    /// </summary>
    public static object ParseAs(string value, string typeName)
    {
      switch (typeName)
      {
        case "bool": return Parse(value, typeof(bool));
        case "int": return Parse(value, typeof(int));
        case "double": return Parse(value, typeof(double));
        case "color": return ParseColor(value);
        case "culture": return CultureInfo.GetCultureInfo(value.Trim());
      }
      var enumType = typeof(StringUtil).Assembly.GetTypes().FirstOrDefault(t => t.IsEnum && t.Name == typeName);
      return enumType != null ? Parse(value, enumType) : value;
    }

    private static object Parse(string value, Type type)
    {
      if (value == null) throw new ArgumentNullException(nameof(value));
      var s = value.Trim();
      var target = Nullable.GetUnderlyingType(type) ?? type;
      if (target == typeof(string)) return value;
      if (target == typeof(Color)) return ParseColor(s);
      if (target.IsEnum) return Enum.Parse(target, s, true);
      if (target == typeof(bool)) return bool.Parse(s);
      if (target == typeof(double)) return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
      if (target == typeof(float)) return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
      if (target == typeof(int)) return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
      if (target == typeof(long)) return long.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
      return TypeDescriptor.GetConverter(target).ConvertFromInvariantString(s);
    }
  }
}
