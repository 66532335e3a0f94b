/*
 * Adds a plugin menu to the Grasshopper main menu and shortcut menus, and applies user settings
 * when Grasshopper loads. PriorityLoad sets the UI culture, waits for the first canvas to call
 * SetupQuadariaMenu, and hooks every added document's context changes into InitDoc.
 * InitQuadariaMenuItems builds the whole item tree. MainMenu_Click, registered through
 * AddDropDowns on the top-level item, brings checks, labels and item order into line with
 * IniConfigData.IniConfig. The click handlers write settings back, save them, and clear cached
 * singletons where units change. The static _quadariaMenuItems field holds the top-level item
 * shared by the main menu, the shortcut menus and UpdateQuadariaMenu, which refills it after a
 * language change.
 */
using Grasshopper;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Quadaria.GHopper.Utilities;
using Quadaria.Properties;
using Quadaria.Utilities;
using Rhino;
using Rhino.ApplicationSettings;
using GH_IO.Serialization;
using UnitSystem = Quadaria.Utilities.UnitSystem;

namespace Quadaria.GHopper.Licenses
{
  /// <summary>
  /// Grasshopper calls PriorityLoad on this GH_AssemblyPriority subclass while loading the
  /// assembly, so the culture and event hooks below are in place before any canvas exists.
  /// </summary>
  public class ToolbarTab : GH_AssemblyPriority
  {
    /// <summary>
    /// Components that are only visible in debug mode and compatible with the parametric user interface.
    /// </summary>
    public static List<(GH_Component, GH_Exposure)> ParametricUiComponents
      = new List<(GH_Component, GH_Exposure)>();

    /// <summary>
    /// Components that are only visible in debug mode and archived because of some WIP state.
    /// </summary>
    public static List<(GH_Component, GH_Exposure)> WipUiComponents
      = new List<(GH_Component, GH_Exposure)>();

    /// <summary>
    /// Langauges for which translations are availabe.
    /// </summary>
    static readonly string[] foundLangs
      = StringUtil.ExistingTranslations(typeof(Properties.Resources), "en").ToArray();

    /// <summary>
    /// Testet langauges.
    /// </summary>
    static readonly string[] officialLangs = { "en", "es", "ja" };

    /// <summary>
    /// Top-level menu item created by SetupQuadariaMenu; it is null until the first canvas exists,
    /// after which AddQuadariaMenu and UpdateQuadariaMenu read and refill it.
    /// </summary>
    private static ToolStripMenuItem _quadariaMenuItems = null;

    /// <summary>
    /// Handles changes of the interface culture.
    /// </summary>
    private static void ActivateUICulture(string culture = null)
    {
      // A null argument means the stored setting is used; MenuItem_ComponentLang_Click passes the
      // id it has just stored, which may itself be "auto".
      culture = culture ?? IniConfigData.IniConfig["ui_culture"].Value;
      if(StringUtil.IniValueIsAuto(culture))
      {
        // For auto, Rhino's language identifier is reduced to a two-letter code, e.g. a German
        // Rhino gives "de", and that code is kept only if a translation for it exists; otherwise
        // English is used.
        var candidate = CultureInfo.GetCultureInfo(
          AppearanceSettings.LanguageIdentifier)
          .TwoLetterISOLanguageName;
        culture = foundLangs.Contains(candidate) ? candidate : "en";
      }
      try
      {
        // CreateSpecificCulture throws for a name .NET does not know; the catch then leaves the
        // thread's previous UI culture in place and only logs it.
        Thread.CurrentThread.CurrentUICulture
          = CultureInfo.CreateSpecificCulture(culture);
      }
      catch(Exception ex)
      {
        var twoLetter = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
        Console.WriteLine($"Unknown culture {culture}, continue with {twoLetter}: {ex.Message}!");
      }
      // This check only warns: a language that has resources but is not in the tested list stays
      // active. A name that already failed above reaches this point too, so both messages can
      // appear.
      if(!officialLangs.Contains(culture))
      {
        Console.WriteLine($"Unsupported language: {culture}!");
      }
    }

