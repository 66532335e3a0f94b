/*
 * Collects color gradients, first from legend color lists in the shared ini configuration and then
 * from Grasshopper's preset gradients, and offers them in a "Colors" submenu of a component's
 * context menu. The constructor fills the gradient list, and AppendColorGradientMenu later builds
 * one menu entry per gradient from it. Clicking an entry records an undo step, stores that entry's
 * index and expires the component's solution. PlotColors then samples the chosen gradient into
 * evenly spaced colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using Grasshopper.GUI.Gradient;
using Grasshopper.Kernel.Special;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities.UIWidgets
{
    public class ColorGradientMenu
    {
        GH_Component component_;
        ToolStripMenuItem toolStripMenuItem;
        List<GH_Gradient> gradients_ = new List<GH_Gradient>();
        /// <summary>
        /// Position in gradients_, or -1 for no selection. Ini-derived gradients come before the
        /// presets, so the number of ini lists that survive deduplication shifts every preset's
        /// index.
        /// </summary>
        int gradientIndex_ = -1;

        public ColorGradientMenu(GH_Component component)
        {
            component_ = component;

            AppendColorGradient_IniFile();

            AppendColorGradient_Presets();
        }

        public int gradientIndex
        {
            get
            {
                return gradientIndex_;
            }
            set
            {
                gradientIndex_ = value;
            }
        }
        public bool isSet => gradientIndex != -1;

        GH_Gradient selectedGradient
        {
            get
            {
                // An index outside the list, such as one set through gradientIndex beyond the
                // count, yields null rather than throwing, and PlotColors treats that as no
                // selection.
                if (gradientIndex_ >= 0 && gradientIndex_ < gradients_.Count)
                    return gradients_[gradientIndex_];
                else
                    return null;
            }
        }

        public void AppendColorGradientMenu(ToolStripDropDown menu)
        {

            // The submenu item must exist before AppendColorGradientMenuItems adds the gradient
            // entries to its drop-down.
            toolStripMenuItem = GH_DocumentObject.Menu_AppendItem(menu, "Colors");

            ToolStripDropDownMenu toolStripDropDownMenu 
                = toolStripMenuItem.DropDown as ToolStripDropDownMenu;

            if (toolStripDropDownMenu != null)
                toolStripDropDownMenu.ShowImageMargin = false;

            AppendColorGradientMenuItems();
        }

        public void OnGradientMenuMouseDown(
            object sender,
            MouseEventArgs args)
        {
            // Only GH_GradientMenuItem entries are wired to this handler, so the cast holds for
            // them. The undo event is recorded before the index changes so that undo restores the
            // prior choice; the "No Selection" entry carries index -1 and so clears the selection.
            var gradient = (GH_GradientMenuItem) sender;
            
            component_.RecordUndoEvent("Set Gradient");
            gradient.Checked = !gradient.Checked;
            gradientIndex_ = gradient.Index;
            component_.ExpireSolution(true);
        }

        public List<Color> PlotColors()
        {
            var results = new List<Color>();

            if (selectedGradient == null)
                return results;

            SimpleIniFile ini = IniConfigData.IniConfig;

            int num_colors = ini["legend_num_colors"].Like(20);
            
            // Counts below 3 are raised to 3, which gives samples at t = 0, 0.5 and 1. With the
            // default of 20, t_incr is 1/19 and the samples run from 0 up to about 1 by repeated
            // addition.
            num_colors = num_colors < 3 ? 3 : num_colors;
            double t0 = 0.0;
            double t_incr = 1.0/(num_colors - 1);

            for (int i = 0; i < num_colors; ++i)
            {
                results.Add(selectedGradient.ColourAt(t0));
                t0 += t_incr;
            }

            return results;
        }

        void AppendColorGradientMenuItems()
        {
            // add no selection item
            GH_GradientMenuItem gradientMenuItem = new GH_GradientMenuItem
            {
                DisplayStyle = ToolStripItemDisplayStyle.Text,
                Text = "No Selection",
                Margin = new Padding(1)
            };
            gradientMenuItem.MouseDown += OnGradientMenuMouseDown;
            // Index -1 matches the sentinel used by isSet, so choosing this entry makes PlotColors
            // return an empty list.
            gradientMenuItem.Index = -1;
            toolStripMenuItem.DropDownItems.Add(gradientMenuItem);

            int index = 0;
            foreach (GH_Gradient gradient in gradients_)
            {
                // Index counts up in gradients_ order, so each item's Index addresses its own
                // gradient in gradients_.
                gradientMenuItem = new GH_GradientMenuItem
                {
                    DisplayStyle = ToolStripItemDisplayStyle.None,
                    Text = "Gradient",
                    Margin = new Padding(1),
                    Gradient = gradient,
                    Index = index++
                };
                gradientMenuItem.MouseDown += OnGradientMenuMouseDown;
                toolStripMenuItem.DropDownItems.Add(gradientMenuItem);
            }
        }        

        void AppendColorGradient_Presets()
        {
            // Presets are appended after the ini gradients, because the constructor calls this
            // method second.
            gradients_.AddRange(GH_GradientControl.GradientPresets);
        }

        void AppendColorGradient_IniFile()
        {
            // get .ini file color lists
            List<string> color_list_names = new List<string>
            {
                "legend_colors",
                "resultant_disp_legend_colors",
                "thickness_legend_colors",
                "beam_stress_legend_colors",
                "beam_utilization_legend_colors",
                "shell_stress_strength_ratio_legend_colors",
                "shell_sig1_legend_colors",
                "shell_sig2_legend_colors",
                "shell_sigV_legend_colors",
                "reaction_legend_colors"
            };

            List<List<System.Drawing.Color>> unique_color_lists = new List<List<System.Drawing.Color>>();
            
            foreach(string list_name in color_list_names)
            {
                List<System.Drawing.Color> ini_color_list =
                  IniConfigData.IniConfig[list_name].AsListOf<System.Drawing.Color>(null);
                
                // Lists with fewer than 3 colors are skipped, which also keeps the count - 2
                // divisor below from being zero.
                if(ini_color_list.Count >= 3)
                {
                    bool is_subset = false;
                    
                    // get ini colors as list of argb int values
                    var test_colors_argb =
                        ini_color_list.Select(x => x.ToArgb());

                    // check ini color list against unique color lists
                    foreach(List<System.Drawing.Color> listuc in unique_color_lists)
                    {
                        // get uc as list of argb int values
                        var given_colors_argb =
                            listuc.Select(x => x.ToArgb());


                        // check wether test color list is contained within given color lists
                        var is_subset_view = test_colors_argb.Except(given_colors_argb);
                        // Except is a set difference on ARGB values, so a list is dropped when
                        // every one of its colors already appears in an earlier kept list,
                        // regardless of order or repeats. The first qualifying list is always
                        // kept, since there is nothing yet to compare it against.
                        if (!is_subset_view.Any())
                        {
                            is_subset = true;
                            break;
                        }
                    }

                    if(is_subset == false)
                    {
                        unique_color_lists.Add(ini_color_list);

                        // now add the new gradient
                        List<double> t_list = new List<double> { 0.0 };
                        double t_start = 1.0 / 100.0;
                        // Stops are 0 and 1 at the ends, with count - 2 interior stops centered in
                        // equal slots between 0.01 and 0.99. For 4 colors, t_incr = 0.98/2 = 0.49
                        // and the interior stops are 0.255 and 0.745, giving 0, 0.255, 0.745, 1,
                        // one stop per color.
                        double t_incr = (1.0 - 2.0 * t_start) / (ini_color_list.Count - 2);

                        double ti = t_start + t_incr * 0.5;
                        for (int j = 0; j < ini_color_list.Count - 2; ++j)
                        {
                            t_list.Add(ti);
                            ti += t_incr;
                        }
                        t_list.Add(1.0);

                        gradients_.Add(new GH_Gradient(t_list, ini_color_list));
                    }
                }
            }
         }
    }
}
