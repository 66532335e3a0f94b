/*
 * Builds regular-expression source strings for INI text. The text consists of key=value lines with
 * optional comment lines before and after, a trailing comment, and values separated by commas or
 * pipes, which may be quoted strings or colors. Static fragments are concatenated into Item, Part
 * and Parts, and the constructor compiles ItemRe, ColorItemRe and PartsRe for the chosen WithKey.
 * Every regex uses IgnorePatternWhitespace, so spaces in the pattern strings are ignored and a
 * literal '#' is written as [#] or \#, since a bare '#' would start a pattern comment.
 */
using System;

namespace Quadaria.Utilities
{
  using System.Text.RegularExpressions;

  public class IniGrammar
  {
    public bool WithKey     { get; set; }       = true;
    public Regex PureCommentRe = new Regex(comment_block,
        RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace );
    public Regex NewlineRe
      = new Regex(nl, RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace );

    public IniGrammar(bool aWithKey = true)
    {
      WithKey = aWithKey;
      var itemstring = Item(WithKey);
      ItemRe  = new Regex(itemstring, RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace );
      // Allows only '|' as a separator, so commas stay inside a value. Removing the two markers
      // lets a bare triple such as "10, 20, 30" match as one color.
      ColorItemRe = new Regex(
                      itemstring.Replace(
                        "(?<sep>[,|])",
                        "(?<sep>[|])").Replace("OLDCOLORQQQ", string.Empty)
                                      .Replace("ROLOCDLOQQQ", string.Empty),
                      RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace );
      PartsRe = new Regex(Parts(WithKey), RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace );
    }

    public const RegexOptions REopt
        = RegexOptions.Multiline
        | RegexOptions.IgnorePatternWhitespace;

    public const string anything = "(?s:.*?)";

    public static readonly string softnl
      = Quadaria.Utilities.IniGrammar.nl.Replace("2029", "2028");
    public static readonly string dot      = @"[^\r\n\u0085\u2028\u2029]";
    public static readonly string commaless = @"(?:[^\r\n\u0085\u2028\u2029,|]";
    public const  string hspace = @"[\t\p{Zs}]";
    /// <summary>
    /// The lookbehind fails after any non-newline character, so the match starts only at a line
    /// start or at the start of the text.
    /// </summary>
    public static readonly string linestart = "(?<!"+dot+")";
    /// <summary>
    /// Includes \z so a last line without a line break still ends properly.
    /// </summary>
    public const string nl = @"(?>\r\n?|\n|\u0085|\u2029|\z)";

    /// <summary>
    /// A line break alone (nl without the end of text), to split a text into lines.
    /// </summary>
    public const string line_break = @"(?>\r\n?|\n|\u0085|\u2029)";
    public const string nls = @"(?:(?>(?:\r\n?|\n|\u0085|\u2029)+)|\z)";
    public static readonly string hspaces = "(?>"+hspace+"*)";
    /// <summary>
    /// Matches a comma or a single space between items, with optional spaces around it, so "1, 2"
    /// and "1 2" both separate.
    /// </summary>
    public static readonly string commaspace = "(?>"+hspace+"*?(?:,|"+hspace+"))" + hspaces;
    public static readonly string parasep = "(?:"+hspaces+@"(?<parasep>"+nls+"))";
    const         string rest        = "(?<rest>"+anything+")";
    /// <summary>
    /// A line starting with '#', running up to but not including its line break.
    /// </summary>
    public static readonly string commentline
      = @"(?:"+linestart+@"[#]"+dot+@"*?(?="+nl+"))";
    static readonly string commentlines
      = @"(?>(?:"+commentline + nl + @")* "
        + commentline + ")";
    public static readonly string before_comment  = "(?<before_comment>"
                              + @"(?>"+commentlines+"+ "
                              +       nl+ "))";
    public static readonly string after_comment   = "(?<after_comment>"
                              + @"(?>"+nl+@" "+commentlines+"))";
    /// <summary>
    /// Comment lines followed by line breaks form a standalone block, not attached to any item.
    /// </summary>
    public static readonly string comment_block   = "(?<ml_comment>"
                              + @"(?>"+commentlines+" "+parasep+"))";
    private const string hexdigit = "[0-9a-fA-F]";
    /// <summary>
    /// Matches 8, 6, 4 or 3 hex digits that are not followed by another hex digit.
    /// </summary>
    public static readonly string
          hexcol = @"(?>\b(?:[0-9a-fA-F]{8}|[0-9a-fA-F]{6}|
                                                          [0-9a-fA-F]{3,4})(?![0-9a-fA-F]))";
    /// <summary>
    /// A color component is a decimal number with an optional '%', or '#' followed by two hex
    /// digits.
    /// </summary>
    static readonly string colnum = @"(?: \d+%? | [#][0-9a-fA-F]{2} )";
    public static readonly string
      color =