    public override GH_LoadingInstruction PriorityLoad()
    {
      // The culture is set first so that resource strings read later, including the menu texts,
      // come out in the configured language.
      ActivateUICulture();
      // RegisterMenuItems unsubscribes itself, so the menu is only added for the first canvas that
      // is created.
      Instances.CanvasCreated += RegisterMenuItems;
      // Every document added later gets InitDoc attached to its ContextChanged event, so InitDoc
      // runs on each context change of each such document.
      Instances.DocumentServer.DocumentAdded +=
        (sender, doc) => {doc.ContextChanged += InitDoc;};
      return GH_LoadingInstruction.Proceed;
    }

    /// <summary>
    /// Handler for GH_DocumentEditor.AggregateShortcutMenuItems, subscribed in SetupQuadariaMenu,
    /// so shortcut menus offer the same top-level entries as the main menu.
    /// </summary>
    private void AddQuadariaMenu(
      object sender, GH_MenuShortcutEventArgs e)
    {
      // This requires SetupQuadariaMenu to have run first; before that, _quadariaMenuItems is null.
      foreach(var i in _quadariaMenuItems.GetChildItems())
      {
        e.AppendItem(i);
      }
    }

    private static void InitDoc(
      object sender, GH_DocContextEventArgs e)
    {
      // Each context change replaces the document-level table with one bound to the event's
      // document, so later document value reads and writes go to that document.
      IniConfigData.IniConfig.DocTable = new DocConfigTable(e.Document);
      if(e.Context == GH_DocumentContext.Loaded)
      {
        // Only the Loaded context hands the UnitsSystem and UnitLength keys to InitialValueToDoc.
        IniConfigData.IniConfig.InitialValueToDoc("UnitsSystem", "UnitLength");
      }
      if(e.Context.Contained(GH_DocumentContext.Loaded, GH_DocumentContext.Open))
      {
        // Cached singletons are cleared on Loaded and Open so that cached state is rebuilt for the
        // document just loaded or opened.
        GHUtils.ClearAllSingletons();
      }
    }

    // The event handler MenuItem_SystemOfUnits_Click() cannot be
    // a local function, because GUID of the assembly would change
    // at every change of the plugin code.
    internal static void MenuItem_SystemOfUnits_Click(
      object sender, EventArgs e)
    {
      // sender is the clicked ToolStripMenuItem from the units-system submenu.
      var mi = sender.AsTSMItem();
      // Any text other than the Imperial resource text selects SI. The menu text comes from
      // resources, so this test depends on the current text.
      var system = mi.Text == Resources.Imperial
        ? UnitSystem.imperial
        : UnitSystem.SI;
      // The choice is saved at once. The radio toggle then unchecks the other system, and clearing
      // singletons drops state built with the old units.
      IniConfigData.IniConfig.SetValue("UnitsSystem", system, true);
      IniConfigData.IniConfig.Save();
      // Toggle tool strip items.
      mi.PressLikeRadioButton();
      GHUtils.ClearAllSingletons();
    }

    /// <summary>
    /// CheckOnClick is set on this item, and WinForms flips Checked before raising Click, so
    /// mi.Checked already holds the new state here.
    /// </summary>
    internal static void MenuItem_AsyncExecutionMode_Click(
      object sender, EventArgs e)
    {
      var mi = sender.AsTSMItem();
      var b = mi.Checked;
      IniConfigData.IniConfig.AsyncExecutionMode = b;
      IniConfigData.IniConfig.Save();
    }

