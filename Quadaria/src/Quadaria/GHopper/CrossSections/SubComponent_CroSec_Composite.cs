/*
 * Combines several beam cross sections into one composite cross section. registerEvaluationUnits
 * declares four list inputs: the sub-sections, plus optional YZ positions, rotation angles and
 * embedded flags. SolveInstance pairs these lists by index into CroSec_Element objects and wraps
 * them in a CroSec_Composite, which it outputs. Shorter optional lists are padded per item:
 * missing positions fall back to the origin, while missing angles and flags repeat the last value
 * given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities.UIWidgets;
using Rhino.Geometry;
using Quadaria.Geometry;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
    public class SubComponent_CroSec_Composite : SubComponent
    {
        public SubComponent_CroSec_Composite(IGH_Component baseComponent) : base(baseComponent)
        {
        }

        public override string display_name()
        {
            return "Composite";
        }

        public override string name()
        {
            return "Composite";
        }

        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            UnitConversion unit = UnitsConversionFactory.Conv().cm();

            EvaluationUnit evalUnit = new EvaluationUnit(name(), display_name(), null, null);
            manager.RegisterUnit(evalUnit);

            // The only required input; each item must hold a beam cross section, otherwise
            // SolveInstance aborts.
            evalUnit.RegisterInputParam(new Param_CrossSection(), "CrossSections", "CroSecs",
                "Cross-sections to combine to a single cross-section.",
                GH_ParamAccess.list);

            // Only the Y and Z coordinates of each point are used; X is ignored.
            evalUnit.RegisterInputParam(new Param_Point(), $"YZ-Positions {unit.unitB}", "Pos",
                $"Position {unit.unitB} of sub-cross-section with respect to the " +
                "composite cross-sections origin in the YZ-plane.",
                GH_ParamAccess.list);
            evalUnit.Inputs[1].Parameter.Optional = true;

            // Entered in degrees and converted to radians when each element is built.
            evalUnit.RegisterInputParam(new Param_Number(), "Alpha [deg]", "Alpha",
                "Angle of rotation of sub-cross-sectionin degrees.",
                GH_ParamAccess.list);
            evalUnit.Inputs[2].Parameter.Optional = true;

            evalUnit.RegisterInputParam(new Param_Boolean(), "Embedded", "E",
                "True if the sub-cross-section is embedded in another cross-section and " +
                "has no exterior perimeter.",
                GH_ParamAccess.list);
            evalUnit.Inputs[3].Parameter.Optional = true;
        }

        /// <summary>
        /// The read step fills family, name, identifiers and colour. The list inputs are then
        /// read at indices 4 to 7, after the common inputs.
        /// </summary>
        public override void SolveInstance(IGH_DataAccess da, out string message, out GH_RuntimeMessageLevel errorLevel)
        {
            UnitConversion ui = UnitsConversionFactory.Conv().cm();
            message = string.Empty;
            errorLevel = GH_RuntimeMessageLevel.Blank;

            Component_CroSec.ReadCroSecDataFromComponent(da, out string family, out string name, out IList<string> elemIdentifier, out Color? colour);

            List<GH_CrossSection> croSecList = new List<GH_CrossSection>();
            da.GetDataList(4, croSecList);
            List<GH_Point> posList = new List<GH_Point>();
            da.GetDataList(5, posList);
            List<GH_Number> alphaList = new List<GH_Number>();
            da.GetDataList(6, alphaList);
            List<GH_Boolean> embeddedList = new List<GH_Boolean>();
            da.GetDataList(7, embeddedList);

            // alpha and eb live outside the loop so that a value read for one sub-section carries
            // over to later ones when their lists run out.
            List<CroSec_Element> subCroSecList = new List<CroSec_Element>();
            double alpha = 0.0;
            bool eb = false;

            foreach (int i in Enumerable.Range(0, croSecList.Count))
            {
                // A non-beam section stops the whole method with an Error, and no output is set,
                // even if earlier items were valid.
                if (!(croSecList[i].Value is CroSec_Beam croSec))
                {
                    message = "Failed to create cross-section. Shell cross-sections are not permitted.";
                    errorLevel = GH_RuntimeMessageLevel.Error;
                    return;
                }
                // Unlike alpha and eb, the position resets to the origin for each item, so it is
                // not carried forward.
                Point2YZ posPoint = new Point2YZ(0.0, 0.0);
                // i + 1 <= Count is the same test as i < Count, so an item is used only when that
                // list has an entry at this index.
                if (i + 1 <= posList.Count)
                {
                    Point3d posValue = posList[i].Value;
                    posPoint = new Point2YZ(ui.toBase(posValue.Y), ui.toBase(posValue.Z));
                }
                // For example, with three sections and alphas [30], all three are rotated 30°;
                // with embedded flags [true, false] and three sections, the third is not embedded.
                alpha = i + 1 <= alphaList.Count ? alphaList[i].Value : alpha;
                eb = i + 1 <= embeddedList.Count ? embeddedList[i].Value : eb;
                // For example, 90° becomes π/2 here.
                CroSec_Element cSec = new CroSec_Element(posPoint, croSec, alpha * Math.PI / 180.0, eb);
                subCroSecList.Add(cSec);
            }
            // family is set through the object initializer because the constructor takes only the
            // name, colour, an empty string and the element list.
            CroSec_Composite cCroSec = new CroSec_Composite(name, colour, string.Empty, subCroSecList) { family = family };
            foreach (string id in elemIdentifier)
                cCroSec.AddElemId(id);
            // With an empty cross-section list, this outputs a composite with no elements.
            da.SetData(0, new GH_CrossSection(cCroSec));
        }
    }
}
