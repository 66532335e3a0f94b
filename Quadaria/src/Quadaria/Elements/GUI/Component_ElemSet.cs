/*
 * Builds a named element set from a list of element identifiers in a Grasshopper component. The
 * minimum split length is converted from the display length unit to the base unit. The colour is
 * applied only when one is supplied. Nothing is output when no identifiers arrive. The set is
 * wrapped in GH_ElemSet for the single output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using System.Drawing;
using Rhino.Geometry;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Parameters.Hints;
using Grasshopper.Kernel.Types;
using GH_IO.Serialization;
using Quadaria.Utilities;
using Quadaria.Elements.GUI;


namespace Quadaria.Elements.GUI
{
    /// <summary>
    /// provides a GH-component producing a beam set associated with an identifier.
    /// </summary>
    public class Component_ElemSet : GH_Component
    {
        /// <summary>
        /// Used both as the registered default of the Set Id input and as the fallback in
        /// SolveInstance if that input yields nothing.
        /// </summary>
        static string default_id = "set0";
        static double default_min_split_len = 0.001;

        public Component_ElemSet()
            : base("Make Element-Set (quadaria)",  // name 
                   "MkSet",                       // nickname
                   "Puts elements designated by their element identifier into a group.",  //description
                   "Quadaria",      // category
                   "Model")  //subcategory
        { Hidden = true;  }


        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // The length conversion is fetched here only to put its unit label into the input
            // names and descriptions.
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion m = conv.m();

            pManager.AddTextParameter(
                "Element Identifiers", "ElemIds",
                "List of identifiers of elements to be put in the set. " +
                    "List items may be regular expressions. They start with '&'.",
                GH_ParamAccess.list);

            pManager.AddTextParameter(
                "Set Identifier", "Set Id",
                "Identifier of the set. Need not be unique.",
                GH_ParamAccess.item, default_id);

            pManager.AddNumberParameter(
                "Minimum split length " + m.unitB, "MinSLen",
                "Minimum length " + m.unitB + " of segments that result from splitting the set in meter [m].",
                GH_ParamAccess.item, default_min_split_len);

            pManager.AddColourParameter(
                "Color of the set", "Color",
                "Color of the set when model is displayed with rendered cross section",
                GH_ParamAccess.item);

            // Only the colour input is marked optional, because SolveInstance can tell when no
            // colour came in. The identifier list is required: without it SolveInstance returns
            // before producing output.
            Params.Input[3].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(new Quadaria.Utilities.Param_ElemSet(),
                                   "ElementSet", "ElemSet",
                                   "Set of elements.");
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            UnitsConversionFactory conv = UnitsConversionFactories.Conv();
            UnitConversion m = conv.m();

            List<GH_String> ids = new List<GH_String>();
            if (!DA.GetDataList(0, ids))
                return;

            GH_String id = new GH_String(default_id);
            DA.GetData(1, ref id);

            double min_split_len = default_min_split_len;
            // The value is converted to base units only when the input delivers one. If it does
            // not, default_min_split_len is used without conversion.
            if (DA.GetData<double>(2, ref min_split_len))
                    min_split_len = m.toBase(min_split_len);

            ElemSet elset = new ElemSet(id.Value, min_split_len);

            // Identifiers are added unchanged and in input order; this loop does not filter
            // duplicates or resolve '&' expressions.
            for (int i = 0; i < ids.Count; i++)
                elset.add(ids[i].Value);

            // set the color
            Color lightBuer = new Color();
            // col starts as the empty Color, so it differs from lightBuer only when input 3
            // supplies a colour. Otherwise the set's colour is left untouched.
            Color col = lightBuer;
            DA.GetData(3, ref col);
            if (col != lightBuer)
                elset.color = col;

            DA.SetData(0, new GH_ElemSet(elset));
        }

        /// <summary>
        /// Exposure in canvas toolbar.
        /// </summary>
        public override GH_Exposure Exposure
        { get { return GH_Exposure.tertiary; } }

        /// <summary>
        /// Provides an Icon for the component.
        /// </summary>
        protected override System.Drawing.Bitmap Icon
        { get { return Quadaria.Properties.Resources.QuadariaIcon_MakeBeamSet; } }

        /// <summary>
        /// Gets the unique ID for this component. Do not change this ID after release.
        /// </summary>
        public override Guid ComponentGuid
        { get { return new Guid("{D23800F5-678B-4CE0-958E-760BC874C202}"); } }
    }
}
