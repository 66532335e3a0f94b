/*
 * Converts the model's supports into SAF point supports that are attached to exporter node names,
 * with constraint types and with stiffnesses in kN/m and kNm. Export converts each support in turn
 * and collects the results in a bag that GetResult returns. A support whose conversion throws is
 * logged as an error and left out, and the remaining supports are still exported.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Supports;
using Quadaria.Utilities;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.StructuralElements;
using UnitsNet.Units;

namespace Quadaria.Exporters.SAF
{
    public class SAFSupports : IExportElements<IExcelModuleObject>
    {
        internal const string PrefixSupport = "Support";
        private SAFExporter exporter;
        private MessageLogger logger;
        private List<Support> supports;
        private ConcurrentBag<IExcelModuleObject> excelSupports = new ConcurrentBag<IExcelModuleObject>();

        public SAFSupports(SAFExporter exporter, MessageLogger logger, List<Support> nodes)
        {
            this.exporter = exporter;
            this.logger = logger;
            this.supports = nodes;
        }

        public void Export()
        {
            // all supports
            for (int i = 0; i < supports.Count; ++i)
            {
                // Any exception only drops this support, and the loop goes on with the next one;
                // this includes a SupportTypes or Stiffness array with fewer than six entries.
                try
                {
                    var exSupport = ToStructuralPointSupport(supports[i]);
                    this.excelSupports.Add(exSupport);
                }
                catch (Exception)
                {
                    this.logger.Add(SAFExporter.ErrorMessage(supports[i]), ErrorLevel.Error);
                }
            }
        }

        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            // Returns the live bag, so supports added by a later Export call also show up in it.
            return this.excelSupports;
        }

        private ExcelStructuralPointSupport ToStructuralPointSupport(Support support)
        {
            // A local system only produces a warning. The warning names the node index when one is
            // set and the position otherwise, and CoordinateSystem is still marked Local below.
            if (support.hasLocalCoosys)
            {
                if (support.indexSet)
                {
                    this.logger.Add(
                    $"[WARNING] Local orientation of support at node {support.node_ind} can not be exported");
                }
                else
                {
                    this.logger.Add(
                    $"[WARNING] Local orientation of support at node {support.position} can not be exported");
                }
            }

            // Free maps to Free, the enum value 0 to Fixed and every other value to Elastic. The
            // six entries are read in the order translation X, Y, Z, then rotation X, Y, Z.
            var constraintTypes = support.SupportTypes.Select(
                i => i == Support.SupportType.Free
                ? ExcelConstraintType.Free
                : (int)i == 0
                ? ExcelConstraintType.Fixed
                : ExcelConstraintType.Elastic
                ).ToArray();

            // units
            var conversions = UnitsConversionFactory.Conv();
            var unitConversion = conversions.InOutConversion;
            // The factors are looked up again for every support, by converting 1.0 into kN/m and
            // into kNm.
            var to_kN_by_m = unitConversion["kN/m"].toUnit(1.0);
            var to_kNm = unitConversion["kNm"].toUnit(1.0);

            // Stiffness entries 0 to 2 go out as translations in kN/m and entries 3 to 5 as
            // rotations in kNm per radian. Each is scaled by its factor, whatever constraint type
            // its axis has.
            ExcelStructuralPointSupport exSupport = new()
            {
                Name = SAFUtilities.SupportName(support),
                Type = ExcelBoundaryNodeCondition.NodalSupports,
                BoundaryCondition = ExcelStructuralPointSupportType.AllPossibilitiesCanBeDefined,
                Node = exporter.getVertexName(support.node_ind),
                Origin = ExcelOrigin.Global,
                CoordinateDefinition = ExcelCoordinateDefinition.Absolute,
                CoordinateSystem = support.hasLocalCoosys ? ExcelCoordinateSystem.Local : ExcelCoordinateSystem.Global,
                PositionX = 0.0,
                TranslationXType = constraintTypes[0],
                TranslationYType = constraintTypes[1],
                TranslationZType = constraintTypes[2],
                RotationXType = constraintTypes[3],
                RotationYType = constraintTypes[4],
                RotationZType = constraintTypes[5],
                TranslationXStiffness = new(support.Stiffness[0] * to_kN_by_m, ForcePerLengthUnit.KilonewtonPerMeter),
                TranslationYStiffness = new(support.Stiffness[1] * to_kN_by_m, ForcePerLengthUnit.KilonewtonPerMeter),
                TranslationZStiffness = new(support.Stiffness[2] * to_kN_by_m, ForcePerLengthUnit.KilonewtonPerMeter),
                RotationXStiffness = new(support.Stiffness[3] * to_kNm, RotationalStiffnessUnit.KilonewtonMeterPerRadian),
                RotationYStiffness = new(support.Stiffness[4] * to_kNm, RotationalStiffnessUnit.KilonewtonMeterPerRadian),
                RotationZStiffness = new(support.Stiffness[5] * to_kNm, RotationalStiffnessUnit.KilonewtonMeterPerRadian),
                Id = Guid.Empty
            };
            return exSupport;
        }
    }
}