    // Internal helper method used by SetupQuadariaMenu and UpdateQuadariaMenu.
    // We avoid solutions using ToolStripItemCollection.Clear() because
    // this would break the menu navigation by mouse movements.
    private static ToolStripMenuItem[] InitQuadariaMenuItems()
    {
      // Passed as the indent argument to AddDropDowns for each nested dropdown; the number-format
      // panel uses twice this value.
      const int indent = 200;

      // Assigned inside the array initializer so the same Settings item can receive its dropdowns
      // further down, after docSettingsItems exists.
      ToolStripMenuItem settingsMenuItem = null;
      // Four top-level entries, in menu order: physical units, component visibility, settings and
      // help. Each call creates new item objects, so the result can replace an earlier menu
      // without sharing items.
      ToolStripMenuItem[] quadariaMenuItems =
      {
        // Menu of the physical units.
        new ToolStripMenuItem
        {
          Name = "physicalUnitsMenuItem",
          Text = Resources.PhysicalUnits
        }.AddDropDowns(
          new ToolStripMenuItem
          {
            Name = "group_UnitsSystem",
            Text = Resources.UnitsSystem
          }.AddDropDowns(
            indent,
            new ToolStripMenuItem
            {
              Text = Resources.Imperial,
              CheckOnClick = true,
              Checked = IniConfigData.IniConfig.UnitSystem == UnitSystem.imperial
            }.AddClicks(MenuItem_SystemOfUnits_Click),
            new ToolStripMenuItem
            {
              Text = Resources.Metric,
              Name = "metricUnitsMenuItem",
              CheckOnClick = true,
              Checked = IniConfigData.IniConfig.UnitSystem == UnitSystem.SI
            }.AddClicks(MenuItem_SystemOfUnits_Click)
          ),
          new ToolStripMenuItem
          {
            Name = "group_UnitLength",
            Text = Resources.GeometryInputUnits
          }.AddDropDowns(
            indent,
            @"D1_Default,_1_SepAfterDefault
            M2_Meters,M2_Millimeters,M2_Centimeters,M2_Decimeters,M2_Kilometers
            M2_Microns,M2_Nanometers,M2_Angstroms
            _3_SepBetween
            A4_Feet,A4_Inches,A4_Mils,A4_Microinches
            _5_SepBeforeOthers,O5_Parsecs".Split(new []{',', '\n'}).Select(
              aName => {
                // After splitting on commas and newlines, each trimmed entry such as "M2_Meters"
                // matches as letter "M", digit "2" and rest "Meters". Groups starts with the whole
                // match, so fix is "M2_Meters" and the item is named "M2_MetersMI".
                var (fix, sep, postfix, name) =
                  Regex.Match(aName.Trim(), @"^(\w)(\d)_(.*)$")
                    .Groups.Cast<System.Text.RegularExpressions.Group>()
                    .Select(i => i.Value).ToTuple();
                // The check tests the prefix letter in the "sep" slot of the tuple. Entries that
                // start with "_" become separators named "<entry>Sep", e.g. "_1_SepAfterDefaultSep"; the sort in
                // MainMenu_Click reads that digit.
                return sep != "_"
                  ? (ToolStripItem) new ToolStripMenuItem
                    {
                      // Text is the bare unit name, e.g. "Meters", which
                      // MenuItem_GeometricUnits_Click later stores as the UnitLength value.
                      Text = name,
                      Name = $"{fix}MI",
                      CheckOnClick = true,
                      Checked = IniConfigData.IniConfig.UnitLengthUnresolved
                                == StringUtil.WhenEmpty(
                                  StringUtil.NormalizeUnit(ref name, true),
                                  "auto", true)
                    }.AddClicks(MenuItem_GeometricUnits_Click)
                  : (ToolStripItem) new ToolStripSeparator {Name = $"{fix}Sep"};
              }).ToArray()
          )
        ),
        new ToolStripMenuItem
        {
          Name = "componentsVisibilityMenuItem",
          Text = Resources.ShowComponents
        }.AddDropDowns(
          new ToolStripMenuItem
          {
            Text = Resources.ViewParametricUI,
            Name = "item_with_parametric_user_interface",
            CheckOnClick = true,
            Checked = IniConfigData.IniConfig["with_parametric_user_interface"].On(false)
          }.AddClicks(MenuItem_ParametricUI_Click),
          new ToolStripMenuItem
          {
            Text = Resources.ViewWIPComponents,
            Name = "item_with_wip_components_visible",
            CheckOnClick = true,
            Checked = IniConfigData.IniConfig["with_wip_components_visible"].On(false)
          }.AddClicks(MenuItem_WIPComponents_Click),
          new ToolStripMenuItem
          {
            Text = "Update Obsolete Components",
            Name = "item_with_update_obsolete",
            CheckOnClick = false,
            Checked = false
          }.AddClicks(MenuItem_UpdateObsolete_Click)
        ),
        settingsMenuItem = new ToolStripMenuItem
        {
          Name = "settingsMI",
          Text = Resources._Settings
        },
        // Help menu.
        new ToolStripMenuItem
        {
          Text = Resources.Help
        }.AddDropDowns(
          new ToolStripMenuItem
          {
            Text = Resources.Docs
          }.AddWeblink("https://docs.example/new-in-3.0.0-wip"),
          new ToolStripMenuItem
          {
            Text = Resources.Examples
          }.AddDropDowns(
            indent,
            new ToolStripMenuItem
            {
              Text = Resources.WebsiteExamples
            }.AddWeblink("/learn/examples/"),
            new ToolStripMenuItem
            {
              Text = Resources.LocalExamples
            }.AddClicks(MenuItem_LocalExamples_Click)
          ),
          new ToolStripMenuItem
          {
            Text = Resources.Tutorials
          }.AddWeblink("/learn/tutorials/"),
          new ToolStripMenuItem
          {
            Text = Resources.APIDocumentation
          }.AddWeblink("/help/2-2-0/html/b2fe4d67-e7e2-4f96-bc84-ecd423bde1a7.htm")
        )
      };

