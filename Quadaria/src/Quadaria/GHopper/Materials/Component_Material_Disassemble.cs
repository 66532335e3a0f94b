/*
 * Grasshopper component that takes one FEM material per solve and spreads its data over 17
 * outputs. RegisterOutputParams fixes the output order and builds unit-bearing names from the
 * stress, specific-weight and temperature-difference conversions. SolveInstance fetches the same
 * conversions again and writes each output by a running index that must match that order.
 * Directional properties come out as lists whose length depends on whether the material is
 * isotropic. The orthotropic-only shear strength and interaction coefficient fall back to zero for
 * other materials.
 */
using System;
using System.Collections.Generic;

using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;

using Quadaria.Utilities;
using Quadaria.GHopper.Utilities;

namespace Quadaria.GHopper.Materials
{
    /// <summary>
    /// Splits a FEM material into its type, identifiers, colour, stiffness, weight, thermal and
    /// strength values, converted to the display units.
    /// </summary>
    public class Component_Material_Disassemble : GH_Component
    {
        /// <summary>
        /// The base arguments are resource strings for name, nickname and description, followed by
        /// the category and subcategory from CategoryName and SubCategoryName.
        /// </summary>
        public Component_Material_Disassemble()
            : base(
                Properties.Resources._DisassembleMaterial_Quadaria3D_,
                Properties.Resources._Disassemble,
                Properties.Resources._RetrievesPropertiesOfAMaterial,
                CategoryName.name(),
                SubCategoryName.material())
        {
            // Preview starts turned off.
            Hidden = true;
        }

        /// <summary>
        /// Must not change: saved definitions find the component by this id.
        /// </summary>
        public override Guid ComponentGuid => new Guid("{8EBC257A-E8FC-419C-AF6A-3CAD9593FDDA}");

        /// <summary>
        /// Secondary exposure puts the component in the second group of its subcategory panel.
        /// </summary>
        public override GH_Exposure Exposure => GH_Exposure.secondary;

        protected override System.Drawing.Bitmap Icon
        { get { return Properties.Resources.DisassembleMaterial; } }

        protected override void RegisterInputParams(GH_InputParamManager pManager)
        {
            // Item access makes SolveInstance run once per incoming material, so a list of
            // materials yields one set of outputs per material.
            pManager.AddParameter(
                new Param_FemMaterial(),
                Properties.Resources._Material,
                Properties.Resources._Mat,
                Properties.Resources._MaterialToDisassemble,
                GH_ParamAccess.item);
        }

