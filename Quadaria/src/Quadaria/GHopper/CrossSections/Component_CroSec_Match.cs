/*
 * Picks, from a list of cross sections, the beam cross section that best replaces a given beam
 * cross section, and outputs the given section converted to it. Candidates are those stronger than
 * the given section, and the one with the smallest area A wins. When no list is supplied, the
 * default cross section table is read instead. Errors and failed matches go to runtime messages
 * and stop the solve before any result is produced. Element identifiers, a colour and a material,
 * if supplied, are then applied to the converted section.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;

using Quadaria.CrossSections;

using Grasshopper.Kernel.Types;

using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;

using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
    /// <summary>
    /// A component which matches a given cross section with the best fitting
    /// in a list of cross sections.
    /// </summary>
    public class Component_CroSec_Match : GH_Component
    {
        /// <summary>
        /// Element identifier used as the only entry when no usable identifiers are supplied.
        /// </summary>
        static readonly string DefaultID = string.Empty;

        public Component_CroSec_Match() : base(Properties.Resources._CrossSectionMatcher_Quadaria3D_, Properties.Resources._CSMatch, Properties.Resources._ReturnsForACrossSectionTheBestFittingCrossSectionContainedInAGivenListTheMatchedCrossSectionIsEqualO, CategoryName.name(), SubCategoryName.crosec() )
        {
            // Hides the component's viewport preview by default.
            Hidden = true;
        }
        public override Guid ComponentGuid => new Guid("{F3D93B94-6E5F-4E45-9B50-D70AF7EF7C4B}");

        public override GH_Exposure Exposure => GH_Exposure.tertiary;

        protected override Bitmap Icon => Properties.Resources.MatchCrossSection;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(
                new Param_CrossSection(),
                Properties.Resources._Cross_minus_Sections,
                Properties.Resources._CroSecs,
                Properties.Resources._ListOfCross_minus_SectionsToSelectFrom,
                GH_ParamAccess.list);
            // Leaving this list empty makes SolveInstance fall back to the default cross section
            // table.
            Params.Input[0].Optional = true;
            
            pManager.AddParameter(
                new Param_CrossSection(),
                Properties.Resources._MatchCross_minus_Section,
                Properties.Resources._MatchCS,
                Properties.Resources._Cross_minus_SectionToBeMatched, 
                GH_ParamAccess.item);

            pManager.AddGenericParameter(
                Properties.Resources._Elements_or_Identifiers,
                Properties.Resources._Elems_or_Ids,
                Properties.Resources._IdentifiersOfBeamsOrBeamsWithIdentifiersToAttachACross_minus_SectionToInCaseThereAreMoreCrossSection,
                GH_ParamAccess.list
                );
                // Optional: without identifiers the result is attached to DefaultID alone.
                Params.Input[2].Optional = true;

            pManager.AddColourParameter(
                Properties.Resources._Color,
                Properties.Resources._Color,
                Properties.Resources._ColorOfTheCross_minus_Section,
                GH_ParamAccess.item);
            // Optional: the colour is only assigned when one is supplied.
            Params.Input[3].Optional = true;

            pManager.AddParameter(
                new Param_FemMaterial(),
                Properties.Resources._Material,
                Properties.Resources._Mat,
                Properties.Resources._MaterialUsedForTheCrossSectionIfNothingIsGivenTheMaterialWillNotBeAffected,
                GH_ParamAccess.item);
            // Optional: the material of the matched section is only replaced when one is supplied.
            Params.Input[4].Optional = true;
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            pManager.RegisterParam(
                new Param_CrossSection(), 
                Properties.Resources._Cross_minus_Section,
                Properties.Resources._CroSec,
                Properties.Resources._BestFittingCross_minus_Section);

            pManager.Register_StringParam(
                Properties.Resources._Info,
                Properties.Resources._Info,
                Properties.Resources._InformationRegardingTheMatchingProcedure);
        }

        protected override void SolveInstance(IGH_DataAccess da)
        {
            string info = string.Empty;
            
            // find out if input is provided
            List<GH_CrossSection> inGhCroSecs = new List<GH_CrossSection>();
            // The returned flag, not the list contents, decides whether the default table is
            // loaded.
            bool suppliedInGhCroSecs = da.GetDataList(0, inGhCroSecs);

            GH_CrossSection inGhCroSec = null;
            // Without a cross section to match there is nothing to compute, so the solve ends with
            // no output.
            if (!da.GetData(1, ref inGhCroSec))
                return;

            List<IGH_Goo> inGhObjs = new List<IGH_Goo>();
            bool suppliedInElemsOrIds = da.GetDataList(2, inGhObjs);

            GH_Colour inGhColor = new GH_Colour();
            bool suppliedInColors = da.GetData(3, ref inGhColor);

            GH_FemMaterial inGhMat = new GH_FemMaterial();
            bool suppliedInMat = da.GetData(4, ref inGhMat);

            // Collects every failure below, so that all checks report their messages before the
            // single early return.
            bool abort = false;

            // set in and out variables
            if (!suppliedInGhCroSecs)
            {
                try
                {
                    // A failure to read the table is reported as an error instead of being thrown
                    // out of the solve.
                    inGhCroSecs = GHUtils.readDefaultCrosecTable();
                }
                catch (System.Exception e)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Error, e.Message);
                    abort = true;
                }
            }

            // Only beam cross sections take part in matching; the cast yields null for any other
            // kind.
            CroSec_Beam inCroSecNatural = inGhCroSec.Value as CroSec_Beam;

            if (inCroSecNatural == null)
            {
                AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"Cross section '" + inGhCroSec.Value.name + "' to be converted is not a beam cross section.");
                da.SetData(1,new GH_String(info));
                abort = true;
            }
            else
            {
                // check if selection list is valid
                CroSec_Beam oldCandidate = null;
                // Non-beam entries of the list are skipped. Among candidates stronger than the
                // input, the one with the smallest A is kept. Example: stronger candidates with A
                // = 12 and A = 8 and a weaker one with A = 5 give the A = 8 section. With equal
                // areas the strict comparison keeps the earlier one in the list.
                foreach (CroSec_Beam candidate in
                    from x in inGhCroSecs
                    let cs = x.Value
                    where cs is CroSec_Beam
                    select (CroSec_Beam)cs)
                {
                    if (!candidate.isStrongerThan(inCroSecNatural))
                        continue;

                    if (oldCandidate == null || oldCandidate.A > candidate.A)
                        oldCandidate = candidate;
                }

                if (oldCandidate == null)
                {
                    AddRuntimeMessage(GH_RuntimeMessageLevel.Warning,"All cross sections in the selection list are weaker than the given cross section '" + inCroSecNatural.name +"'" );
                    da.SetData(1,new GH_String(info));
                    abort=true;
                }
                else
                {
                    // The converted section returned by ConvertTo replaces the input reference, so
                    // every step below works on the result.
                    inCroSecNatural = inCroSecNatural.ConvertTo(oldCandidate);
                }
            }
            if (abort)
                return;

            List<string> inElemIDs = new List<string>();
            if (suppliedInElemsOrIds)
            {
                // Each item is paired with the success flag of its conversion to an identifier,
                // together with the converted id.
                inElemIDs = inGhObjs.SelectWhere<IGH_Goo,string>(
                    (IGH_Goo i) => (i.TryConvertElementIDOld(out string id), id)
                ).ToList();
            }
            if (!inElemIDs.Any())
            {
                // Ensures at least one identifier, so the section is always attached to something.
                inElemIDs.Add(DefaultID);
            }


            // generate output
            List<CroSec> outCroSecs = new List<CroSec>{ inCroSecNatural };
            // The output list holds only the converted section, so identifiers, and the colour
            // below, apply to it.
            outCroSecs.setElemIDsAtCroSecs(inElemIDs);
            
            if (suppliedInColors)
            {
                foreach (CroSec cc in outCroSecs)
                    cc.color = inGhColor.Value;
            }

            if (suppliedInMat)
            {
                // Runs after the identifiers are set; the colour and material steps are
                // independent of each other.
                inCroSecNatural.setMaterial( inGhMat.Value );
            }

            // create the output
            da.SetData(0,new GH_CrossSection(inCroSecNatural));
            // A successful match leaves the info output empty.
            da.SetData(1,new GH_String(string.Empty));
        }
    }
}