      // Entries for document-stored values. They are appended further down only in debug mode on
      // Rhino 7 or later, and MainMenu_Click finds them through the DocSettings name to set
      // visibility and enabled state.
      ToolStripItem[] docSettingsItems =
      {
        new ToolStripSeparator(),
        new ToolStripMenuItem
        {
          Text = Resources.ShowDocumentSpecificValues,
          Name = "DocSettingsShowMI"
        }.AddClicks((sender, e) =>
        {
          // Shows the values stored in the active document in a message box under a heading.
          var info = "=== DocSettings ===\n"
                     + IniConfigData.IniConfig.DocValuesAsText(true, false, false, true);
          UIUtils.MsgBox(info);
        }),
        new ToolStripMenuItem
        {
          Text = Resources.ClearSettingsInsideDocument,
          Name = "DocSettingsClearMI"
        }.AddClicks((sender, e) =>
        {
          IniConfigData.IniConfig.DeleteValuesFromDoc();
        })
      };

      // AddDropDowns returns the item so that AddDropDownsIf can chain on it; its condition is the
      // same one MainMenu_Click uses for canSeeConfig.
      settingsMenuItem.AddDropDowns(
        indent, // indentation for the dropdown menu
        new ToolStripMenuItem
        {
          Text = Resources.SelectLanguageForComponents,
          Name = "group_ui_culture"
        }.AddDropDowns(
          indent,
          foundLangs.Prepend("auto").Select(
            id =>
            {
              // The setting is read inside the lambda, so each language item compares its id with
              // the stored value after NormalizeAuto. "auto" is prepended, so it always appears
              // first.
              var ui_culture
                = StringUtil.NormalizeAuto(IniConfigData.IniConfig["ui_culture"].Value);
              // Name holds the language id, "auto" or a two-letter code, and
              // MenuItem_ComponentLang_Click stores that as ui_culture.
              return new ToolStripMenuItem
              {
                Text = StringUtil.LanguageFullName(id),
                Name = id,
                CheckOnClick = true,
                Checked = ui_culture == id
              }.AddClicks(MenuItem_ComponentLang_Click);
            }).ToArray()),
        new ToolStripSeparator(),
        new ToolStripMenuItem
        {
          Text = "Async Execution",
          CheckOnClick = true,
          Checked = IniConfigData.IniConfig.AsyncExecutionMode,
          ToolTipText = "Async execution means calculation in the background without blocking" +
                        " the user interface. Do not connect Galapagos or other Optimizers" +
                        " directly with async components! This can lead to crashes."
        }.AddClicks(MenuItem_AsyncExecutionMode_Click),
        new ToolStripSeparator(),
        new ToolStripMenuItem{AutoSize = true, Text="Legend Number Format Digits",  Name="number_fmts"}
          .AddDropDowns(
            indent*2,
            AnnotatedTextBoxes(
             new List<(string, string)>{
              ("Stress","legend_stress_number_fmt"),
              ("Strain","legend_strain_number_fmt"),
              ("Reaction","legend_reaction_number_fmt"),
              ("ResDisp","legend_resdisp_number_fmt"),
              ("Utilization", "legend_beam_utilization_number_fmt"),
              ("Stress/Strength","legend_stress_strength_ratio_number_fmt"),
              ("BklLength","legend_bkl_length_number_fmt"),
              ("NII","legend_nii_number_fmt"),
              }
             )
          ),
        new ToolStripSeparator(),
        // Used instead of shortcut keys because of possible conflicts
        // with already defined shortcut keys.
        new ToolStripMenuItem
        {
           Name = "editSettingsMI",
           Text = Resources.EditUserSettingsShowEverything,
           ShortcutKeyDisplayString = "…"
        }.AddClicks(UserConfigMIHandler(false)),
        new ToolStripMenuItem
        {
           Name = "editSettingsDirectlyMI",
           Text = Resources.EditUserSettingsShowOverwritesOnly,
           ShortcutKeyDisplayString = "…",
        }.AddClicks(UserConfigMIHandler(true)),
        new ToolStripMenuItem
        {
          Text = Resources.ShowPathsToFilesWithUserSettings
        }.AddClicks((sender, e) =>
        {
          // Filtered paths list for info.
          var info = "=== User Config Paths ===\n"
                     + string.Join("\n", PathUtil.IniFilePaths().Select(
                       i => $"* {i}").ToList());
          UIUtils.MsgBox(info);
        })
      ).AddDropDownsIf(
        DynUtil.InDebugMode(null) && !(RhinoApp.ExeVersion < 7), indent,
        docSettingsItems
      );

