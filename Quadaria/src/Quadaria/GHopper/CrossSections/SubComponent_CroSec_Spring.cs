/*
 * Builds a spring cross section whose stiffness is given directly as two vectors, one
 * translational and one rotational, in local directions. registerEvaluationUnits declares these
 * two optional vector inputs. SolveInstance reads them along with the shared family, name, element
 * id and colour inputs, converts both vectors to base units, and writes them to output 0 as a
 * six-entry stiffness array inside a CroSec_Spring.
 */
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.GHopper.Geometry;
using Quadaria.GHopper.Utilities;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Properties;
using Quadaria.Utilities;

namespace Quadaria.GHopper.CrossSections
{
    /// <summary>
    /// Spring parameters
    /// </summary>
    public class SubComponent_CroSec_Spring : SubComponent
    {
        /// <summary>
        /// Element id used when no id input is supplied.
        /// </summary>
        static readonly string DefaultID = string.Empty;
        public SubComponent_CroSec_Spring(IGH_Component component)
            : base(component)
        { }

        public override string name()
        {
            return "Spring";
        }

        public override string display_name()
        {
            return Resources._Spring;
        }
        public override void registerEvaluationUnits(EvaluationUnitManager manager)
        {
            // Here these conversions only supply the unit labels in the input names. SolveInstance
            // uses the same two conversions to reach base units, so both places must agree.
            UnitConversion uStiffness = UnitsConversionFactory.Conv().kN_m();
            UnitConversion uRotStiffness = UnitsConversionFactory.Conv().kNm_rad();

            var unit = new EvaluationUnit(name(),
                display_name(),
                Resources._DirectlyDefinesTheSpringStiffnessOfAnElement,
                null)
            {
                Icon = Resources.SpringProfile
            };
            manager.RegisterUnit(unit);
            unit.RegisterInputParam(new Param_Vector(),
                string.Format(Resources._C_minus_Translation0, uStiffness.unitB),
                Resources._Ct,
                string.Format(Resources._VectorOfTranslationalSpringStiffness0InLocalDirections, uStiffness.unitB),
                GH_ParamAccess.item);
            unit.Inputs[0].Parameter.Optional = true;
            unit.RegisterInputParam(
                new Param_Vector(),
                string.Format(Resources._C_minus_Rotation0, uRotStiffness.unitB),
                Resources._Cr,
                string.Format(Resources._VectorOfRotationalSpringStiffness0AboutLocalDirections, uRotStiffness.unitB),
                GH_ParamAccess.item);
            unit.Inputs[1].Parameter.Optional = true;
        }

        public override void SolveInstance(IGH_DataAccess da, out string msg, out GH_RuntimeMessageLevel level)
        {
            msg = string.Empty;
            level = GH_RuntimeMessageLevel.Warning;
            
            // Family and name fall back to empty strings when their inputs carry no data.
            GH_String ghFamily = new GH_String(string.Empty);
            da.GetData(0, ref ghFamily);
            GH_String ghName = new GH_String(string.Empty);
            da.GetData(1, ref ghName);

            IGH_Goo ghElemId = null;
            bool hasElemId = da.GetData(2, ref ghElemId);

            GH_Colour elemcolor = new GH_Colour();
            bool iscolor =  da.GetData(3, ref elemcolor);
            // Indices 4 and 5 are the unit's two vector inputs. A vector that is not supplied
            // stays zero, which gives zero stiffness in all three of its directions.
            GH_Vector K_tA = new GH_Vector(Rhino.Geometry.Vector3d.Zero); //[kN/m]
            da.GetData(4, ref K_tA);

            GH_Vector K_rA = new GH_Vector(Rhino.Geometry.Vector3d.Zero); //[kNm/rad]
            da.GetData(5, ref K_rA);

            string elemID = null;
            if (hasElemId)
                ghElemId.TryConvertElementIDOld(out elemID);
            else
                elemID = DefaultID;

            UnitsConversionFactory factory = UnitsConversionFactory.Conv();
            Vector3 stiffness_trans_local = factory.kN_m().toBase(ToSynoRo.Convert(K_tA.Value));
            Vector3 stiffness_rot_local = factory.kNm_rad().toBase(ToSynoRo.Convert(K_rA.Value));
            // The order is translations along X, Y and Z, then rotations about X, Y and Z, all
            // already converted to base units.
            double[] stiffness_local = {stiffness_trans_local.X, stiffness_trans_local.Y, stiffness_trans_local.Z, stiffness_rot_local.X, stiffness_rot_local.Y, stiffness_rot_local.Z};
            // With no colour input the section gets null rather than a default colour.
            Color? color = iscolor ? (Color?)elemcolor.Value : null;
            CroSec_Spring sp = new CroSec_Spring(ghFamily.Value, ghName.Value, string.Empty,
                color, stiffness_local);
            sp.AddElemId(elemID);
            da.SetData(0, new GH_CrossSection(sp));
        }
    }
}
