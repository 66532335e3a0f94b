/*
 * Defines a static shell cross-section unit with a single optional list input of heights.
 * SolveInstance reads element ids, two names and the heights by data index, falling back to
 * default_height when no heights arrive. It converts the heights to base units, builds a
 * CroSec_Shell with one null material and one zero offset, and attaches the ids, adding DefaultID
 * when none convert. It emits the section to output 0 without any validation, so msg always comes
 * back empty with level Warning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;


// This file includes legacy versions of Quadaria components and subcomponents.
// They can still be loaded in the current version of Hopper, but are hidden.
// They are kept here for backwards compatibility of older GH definitions.
namespace Quadaria.GHopper.CrossSections.Deprecated
{
   /// <summary>
   /// Static unit with no instance state; the two static fields supply the fallbacks used by both
   /// methods.
   /// </summary>
   public class SubComponent_CroSec_Shell_0_Depr
   {
        /// <summary>
        /// Element id attached when no supplied id converts.
        /// </summary>
        static readonly string DefaultID = String.Empty;
        /// <summary>
        /// Serves both as the displayed default of the heights input and as the fallback when no
        /// heights list is read.
        /// </summary>
        static double default_height = 1;

        #region IO

        /// <summary>
        /// Registers the "Shell" unit with one optional list input for heights.
        /// </summary>
        public static void registerEvaluationUnits(
            GHopper.Utilities.UIWidgets.EvaluationUnitManager mngr)
        {
            // create unit conversion base
             UnitsConversionFactory unitsConv = UnitsConversionFactory.Conv();
            UnitConversion cm_conversion = unitsConv.cm();
            UnitConversion cm2m_conversion = unitsConv["cm"];

            GHopper.Utilities.UIWidgets.EvaluationUnit unit = new GHopper.Utilities.UIWidgets.EvaluationUnit
            (
                "Shell"
              , "Shell Section"
              , "Creates cross sections for shells."
              , null
            )
            { Icon = Quadaria.Properties.Resources.ShellCrossSection };
            mngr.RegisterUnit(unit);
            // The heights input uses list access, so several heights can arrive; its default is
            // the raw default_height with no unit conversion applied here.
            unit.RegisterInputParam
            (
                new Grasshopper.Kernel.Parameters.Param_Number()
              , "Heights " + cm_conversion.unitB
              , "Heights"
              , "List of heights" + cm_conversion.unitB
                + " of the cross section. The list of heights will be "
                + "mapped on the list of faces according to the longest "
                + "list principle."
              , GH_ParamAccess.list
              , new GH_Number(default_height)
              );
            unit.Inputs[0].Parameter.Optional = true;
        }

        /// <summary>
        /// Reads the inputs by data index, builds one shell section and sets output 0; this method
        /// has no error path.
        /// </summary>
        public static void SolveInstance
            (
            IGH_DataAccess DA
          , out string msg
          , out GH_RuntimeMessageLevel level
        )
        {
            // msg and level are set once here, and no later line changes them.
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;

            // create unit conversion base
            UnitConversion cm = UnitsConversionFactory.Conv().cm();

            var heights = new List<double>();
            var name = new GH_String(string.Empty);
            var name_i = new GH_String(string.Empty);
            var _elemIds = new List<IGH_Goo>();

            // Data indices 0 to 2 hold the element ids, name and name_i, and index 3 holds the
            // heights; the bool records whether any ids were read.
            bool elemId_set
              = DA.GetDataList(0, _elemIds);

            DA.GetData(1, ref name);
            DA.GetData(2, ref name_i);
            // If the list read fails, heights becomes [1] before conversion, so the section never
            // receives an empty heights list from this path.
            if (DA.GetDataList(3, heights) == false)
            {
                heights.Add(default_height);
            }

            // Heights are converted to base units; the default 1 is scaled the same way as user
            // input.
            heights = cm.toBase(heights);

            Color? color = null;
            // The material and offset lists each hold one entry: null and 0.0.
            var materialList = new List<Quadaria.Materials.FemMaterial> { null };
            var offsetList = new List<double>() { 0.0 };

            var csecShell = new Quadaria.CrossSections.CroSec_Shell
            (
                name.Value
              , name_i.Value
              , string.Empty //path
              , color //color
              , materialList //materials
              , offsetList //offsets
              , heights
            );
            // Starts empty so that the fallback below also covers the case where no ids were read.
            List<string> elemIds = new List<string>();
            if (elemId_set)
            {
                // SelectWhere keeps only the items whose conversion succeeds and collects their
                // ids; unconvertible items are silently dropped.
                elemIds = _elemIds.SelectWhere(i =>
                {
                    bool b = i.TryConvertElementIDOld(out string id);
                    return (b, id);
                }).ToList();
            }
            // Whether no ids were read or none converted, exactly one DefaultID is attached.
            if (!elemIds.Any())
            {
                elemIds.Add(DefaultID);
            }

            foreach (string elemId in elemIds)
                csecShell.AddElemId(elemId);

            // Emitted unconditionally; unlike the beam units, nothing checks the heights.
            DA.SetData(0, new GH_CrossSection(csecShell));
        }

        #endregion
    }
}