@"(?>(?<val> rgb\( " + hspaces + " "
                  +   "(?:" + colnum +   commaspace + "){2} "
                  +                    colnum + hspaces
        +   @"\) |
                          rgba\(" + hspaces + " "
                  +"(?:" + colnum +     commaspace + "){3} "
                  +                    colnum + hspaces
        +   @"\) |
                     OLDCOLORQQQ"+hspaces +  @" "
                  +"(?:" + colnum +       commaspace + "){2} "
                  +                    colnum + hspaces
        +     @"ROLOCDLOQQQ |
                          \#"+hexcol
        +   @" ))";
    /// <summary>
    /// A value is quoted text closed by the same quote character it opened with, or unquoted text
    /// that stops before a comma, pipe or line end.
    /// </summary>
    static readonly string simpleval =
@"(?<quote>[""']) (?<val>" + dot + @"*?) \k<quote> |
                                                      (?<![""']) (?<val>" + commaless + @"*?) )";
    public static readonly string val
      = @"(?:"+color+"|"+simpleval + ") " + hspaces;
    public static readonly string vals
      = val + @"  (?: (?<sep>[,|])" + softnl + "? " +hspaces+@" "+val+" )*";
    /// <summary>
    /// A '#' followed by a hex color is not a comment, so "#ff0000" stays a value; the comment
    /// group may also match empty.
    /// </summary>
    public static readonly
      string comment = @"(?<comment> "
                     + @"(?:[#](?!"+Quadaria.Utilities.IniGrammar.hexcol + ")"
                   + dot + "*?)? )";
    public static readonly string eol_comment
      = hspaces+comment+hspaces+@"(?="+nl+")";
    static readonly string
      key = @"\b (?<key>"+name+") " + hspaces + "=" + hspaces;
    public const string name  = "(?>[a-zA-Z0-9_]+)";

    /// <summary>
    /// With withKey false the key part is omitted, leaving only the value list in raw.
    /// </summary>
    public static string Keyval(bool withKey =true)
      => linestart+" "
            +hspaces+@"
                  (?<kv>"+(withKey?key:string.Empty)+@" (?<raw>"+vals+@"))";
    /// <summary>
    /// Matches a whole string consisting only of a value list plus an optional trailing comment.
    /// </summary>
    public static Regex ValsOnlyRe = new Regex(
                               "\\A\\s*?"
                                + Keyval(false) + eol_comment + "\\z",
                                 RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace );
    /// <summary>
    /// Matches optional comment lines, the key-value line with its end-of-line comment, optional
    /// comment lines after it, and the line breaks that close the item.
    /// </summary>
    private static string Item(bool withKey =true)
    {
      return @"(?>"+before_comment+@"?
                     "+Keyval(withKey)+" "+eol_comment+@"
                     "+after_comment+@"?
                     "+parasep+@")";
    }
// comments get overridden by key value pairs !!!!!!!!!!!!!!
    public static string Part(bool withKey = true)
      => @"(?<part> "+Item(withKey)+@" | "+Quadaria.Utilities.IniGrammar.comment_block+")";
    public Regex ItemRe { get; private set; }
    public Regex ColorItemRe { get; private set; }

    /// <summary>
    /// The lazy rest group takes whatever the parts cannot parse, so the pattern can match any text
    /// and leaves the unparsed tail in rest.
    /// </summary>
    private static string Parts(bool withKey = true)
      => @"\A\s*?"+Part(withKey)+"*"+rest+@"\z";

    public Regex PartsRe { get; private set; }

  }
}