        /// <summary>
        /// Output order is a contract with SolveInstance, which writes by a running index.
        /// Inserting, removing or reordering a parameter here shifts every later output there.
        /// </summary>
        protected override void RegisterOutputParams(GH_OutputParamManager pManager)
        {
            // Unit conversion factors
            UnitsConversionFactory convFactory =
                UnitsConversionFactory.Conv();

            // Only unitB is used here, to put the unit into the parameter names. SolveInstance
            // converts the values with the same conversions.
            UnitConversion convStress =
                convFactory.MaterialStress();

            UnitConversion convSpecWeight =
                convFactory.SpecificWeight();

            // Here the conversion only supplies the unit text for the thermal expansion names
            // below.
            UnitConversion convDT = convFactory._dT();

            // Output 0 hands the input material on, so a chain of components can continue from
            // here.
            pManager.RegisterParam(new Param_FemMaterial(),
                Properties.Resources._Material,
                Properties.Resources._Mat,
                Properties.Resources._DisassembledMaterial);

            pManager.Register_StringParam(
                Properties.Resources._TypeOfMaterial,
                Properties.Resources._Type,
                Properties.Resources._TheTypeOfMaterial);

            pManager.Register_StringParam(
                Properties.Resources._FamilyNameOfMaterial,
                Properties.Resources._Family,
                Properties.Resources._TheFamilyNameOfMaterial);

            pManager.Register_StringParam(
                Properties.Resources._NameOfMaterial,
                Properties.Resources._Name,
                Properties.Resources._TheNameServesToIdentifyAMaterialUniquelyUponSelectionFromAMaterialTable);

            // Among the identifier outputs, this one is a list per material; type, family and name
            // are single strings.
            pManager.Register_StringParam(
                Properties.Resources._ElemIdentifiers,
                Properties.Resources._ElemIds,
                Properties.Resources._IdentifiersOfElementsToAttachMaterialTo);

            // Output 5 stays empty when the material has no colour, because SolveInstance skips
            // its index instead of writing a value.
            pManager.Register_ColourParam(
                Properties.Resources._Color,
                Properties.Resources._Color,
                Properties.Resources._ColorOfTheCrossSection);

            // Unit names are formatted in once, when the outputs are registered, while
            // SolveInstance fetches the conversions anew on every solve.
            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._YoungSModulus0Dir1_or_2, convStress.unitB),
                Properties.Resources._E1_or_2,
                Properties.Resources._YoungSModulusInTheFirstAndSecondMaterialDirection);

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._In_minus_PlaneShearModulus0, convStress.unitB),
                Properties.Resources._G12,
                string.Format(Properties.Resources._In_minus_PlaneShearModulus0InTheFirstMaterialDirection, convStress.unitB));

            // No unit is formatted in here, matching SolveInstance, which writes the contraction
            // coefficient without conversion.
            pManager.Register_DoubleParam(
                Properties.Resources._In_minus_PlaneLateralContractionCoefficient,
                Properties.Resources._Nue12,
                Properties.Resources._TheIn_minus_PlaneLateralContractionCoefficient);

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._TransverseShearModulus0Dir1_or_2, convStress.unitB),
                Properties.Resources._G31_or_2,
                string.Format(Properties.Resources._TransverseShearModulus0OfTheMaterialInTheSectionPerpendicularToTheFirstAndSecondMaterialDirection, convStress.unitB));

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._SpecificWeight0, convSpecWeight.unitB),
                Properties.Resources._Gamma,
                string.Format(Properties.Resources._SpecificWeight0OfMaterial, convSpecWeight.unitB));

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._CoefficientOfThermalExpansion0Dir1_or_2, convDT.unitB),
                Properties.Resources._AlphaT1_or_2,
                string.Format(Properties.Resources._CoefficientOfThermalExpansion0InTheFirstAndSecondMaterialDirection, convDT.unitB));

            pManager.Register_StringParam(
                Properties.Resources._StrengthHypothesis,
                Properties.Resources._S_minus_Hypo,
                Properties.Resources._NameOfStrengthHypothesisToAppliedForAssessingAMaterialSUtilizationInABi_minus_AxialStressState);

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._TensileStrength0Dir1_or_2, convStress.unitB),
                Properties.Resources._Ft1_or_2,
                string.Format(Properties.Resources._TensileStrength0InTheFirstAndSecondMaterialDirection, convStress.unitB));

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._CompressiveStrength0Dir1_or_2, convStress.unitB),
                Properties.Resources._Fc1_or_2,
                string.Format(Properties.Resources._CompressiveStrength0InTheFirstAndSecondMaterialDirection, convStress.unitB));

            pManager.Register_DoubleParam(
                string.Format(Properties.Resources._ShearStrength0Dir1_or_2, convStress.unitB),
                Properties.Resources._T12,
                string.Format(Properties.Resources._ShearStrength0BetweenTheFirstAndSecondMaterialDirection, convStress.unitB));

            pManager.Register_DoubleParam(
                Properties.Resources._Tsai_minus_WuInteractionCoefficient,
                Properties.Resources._F12,
                string.Format(Properties.Resources._ShearStrength0BetweenTheFirstAndSecondMaterialDirection, convStress.unitB));
        }

        protected override void SolveInstance(IGH_DataAccess DA)
        {
            // Unit conversion factors
            UnitsConversionFactory convFactory =
                UnitsConversionFactory.Conv();

            UnitConversion convStress =
                convFactory.MaterialStress();

            UnitConversion convSpecWeight =
                convFactory.SpecificWeight();

            UnitConversion convDT = convFactory._dT();


            // No material means no outputs at all for this iteration.
            GH_FemMaterial ghMat = null;
            // GetData also returns false when the incoming value cannot be cast to a material.
            if (!DA.GetData(0, ref ghMat)) { return; }
            Quadaria.Materials.FemMaterial mat = ghMat.Value;

            // Each SetData below advances outId by one, including skipped outputs, to stay in step
            // with the registration order.
            int outId = 0;

            // The same goo object that came in goes out as output 0; no new wrapper is made here.
            DA.SetData(outId++, ghMat);

            DA.SetData(outId++, new GH_String(mat.typeName()));
            DA.SetData(outId++, new GH_String(mat.family));
            DA.SetData(outId++, new GH_String(mat.name));
            // Each element identifier becomes its own list item; an empty identifier list gives an
            // empty output 4 but still uses up index 4.
            List<GH_String> ghElemIds = new List<GH_String>();
            foreach(string elemId in mat.elemIds)
            {
                ghElemIds.Add(new GH_String(elemId));
            }
            DA.SetDataList(outId++, ghElemIds);

            // With no colour, the index is still advanced so the stiffness outputs keep their
            // slots; the colour output stays empty.
            if(mat.color != null)
            { DA.SetData(outId++, new GH_Colour((System.Drawing.Color)mat.color)); }
            else { outId++; }

            // Isotropic materials give one value per directional list, all others two. For
            // example, E comes out as [E] or [E1, E2], each converted to the stress unit.
            int naxis = mat is Quadaria.Materials.FemMaterial_Isotrop ? 1 : 2;
            // At this point outId is 6 whether or not a colour was set, so the E list lands on
            // output 6.
            List<double> values = new List<double>();
            for (int i=0; i<naxis; ++i)
            {
                // E(0) is taken for the first material direction and E(1) for the second;
                // isotropic materials are only asked for E(0).
                values.Add(convStress.toUnit(mat.E(i)));
            }
            DA.SetDataList(outId++, ToGH.Values(values));

            DA.SetData(outId++, new GH_Number(convStress.toUnit(mat.G12())));
            // The lateral contraction coefficient is written as stored, with no unit conversion.
            DA.SetData(outId++, new GH_Number(mat.nue12()));

            values = new List<double>();
            for (int i = 0; i < naxis; ++i)
            {
                // G3(i) feeds the transverse shear modulus list and is converted with the stress
                // unit, like E.
                values.Add(convStress.toUnit(mat.G3(i)));
            }
            DA.SetDataList(outId++, ToGH.Values(values));

            // Specific weight is a single value for every material type and uses its own
            // conversion rather than the stress one.
            DA.SetData(outId++, new GH_Number(convSpecWeight.toUnit(mat.gamma())));

            values = new List<double>();
            // Thermal expansion follows the same one-or-two-value rule as E, reading alphaT(0)
            // and, for non-isotropic materials, alphaT(1).
            for (int i = 0; i < naxis; ++i)
            { values.Add(mat.alphaT(i)); }
            DA.SetDataList(outId++, ToGH.Values(values));

            // The strength hypothesis goes out as its string name on output 12.
            DA.SetData(outId++, new GH_String(mat.FlowHypothesisToString()));

            values = new List<double>();
            // For a non-isotropic material this builds [ft(0), ft(1)] in the stress unit; an
            // isotropic one gives just [ft(0)].
            for (int i = 0; i < naxis; ++i)
            { values.Add(convStress.toUnit(mat.ft(i))); }
            DA.SetDataList(outId++, ToGH.Values(values));

            values = new List<double>();
            for (int i = 0; i < naxis; ++i)
            { values.Add(convStress.toUnit(mat.fc(i))); }
            // Compressive strengths are written to output 14, leaving 15 and 16 for the
            // orthotropic-only values.
            DA.SetDataList(outId++, ToGH.Values(values));

            // Shear strength and the Tsai-Wu coefficient exist only on orthotropic materials.
            Quadaria.Materials.FemMaterial_Orthotropic matOrth 
                = mat as Quadaria.Materials.FemMaterial_Orthotropic;
            
            // The as cast gives null for isotropic and any other non-orthotropic material, which
            // sends them to the zero branch.
            if (matOrth != null)
            {
                // Shear strength is a stress and is converted; the Tsai-Wu coefficient on the next
                // line is written as the material returns it.
                DA.SetData(outId++, new GH_Number(convStress.toUnit(matOrth.t12())));
                DA.SetData(outId++, new GH_Number(matOrth.f12()));
            }
            else
            {
                // Other materials output 0 for both, so these two outputs always hold one item
                // each.
                DA.SetData(outId++, new GH_Number(0));
                DA.SetData(outId++, new GH_Number(0));
            }
        }
    }
}
