/*
 * Converts model materials into SAF structural material records and caches one record per
 * material. The constructor reads unit conversion factors once by converting 1.0.
 * ToStructuralMaterial multiplies the material's values by these factors and picks a SAF material
 * type from the family name. Convert is the entry point: it returns the cached record, or builds
 * and caches a new one, and if building throws it logs an error and returns null. Export does
 * nothing, so GetResult returns only materials already passed to Convert.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Materials;
using Quadaria.Utilities;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.Libraries;
using SAF.DataAccess.Models.Enums;
using UnitsNet;

namespace Quadaria.Exporters.SAF
{
    public class SAFMaterial : IExportElements<IExcelModuleObject>
    {
        /// <summary>
        /// Each factor is the result of converting 1.0, so multiplying a model value by it applies
        /// the conversion.
        /// </summary>
        protected readonly double to_kN_cm2;
        protected readonly double to_1_C;
        protected readonly double force_to_mass;
        protected readonly double to_kg_m3;

        private ConcurrentDictionary<FemMaterial, IExcelModuleObject> excelMaterials;
        private readonly MessageLogger logger;

        internal SAFMaterial(MessageLogger logger)
        {
            excelMaterials = new ConcurrentDictionary<FemMaterial, IExcelModuleObject>();
            this.logger = logger;

            var unitsConversion = UnitsConversionFactory.Conv();
            UnitConversionCollection conversions = unitsConversion.InOutConversion;
            
            to_kN_cm2 = conversions["kN/cm2"].toUnit(1.0);
            to_1_C = conversions["1/C°"].toUnit(1.0);
            force_to_mass = conversions["ForceToMass"].toBase(1.0);
            to_kg_m3 = conversions["kg/m3"].toUnit(1.0);
        }

        public IExcelModuleObject Convert(FemMaterial material)
        {
            // A cache hit returns the same object every time. A material that failed is not
            // cached, so each later call tries again and logs again.
            if(excelMaterials.ContainsKey(material)) {
                return excelMaterials[material];
            }

            try
            {
                var structuralMaterial = ToStructuralMaterial(material);
                excelMaterials[material] = structuralMaterial;
                return structuralMaterial;
            }
            catch
            {
                // Any exception from the conversion ends here, so callers get null for that
                // material.
                logger.Add(SAFExporter.ErrorMessage(material), ErrorLevel.Error);
                return null;
            }
        }

        public void Export() {}

        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            // ConcurrentDictionary gives no ordering guarantee, so materials come back in no
            // particular order.
            return excelMaterials.Values.ToList();
        }

        private IExcelModuleObject ToStructuralMaterial(FemMaterial material)
        {
            // Unit mass is gamma scaled by the force-to-mass factor and then to kg/m3. E and G are
            // scaled to kN/cm2, and thermal expansion to 1/°C. Name and Quality both take the
            // material name.
            var structuralMaterial = new ExcelStructuralMaterial
            {
                Name = material.name,
                Subtype = material.family,
                Quality = material.name,
                UnitMass = Density.FromKilogramsPerCubicMeter(material.gamma() * force_to_mass * to_kg_m3),
                EModulus = Pressure.FromKilonewtonsPerSquareCentimeter(material.E(0) * to_kN_cm2),
                GModulus = Pressure.FromKilonewtonsPerSquareCentimeter(material.G12() * to_kN_cm2),
                PoissonCoefficient = material.nue12(),
                ThermalExpansion = CoefficientOfThermalExpansion.FromInverseDegreeCelsius(material.alphaT(0) * to_1_C),
                DesignProperties = null,
                Id = material.id                
            };

            // The family match is exact and case-sensitive, so any other family, including one
            // spelled differently, becomes Other.
            switch(material.family) {
                case "Concrete":
                case "LightweightConcrete":
                    structuralMaterial.Type = ExcelMaterialType.Concrete;
                    break;
                case "Steel":
                case "ReinfSteel":
                    structuralMaterial.Type = ExcelMaterialType.Steel;
                    break;
                case "Hardwood":
                case "Wood":
                case "ConiferousTimber":
                case "GlulamTimber":
                    structuralMaterial.Type = ExcelMaterialType.Timber;            
                    break;
                case "Aluminium":
                    structuralMaterial.Type = ExcelMaterialType.Aluminium;                
                    break;
                default:
                    structuralMaterial.Type = ExcelMaterialType.Other;
                    break;
            }                

            return structuralMaterial;
        } 
    }
}
