/*
 * Builds the program's ini settings from a built-in defaults text, with a list of ini files
 * layered on top by the SimpleIniFile base class. Every constructor passes the defaults and a file
 * list to the base and then calls the InitializeCachedValues hook. The "## type" tags after the
 * default entries feed TypeCheck, which parses each loaded value against its tagged type and
 * throws one combined message listing every failure. The unit, gravity and EN1993 properties read
 * raw entries and turn "auto" into a concrete value chosen by the UnitsSystem entry. The ReRead
 * methods reload from the same defaults with different file lists.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Quadaria.Utilities
{
  /// <summary>
  /// Quadaria simple ini-file config with defaults, configuration files, cmd line arguments
  /// </summary>
  public class IniConfigType : SimpleIniFile
  {
    /// <summary>
    /// Each line is "key = value", where text after a single '#' is a note and a trailing "## type"
    /// tag gives the type TypeCheck parses the value as. A type ending in '?' also accepts "auto",
    /// and one ending in "[]" is checked element by element. Editing a tag changes what TypeCheck
    /// accepts for that key in every loaded file.
    /// </summary>
    internal const string Defaults = @"circular_cross_sections_n_faces_factor = 6  ## int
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
            niiGt0Limit = 1E-4 ## double";
    /// <summary>
    /// Computed once when the type is first used, so files added on disk afterwards are not seen by
    /// ReRead or the constructors that use this list. ReReadWoUserCfg passes false as the second
    /// argument instead of true.
    /// </summary>
    internal static readonly string[] Files = PathUtil.IniFilePaths(PathUtil.BaseBy.standard, true);
    /// <summary>
    /// Only the internal parameterless constructor reads this field; the public constructors take
    /// their own parameter of the same name.
    /// </summary>
    internal const PathUtil.BaseBy by = PathUtil.BaseBy.standard;

    /// <summary>
    /// The default instance: standard base, built-in defaults and the cached Files list.
    /// </summary>
    internal IniConfigType() : base(by, Defaults, Files) => InitializeCachedValues();

    /// <summary>
    /// Copy constructor that lets the base copy the source instance, then rebuilds this instance's
    /// cached values.
    /// </summary>
    internal IniConfigType(IniConfigType instance) : base(instance) => InitializeCachedValues();

    /// <summary>
    /// Uses the cached Files list with a caller-chosen base; only the path base differs from the
    /// internal parameterless constructor.
    /// </summary>
    public IniConfigType(PathUtil.BaseBy by = PathUtil.BaseBy.standard) : base(by, Defaults, Files) => InitializeCachedValues();

    /// <summary>
    /// Caller-supplied file list in place of Files, so the defaults are always applied first
    /// whatever files are given.
    /// </summary>
    public IniConfigType(PathUtil.BaseBy by = PathUtil.BaseBy.standard, params string[] files) : base(by, Defaults, files) => InitializeCachedValues();

    /// <summary>
    /// Same as the previous overload with the base fixed to standard.
    /// </summary>
    public IniConfigType(params string[] files) : base(PathUtil.BaseBy.standard, Defaults, files) => InitializeCachedValues();

    /// <summary>
    /// note that root ini file is reset from defaults and closing of app will serialize a flattened version of what was loaded
    /// </summary>
    public virtual void InitializeCachedValues() { }


    /// <summary>
    /// map key -> typestring as defined in comments, rhino-ini additional types get "type?" and may be auto
    /// also of note, P.Values[] is only tokenized to strings of commas, not any "typestring[]" elements
    /// </summary>
    public Dictionary<string, string> GetTypeStrs() => SimpleIniFile.ReadTypeStrs(Defaults);

    /// <summary>
    /// simple check of ini file for compliance with defaults' comment typenames
    /// </summary>
    public static void TypeCheck(SimpleIniFile data)
    {
      // Fails fast on null, before any parsing, because the loop below would otherwise fail while
      // enumerating.
      if (data == null) throw new ArgumentNullException(nameof(data));

      // Declared outside the loop so the catch block can still name the value and type that
      // failed.
      string key, value = null, typeStr = null;
      // Parses the type tags from Defaults again on each call, so TypeCheck always checks against
      // the current defaults text.
      Dictionary<string, string> versus = SimpleIniFile.ReadTypeStrs(Defaults);

      // Failures are collected instead of thrown at once, so one call reports every bad key.
      var errors = new List<string>();
      Exception firstException = null;

      string nvalue;
      // Enumerates every entry in the data; entries whose key has no tag in the defaults are
      // skipped without any check.
      foreach (var line in data)
      {
        key = line.Key;
        // Reset for each entry so a unit string normalized for an earlier key never shows up in a
        // later error message.
        nvalue = null; // normalized unit string if values is unit or unit[] type

        if (versus.ContainsKey(line.Key /* is not null - resolve types would stumble! */))
        {
          try
          {
            // Cannot throw here because ContainsKey has just confirmed the key is present.
            typeStr = versus[key];
            value = line.Value;
            // ensure to trigger exceptions for illegal "auto"s
            // skip other parse checks when "auto" is default mode
            if (typeStr.EndsWith("?") && StringUtil.IniValueIsAuto(value)) continue;
            // Strips the '?' once "auto" has been ruled out, e.g. "length?" becomes "length" so
            // the branches below match it.
            typeStr = typeStr.Replace("?", string.Empty);

            string typeStrList;

            // try unit syntax - would result in StringResourceManager.GetString parsing
            if (typeStr == "length")
            {
              // The normalized unit must be an optional prefix from the class plus "m", or "in"
              // with an optional "µ", or "ft", "pc" or "Å". E.g. "km" and "ft" pass, but "yd"
              // throws and is reported with its normalized text.
              if (!Regex.IsMatch(nvalue = StringUtil.NormalizeUnit(value), @"^\s*([kdc mnµ]?m|µ?in|ft|pc|Å)\s*$"))
                throw new Exception("length");
            }
            // try unit syntax - would result in StringResourceManager.GetString parsing
            else if (typeStr == "force")
            {
              // Accepts N with an optional prefix from the class, or "kip"/"kipf". E.g. "kN" and
              // "kipf" pass, "lbf" fails.
              if (!Regex.IsMatch(nvalue = StringUtil.NormalizeUnit(value), @"^\s*([Mkd cmn µ]?N|kip[f]?)\s*$")) throw new Exception("force");
            }
            // parse rhino's culture value - would throw if does not exist
            else if (typeStr == "culture")
            {
              // Only a bare two-letter lower-case code passes, with optional surrounding spaces.
              // E.g. "es" is accepted, while "es-ES" and "ES" are reported as errors.
              if (!Regex.IsMatch(value, @"^\s*[a-z]{2}\s*$")) throw new Exception("lang");
            }
            else if (typeStr == "format0")
            {
              // Formats with a single argument, so any placeholder index above {0} throws a
              // FormatException that is recorded as a type error.
              string.Format(StringUtil.ToFormat(value), 0);
            }
            else if (typeStr == "format1")
            {
              // Two arguments, so a pattern such as 'NII={0:f} {1}' passes while one that uses {2}
              // fails.
              string.Format(StringUtil.ToFormat(value), 0, 0);
            }
            else if (typeStr == "color")
            {
              // The parsed color is thrown away; the call matters only for the exception it raises
              // on bad input.
              StringUtil.ParseAs<System.Drawing.Color>(value);
            }
            else if (typeStr == "color[]")
            {
              // Checks each token of line.Values separately, so one bad token marks the whole
              // entry as failed.
              foreach (var val in line.Values) StringUtil.ParseAs<System.Drawing.Color>(val);
            }
            else if (typeStr.EndsWith("[]"))
            {
              // Generic array case: "double[]" becomes "double" and each token is parsed as that
              // element type.
              typeStrList = typeStr.Replace("[]", string.Empty);
              // try parsing values
              foreach (var val in line.Values) StringUtil.ParseAs(val, typeStrList);
            }
            else
            {
              // Scalar case: the whole value is parsed as the tagged type, e.g. "int" or "bool".
              typeStrList = typeStr.Replace("[]", string.Empty);
              // try parsing string
              StringUtil.ParseAs(value, typeStrList);
            }
          }
          catch (Exception ex)
          {
            // Adds the normalized unit in parentheses when one was produced. E.g. value "yd" gives
            // " (yd)", while a non-unit type leaves nvalue null and adds nothing.
            nvalue = string.IsNullOrEmpty(nvalue) && value != nvalue ? string.Empty : " (" + nvalue + ")";
            // Keeps only the first exception, which becomes the inner exception of the combined
            // error.
            firstException = firstException ?? ex;
            var msg = "ini parameter " + key + "'s value '" + value + "'" + nvalue
                      + " is not of type <" + typeStr + ">!";
            errors.Add(msg);
          }
        }
      }
      // Joins the collected messages into one bulleted text; the 10 and the bullet character are
      // passed on to StringUtil unchanged.
      var multimsg = StringUtil.AsBulletString(errors, 10, "•");
      // Throws only when the helper returns text, so a fully valid file ends the method without
      // throwing.
      if (multimsg != null) throw new Exception(multimsg, firstException);
    }

    /// <summary>
    /// Reloads into this instance: defaults first, then the cached Files list.
    /// </summary>
    public void ReRead()
    {
      // clear original settings completely with defaults fill-in, Rhino-style
      Read(PathUtil.BaseBy.standard, Defaults, Files);
    }

    public void ReReadWoUserCfg()
    {
      // Reloads with a file list computed now, passing false as the second argument where the
      // Files list was built with true.
      Read(PathUtil.BaseBy.standard, Defaults, PathUtil.IniFilePaths(PathUtil.BaseBy.standard, false));
    }

    public void ReReadDefaultsOnly()
    {
      // An empty file list leaves only the built-in defaults.
      Read(PathUtil.BaseBy.standard, Defaults, new string[]{ });
    }

    /// <summary>
    /// the currently resolved "setting" text before converting "auto"
    /// </summary>
    public string UnitLengthUnresolved
    {
      get
      {
        // Trimmed raw entry; the null checks cover a missing key or value before normalization.
        var wert = this["UnitLength"]?.Value?.Trim();
        var v = StringUtil.NormalizeUnit(wert);
        // Any value that counts as auto is reported as the fixed text "auto", so callers can
        // compare against one spelling.
        if (!StringUtil.IniValueIsAuto(v)) return v;
        return "auto";
      }
      // Stores the auto-normalized form, the same way the public UnitLength setter does.
      private set => SetValue("UnitLength", StringUtil.NormalizeAuto(value), true);
    }

    /// <summary>
    /// the currently resolved setting after converting "auto"
    /// </summary>
    public virtual string UnitLength
    {
      get
      {
        // Reads through UnitLengthUnresolved so an explicit unit comes back normalized, e.g. a set
        // unit is returned as given while "auto" falls through.
        var wert = UnitLengthUnresolved;
        if (!StringUtil.IniValueIsAuto(wert)) return wert;
        // With "auto", SI resolves to "m" and imperial to "ft"; any other unit system throws.
        if (UnitSystem == UnitSystem.SI) return "m";
        if (UnitSystem == UnitSystem.imperial) return "ft";
        throw new Exception("unknown length unit");
      }
      set => SetValue("UnitLength", StringUtil.NormalizeAuto(value), true);
    }

    public virtual UnitSystem UnitSystem
    {
      get
      {
        // Reads the "UnitsSystem" key, not "UnitSystem", and passes SI as the fallback.
        return IniReaderExt.On<UnitSystem>(this["UnitsSystem"], UnitSystem.SI);
      }
      set => SetValue("UnitsSystem", value, true);
    }

    public virtual double Gravity
    {
      get
      {
        var wert = this["gravity"]?.Value?.Trim();
        // An explicit value is parsed as a double and returned directly, whatever the unit system.
        if (!StringUtil.IniValueIsAuto(wert)) return StringUtil.ParseAs<double>(wert);
        // With "auto", SI gives 10.0 and imperial gives UnitConversionCollection.GInSi; any other
        // system throws.
        if (UnitSystem == UnitSystem.SI) return 10.0;
        if (UnitSystem == UnitSystem.imperial) return UnitConversionCollection.GInSi;
        throw new Exception("unknown gravity value");
      }
      set => SetValue("gravity", value, false);
    }

    public void DefaultGravity()
    {
      // Writing "auto" makes Gravity follow UnitsSystem again.
      SetValue("gravity", "auto", true);
    }

    public void DefaultUnits()
    {
      // Resets force, length and gravity to "auto" but leaves UnitsSystem alone, so all three then
      // follow the current unit system.
      SetValue("UnitForce", "auto", true);
      SetValue("UnitLength", "auto", true);
      DefaultGravity();
    }

    public virtual String UnitForce
    {
      get
      {
        // Unlike UnitLength, an explicit force value is returned trimmed but not normalized.
        var wert = this["UnitForce"]?.Value?.Trim();
        if (!StringUtil.IniValueIsAuto(wert)) return wert;
        // "auto" resolves to "kN" under SI and "kipf" under imperial.
        if (UnitSystem == UnitSystem.SI) return "kN";
        if (UnitSystem == UnitSystem.imperial) return "kipf";
        throw new Exception("unknown force unit");
      }
      set => SetValue("UnitForce", StringUtil.NormalizeAuto(value), true);
    }

    public virtual String UnitMass
    {
      get
      {
        // The UnitMass line is commented out in Defaults, so this reads whatever a loaded file
        // supplies.
        var wert = this["UnitMass"]?.Value?.Trim();
        if (!StringUtil.IniValueIsAuto(wert)) return wert;
        // "auto" resolves to "t" under SI and "kipm" under imperial.
        if (UnitSystem == UnitSystem.SI) return "t";
        if (UnitSystem == UnitSystem.imperial) return "kipm";
        throw new Exception("unknown force unit");
      }
      set => SetValue("UnitMass", StringUtil.NormalizeAuto(value), true);
    }

    /// <summary>
    /// Removes any "gamma" from the argument before adding the prefix, so "gammaM1" and "M1" both
    /// read "EN1993_gammaM1" (1.1 by default); the value falls back to 0.0 when it cannot be read.
    /// </summary>
    public virtual Double Gamma_EN1993(string gammaFor) => this["EN1993_gamma" + gammaFor.Replace("gamma", string.Empty)].As<double>(0.0);

    /// <summary>
    /// Reads the flag with false as the fallback.
    /// </summary>
    public virtual bool AsyncExecutionMode { get => this["AsyncExecutionMode"].As<bool>(false); set => SetValue("AsyncExecutionMode", value, false); }
  }
}
