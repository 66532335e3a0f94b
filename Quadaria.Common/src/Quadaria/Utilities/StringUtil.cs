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
  /// String helpers of the configuration, the cross-section parsers and the message texts.
  /// </summary>
  public static class StringUtil
  {
    /// <summary>
    /// The English nickname, appended to a translated one when the user interface is not in English.
    /// </summary>
    public static string EnglishNickname(string nickname) =>
      CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? string.Empty : $" ({nickname})";

    #region ini values

    /// <summary>
    /// An empty value, "auto" or "Default" (any case; the menu's item) leaves the choice to the program.
    /// </summary>
    public static bool IniValueIsAuto(this string value) =>
      value == null || Regex.IsMatch(value, @"^\s*(auto|default)?\s*$", RegexOptions.IgnoreCase);

    /// <summary>
    /// "auto" for an auto value, else the trimmed value.
    /// </summary>
    public static string NormalizeAuto(this string value) => IniValueIsAuto(value) ? "auto" : value.Trim();

    /// <summary>
    /// Canonical spelling of a unit name: trimmed, spaces removed if asked, the micro prefix
    /// written as 'µ' (also for a leading 'u' or Greek mu); an auto value becomes empty.
    /// </summary>
    public static string NormalizeUnit(string name, bool deleteSpace = false)
    {
      if (name == null) return null;
      if (IniValueIsAuto(name)) return string.Empty;
      var n = name.Trim().Replace('\u03bc', 'µ');
      if (deleteSpace) n = Regex.Replace(n, @"\s+", string.Empty);
      if (Regex.IsMatch(n, @"^u(m|in)\b")) n = "µ" + n.Substring(1);
      return n;
    }

    public static string NormalizeUnit(ref string name, bool deleteSpace = false) =>
      name = NormalizeUnit(name, deleteSpace);

    /// <summary>
    /// Turns an ini format value into a .NET format string: surrounding quotes are removed and
    /// the escapes \n and \t become line break and tab.
    /// </summary>
    public static string ToFormat(this string value)
    {
      if (value == null) return null;
      var v = value.Trim();
      if (v.Length >= 2 && (v[0] == '"' || v[0] == '\'') && v[v.Length - 1] == v[0])
        v = v.Substring(1, v.Length - 2);
      return v.Replace("\\n", "\n").Replace("\\t", "\t");
    }

    /// <summary>
    /// Parses a value as T (numbers with the invariant culture, enums by name or number, colors
    /// by name, "#rrggbb" or "r,g,b[,a]"); an auto or empty value gives the fallback.
    /// </summary>
    public static T ParseAs<T>(this string value, T fallback = default)
    {
      if (value == null) return fallback;
      if (typeof(T) != typeof(string) && IniValueIsAuto(value)) return fallback;
      return (T)ParseAs(value, typeof(T));
    }

    public static IEnumerable<T> ParseAs<T>(IEnumerable<string> values) =>
      values?.Select(v => (T)ParseAs(v, typeof(T))).ToList();

    /// <summary>
    /// Parses a value as the type an ini default names: int, double, bool, string or color.
    /// </summary>
    public static object ParseAs(string value, string typeName)
    {
      switch (typeName.Trim().ToLowerInvariant())
      {
        case "int": return ParseAs(value, typeof(int));
        case "double": case "real": case "float": return ParseAs(value, typeof(double));
        case "bool": case "boolean": return ParseAs(value, typeof(bool));
        case "color": return ParseAs(value, typeof(Color));
        default: return value;
      }
    }

    private static object ParseAs(string value, Type type)
    {
      var v = value.Trim();
      var t = Nullable.GetUnderlyingType(type) ?? type;
      if (t == typeof(string)) return value;
      if (t == typeof(double)) return double.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture);
      if (t == typeof(float)) return float.Parse(v, NumberStyles.Float, CultureInfo.InvariantCulture);
      if (t == typeof(int)) return int.Parse(v, NumberStyles.Integer, CultureInfo.InvariantCulture);
      if (t == typeof(bool))
      {
        if (Regex.IsMatch(v, @"^(true|yes|on|1)$", RegexOptions.IgnoreCase)) return true;
        if (Regex.IsMatch(v, @"^(false|no|off|0)$", RegexOptions.IgnoreCase)) return false;
        throw new FormatException("'" + value + "' is not a boolean.");
      }
      if (t.IsEnum) return Enum.Parse(t, v, true);
      if (t == typeof(Color)) return ParseColor(v);
      return TypeDescriptor.GetConverter(t).ConvertFromInvariantString(v);
    }

    private static Color ParseColor(string v)
    {
      var m = Regex.Match(v, @"^#([0-9a-fA-F]{6}|[0-9a-fA-F]{8})$");
      if (m.Success)
      {
        var argb = Convert.ToUInt32(m.Groups[1].Value, 16);
        return Color.FromArgb((int)(m.Groups[1].Value.Length == 6 ? 0xFF000000u | argb : argb));
      }
      var parts = Regex.Replace(v.Trim(), @"^(rgba?)?\s*[(\[{]|[)\]}]$", string.Empty, RegexOptions.IgnoreCase).Split(',', ';').Select(p => p.Trim()).ToArray();
      if (parts.Length == 3 || parts.Length == 4)
      {
        var c = parts.Select(p => int.Parse(p, CultureInfo.InvariantCulture)).ToArray();
        return c.Length == 3 ? Color.FromArgb(c[0], c[1], c[2]) : Color.FromArgb(c[3], c[0], c[1], c[2]);
      }
      var named = Color.FromName(v);
      if (!named.IsKnownColor) throw new FormatException("'" + v + "' is not a color.");
      return named;
    }

    /// <summary>
    /// Text of a color that <see cref="ParseAs{T}(string, T)"/> reads back: its name if it is a
    /// named color, else "r,g,b" or "r,g,b,a".
    /// </summary>
    public static string FromColor(Color color)
    {
      if (color.IsNamedColor) return color.Name;
      return color.A == 255 ? $"{color.R},{color.G},{color.B}" : $"{color.R},{color.G},{color.B},{color.A}";
    }

    #endregion

    #region cleaning

    /// <summary>
    /// Removes control and format characters (e.g. zero-width spaces, byte order marks) and
    /// trims the result.
    /// </summary>
    public static string RemoveInvisibleChars(this string text) =>
      text == null ? null : new string(text.Where(c => !char.IsControl(c)
        && CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.Format).ToArray()).Trim();

    /// <summary>
    /// Removes '#'-comments up to the end of each line; lines left empty are dropped if asked.
    /// </summary>
    public static string RemoveComments(string text, bool removeEmptyLines = true)
    {
      if (text == null) return null;
      var lines = SplitLines(text).Select(l => { int i = l.IndexOf('#'); return i < 0 ? l : l.Substring(0, i); });
      if (removeEmptyLines) lines = lines.Where(l => l.Trim().Length > 0);
      return string.Join("\n", lines);
    }

    /// <summary>
    /// Trims every line; empty lines are dropped if asked, and the lines are joined by a line
    /// break or, if line breaks are not kept, by a space.
    /// </summary>
    public static string LineTrim(this string text, bool removeEmptyLines = true, bool keepLineBreaks = true)
    {
      if (text == null) return null;
      var lines = SplitLines(text).Select(l => l.Trim());
      if (removeEmptyLines) lines = lines.Where(l => l.Length > 0);
      return string.Join(keepLineBreaks ? "\n" : " ", lines).Trim();
    }

    public static string WithoutBlankLines(this string text) =>
      text == null ? null : string.Join("\n", SplitLines(text).Where(l => l.Trim().Length > 0));

    /// <summary>
    /// Replaces every character that is no letter, digit or underscore by an underscore.
    /// </summary>
    public static string regularizeName(string name) =>
      name == null ? null : Regex.Replace(name.Trim(), @"[^\p{L}\p{Nd}_]", "_");

    private static IEnumerable<string> SplitLines(string text) => text.Replace("\r\n", "\n").Split('\n');

    #endregion

    #region layout

    /// <summary>
    /// Shortens a text longer than maxLength: it keeps the start and the last keepEnd characters
    /// and puts the ellipsis between them.
    /// </summary>
    public static string Shorten(this string text, int maxLength, string ellipsis = null, int keepEnd = 0)
    {
      ellipsis = ellipsis ?? "…";
      if (text == null || text.Length <= maxLength) return text;
      keepEnd = Math.Max(0, Math.Min(keepEnd, maxLength - ellipsis.Length));
      int keepStart = Math.Max(0, maxLength - ellipsis.Length - keepEnd);
      return text.Substring(0, keepStart) + ellipsis + text.Substring(text.Length - keepEnd);
    }

    /// <summary>
    /// Puts the prefix and indent spaces before every line.
    /// </summary>
    public static string PrefixLines(this string text, string prefix, int indent = 0) =>
      text == null ? null : string.Join("\n", SplitLines(text).Select(l => new string(' ', indent) + prefix + l));

    /// <summary>
    /// One line per item, each starting with the bullet; more than maxItems items are cut and
    /// the number left out is told.
    /// </summary>
    public static string AsBulletString(IEnumerable<string> items, int maxItems, string bullet)
    {
      var list = items.ToList();
      var lines = list.Take(maxItems).Select(i => bullet + " " + i).ToList();
      if (list.Count > maxItems) lines.Add(bullet + " … (" + (list.Count - maxItems) + " more)");
      return string.Join("\n", lines);
    }

    /// <summary>
    /// Imitates bold text with the mathematical bold letters and digits of Unicode.
    /// </summary>
    public static string BoldSham(string text)
    {
      var sb = new StringBuilder();
      foreach (char c in text)
      {
        if (c >= 'A' && c <= 'Z') sb.Append(char.ConvertFromUtf32(0x1D400 + c - 'A'));
        else if (c >= 'a' && c <= 'z') sb.Append(char.ConvertFromUtf32(0x1D41A + c - 'a'));
        else if (c >= '0' && c <= '9') sb.Append(char.ConvertFromUtf32(0x1D7CE + c - '0'));
        else sb.Append(c);
      }
      return sb.ToString();
    }

    /// <summary>
    /// Puts the separator before (or after) a non-empty text that lacks it there.
    /// </summary>
    public static string AddSeparator(this string text, string separator, bool atStart = false)
    {
      if (string.IsNullOrEmpty(text)) return text ?? string.Empty;
      if (atStart) return text.StartsWith(separator) ? text : separator + text;
      return text.EndsWith(separator) ? text : text + separator;
    }

    public static string AsHex(this byte[] bytes) =>
      string.Concat(bytes.Select(b => b.ToString("x2", CultureInfo.InvariantCulture)));

    /// <summary>
    /// A command line of the arguments; those with spaces or quotes are quoted.
    /// </summary>
    public static string ArgumentsAsString(IEnumerable<string> args) =>
      string.Join(" ", args.Select(a => a.Length > 0 && !Regex.IsMatch(a, @"[\s""]") ? a : "\"" + a.Replace("\"", "\\\"") + "\""));

    #endregion

    #region brackets

    /// <summary>
    /// The contents of the outermost bracket pairs in the text, e.g. "(1,2)(3,(4))" gives "1,2"
    /// and "3,(4)".
    /// </summary>
    public static IEnumerable<string> SplitNestedBrackets(char open, char close, string text)
    {
      int depth = 0, start = 0;
      for (int i = 0; i < text.Length; i++)
      {
        if (text[i] == open && depth++ == 0) start = i + 1;
        else if (text[i] == close && depth > 0 && --depth == 0) yield return text.Substring(start, i - start);
      }
      if (depth != 0) throw new FormatException("unbalanced '" + open + "' in '" + text + "'.");
    }

    /// <summary>
    /// Splits the text at the separators that lie outside of all bracket pairs; parts are
    /// trimmed.
    /// </summary>
    public static IEnumerable<string> SplitBySeparatorOutsideOfBrackets(char open, char close, char separator, string text)
    {
      int depth = 0, start = 0;
      for (int i = 0; i < text.Length; i++)
      {
        if (text[i] == open) depth++;
        else if (text[i] == close) depth--;
        else if (text[i] == separator && depth == 0)
        {
          yield return text.Substring(start, i - start).Trim();
          start = i + 1;
        }
      }
      yield return text.Substring(start).Trim();
    }

    #endregion

    /// <summary>
    /// Similarity of two texts from 0 (nothing in common) to 1 (equal): one minus their edit
    /// distance (insertions, deletions, replacements) over the longer length.
    /// </summary>
    public static double GetStringSimilarity(string a, string b)
    {
      int n = Math.Max(a.Length, b.Length);
      if (n == 0)
        return 1.0;
      var prev = Enumerable.Range(0, b.Length + 1).ToArray();
      for (int i = 1; i <= a.Length; i++)
      {
        var cur = new int[b.Length + 1];
        cur[0] = i;
        for (int j = 1; j <= b.Length; j++)
          cur[j] = Math.Min(Math.Min(prev[j] + 1, cur[j - 1] + 1), prev[j - 1] + (a[i - 1] == b[j - 1] ? 0 : 1));
        prev = cur;
      }
      return 1.0 - (double)prev[b.Length] / n;
    }

    /// <summary>
    /// The fallback where the value is null or empty (or only white space, if asked).
    /// </summary>
    public static string WhenEmpty(string value, string fallback, bool whiteSpaceIsEmpty = false) =>
      (whiteSpaceIsEmpty ? string.IsNullOrWhiteSpace(value) : string.IsNullOrEmpty(value)) ? fallback : value;

    /// <summary>
    /// The languages of the resources of the given class: the neutral one and each culture for
    /// which a satellite assembly lies beside the class's assembly.
    /// </summary>
    public static IEnumerable<string> ExistingTranslations(Type resources, string neutralLanguage)
    {
      var assembly = resources.Assembly;
      var satellite = assembly.GetName().Name + ".resources.dll";
      var found = new List<string> { neutralLanguage };
      var dir = string.IsNullOrEmpty(assembly.Location) ? null : System.IO.Path.GetDirectoryName(assembly.Location);
      if (dir == null || !System.IO.Directory.Exists(dir)) return found;
      foreach (var sub in System.IO.Directory.GetDirectories(dir))
      {
        var name = System.IO.Path.GetFileName(sub);
        if (name == neutralLanguage || !System.IO.File.Exists(System.IO.Path.Combine(sub, satellite))) continue;
        try { found.Add(CultureInfo.GetCultureInfo(name).Name); }
        catch (CultureNotFoundException) { }
      }
      return found;
    }

    /// <summary>
    /// The name of a language in itself, e.g. "español" for "es"; an id that names no culture
    /// (such as "auto") is returned as it is.
    /// </summary>
    public static string LanguageFullName(string id)
    {
      if (IniValueIsAuto(id)) return id;
      try { return CultureInfo.GetCultureInfo(id).NativeName; }
      catch (CultureNotFoundException) { return id; }
    }

    static readonly Regex decimalDigits = new Regex(@"\.([0#]*)");

    /// <summary>
    /// The number of decimal places of a number format (quoted or not), e.g. 2 for
    /// '{0,9:0.00e+00}'; 0 where it has no decimal point.
    /// </summary>
    public static int GetCustomDecimalDigits(this string format)
    {
      var m = decimalDigits.Match(format.ToFormat() ?? string.Empty);
      return m.Success ? m.Groups[1].Length : 0;
    }

    /// <summary>
    /// The number format (unquoted) with the given number of decimal places, e.g. 3 turns
    /// '{0,9:0.00e+00}' into {0,9:0.000e+00}.
    /// </summary>
    public static string SetCustomDecimalDigits(this string format, int digits)
    {
      if (digits < 0) throw new ArgumentOutOfRangeException(nameof(digits));
      var fmt = format.ToFormat() ?? string.Empty;
      var places = digits == 0 ? string.Empty : "." + new string('0', digits);
      var m = decimalDigits.Match(fmt);
      if (m.Success) return fmt.Substring(0, m.Index) + places + fmt.Substring(m.Index + m.Length);
      var last = Regex.Match(fmt, @"[0#](?![0#])");
      return last.Success ? fmt.Insert(last.Index + 1, places) : fmt;
    }
  }
}
