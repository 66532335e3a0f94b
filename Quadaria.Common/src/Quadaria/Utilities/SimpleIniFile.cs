/*
 * Holds the settings of one or more ini texts as an ordered collection of entries, with keys
 * compared case-insensitively. Read picks the file paths, clears the collection and its duplicate
 * counters, and reads the user config file first, then the other files and any extra text. Each
 * text is parsed into entries by the IniGrammar pattern, and AddEntries then names comment entries
 * and renames repeated keys. Lookups return null for unknown keys, and the colour helpers try
 * several key spellings. AsText and Save write a filtered subset back out, while
 * MarkAsChangedBasedOn and IncorporateChangesFrom compare two collections entry by entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Quadaria.Utilities {
  using System.Drawing;


  /// <summary>
  /// Provides parsing and model of  `ini`-Files in Quadaria.
  /// </summary>
  public class SimpleIniFile : KeyedCollection<String, SimpleIniFileEntry> {
    /// <summary>
    /// Running number for generated comment keys, shared by AddEntries and PrependEntries. Only the
    /// copy constructor and these increments change it, so numbering continues across calls to
    /// Read.
    /// </summary>
    private int commentNo;
    /// <summary>
    /// Set to the first non-null filename given to AddEntries and not replaced afterwards.
    /// </summary>
    public string TopFile;
    /// <summary>
    /// Counts how often each base key has gone through AddEntries, so repeats can be given a "#n"
    /// suffix; case-insensitive like the collection.
    /// </summary>
    private readonly Dictionary<string, int> multipleOccurrences = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Receives the full exception text of parse errors that ReadFromFile swallows in silent mode.
    /// </summary>
    public List<string> OccurredErrors { get; internal set; } = new List<string>();

    public SimpleIniFile() : base(StringComparer.OrdinalIgnoreCase) { }

    /// <summary>
    /// Goes through AddEntries so empty keys and repeated keys are renamed as in a normal read.
    /// </summary>
    public SimpleIniFile(IEnumerable<SimpleIniFileEntry> list) : base(StringComparer.OrdinalIgnoreCase)
                                                                 => AddEntries(list);

    /// <summary>
    /// Adds the same entry instances without renaming them, since their keys are already unique.
    /// Copying the counters lets later AddEntries calls continue the source's suffix and comment
    /// numbering.
    /// </summary>
    public SimpleIniFile(SimpleIniFile col) : base(StringComparer.OrdinalIgnoreCase) {
      foreach (var e in col)
        Add(e);
      multipleOccurrences
          = col.multipleOccurrences.ToDictionary(i => i.Key, i => i.Value, StringComparer.OrdinalIgnoreCase);
      commentNo = col.commentNo;
      TopFile   = col.TopFile;
    }

    /// <summary>
    /// Reads immediately; see Read for how a null or an empty aIniFile is treated.
    /// </summary>
    public SimpleIniFile(
        PathUtil.BaseBy by = PathUtil.BaseBy.standard,
        string          extraText = "",
        params string[] aIniFile) : base(StringComparer.OrdinalIgnoreCase)
                                    => Read(by, extraText, aIniFile);

    public SimpleIniFile(
        string          extraText = "",
        params string[] aIniFile) : this(PathUtil.BaseBy.standard, extraText, aIniFile) { }

    /// <summary>
    /// Appends entries in order. Each entry with an empty key becomes a comment named "#intro" when
    /// it is the list's first element, otherwise "#comment001", "#comment002" and so on. The key
    /// must be final before Add, because GetKeyForItem reads entry.Key at insertion.
    /// </summary>
    public void AddEntries(IEnumerable<SimpleIniFileEntry> list,
                           string                          filename = null) {
      foreach (var entry in list) {
        var key = entry.Key;

        // With a filename given, every entry is tagged with it, and the first such filename
        // becomes TopFile.
        if (filename != null) {
          if (TopFile == null)
            TopFile = filename;
          entry.Filename = filename;
        }

        if (String.IsNullOrEmpty(key))
          key = entry != list.First() ? $"#comment{++commentNo:D3}" : "#intro";

        // First occurrence keeps the plain key, later ones get "#1", "#2" and so on. Example:
        // "legend_colors" added three times gives "legend_colors", "legend_colors#1" and
        // "legend_colors#2", so lookups by the plain key find the first one added.
        if (!multipleOccurrences.ContainsKey(key)) multipleOccurrences[key] = 0;
        var newSuffix = multipleOccurrences[key] > 0 ? $"#{multipleOccurrences[key]}" : String.Empty;
        multipleOccurrences[key]++;
        entry.Key = key + newSuffix;

        Add(entry);
      }
    }

    /// <summary>
    /// Returns how many keys were actually removed. Unknown keys add 0, and a key listed twice
    /// counts once because the second Remove fails.
    /// </summary>
    public int DeleteByKey(IEnumerable<string> forDel) => forDel.Sum(i => this.Remove(i) ? 1 : 0);

    /// <summary>
    /// Replaces rather than suffixes: an existing entry with the same key is removed and the new
    /// one is added at the end of the order. Comment numbering is shared with AddEntries, but
    /// multipleOccurrences and TopFile are not touched.
    /// </summary>
    public void PrependEntries(IEnumerable<SimpleIniFileEntry> list,
                               string                          filename = null) {
      foreach (var entry in list) {
        if (filename != null)
          entry.Filename = filename;

        var key = entry.Key;
        if (String.IsNullOrEmpty(key))
          key = $"#comment{++commentNo:D3}";
        entry.Key = key;

        if (Contains(key))
          Remove(key);

        Add(entry);
      }
    }

    /// <summary>
    /// Collects, from each line of the reference text that ends in "## type", the key and the type
    /// word after "##". For example, "legend_num_colors" maps to "int" and "legend_colors" maps to
    /// "color[]". Lines without "##", such as the font name lines, are left out. The result
    /// dictionary compares keys case-sensitively, and a key seen twice throws ArgumentException.
    /// </summary>
    public static Dictionary<string, string> ReadTypeStrs(string refContent = @"circular_cross_sections_n_faces_factor = 6  ## int
            license_path =
            ini_editor = auto # use system default
            license_disabled_providers =
            annotation_offset = 20                      ## int
            UnitsSystem = SI                            ## UnitSystem
            UnitLength = auto # m in SI, feet in imperial   ## length?
            UnitForce =  auto # kN in SI, kipf in imperial  ## force?
            # UnitMass = auto # overwritten anyway?
            gravity = auto                                  ## double?
            limit_dist = 0.005 # was also sometimes 0.01, but just an oversight   ## double
            limit_parallel = 0.99999995  # fallback         ## double
            ui_culture  =                                   ## culture?
            # ^- localization for component texts: neutral culture '' is English, available culture 'es': Spanish, 'ja': Japanese
            with_parametric_user_interface = false          ## bool
            with_wip_components_visible = false             ## bool
            Coordinate_System_With_Lines = true             ## bool
            legend_stress_number_fmt = '{0,9:0.00e+00}'     ## format0
            legend_strain_number_fmt = '{0,9:0.00e+00}'     ## format0
            legend_reaction_number_fmt = '{0,9:0.00e+00}'   ## format0
            legend_resdisp_number_fmt = '{0,9:0.00e+00}'    ## format0
            legend_stress_strength_ratio_number_fmt = '{0,9:0.0}%'  ## format0
            legend_beam_utilization_number_fmt = '{0,9:0.0}%'       ## format0
            legend_bkl_length_number_fmt = '{0,9:0.00e+00}'         ## format0
            legend_nii_number_fmt = '{0,9:0.00e+00}'                ## format0
            legend_load_case_index_number_fmt = '{0,9:0.0}'         ## format0
            legend_num_colors = 10 # or 20 XXX              ## int
            center_color_range_on_zero = true               ## bool
            legend_colors = yellow, rgb(254,0,73), white, rgb(66,38,204), LimeGreen              ## color[]
            beam_stress_legend_colors = yellow, rgb(254,0,73), white, rgb(66,38,204), LimeGreen  ## color[]
            beam_utilization_legend_colors = white|Green|Orange|254,0,73|Pink                    ## color[]
            beam_stress_strength_ratio_legend_colors = yellow|254,0,73|white|66,38,204|LimeGreen           ## color[]
            shell_stress_strength_ratio_legend_colors = yellow|254,0,73|white|66,38,204|LimeGreen          ## color[]
            shell_sig1_legend_colors = yellow|254,0,73|white|66,38,204|LimeGreen  ## color[]
            shell_sig2_legend_colors = yellow|254,0,73|white|66,38,204|LimeGreen  ## color[]
            shell_sigV_legend_colors = yellow|254,0,73|white|66,38,204|LimeGreen  ## color[]
            resultant_disp_legend_colors = yellow|white|magenta|LimeGreen         ## color[]
            thickness_legend_colors = Wheat, white, Gold, Plum         ## color[]
            reaction_legend_colors = White|103,0,120|71,35,140|38,72,161|25,114,184|7,179,213|86,188,9|222,228,30|237,185,23|246,155,19|244,105,9|243,57,0|White ## color[]
            beam_cross_section_color = Blue                            ## color
            shell_cross_section_color = LightBlue                      ## color
            crosec_force_pos_Nx_color = LightBlue                      ## color
            # ^- changed naming scheme, was: crosec_force_color_pos_Nx
            crosec_force_pos_Vy_color = LightGreen                     ## color
            crosec_force_pos_Vz_color = LightSkyBlue                   ## color
            crosec_force_pos_Mx_color = Red # was: OrangeRed           ## color
            crosec_force_pos_My_color = SeaGreen                       ## color
            crosec_force_pos_Mz_color = CadetBlue                      ## color
            crosec_force_neg_Nx_color = LightSalmon                    ## color
            crosec_force_neg_Vy_color = LightCoral                     ## color
            crosec_force_neg_Vz_color = LightPink                      ## color
            crosec_force_neg_Mx_color = CadetBlue                      ## color
            crosec_force_neg_My_color = DarkOrange                     ## color
            crosec_force_neg_Mz_color = SandyBrown                     ## color
            shellsec_pos_color = LightBlue                             ## color
            shellsec_neg_color = LightSalmon                           ## color
            truss_joint_color = DarkOrange                             ## color
            spring_joint_color = DarkGreen                             ## color
            beam_translation_joint_color = HotPink                     ## color
            beam_rotation_joint_color = LightGoldenrodYellow           ## color
            line_joint_color = DarkOrchid                              ## color
            crosec_force_text_height = 20                              ## int
            crosec_force_text_offset = 20                              ## int
            crosec_force_text_color = Black                            ## color
            crosec_force_number_fmt = f                     ## format0
            reaction_number_fmt = f                         ## format0
            reaction_number_color = Black                   ## color
            elemID_text_height = 20                         ## int
            elemID_text_offset = 20                         ## int
            elemID_text_color = Black                       ## color
            crosec_text_height = 20                         ## int
            crosec_text_offset =-20                         ## int
            crosec_text_color = Black                       ## color
            material_text_height = 20                       ## int
            material_text_offset =-20                       ## int
            material_text_color = Black                     ## color
            node_text_height = 20                           ## int
            node_text_offset =-20 # was: 20                 ## int
            node_text_color = Black                         ## color
            NII_text_height = 20                            ## int
            NII_text_offset =-20                            ## int
            NII_text_color = Black                          ## color
            NII_number_fmt = 'NII={0:f} {1}' # or just f?   ## format1
            maximum_ncrosec = 500                           ## int
            maximum_mesh_lines_per_element = 500            ## int
            maximum_info_lines = 100                        ## int
            maximum_info_line_length = 100                  ## int
            GUI_Text_Font_Name = Arial
            GUI_Text_Font_Size = 8                          ## int
            GUI_DropDown_Font_Name = Arial
            GUI_DropDown_Font_Size = 10                     ## int
            GUI_MenuHeader_Font_Name = Arial
            GUI_MenuHeader_Font_Size = 8                    ## int
            GUI_SliderValueTag_Font_Name = Arial
            GUI_SliderValueTag_Font_Size = 10               ## int
            GUI_RadioButton_Size_X = 10 # or 8              ## int
            GUI_RadioButton_Size_Y = 10 # or 8              ## int
            GUI_RadioButton_Padding = 4                     ## int
            GUI_CheckBox_Size_X = 10 # or 8                 ## int
            GUI_CheckBox_Size_Y = 10 # or 8                 ## int
            GUI_CheckBox_Padding = 4                        ## int
            nodal_mesh_results_from_elements = average      ## ValueDist
            Steel = 21000, 8076, 8076, 78.5, 1.2E-05, 23.5, -23.5      ## double[]
            Concrete = 3000, 1375, 1375, 25, 1.00E-05, 0.135, -3.0     ## double[]
            ReinforcementSteel = 21000, 10500, 10500, 78.5, 1.2E-05, 50.0, -50  ## double[]
            with_caps = true                                ## bool
            weld_shell_meshes_for_output = true             ## bool
            weld_beam_meshes_for_output = true              ## bool
            weld_meshes_per_element_for_output = true       ## bool
            shell_section_tol = 1E-12                       ## double
            shell_section_delta = 0.02                      ## double
            shellsec_pos_N_tt_color  = LightBlue            ## color
            shellsec_pos_N_nn_color  = LightGreen           ## color
            shellsec_pos_N_tn_color  = LightSkyBlue         ## color
            shellsec_pos_M_tt_color  = Red                  ## color
            shellsec_pos_M_nn_color  = SeaGreen             ## color
            shellsec_pos_M_tn_color  = CadetBlue            ## color
            shellsec_pos_V_t_color   = LightBlue            ## color
            shellsec_pos_V_n_color   = LightGreen           ## color
            shellsec_pos_Sig_tt_color   = LightBlue         ## color
            shellsec_pos_Sig_nn_color   = LightGreen        ## color
            shellsec_pos_Sig_tn_color   = LightSkyBlue      ## color
            shellsec_pos_Eps_tt_color   = Red               ## color
            shellsec_pos_Eps_nn_color   = SeaGreen          ## color
            shellsec_pos_Eps_tn_color   = CadetBlue         ## color
            shellsec_pos_X_color        = LightBlue         ## color
            shellsec_pos_Y_color        = LightGreen        ## color
            shellsec_pos_Z_color        = LightSkyBlue      ## color
            shellsec_pos_DispLen_color  = Red               ## color
            shellsec_neg_N_tt_color  = LightSalmon          ## color
            shellsec_neg_N_nn_color  = LightCoral           ## color
            shellsec_neg_N_tn_color  = LightPink            ## color
            shellsec_neg_M_tt_color  = CadetBlue            ## color
            shellsec_neg_M_nn_color  = DarkOrange           ## color
            shellsec_neg_M_tn_color  = SandyBrown           ## color
            shellsec_neg_V_t_color   = LightSalmon          ## color
            shellsec_neg_V_n_color   = LightCoral           ## color
            shellsec_neg_Sig_tt_color   = LightSalmon       ## color
            shellsec_neg_Sig_nn_color   = LightCoral        ## color
            shellsec_neg_Sig_tn_color   = LightPink         ## color
            shellsec_neg_Eps_tt_color   = CadetBlue         ## color
            shellsec_neg_Eps_nn_color   = DarkOrange        ## color
            shellsec_neg_Eps_tn_color   = SandyBrown        ## color
            shellsec_neg_X_color         = LightSalmon      ## color
            shellsec_neg_Y_color         = LightCoral       ## color
            shellsec_neg_Z_color         = LightPink        ## color
            shellsec_neg_DispLen_color   = CadetBlue        ## color
            load_number_fmt = f                     ## format0
            load_concentrated_force = Red           ## color
            load_concentrated_moment = DarkViolet   ## color
            load_distributed_force = OliveDrab      ## color
            load_distributed_moment = PaleVioletRed ## color
            load_gravity = Sienna                   ## color
            load_imperfection = Yellow              ## color
            load_mesh = Orange                      ## color
            load_mesh_point = Orange                ## color
            load_mesh_uniformly_distributed = Gold  ## color
            load_point_force = Red                  ## color
            load_point_moment = DarkViolet          ## color
            load_point_translation = DarkRed        ## color
            load_point_rotation = Pink              ## color
            load_point_mass = DarkGreen             ## color
            load_rotational_gap = Yellow            ## color
            load_translational_gap = Plum           ## color
            load_strain = DarkOrange                ## color
            load_temperature = IndianRed            ## color
            ToPolyline_maxAngleRadians = 0.03       ## double
            ToPolyline_Tolerance = 0.01             ## double
            ToPolyline_minEdgeLength = 0.25         ## double
            EN1993_gammaM0 = 1.0                    ## double
            EN1993_gammaM1 = 1.1 # sometimes 1      ## double
            EN1993_gammaM2 = 1.0                    ## double
            EN1993_swayFrame = true                 ## bool
            EN1993_elasticDesign = true             ## bool
            EN1993_nSamples = 3                     ## int

            MaxEvaluationPointsDistanceForResults = 1.0 ## double
            MinNumberOfSegmentsForResults = 2 ## int
            MinReferenceNumberOfFacesForMeshingCrossSections = 2 ## int
            MaxEvaluationPointsInModel = 30000 ## int
            MaxNumberOfMeshFacesPerMeshForExport = 2000 ## int

            IAcceptLicenseAndTermsOfUse = false ## bool

            AsyncExecutionMode = false ## bool

            niiLt0Limit = 0.0 ## double
            niiGt0Limit = 1E-4 ## double") {
      var lines = Regex.Split(refContent, IniGrammar.nl);
      // IgnorePatternWhitespace makes the line breaks and indentation of this verbatim pattern
      // insignificant. The pattern requires a Keyval match, any text up to "##", then a type token
      // made of word characters, brackets or '?', then only horizontal space before the line end.
      var iNameRe = new Regex($@"^{IniGrammar.hspaces}{IniGrammar.Keyval()}
                                  {IniGrammar.dot}*[#][#]
                                  {IniGrammar.hspaces}(?<type>[\w\[\]?]+)
                                  {IniGrammar.hspaces}(?>\r\n?|\n|\u0085|\u2029|\z)",
                              RegexOptions.Multiline |
                              RegexOptions.IgnorePatternWhitespace);
      // TrimStart removes the indentation of the verbatim default text, so the ^ anchor can match
      // each line's start.
      var tspecs  = lines.Select(l => l.TrimStart()).Where(l => iNameRe.IsMatch(l)).ToList();
      var res     = new Dictionary<string, string>();
      foreach (var tspec in tspecs) {
        var kk = iNameRe.Match(tspec).Groups["key"].Value;
        var tstr = iNameRe.Match(tspec).Groups["type"].Value;
        if (res.ContainsKey(kk)) throw new ArgumentException($"Parameter '{kk}' is defined more than once in the ini-file");
        res[kk] = tstr;
      }
      return res;
    }

    /// <summary>
    /// Matches the whole text at once, and each "part" capture becomes one entry. Whitespace-only
    /// or empty input yields an empty sequence. The error check for leftover text runs eagerly,
    /// before returning. The returned sequence is lazy, so each enumeration calls FromCapture again
    /// and makes new entry objects.
    /// </summary>
    public static IEnumerable<SimpleIniFileEntry> Parse(string content) {
      if (String.IsNullOrWhiteSpace(content)) return Enumerable.Empty<SimpleIniFileEntry>();
      var ig = new IniGrammar(true);
      var m = ig.PartsRe.Match(content);
      var rest = m.Groups["rest"].Value;

      // This message does not contain "Parse Error", so ReadFromFile's silent filter does not
      // catch it.
      if (!m.Success) throw new Exception("Parsing failed.");
      var captures = m.Groups["part"].Captures.Cast<Capture>().ToList();
      var forDebugView = captures.Select(i => i.Value).ToList();
      var rslt = captures.Select(i => SimpleIniFileEntry.FromCapture(in i));

      // Text that no part consumed ends up in "rest" and is reported as an error instead of being
      // dropped.
      if (!String.IsNullOrEmpty(rest)) {
        var lastPortion = captures.Count - 1;
        // Keeps only the first line of the leftover text: "  foo = \nbar" becomes "foo =". The
        // lookbehind requires at least one character before the cut, so a leading line break is
        // not cut at.
        var excerpt = Regex.Replace(rest.Trim(), $@"(?<=.)(?>\r\n?|\n|\u0085|\u2029|\z)(?s:.*)\z", String.Empty);
        // Names the last successfully parsed part so the failing place can be found. When nothing
        // parsed, the message reads "Parse Error at the beginning: ...".
        var location = lastPortion >= 0 ? $"after <{forDebugView[lastPortion]}>" : "at the beginning";
        excerpt = String.IsNullOrWhiteSpace(excerpt) ? "." : $": {excerpt}";
        throw new Exception($"Parse Error {location}{excerpt}");
      }
      var commentsOnly      = rslt.Where(i => i.CommentOnly).Count();
      return rslt;
    }

    /// <summary>
    /// DeclareOriginal runs lazily while AddEntries enumerates, just before the filename is
    /// assigned.
    /// </summary>
    void ParseThenAdd(string content, string fName) {
      var l = Parse(content).Select(e => e.DeclareOriginal());
      AddEntries(l, fName);
    }

    /// <summary>
    /// Strips leading tabs and spaces from every line, because the multiline ^ matches at each line
    /// start, so indented inline text parses like a file. The default source name "#internal"
    /// becomes the entries' Filename, and becomes TopFile if none is set yet.
    /// </summary>
    public void ReadFromText(string extraText, string from = "#internal") {
      if (!String.IsNullOrWhiteSpace(extraText)) {
        var xt = Regex.Replace(extraText, @"(?m:^[\t ]*)", String.Empty);
        ParseThenAdd(xt, from);
      }
    }

    /// <summary>
    /// Reading the file sits outside the try block, so a missing or unreadable file throws even
    /// when silent. In silent mode only exceptions whose message contains "Parse Error" are
    /// recorded; any other exception propagates.
    /// </summary>
    public void ReadFromFile(string filename, bool silent = false) {
      var content = File.ReadAllText(filename);
      try {
        ParseThenAdd(content, filename);
      }
      catch (Exception e) when (silent  && e.Message.Contains("Parse Error")) {
        this.OccurredErrors.Add(e.ToString());
      }
    }

    /// <summary>
    /// A null aIniFile falls back to PathUtil.IniFilePaths(by). An empty params array, which is
    /// what a call without file arguments passes, reads no files at all. Null paths inside the
    /// array are skipped.
    /// </summary>
    public void Read(PathUtil.BaseBy by,
                     string          extraText = "",
                     params string[] aIniFile)      {
      var content = aIniFile?.Where(f => f != null) ?? PathUtil.IniFilePaths(by);
      Console.WriteLine($"content from: {ObjectDumping.ObjectDumper.Dump(content)}");

      // is the userized location available?
      var uf = PathUtil.UserConfigPath();

      Console.WriteLine($"uf: {ObjectDumping.ObjectDumper.Dump(uf)}");

      // Drops the user config path when that file does not exist, because ReadFromFile would throw
      // a file-not-found exception that silent mode does not catch.
      if (uf != null && !File.Exists(uf))
        content = content.Where(f => f != uf);

      // since we have a keyed collection, the last one gets used last
      content = content.OrderByDescending(f => f == uf);
      
      // Both the entries and the duplicate counters are reset so suffixes restart at the plain
      // key. commentNo is not reset.
      this.Clear();
      multipleOccurrences.Clear();
      foreach (var file in content)
        ReadFromFile(file, true);

      // Extra text is read after all files, so a key it repeats gets a "#n" suffix and does not
      // change what a plain-key lookup returns.
      ReadFromText(extraText);
    }

    public void ReSet() {
      foreach (var e in this) e.ReSet();
    }

    /// <summary>
    /// Returns null instead of throwing when the key is absent; matching ignores case.
    /// </summary>
    public SimpleIniFileEntry GetValueFromIni(string k) => Dictionary.TryGetValue(k, out var v) ? v : null;

    /// <summary>
    /// Hides the base KeyedCollection indexer. Code that holds this type gets null for a missing
    /// key, while code using the base type still gets the base indexer.
    /// </summary>
    public virtual SimpleIniFileEntry this[String k] => GetValueFromIni(k);

    /// <summary>
    /// An unknown key is silently ignored. Converting the dynamic value is left to the entry's
    /// ValFromDyn.
    /// </summary>
    public virtual void SetValue(string akey, dynamic value, bool alsoAbove = false) {
      if (!Dictionary.TryGetValue(akey, out var sv)) return;
      sv.ValFromDyn(value);
    }

    public void SetValue(SimpleIniFileEntry entry, dynamic value, bool alsoAbove = false)
      => SetValue(entry.Key, value, alsoAbove);

    /// <summary>
    /// Builds candidate keys for a colour name. A name already containing "_color" followed by "_"
    /// or the end is used alone. Otherwise "_color" is added at the end, "_color" is inserted
    /// before each "_neg", "_pos" or "_range_on_zero" and at the end, and the bare name is tried
    /// last. Example: "crosec_force_pos_Nx" gives "crosec_force_pos_Nx_color",
    /// "crosec_force_color_pos_Nx_color" and "crosec_force_pos_Nx". Distinct drops repeats, so
    /// "beam_cross_section" yields only two candidates.
    /// </summary>
    IEnumerable<string> FindColorNames(in string colorFor) {
      if (colorFor == null)
        throw new ArgumentNullException(nameof(colorFor), "name is mandatory");
      var hasCTag = Regex.IsMatch(colorFor, "_color(?:_|$)", RegexOptions.IgnoreCase);
      var names = !hasCTag
                ? new List<string> {
                    $"{colorFor}_color",
                    Regex.Replace(colorFor, "(?<!_color)(?=_neg|_pos|_range_on_zero|$)", "_color",
                                  RegexOptions.IgnoreCase),
                    colorFor
                  }
                : new List<string> { colorFor };
      return names.Distinct(StringComparer.Ordinal);
    }

    /// <summary>
    /// Uses the first candidate key that exists and converts it with Like, passing the fallback or
    /// default(Color). If no candidate exists, it returns the fallback, or throws "color not found"
    /// when there is none.
    /// </summary>
    public Color Color(in string          colorFor,
                       in Color?          fallback = default) {
      if (colorFor == null)
        throw new ArgumentNullException(nameof(colorFor), "name is mandatory");

      var entry = FindColorNames(colorFor).Select(cF => this[cF]).FirstOrDefault(c => c != null);
      var fb    = fallback ?? default;
      return entry != null ? entry.Like(fb) : fallback ?? throw new Exception("color not found");
    }

    /// <summary>
    /// Looks up the six keys k_Nx, k_Vy, k_Vz, k_Mx, k_My and k_Mz, with at most six fallbacks
    /// matched by position. Missing fallback slots stay default(Color) rather than null, so with
    /// two fallbacks the last four lookups never throw and return default(Color) when absent.
    /// </summary>
    public Color[] NxVyzMxyzColors(in string                    k,
                                   in IEnumerable<Color>         fallback = null) {
      if (fallback != null && fallback.Count() > 6)
        throw new ArgumentException("Must be (maximal) six colors.");
      Color[] fb = new Color[6];
      fallback?.ToArray().CopyTo(fb, 0);
      // Copies are needed because in parameters cannot be captured by the lambda.
      var key = k;
      return new[] { "Nx", "Vy", "Vz", "Mx", "My", "Mz" }
             .Select((name, idx) => Color($"{key}_{name}", fb[idx])).ToArray();
    }

    /// <summary>
    /// Same six axes, with fallbacks looked up by axis name. A null dictionary gives no fallback,
    /// so a missing colour throws. A non-null dictionary without an axis name throws
    /// KeyNotFoundException from its indexer.
    /// </summary>
    public Dictionary<string, Color> NxVyzMxyzColorsPerAxis(
        in string                 k,
        in IDictionary<string, Color> fallback = null) {
      var key = k;
      var fb  = fallback;
      return new[] { "Nx", "Vy", "Vz", "Mx", "My", "Mz" }
        .Select(name => (name,
                         Color($"{key}_{name}",
                               fb?[name])
         )).ToDictionary(e => e.name, e => e.Item2);
    }

    public List<SimpleIniFileEntry> PureComments()
      => Items.Where(e => e.CommentOnly).ToList();

    /// <summary>
    /// Keeps an entry when it comes from the user config file or is Changed, or when everything is
    /// set. woComments removes comment entries. Entries that are not InUse are dropped unless they
    /// are comments or alsoHidden is set. Keys in ignore are always dropped. The single | and &amp;
    /// operators give the same result as || and &amp;&amp; here, because all operands are plain
    /// bools.
    /// </summary>
    protected static string ItemsAsText(IEnumerable<SimpleIniFileEntry> aitems,
                                        bool                            everything    = false,
                                        bool                            woComments    = false,
                                        bool                            wNotes        = false,
                                        bool                            alsoHidden    = false,
                                        HashSet<string> ignore        = null) {
      var writeable_file = PathUtil.UserConfigPath();
      if (ignore == null)
        ignore = new HashSet<string>();

      var relevant = aitems.Where(i
                                   => ((   i.Filename == writeable_file
                                          || i.Changed
                                        ) | everything)
                                        && !(i.CommentOnly & woComments)
                                        && ((   i.InUse
                                               || i.CommentOnly
                                             )
                                        | alsoHidden)
                                        && !ignore.Contains(i.Key));
      var rF  = relevant.ToList();
      // Entries are joined with nothing between them, so all separation comes from each entry's
      // ParaSep. A non-blank Note is appended as " # note" only when wNotes is set.
      var rslt = rF.Select(i => i.ToString(woComments) +
                                (wNotes && !String.IsNullOrWhiteSpace(i.Note)
                                   ? " # " + i.Note
                                   : String.Empty) + i.ParaSep);
      return string.Join(String.Empty, rslt);
    }

    public string AsText(bool                            everything    = false,
                         bool                            woComments    = false,
                         bool                            wNotes        = false,
                         bool                            alsoHidden    = false,
                         HashSet<string> ignore        = null)
      => ItemsAsText(Items,
                     everything: everything,
                     woComments: woComments,
                     wNotes: wNotes,
                     alsoHidden: alsoHidden,
                     ignore: ignore);

    /// <summary>
    /// With default flags, only entries that came from the user config file or are Changed, and are
    /// in use or are comments, are written. The user config file is overwritten with that subset.
    /// </summary>
    public virtual void Save(HashSet<string> ignore = null) {
      var wFile = PathUtil.UserConfigPath();
      var content = AsText(ignore: ignore);
      File.WriteAllText(wFile, content);
    }

    /// <summary>
    /// everything includes entries regardless of origin or change state, but hidden (not InUse)
    /// non-comment entries are still left out.
    /// </summary>
    public void SaveForEditing(in string file) {
      var content = AsText(everything: true);
      File.WriteAllText(file, content);
    }

    /// <summary>
    /// Marks each unchanged, in-use entry as Changed when data lacks the key, data's entry is
    /// Changed, or the value text differs. For example, "legend_num_colors" at 10 here and 20 in
    /// data becomes Changed. An entry whose counterpart came from the user config file takes that
    /// filename, so Save keeps writing it.
    /// </summary>
    public void MarkAsChangedBasedOn(SimpleIniFile data) {
      var wFile = PathUtil.UserConfigPath();
      foreach (var conf in Items) {
        if (conf.Changed || !conf.InUse) continue;
        var val = data.GetValueFromIni(conf.Key);
        if (val == null
            || val.Changed
            || val.ValuesToString() != conf.ValuesToString())
          conf.Changed = true;
        if (val?.Filename == wFile) conf.Filename = wFile;
      }
    }

    /// <summary>
    /// inUseOnly false also returns hidden entries from the user config file.
    /// </summary>
    public IEnumerable<SimpleIniFileEntry> FromUserCfg(bool inUseOnly = true)
      => Items.Where(i => i.Filename == PathUtil.UserConfigPath() && (!inUseOnly || i.InUse));

    /// <summary>
    /// Takes over every changed, in-use entry of data. The keys returned are those that are new or
    /// whose value text differs. Missing keys are added as data's own entry instance; existing ones
    /// are updated through SetFromOther. Every entry touched gets Filename set to from and a note
    /// recording the previous value, or "&lt;null&gt;" when it was new. A null data returns null,
    /// not an empty list.
    /// </summary>
    public IEnumerable<string> IncorporateChangesFrom(in SimpleIniFile data,
                                                      in string        from = "#edited") {
      if (data == null) return null;
      var changed = new List<string>();
      foreach (var local in data.Items.Where(i => i.Changed && i.InUse)) {
        var old = GetValueFromIni(local.Key);
        var wasBefore = old?.ValueAsString ?? "<null>";
        if (old == null || local.ValuesToString() != old.ValuesToString())
          changed.Add(local.Key);
        if (old == null) {
          this.Add(local);
          old = this.GetValueFromIni(local.Key);
        }
        else
          old.SetFromOther(local);
        old.Filename = from;
        old.Note = $"before: {wasBefore}";
      }
      return changed;
    }

    /// <summary>
    /// Uses everything = true, so the text is not limited to user config or changed entries.
    /// </summary>
    public override string ToString() => AsText(true);

    /// <summary>
    /// The key is read from the entry at insertion, which is why AddEntries and PrependEntries set
    /// entry.Key before calling Add.
    /// </summary>
    protected override string GetKeyForItem(SimpleIniFileEntry entry) => entry.Key;
  }
}