      // Opens the user settings for editing; the menu items stay disabled meanwhile.
      EventHandler UserConfigMIHandler(bool directly)
      {
        // Returns an async handler that WinForms runs as async void, so the try/finally is what
        // re-enables the items once IniEdit.Start completes or throws.
        return async (sender, e) =>
        {
          var mi = sender.AsTSMItem();
          try
          {
            // Disabling keeps a second editor from being started while one is open; the
            // editSettings name passed here is the prefix of both edit items' names.
            ToolbarExt.EnableMenuItem(mi, false, "editSettings");
            await IniEdit.Start(IniConfigData.IniConfig, s => UIUtils.MsgBox(s), directly);
          }
          finally
          {
            ToolbarExt.EnableMenuItem(mi, true, "editSettings");
          }
        };
      }

      return quadariaMenuItems;
    }

    // User interfaces.
    private static void MenuItem_ParametricUI_Click(object sender, EventArgs e)
    {
      // As with async mode, Checked already reflects the click. The flag shows or hides the
      // components in ParametricUiComponents and is saved, so the menu check is restored from the
      // setting.
      var mi = sender.AsTSMItem();
      var b = mi.Checked;
      ComponentUtilities.SetToolbarVisibility(
        ParametricUiComponents, b);
      IniConfigData.IniConfig.SetValue("with_parametric_user_interface", b, false);
      IniConfigData.IniConfig.Save();
    }

    /// <summary>
    /// Same pattern as MenuItem_ParametricUI_Click, applied to WipUiComponents and the
    /// with_wip_components_visible key.
    /// </summary>
    private static void MenuItem_WIPComponents_Click(object sender, EventArgs e)
    {
      var mi = sender.AsTSMItem();
      var b = mi.Checked;
      ComponentUtilities.SetToolbarVisibility(WipUiComponents, b);
      IniConfigData.IniConfig.SetValue("with_wip_components_visible", b, false);
      IniConfigData.IniConfig.Save();
    }

    // The event handler MenuItem_GeometricUnits_Click() cannot be
    // a local function, because GUID of the assembly would change
    // at every change of the plugin code.
    private static void MenuItem_GeometricUnits_Click(object sender, EventArgs e)
    {
      // ToolStripItem.ToString returns the item's Text, so the stored UnitLength is the displayed
      // unit name, such as "Meters" or "Default".
      IniConfigData.IniConfig.SetValue("UnitLength", sender.ToString(), true);
      IniConfigData.IniConfig.Save();
      // Toggle tool strip items.
      sender.AsTSMItem().PressLikeRadioButton();
      // Cached singletons are cleared so they pick up the new length unit.
      GHUtils.ClearAllSingletons();
    }

    private static void MenuItem_UpdateObsolete_Click(object sender, EventArgs e)
    {
      UpdateObsoleteComponents.OfDocument();
    }

