/*
 * Models one line of an INI-style file as an entry that keeps the key, the raw value text, the
 * list of separate values, the separator and the surrounding comments, so a line can be parsed,
 * edited and written back with its layout. SetFromRawString parses a line with IniGrammar
 * patterns, ToString rebuilds it, and the ParseAs/As family converts values to typed results
 * through StringUtil. The raw text and the Values collection are kept in step both ways:
 * ValFromStr re-splits the raw text into Values, and OnValsUpd rebuilds the raw text when Values
 * changes. DoSyncing is the shared flag that switches one direction off while the other is
 * writing, and Changed together with the Original baseline tracks edits.
 */
namespace Quadaria.Utilities
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Drawing;
  using System.Globalization;
  using System.Linq;
  using System.Text.RegularExpressions;

  /// <summary>
  /// Besides key/value lines an entry can hold a line that is only a comment (CommentOnly), in
  /// which case Key is null and Values is empty.
  /// </summary>
  public class SimpleIniFileEntry
  {
    public SimpleIniFileEntry()
    {
    }

    public string Key { get; internal set; }

    private string _rawVal;

    /// <summary>
    /// With exactly one value the getter returns that item alone; with two or more it returns the
    /// whole raw text rather than any single item, and with none it returns null.
    /// </summary>
    public string Value
    {
      get
      {
        switch (Values.Count)
        {
          case 0:
            return null;
          case 1:
            return Values[0];
          default:
            return _rawVal;
        }
      }
      // Setting parses the string into Values through ValFromStr and marks the entry as changed.
      set => ValFromStr(value);
    }

    private string _origVal;

    /// <summary>
    /// Setting Original parses the text as the current value and records the resulting raw text as
    /// the baseline that ReSet restores, then clears Changed.
    /// </summary>
    public string Original
    {
      get => _origVal;
      internal set
      {
        ValFromStr(value);
        _origVal = _rawVal;
        Changed = false;
      }
    }

    /// <summary>
    /// Re-parses the baseline text; ValFromStr sets Changed, so clearing it must come afterwards.
    /// </summary>
    public void ReSet()
    {
      ValFromStr(_origVal);
      Changed = false;
    }

    /// <summary>
    /// Takes the current raw text as the new baseline without re-parsing; returns this so it can be
    /// chained after a SetFrom call.
    /// </summary>
    internal SimpleIniFileEntry DeclareOriginal()
    {
      _origVal = _rawVal;
      Changed = false;
      return this;
    }

    /// <summary>
    /// Unlike Value, this returns the raw text in every case, including zero or one values.
    /// </summary>
    public string ValueAsString
    {
      get => _rawVal;
      internal set => ValFromStr(value);
    }

    public string Separator { get; internal set; }

    public int Count { get; internal set; }

    public string DirectComment { get; internal set; }

    public string PreComment { get; internal set; }

    public string PostCommentNL { get; internal set; }

    public string PostComment { get; internal set; }

    public bool CommentOnly { get; internal set; }

    public string ParaSep { get; internal set; }

    public string Filename { get; set; }

    public ObservableCollection<string> Values { get; internal set; } = new ObservableCollection<string>();

    /// <summary>
    /// Guard flag: while false, ValFromStr only stores the raw text and OnValsUpd ignores
    /// collection changes, which stops the two sync directions from feeding each other.
    /// </summary>
    public bool DoSyncing { get; internal set; } = true;

    public bool Changed { get; internal set; }

    public string Note { get; internal set; }

    /// <summary>
    /// Stores the raw text first so it is kept even when syncing is off, then, with syncing on,
    /// re-derives Values and the direct comment from it.
    /// </summary>
    private void ValFromStr(string str)
    {
      _rawVal = str;
      if (!DoSyncing) return;
      try
      {
        // Switched off so that replacing Values does not fire OnValsUpd and overwrite the raw text
        // just stored with a re-joined version; the finally block turns it back on even if
        // matching throws.
        DoSyncing = false;
        // Null or empty input clears all values and copies that same null or empty text into
        // DirectComment.
        if (string.IsNullOrEmpty(str))
        {
          Values.Clear();
          DirectComment = str;
          Changed = true;
          return;
        }

        // When ValsOnlyRe does not match, the whole string becomes one value.
        var m = IniGrammar.ValsOnlyRe.Match(str);
        Values.ReplaceEntries(m.Success
          ? m.Groups["val"].Captures.Cast<Capture>().Select(c => c.Value).ToArray()
          : new [] { str });

        // A comment found in the text replaces DirectComment; an empty comment group, including on
        // a failed match, keeps the previous one.
        DirectComment = m.Groups["comment"].Value is { Length: > 0 } comment ? comment : DirectComment;

        Changed = true;
      }
      finally
      {
        DoSyncing = true;
      }
    }

    /// <summary>
    /// Casts the dynamic sequence to IEnumerable&lt;T&gt; and maps each item to a string; the
    /// overload without a selector uses ToString.
    /// </summary>
    private static IEnumerable<string> C<T>(dynamic dyn, Func<T, string> f)
    {
      return ((IEnumerable<T>) dyn).Select(f);
    }

    private static IEnumerable<string> C<T>(dynamic dyn)
    {
      return ((IEnumerable<T>) dyn).Select(i => i.ToString());
    }

    /// <summary>
    /// Fills the entry from a runtime-typed value: sequences go through the converter table keyed
    /// by element type name, single values through Value, and another entry is copied field by
    /// field.
    /// </summary>
    internal void ValFromDyn(dynamic dyn)
    {
      // Double and Single are written with the invariant culture, so 1.5 stays "1.5" even where
      // the current culture uses a decimal comma.
      var c = new Dictionary<string, Func<dynamic, IEnumerable<string>>>
      {
        {nameof(Double), d => C<double>(d, (Func<double, string>)(i => i.ToString(CultureInfo.InvariantCulture)))},
        {nameof(Single), d => C<float>(d, (Func<float, string>)(i => i.ToString(CultureInfo.InvariantCulture)))},
        {nameof(Color), d => C<Color>(d, (Func<Color, string>)(i => StringUtil.FromColor(i)))},

        {nameof(Int32), d => C<int>(d)},
        {nameof(Boolean), d => C<bool>(d)},
        {nameof(UnitSystem), d => C<UnitSystem>(d)},
        {nameof(String), d => C<string>(d, (Func<string, string>)(i => i))},
      };

      // Null clears the value through the Value setter and ValFromStr.
      if (dyn == null)
      {
        Value = null;
        return;
      }

      // A non-null result marks a sequence; arrays give their element type, other containers their
      // first generic argument, whose short name picks the converter, e.g. List<int> looks up
      // Int32. An unlisted element type throws.
      Type container = ((object)dyn).ContainerType();
      var source = (dynamic) dyn;

      if (container != null)
      {
        if (c.TryGetValue((container.GetElementType() ?? container.GetGenericArguments()[0]).Name, out var f))
        {
          // DoSyncing is still on here, so if OnValsUpd is subscribed the raw text is rebuilt from
          // the new items.
          Values.ReplaceEntries((IEnumerable<string>)f(source));
        }
        else
        {
          throw new Exception("no conversion for list found");
        }
      }
      else if (dyn is SimpleIniFileEntry sourceEntry)
      {
        SetFromOther(sourceEntry);
      }
      else if (dyn is double || dyn is float)
      {
        // Single floating-point values also use the invariant culture, matching the list
        // converters.
        Value = source.ToString(CultureInfo.InvariantCulture);
      }
      else if (dyn is Color color)
      {
        Value = StringUtil.FromColor(color);
      }
      else if (dyn is int || dyn is string || dyn is bool || dyn is UnitSystem)
      {
        Value = source.ToString();
      }
      else
      {
        throw new Exception("no conversion found");
      }
    }

    /// <summary>
    /// Rebuilds the raw text from Values on each collection change while syncing is on;
    /// SetFromOther and SetFromRawString attach it.
    /// </summary>
    private void OnValsUpd(object sender = null, EventArgs e = null)
    {
      if (DoSyncing)
      {
        _rawVal = ValuesToString();
        Changed = true;
      }
    }

    public SimpleIniFileEntry SetFromCapture(Capture part)
    {
      return SetFromRawString(part.Value);
    }

    /// <summary>
    /// Copies the value and layout fields from another entry; akey overrides the key and changed
    /// overrides the copied Changed flag.
    /// </summary>
    public SimpleIniFileEntry SetFromOther(in SimpleIniFileEntry other, in string akey = null, in bool? changed = null)
    {
      // The previous DoSyncing value is restored afterwards rather than forced to true, so a
      // caller that already turned syncing off keeps it off.
      var c = DoSyncing;
      try
      {
        DoSyncing = false;
        Key = akey ?? other.Key;
        // Note records the raw text this entry had before the copy.
        Note = $"old: {_rawVal}";
        Values.ReplaceEntries(other.Values);
        Values.CollectionChanged += OnValsUpd;
        // The baseline becomes the other entry's current raw text, or its own baseline when that
        // text is null.
        _origVal = other._rawVal ?? other._origVal;
        _rawVal = other._rawVal;
        Separator = other.Separator;
        Count = other.Count;
        DirectComment = other.DirectComment;
        PreComment = other.PreComment;
        PostCommentNL = other.PostCommentNL;
        PostComment = other.PostComment;
        CommentOnly = other.CommentOnly;
        ParaSep = other.ParaSep;
        Changed = changed ?? other.Changed;
      }
      finally
      {
        DoSyncing = c;
      }

      return this;
    }

    /// <summary>
    /// Concatenates every capture of a repeated group; returns null, not an empty string, when the
    /// group is null or captured nothing, which lets ToString treat absent comments as empty.
    /// </summary>
    internal static string JoinCaptures(Group gc, string joiner = "")
    {
      var captures = gc?.Captures;
      return captures is {Count: > 0}
        ? String.Join(joiner, captures.Cast<Capture>().Select(c => c.Value))
        : null;
    }

    /// <summary>
    /// Splits on the first '&gt;' only and trims both sides, so "a &gt; b &gt; c" gives ("a", "b
    /// &gt; c"); text without '&gt;' throws.
    /// </summary>
    internal static (T1,T2) ParseRelation<T1,T2>(string v)
    {
      var parr = v.Split(">".ToCharArray(), 2).Select(i => i.Trim()).ToArray();
      if (parr.Length != 2)
      {
        throw new Exception("Input doesn't look like a relationList");
      }

      return (parr[0].ParseAs<T1>(), parr[1].ParseAs<T2>());

    }

    /// <summary>
    /// Parses one line, first as a key/value item and then as a pure comment, and throws a parse
    /// error if neither pattern matches. Changed is set to the given flag, not to true.
    /// </summary>
    public SimpleIniFileEntry SetFromRawString(in string rawLine, in string akey = null, in bool changed = false)
    {
      // The grammar is built with a flag that is true only when the caller supplies no key.
      IniGrammar g = new(akey == null);
      var m = g.ItemRe.Match(rawLine);

      // this is an normal key value line
      if (m.Success)
      {
        // Distinct separator captures are joined, so a line using only commas yields ",", while
        // mixed separators such as "," and "|" yield a two-character string that triggers the
        // re-match below.
        var sep = String.Join(string.Empty, m.Groups["sep"].Captures.Cast<Capture>().Select(i => i.Value).Distinct());

        // if sep is multichar then it a is probably a colorspan
        if (sep.Length > 1)
        {
          m = g.ColorItemRe.Match(rawLine);
          sep = "|";
        }

        var vals = m.Groups["val"].Captures.Cast<Capture>().Select(i => i.Value)
          .ToArray();

        var count = vals.Length;

        var rawVal = m.Groups["raw"].ToString();
        var c = DoSyncing;
        try
        {
          DoSyncing = false;

          Key = akey ?? m.Groups["key"].Value;

          Values.ReplaceEntries(vals);
          // Subscribed after ReplaceEntries, and with syncing off, so filling the collection does
          // not rebuild the raw text taken from the line.
          Values.CollectionChanged += OnValsUpd;

          _rawVal = rawVal;

          Separator = sep;
          Count = count;
          DirectComment = m.Groups["comment"].Value;
          PreComment = JoinCaptures(m.Groups["before_comment"]);
          PostCommentNL = JoinCaptures(m.Groups["after_comment"]);
          // Strips one leading line break from the after-comment text, e.g. "\n# tail" becomes "#
          // tail", while PostCommentNL keeps the break for writing back.
          PostComment = PostCommentNL == null
            ? null
            : Regex.Replace(PostCommentNL, @"\A(?>\r\n?|\n|\u0085|\u2029|\z)", string.Empty,
              RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);
          CommentOnly = false;
          // Tabs and space separators are removed, leaving only the line breaks of the paragraph
          // separator.
          ParaSep = Regex.Replace(m.Groups["parasep"].Value, @"[\t\p{Zs}]", string.Empty);
          Changed = changed;
        }
        finally
        {
          // Runs in finally so ParaSep defaults to a single newline whenever nothing usable was
          // captured.
          if (string.IsNullOrEmpty(ParaSep))
          {
            ParaSep = "\n";
          }

          DoSyncing = c;
        }

        return this;
      }

      // is this just a comment?
      m = g.PureCommentRe.Match(rawLine);
      if (m.Success)
      {
        Key = null;
        // Setting ValueAsString to null goes through ValFromStr, clearing the raw text and the
        // values; the fields set after it then overwrite its side effects such as Changed.
        ValueAsString = null;
        Values.Clear();
        Separator = null;
        Count = 0;
        PreComment = null;
        PostCommentNL = null;
        PostComment = null;
        DirectComment = JoinCaptures(m.Groups["ml_comment"]);
        CommentOnly = true;
        Changed = changed;

        return this;
      }

      // When a key was given, it prefixes the line in the error message.
      string entryMsg = (akey == null ? string.Empty : akey + ": ") + rawLine;
      throw new Exception($"Parse Error in SetFromRawString for line: <{entryMsg}>");
    }

    public static SimpleIniFileEntry FromRawString(in string rawLine, in string aKey = null)
    {
      var ret = new SimpleIniFileEntry();
      return ret.SetFromRawString(rawLine, aKey, false);
    }

    public static SimpleIniFileEntry FromCapture(in Capture item)
    {
      return new SimpleIniFileEntry().SetFromCapture(item);
    }

    /// <summary>
    /// Items containing a comma, pipe, hash or whitespace are quoted: double quotes unless the item
    /// has one, else single quotes, else left bare; e.g. items a b and c with separator "," give "a
    /// b" in double quotes, then ",c".
    /// </summary>
    public string ValuesToString()
    {
      var vals = Values.Select(i =>
        Regex.IsMatch(i, @"[,|#\s]")
          // place item in apostrophes if needed
          ? !i.Contains('"') ? $@"""{i}""" :
          !i.Contains('\'') ? $@"'{i}'" :
          i
          : i);
      return vals.Any()
        ? String.Join(Separator, vals)
        : String.Empty;
    }

    public string ToString(bool woComments)
    {
      var val = ValuesToString();
      // An empty value omits the trailing space, giving "key =" instead of "key = ".
      var joiner = String.IsNullOrEmpty(val) ? " =" : " = ";
      if (woComments)
      {
        return CommentOnly ? string.Empty : Key + joiner + val;
      }

      var dircomment = DirectComment ?? string.Empty;
      // A direct comment starting with '#' gets a separating space after the value.
      if (dircomment.StartsWith("#"))
      {
        dircomment = " " + dircomment;
      }

      // A comment-only entry returns its comment text alone, which may be null.
      return CommentOnly ? DirectComment
        : (PreComment ?? string.Empty) + Key + joiner + val + dircomment + (PostCommentNL ?? string.Empty);
    }

    public override string ToString() => ToString(false);

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <param name="fallback">optional fallback value</param>
    /// <typeparam name="T">object type</typeparam>
    /// <returns>instance of T</returns>
    public T ParseAs<T>(T fallback = default) =>
      (Value != null) ? StringUtil.ParseAs(Value, default(T)) : fallback;

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <param name="fallback">Func</param>
    /// <typeparam name="T">object type</typeparam>
    /// <returns>instance of T</returns>
    public T ParseAs<T>(Func<T> fallback) =>
      (Value != null) ? StringUtil.ParseAs(Value, default(T)) : fallback();

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <typeparam name="T">object type</typeparam>
    /// <returns>instance of T</returns>
    public T ParseAs<T>(string fallback) => StringUtil.ParseAs(Value ?? fallback, default(T));

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <param name="fallback">optional fallback value</param>
    /// <typeparam name="T">object type</typeparam>
    /// <returns>instance of T</returns>
    public T As<T>(T fallback = default) => this.ParseAs(fallback);

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <param name="fallback">Func</param>
    /// <typeparam name="T">object type</typeparam>
    /// <returns>instance of T</returns>
    public T As<T>(Func<T> fallback) => this.ParseAs(fallback);

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <typeparam name="T">object type</typeparam>
    /// <returns>instance of T</returns>
    public T As<T>(string fallback) => this.ParseAs<T>(fallback);

    /// <summary>
    /// Get value as object of type T.
    /// </summary>
    /// <param name="fallback">fallback value</param>
    /// <typeparam name="T">type of fallback</typeparam>
    /// <returns>instance of T</returns>
    public T Like<T>(T fallback) => this.ParseAs(fallback);

    /// <summary>
    /// The fallback is only formatted when formatting Value gives null.
    /// </summary>
    public string AsFormat(string fallback = null) => this.Value.ToFormat() ?? fallback.ToFormat();

    /// <summary>
    /// Parses each item in Values rather than the single Value string; a null or empty Value
    /// returns the fallback, which is null by default.
    /// </summary>
    public IEnumerable<T> ParseAsEnumerableOf<T>(IEnumerable<T> fallback = null) =>
      string.IsNullOrEmpty(Value) ? fallback : StringUtil.ParseAs<T>(Values);

    /// <summary>
    /// Returns null when there is nothing to parse and no fallback was given.
    /// </summary>
    public List<T> AsListOf<T>(IEnumerable<T> fallback = null) => this.ParseAsEnumerableOf<T>(fallback)?.ToList();

    public T[] AsArrayOf<T>(IEnumerable<T> fallback = null) => this.ParseAsEnumerableOf<T>(fallback)?.ToArray();

    public IEnumerable<T> AsEnumerableOf<T>(IEnumerable<T> fallback = null) => this.ParseAsEnumerableOf(fallback);

    /// <summary>
    /// Treats each value as a "left &gt; right" pair; an entry with no raw text gives an empty
    /// array and blank items are skipped, e.g. values "a &gt; 1" and "b &gt; 2" give (a, 1) and (b,
    /// 2).
    /// </summary>
    public (T1, T2)[] ParseAsRelationListOf<T1,T2>()
    {
      (T1, T2)[] def = {};
      if (string.IsNullOrEmpty(ValueAsString))
      {
        return def;
      }

      var ret = Values.Where(i => !(string.IsNullOrWhiteSpace(i)))
        .Select(i => ParseRelation<T1,T2>(i))
        .ToArray();

      return ret ?? def;

    }

    public (string, string)[] ParseAsRelationListOf() => ParseAsRelationListOf<string, string>();

    /// <summary>
    /// False when the key ends in '#' plus digits after at least one other character, e.g.
    /// "width#2"; a null key counts as in use.
    /// </summary>
    public bool InUse => !Regex.IsMatch(Key ?? string.Empty, @".#\d+$");
  }

}
