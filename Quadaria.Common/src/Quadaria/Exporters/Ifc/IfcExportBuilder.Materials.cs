/*
 * Converts each finite-element material into an IFC material with property sets and builds the
 * model's unit assignment. BuildMaterial creates the material entity and gathers the custom
 * properties. It then branches on IsIfc4: it either writes IFC4 property sets through
 * MaterialPropertyBag4 and WriteMaterialFamilyProperties4, or hands everything to
 * WriteMaterialProperties2x3, which uses the concrete IFC2x3 classes. All values are scaled by
 * conversion fields shared with the rest of the builder (_toStress, _forceToMass, _toDensity,
 * _to1C). BuildUnits chooses imperial or SI units from _imperialUnits.
 */
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Materials;
using System;
using System.Collections.Generic;
using System.Linq;
using Xbim.Ifc;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MaterialResource;
using Xbim.Ifc4.MeasureResource;
using Xbim.Ifc4.PropertyResource;
using Material = Quadaria.Materials.FemMaterial;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, IModelLoadVisitor<ModelElement>
    {
        /// <summary>
        /// Returns the new material so the caller can associate it with elements; every property
        /// set created here references it and is stored in the same model.
        /// </summary>
        private IIfcMaterial BuildMaterial(Material material)
        {
            // The name always comes from the material, even when it is empty; only the IFC4 branch
            // also sets the category from the family.
            var ifcMaterial = New<IIfcMaterial>(m =>
            {
                m.Name = material.name;
                if (IsIfc4)
                {
                    // Category appears to be in IFC4
                    m.Category = material.family;
                }
            });

            // These properties always go into the "Quadaria_Material" set, in both schema versions.
            // The extra entries below are added before that set is written.
            var materialProps = new List<IIfcProperty>
            {
                SingleValue("Guid", new IfcText(material.id.ToString("D"))),
                SingleValue("YieldStress", new IfcPressureMeasure(material.ft() * _toStress))
            };

            // A null or empty family adds no Family entry, so the custom set then holds only the
            // remaining properties.
            if (!String.IsNullOrEmpty(material.family))
            {
                materialProps.Add(SingleValue("Family", new IfcLabel(material.family)));
            }

            // Every family except steel and reinforcing steel gets a compressive strength,
            // including families that have no case in WriteMaterialFamilyProperties4. Math.Abs
            // stores a positive value whatever sign fc() returns, so -30 becomes 30 before
            // scaling.
            var family = ExportUtilities.GetMaterialFamily(material);
            if (family != MaterialFamily.Steel && family != MaterialFamily.ReinfSteel)
            {
                materialProps.Add(SingleValue("CompressiveStrength", new IfcPressureMeasure(Math.Abs(material.fc()) * _toStress)));
            }

            // Orthotropic materials add a second Young's modulus, E(1), and the shear modulus G3.
            // The isotropic values written later use E() and G12().
            if (material is FemMaterial_Orthotropic orthotropic)
            {
                materialProps.Add(SingleValue("YoungModulus2", new IfcModulusOfElasticityMeasure(orthotropic.E(1) * _toStress)));
                materialProps.Add(SingleValue("ShearModulus3", new IfcModulusOfElasticityMeasure(orthotropic.G3() * _toStress)));
            }

            if (IsIfc4)
            {
                // gamma() is multiplied by _forceToMass and then by _toDensity, turning a weight
                // per volume into the mass density in output units.
                MaterialPropertyBag4(ifcMaterial, "Pset_MaterialCommon",
                new List<IIfcProperty>
                {
                    SingleValue("MassDensity", new IfcMassDensityMeasure(material.gamma() * _forceToMass * _toDensity)),
                });

                MaterialPropertyBag4(ifcMaterial, "Pset_MaterialMechanical",
                new List<IIfcProperty>
                {
                    SingleValue("YoungModulus", new IfcModulusOfElasticityMeasure(material.E() * _toStress)),
                    SingleValue("ShearModulus", new IfcModulusOfElasticityMeasure(material.G12() * _toStress)),
                    SingleValue("PoissonRatio", new IfcRatioMeasure(material.nue12())),
                    SingleValue("ThermalExpansionCoefficient",
                        new IfcThermalExpansionCoefficientMeasure(material.alphaT() * _to1C)),
                });

                // The family set and the custom set come after the common and mechanical sets. By
                // this point materialProps holds every custom entry collected above.
                WriteMaterialFamilyProperties4(material, ifcMaterial);
                MaterialPropertyBag4(ifcMaterial, "Quadaria_Material", materialProps);
            }
            else
            {
                // The same custom list is passed in, so both schema versions export identical
                // custom properties.
                WriteMaterialProperties2x3(material, ifcMaterial, materialProps);
            }

            return ifcMaterial;
        }

        /// <summary>
        /// Creates an IFC4 IfcMaterialProperties set named name. The cast to IfcMaterialDefinition
        /// and Cast&lt;IfcProperty&gt; succeed only for IFC4 objects, which is why BuildMaterial
        /// calls this only when IsIfc4 is true.
        /// </summary>
        private void MaterialPropertyBag4(IIfcMaterial material, string name, List<IIfcProperty> props)
        {
            _store.Instances.New<IfcMaterialProperties>(set =>
            {
                set.Name = name;
                set.Material = (IfcMaterialDefinition)material;
                set.Properties.AddRange(props.Cast<IfcProperty>());
            });
        }

        /// <summary>
        /// Adds at most one standard property set chosen by material family. Any family without a
        /// case here gets no family set.
        /// </summary>
        private void WriteMaterialFamilyProperties4(Material material, IIfcMaterial ifcMaterial)
        {
            var family = ExportUtilities.GetMaterialFamily(material);
            switch (family)
            {
                case MaterialFamily.ReinfSteel:
                case MaterialFamily.Steel:
                    // Steel and reinforcing steel share this set. The yield stress repeats the
                    // value already placed in the custom set, using the same ft() scaling.
                    MaterialPropertyBag4(ifcMaterial, "Pset_MaterialSteel",
                        new List<IIfcProperty>
                        {
                            SingleValue("YieldStress", new IfcPressureMeasure(material.ft() * _toStress))
                        });
                    break;

                case MaterialFamily.Concrete:
                case MaterialFamily.LightweightConcrete:
                    // Normal and lightweight concrete share this set. As in BuildMaterial,
                    // Math.Abs makes the strength positive.
                    MaterialPropertyBag4(ifcMaterial, "Pset_MaterialConcrete",
                        new List<IIfcProperty>
                        {
                            SingleValue("CompressiveStrength", new IfcPressureMeasure(Math.Abs(material.fc()) * _toStress))
                        });
                    break;

                case MaterialFamily.Wood:
                case MaterialFamily.Hardwood:
                case MaterialFamily.ConiferousTimber:
                case MaterialFamily.GlulamTimber:
                    // The strength grade is the material name as it stands, with no parsing; all
                    // four timber families use this set.
                    MaterialPropertyBag4(ifcMaterial, "Pset_MaterialWood",
                        new List<IIfcProperty>
                        {
                            SingleValue("StrengthGrade", new IfcLabel(material.name))
                        });
                    break;
            }
        }

        /// <summary>
        /// IFC2x3 has no generic material property set, so the data is spread over three dedicated
        /// entity types, each pointing to the same material. The cast to the concrete IFC2x3
        /// IfcMaterial assumes the store uses that schema.
        /// </summary>
        private void WriteMaterialProperties2x3(Material material, IIfcMaterial ifcMaterial, List<IIfcProperty> quadariaProps)
        {
            var material2x3 = (Xbim.Ifc2x3.MaterialResource.IfcMaterial)ifcMaterial;

            _store.Instances.New<Xbim.Ifc2x3.MaterialPropertyResource.IfcGeneralMaterialProperties>(set =>
            {
                set.Material = material2x3;
                // Uses the same gamma-to-mass-density conversion as the IFC4 Pset_MaterialCommon
                // entry.
                set.MassDensity = new Xbim.Ifc2x3.MeasureResource.IfcMassDensityMeasure(material.gamma() * _forceToMass * _toDensity);
            });

            _store.Instances.New<Xbim.Ifc2x3.MaterialPropertyResource.IfcMechanicalMaterialProperties>(set =>
            {
                set.Material = material2x3;
                set.YoungModulus = new Xbim.Ifc2x3.MeasureResource.IfcModulusOfElasticityMeasure(material.E() * _toStress);
                set.ShearModulus = new Xbim.Ifc2x3.MeasureResource.IfcModulusOfElasticityMeasure(material.G12() * _toStress);
                var poisson = material.nue12();
                // IfcPositiveRatioMeasure takes only positive values, so a Poisson ratio of zero
                // or less leaves PoissonRatio unset. The IFC4 branch writes the value unchecked as
                // an IfcRatioMeasure.
                if (poisson > 0) set.PoissonRatio = new Xbim.Ifc2x3.MeasureResource.IfcPositiveRatioMeasure(material.nue12());
                set.ThermalExpansionCoefficient = new Xbim.Ifc2x3.MeasureResource.IfcThermalExpansionCoefficientMeasure(material.alphaT() * _to1C);
            });
            // The custom properties become extended properties under the same set name used on
            // IFC4. Each one is cast to the IFC2x3 IfcProperty, so the list must hold objects
            // built for this schema.
            _store.Instances.New<Xbim.Ifc2x3.MaterialPropertyResource.IfcExtendedMaterialProperties>(set =>
            {
                set.Material = material2x3;
                set.Name = "Quadaria_Material";
                foreach (var p in quadariaProps)
                {
                    set.ExtendedProperties.Add((Xbim.Ifc2x3.PropertyResource.IfcProperty)p);
                }
            });
        }

        /// <summary>
        /// Called once per export; the flag decides the whole unit system, and nothing mixes units
        /// from both.
        /// </summary>
        private IIfcUnitAssignment BuildUnits()
        {
            return _imperialUnits
                ? BuildImperialUnits()
                : BuildSiUnits();
        }

        /// <summary>
        /// Base units are metre, kilonewton and kilopascal. Stress values converted by _toStress,
        /// for example, therefore read as kPa.
        /// </summary>
        private IIfcUnitAssignment BuildSiUnits()
        {
            var metre = SiUnit(IfcUnitEnum.LENGTHUNIT, null, IfcSIUnitName.METRE);
            var squareMetre = SiUnit(IfcUnitEnum.AREAUNIT, null, IfcSIUnitName.SQUARE_METRE);
            var cubicMetre = SiUnit(IfcUnitEnum.VOLUMEUNIT, null, IfcSIUnitName.CUBIC_METRE);
            var kiloNewton = SiUnit(IfcUnitEnum.FORCEUNIT, IfcSIPrefix.KILO, IfcSIUnitName.NEWTON);
            var kiloPascal = SiUnit(IfcUnitEnum.PRESSUREUNIT, IfcSIPrefix.KILO, IfcSIUnitName.PASCAL);
            var radian = SiUnit(IfcUnitEnum.PLANEANGLEUNIT, null, IfcSIUnitName.RADIAN);
            var celsius = SiUnit(IfcUnitEnum.THERMODYNAMICTEMPERATUREUNIT, null, IfcSIUnitName.DEGREE_CELSIUS);
            var kilogram = SiUnit(IfcUnitEnum.MASSUNIT, IfcSIPrefix.KILO, IfcSIUnitName.GRAM);
            var second = SiUnit(IfcUnitEnum.TIMEUNIT, null, IfcSIUnitName.SECOND);

            // Megagram and kelvin are never added to the assignment on their own. They appear only
            // inside derived units, so plain mass stays in kilograms while density is in Mg/m³,
            // that is tonnes per cubic metre.
            var megagram = SiUnit(IfcUnitEnum.MASSUNIT, IfcSIPrefix.MEGA, IfcSIUnitName.GRAM);
            var temperature = SiUnit(IfcUnitEnum.THERMODYNAMICTEMPERATUREUNIT, null, IfcSIUnitName.KELVIN);

            var torque = DerivedUnit(
                IfcDerivedUnitEnum.TORQUEUNIT,
                (kiloNewton, 1),
                (metre, 1));

            var linearForce = DerivedUnit(
                IfcDerivedUnitEnum.LINEARFORCEUNIT,
                (kiloNewton, 1),
                (metre, -1));

            // A moment per unit length is kN·m/m, which reduces to kN, so the unit has one factor.
            var linearMoment = DerivedUnit(
                IfcDerivedUnitEnum.LINEARMOMENTUNIT,
                (kiloNewton, 1));

            var modulus = DerivedUnit(
                IfcDerivedUnitEnum.MODULUSOFELASTICITYUNIT,
                (kiloPascal, 1));

            var shearModulus = DerivedUnit(
                IfcDerivedUnitEnum.SHEARMODULUSUNIT,
                (kiloPascal, 1));

            var linearStiffness = DerivedUnit(
                IfcDerivedUnitEnum.LINEARSTIFFNESSUNIT,
                (kiloNewton, 1),
                (metre, -1));

            var rotationalStiffness = DerivedUnit(
                IfcDerivedUnitEnum.ROTATIONALSTIFFNESSUNIT,
                (kiloNewton, 1),
                (metre, 1),
                (radian, -1));

            // A force per length per length gives kN/m², written as kilonewton to the power 1 and
            // metre to the power -2.
            var linearSubgrade = DerivedUnit(
                IfcDerivedUnitEnum.MODULUSOFLINEARSUBGRADEREACTIONUNIT,
                (kiloNewton, 1),
                (metre, -2));

            // A rotational subgrade modulus is kN·m/rad per metre, and the metres cancel, leaving
            // kN/rad.
            var rotationalSubgrade = DerivedUnit(
                IfcDerivedUnitEnum.MODULUSOFROTATIONALSUBGRADEREACTIONUNIT,
                (kiloNewton, 1),
                (radian, -1));

            var massDensity = DerivedUnit(
                IfcDerivedUnitEnum.MASSDENSITYUNIT,
                (megagram, 1),
                (metre, -3));

            var sectionModulus = DerivedUnit(
                IfcDerivedUnitEnum.SECTIONMODULUSUNIT,
                (metre, 3));

            var momentOfInertia = DerivedUnit(
                IfcDerivedUnitEnum.MOMENTOFINERTIAUNIT,
                (metre, 4));

            // The coefficient is per kelvin while the temperature unit is Celsius. A degree is the
            // same size in both, so the numbers written with _to1C match either one.
            var thermalExpansion = DerivedUnit(
                IfcDerivedUnitEnum.THERMALEXPANSIONCOEFFICIENTUNIT,
                (temperature, -1));

            // The assignment lists nine named units and thirteen derived units; megagram and
            // kelvin enter only through those derived units.
            return this.New<IIfcUnitAssignment>(a =>
            {
                a.Units.Add(metre);
                a.Units.Add(squareMetre);
                a.Units.Add(cubicMetre);
                a.Units.Add(kiloNewton);
                a.Units.Add(kiloPascal);
                a.Units.Add(radian);
                a.Units.Add(celsius);
                a.Units.Add(kilogram);
                a.Units.Add(second);

                a.Units.Add(torque);
                a.Units.Add(linearForce);
                a.Units.Add(linearMoment);
                a.Units.Add(modulus);
                a.Units.Add(shearModulus);
                a.Units.Add(linearStiffness);
                a.Units.Add(rotationalStiffness);
                a.Units.Add(linearSubgrade);
                a.Units.Add(rotationalSubgrade);
                a.Units.Add(massDensity);
                a.Units.Add(sectionModulus);
                a.Units.Add(momentOfInertia);
                a.Units.Add(thermalExpansion);
            });
        }
    }
}