    // The event handler MenuItem_ComponentLang_Click() cannot be
    // a local function, because GUID of the assembly would change
    // at every change of the plugin code.
    private static void MenuItem_ComponentLang_Click(object sender, EventArgs e)
    {
      // Order matters here. The choice is stored and saved, the thread culture is switched, and
      // component texts are refreshed. Only then is the menu rebuilt, so its resource texts come
      // out in the new language.
      var mi = sender.AsTSMItem();
      mi.PressLikeRadioButton();
      string ui_culture = mi.Name;
      IniConfigData.IniConfig.SetValue("ui_culture", ui_culture, false);
      IniConfigData.IniConfig.Save();
      // The id is passed directly instead of being read back from the setting; "auto" is resolved
      // inside ActivateUICulture.
      ActivateUICulture(ui_culture);
      UpdateComponentTexts.OfDocument();
      UpdateQuadariaMenu();
    }

    // The event handler MenuItem_LocalExamples_Click() cannot be a
    // local function, because GUID of the assembly would change
    // at every change of the plugin code.
    private static void MenuItem_LocalExamples_Click(object sender, EventArgs e)
    {
      // When OpenFileLocation reports failure for the plugin's Examples folder, the path is shown
      // in a message box instead.
      var examplesDir = PathUtil.PluginPath("Examples");
      if(!PathUtil.OpenFileLocation(examplesDir))
      {
        string message = examplesDir + " directory does not exist.";
        UIUtils.MsgBox(message);
      }
    }

    /// <summary>
    /// Builds one control with a label and a digits text box for each (label, setting key) pair,
    /// wrapped in a ToolStripControlHost so it can sit inside a dropdown. Typing in a box rewrites
    /// the stored number format for that key.
    /// </summary>
    private static ToolStripControlHost AnnotatedTextBoxes(List<(string name, string key)> items)
    {
      var outerFlowLayout = new FlowLayoutPanel{
        FlowDirection = FlowDirection.TopDown, AutoSize=true,
        WrapContents=false,
        BackColor = Color.White, Margin = new Padding(0, 0, 0, 0)
      };

      // Kept in separate lists so that all labels and all text boxes can be given common widths
      // after layout.
      var labels = new List<Label>();
      var textboxes = new List<TextBox>();
      foreach((var label, var key) in items)
      {
        var flowlayout = new FlowLayoutPanel{
          FlowDirection = FlowDirection.LeftToRight, AutoSize=true,
          WrapContents=false,
          BackColor = Color.White, Margin = new Padding(0, 0, 0, 0)
        };
        var lab = new Label{Text = label, AutoSize=true};
        flowlayout.Controls.Add(lab);
        labels.Add(lab);
        // The box shows only the decimal-digit count taken from the stored format, not the format
        // itself.
        var format = new TextBox{
          Text = IniConfigData.IniConfig[key].Value.GetCustomDecimalDigits().ToString(),
          AutoSize=true, Margin = new Padding(2, 1, 2, 1)
        };
        // Each text change tries to save. The text is parsed as an int, the stored format is
        // rewritten with that digit count, and a trial formatting of 123.456 lets a format
        // rejected with FormatException abort before anything is saved. Text that is not an int,
        // or too large for one, is ignored and the previous setting stays.
        format.TextChanged += (sender,  e) => {
        try {
          var num = int.Parse(format.Text);
          var fmt = IniConfigData.IniConfig[key].Value.SetCustomDecimalDigits(num);
          123.456.ToString(fmt, CultureInfo.InvariantCulture);
          // The format is written back wrapped in double quotes.
          IniConfigData.IniConfig[key].Value = $"\"{fmt}\"";
          IniConfigData.IniConfig.Save();
          } catch(FormatException) {} catch(OverflowException) {}
        };
        flowlayout.Controls.Add(format);
        textboxes.Add(format);
        outerFlowLayout.Controls.Add(flowlayout);
      }
      outerFlowLayout.PerformLayout();
      // Labels get the widest label text plus 10 pixels, so the text boxes line up in one column.
      // Max throws on an empty list; the only caller passes eight entries.
      var w = labels.Max(l => TextRenderer.MeasureText(l.Text, l.Font).Width) + 10;
      foreach(var l in labels)
      {
        l.AutoSize = false;
        l.Width = w;
      }
      // Text boxes get twice the widest digit text plus 4. For example, a widest measured text of
      // 14 pixels gives 2 × 18 = 36 pixels.
      w = 2 * (textboxes.Max(l => TextRenderer.MeasureText(l.Text, l.Font).Width)+4);
      foreach(var l in textboxes)
      {
        l.AutoSize=false;
        l.Width = w;
      }
      return new ToolStripControlHost(outerFlowLayout);
    }

