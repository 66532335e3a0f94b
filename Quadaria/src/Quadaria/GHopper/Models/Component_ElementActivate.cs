/*
 * Takes a model and a list of activation flags, hands both to ElementActivate.solve, and outputs
 * the model that solve returns in a new GH_Model wrapper. The flags pass through FromGH.Values to
 * become plain values before solve sees them.
 */
using System;
using System.Collections.Generic;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Utilities;
using Quadaria.Models;
using Quadaria.Properties;
using GH_IO.Serialization;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;

namespace Quadaria.GHopper.Models
{

    public class Component_ElementActivate : GH_Component
    {
        /// <summary>
        /// Starts with its preview switched off.
        /// </summary>
        public Component_ElementActivate()
            : base(   Resources._ElementActivation_Quadaria3D_,
                      Resources._Activate, 
                      Resources._ActivatesTheElementsOfAModelAccordingToTheActivationListUsesSoftKillApproachForInactiveElements,
                      CategoryName.name(), 
                      SubCategoryName.model())
        { Hidden = true; }

        public override Guid ComponentGuid => new Guid("{0F92A43D-BE72-41FD-8200-EC3D4FE4A0F6}");
        public override GH_Exposure Exposure => GH_Exposure.primary;

        protected override System.Drawing.Bitmap Icon => Resources.ActiveModel;

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            pManager.AddParameter(new Param_Model(), Resources._Model, Resources._Model, Resources._ModelWhoseElementsShallBeActivated_or_Deactivated, GH_ParamAccess.item);
            // List access delivers the whole flag list in one solve, so each flag can line up with
            // a model element by position.
            pManager.AddBooleanParameter(Resources._IsActive, Resources._Active, Resources._BooleanValueForEachMemberOfTheModelTrueMeansActiveFalseMeansPassiveInCaseThereAreLessEntriesThanMode, GH_ParamAccess.list);
        }

        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        { pManager.RegisterParam( new Param_Model(), Resources._Model, Resources._Model,
                                  Resources._ModelWithResponseCalculatedUsingSoftKillApproachOnInactiveElements); }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // 1/ variable declaration
            
            GH_Model ghModelIn = null;
            
            // 2/ input data 

            DA.GetData(0, ref ghModelIn);
            // Without a model the component stops and the output stays unset.
            if (ghModelIn == null) return;

            var aInList = new List<GH_Boolean>();
            // The return value is ignored, so a missing flag input leaves aInList empty and solve
            // still runs with an empty list.
            DA.GetDataList(1, aInList);
            var aIn = FromGH.Values(aInList);

            // 3/ calculate

            Quadaria.Models.ElementActivate.solve(ghModelIn.Value, aIn, out var mdlOut);

            // 4/ set output data
            
            DA.SetData(0, new GH_Model(mdlOut));

        }

    }
}