    /// <summary>
    /// Registers all Quadaria3D menu items every time Grasshopper loads a new
    /// document. To register them for the current document and canvas, call
    /// SetupQuadariaMenu.
    /// </summary>
    /// <param name="canvas">The newly created canvas.</param>
    private void RegisterMenuItems(GH_Canvas canvas)
    {
      // Unsubscribing first keeps the menu from being added again when more canvases are created.
      // If DocumentEditor is null at this point, no menu is set up.
      Instances.CanvasCreated -= RegisterMenuItems;

      GH_DocumentEditor docEditor = Instances.DocumentEditor;
      if(docEditor != null)
      {
        SetupQuadariaMenu(docEditor);
      }
    }

    private static void MainMenu_Click(object sender, EventArgs a)
    {
      // Brings the menu into line with the current settings each time the top-level item fires
      // this handler.
      ToolStripMenuItem m0 = sender.AsTSMItem();
      var Root = m0.DropDownItems;
      // This is the same condition under which docSettingsItems were added. Changing those values
      // also needs an active document value table, so without one the entries are visible but
      // disabled.
      bool canSeeConfig =
        DynUtil.InDebugMode(null)
        && !(RhinoApp.ExeVersion < 7);
      bool canChangeConfig =
        canSeeConfig
        && DynUtil.ActiveGrassHopperDocValueTable(null) != null;
      foreach(var i in m0.DropDownItems["settingsMI"].AsTSMItem()
                .GetChildItems("DocSettings"))
      {
        i.Visible = canSeeConfig;
        i.Enabled = canChangeConfig;
      }
      // Menu of the physical units.
      var unitSystem = FindItem("group_UnitsSystem");
      // The group item's appendix is replaced with the current value, so the submenu title shows
      // the active system, and below it the active length unit.
      ShowValue(unitSystem, IniConfigData.IniConfig.UnitSystem.ToString());
      // Dropdown list of geometric units.
      var geometricDropDown = FindItem("group_UnitLength");
      ShowValue(geometricDropDown, IniConfigData.IniConfig.UnitLength);
      // 1. Sort the geometric items so that they are ordered by imperial or metric unit system
      // with rule: _SI before _SII; _Imperial_Metric etc.
      var menuItems = geometricDropDown.DropDownItems.Cast<ToolStripItem>()
        .OrderBy(mi => {
          // Worked example under the imperial system: "M2_MetersMI" maps 2 to 4 and "A4_FeetMI"
          // maps 4 to 2. Meanwhile "D1_DefaultMI" keeps 1, "_3_SepBetweenSep" keeps 3 and
          // "O5_ParsecsMI" keeps 5. So Default, the A-prefixed units, the separator, the
          // M-prefixed units and Parsecs follow in that order. Under SI every item keeps its own
          // digit.
          var nm = mi.Name;
          var isSI = IniConfigData.IniConfig.UnitSystem == UnitSystem.SI;
          var isMetric  = Regex.IsMatch(nm, @"^[MA]");
          // The sort key is the digit after the first letter of the item name, e.g. "M2_MetersMI" gives 2
          // and "_3_SepBetweenSep" gives 3. Names built from the length-unit list always carry a digit there;
          // a name without one would make int.Parse throw.
          var num = int.Parse(nm.Substring(1,1));
          // Items with equal keys, such as all M-prefixed units, keep their existing relative
          // order because OrderBy is stable.
          return isSI || !isMetric
            ? num : (num == 2 ? 4 : 2);
        }).ToArray();
      // The items are pulled into an array before Clear, so the same objects are re-added in the
      // new order.
      geometricDropDown.DropDownItems.Clear();
      geometricDropDown.DropDownItems.AddRange(menuItems);
      // 2. Check the item of the current length unit.
      MatchChecked(geometricDropDown,
        m1 => {
          // A unit item is checked when its text, passed through NormalizeUnit, equals the
          // normalized unresolved UnitLength setting.
          var nm = m1.Text;
          var key1 = StringUtil.NormalizeUnit(ref nm, true);
          var key2 = IniConfigData.IniConfig.UnitLengthUnresolved;
          return key1 == StringUtil.NormalizeUnit(ref key2);
        }
      );
      MatchChecked(FindItem("group_UnitsSystem"),
        (m1) => m1.Text == (IniConfigData.IniConfig.UnitSystem == UnitSystem.imperial
                ? Resources.Imperial : Resources.Metric));
      // The raw stored ui_culture value is compared with each item's Name, which holds a language
      // id or "auto".
      MatchChecked(FindItem("group_ui_culture"),
        m1 =>
          m1.Name == IniConfigData.IniConfig["ui_culture"].Value);
      FindItem("item_with_parametric_user_interface").Checked =
        IniConfigData.IniConfig["with_parametric_user_interface"].On(false);
      FindItem("item_with_wip_components_visible").Checked =
        IniConfigData.IniConfig["with_wip_components_visible"].On(false);

      // Find with searchAllChildren true looks through every nested dropdown; the first match is
      // used, and a missing name gives null.
      ToolStripMenuItem FindItem(string name)
      {
        var found = Root.Find(name, true);
        if(found == null)
        {
          return null;
        }
        return found[0].AsTSMItem();
      }

      void ShowValue(ToolStripMenuItem mi, string val)
      {
        ToolbarExt.ReplaceAppendix(mi, val);
      }

      void MatchChecked(ToolStripMenuItem mi, Func<ToolStripMenuItem, bool> eq)
      {
        // SingleOrDefault throws if more than one item satisfies the predicate. When none does,
        // nothing changes, and an already checked match is left alone, so PressLikeRadioButton
        // runs only on a change.
        var match = mi.DropDownItems.OfType<ToolStripMenuItem>().SingleOrDefault(eq);
        if(match != null && !match.Checked)
        {
          match.PressLikeRadioButton();
        }
      }
    }

    /// <summary>
    /// Creates the top-level item with MainMenu_Click attached and the built entries beneath it,
    /// adds it to the editor's main menu strip, and subscribes AddQuadariaMenu so shortcut menus
    /// get the same entries.
    /// </summary>
    private void SetupQuadariaMenu(GH_DocumentEditor documentEditor)
    {
      ToolStripMenuItem[] quadariaMenuItems = InitQuadariaMenuItems();
      _quadariaMenuItems =
        new ToolStripMenuItem
        {
          Text = Resources.Quadaria3D,
          Name = "quadaria3DMenu",
          Size = new Size(125, 29)
        }.AddDropDowns(MainMenu_Click, quadariaMenuItems);

      var mainMenu = documentEditor.MainMenuStrip;
      mainMenu.SuspendLayout();
      mainMenu.Items.Add(_quadariaMenuItems);
      mainMenu.ResumeLayout(false);
      mainMenu.PerformLayout();

      // AggregateShortcutMenuItems is static and is subscribed once per call here; because
      // RegisterMenuItems unsubscribes itself, that is a single call.
      GH_DocumentEditor.AggregateShortcutMenuItems += AddQuadariaMenu;
    }

    // Updates the Quadaria3D main menu after language change.
    private static void UpdateQuadariaMenu()
    {
      // Code as in SetupQuadariaMenu()
      ToolStripMenuItem[] quadariaMenuItems = InitQuadariaMenuItems();
      // This clears the top-level dropdown of the main menu item, unlike InitQuadariaMenuItems,
      // which builds new item objects.
      _quadariaMenuItems.DropDownItems.Clear();
      // The same top-level object stays in the main menu and in _quadariaMenuItems; only its
      // dropdown contents are replaced, so AddQuadariaMenu picks up the rebuilt entries.
      _quadariaMenuItems.AddDropDowns(MainMenu_Click, quadariaMenuItems);
    }
  }
}
