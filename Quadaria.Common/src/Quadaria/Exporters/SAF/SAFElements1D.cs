/*
 * Turns active straight-line model elements into SAF curve members and collects them in a
 * concurrent bag. Export walks a snapshot of the model's straight-line elements and converts each
 * one. It then asks the cross-section and material exporters for their records and sets the
 * member's cross-section name before adding it. The conversion reads eccentricity, local axes,
 * length, colour and node names from the model and the exporter; errors are logged and the element
 * is skipped.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Utilities;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.StructuralElements;
using SAF.DataAccess.Models.Subtypes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using UnitsNet;
using UnitsNet.Units;

namespace Quadaria.Exporters.SAF
{
    public class SAFElements1D : IExportElements<IExcelModuleObject>
    {
        #region "Fields"

        protected readonly double to_m;

        private SAFExporter exporter;
        private MessageLogger logger;
        private ConcurrentBag<IExcelModuleObject> excel1DElements;
        #endregion "Fields"

        #region "Properties"

        /// <summary>
        /// Defaults to 2000 but is replaced by the exporter's value in the constructor.
        /// </summary>
        public int MaxMeshFaces { get; set; } = 2000;

        #endregion "Properties"

        #region "Constructors"
        internal SAFElements1D(SAFExporter exporter, MessageLogger logger)
        {
            this.exporter = exporter;
            this.logger = logger;
            this.MaxMeshFaces = exporter.MaxMeshFaces;

            this.excel1DElements = new ConcurrentBag<IExcelModuleObject>();

            UnitConversionCollection units = UnitsConversionFactory.Conv().InOutConversion;
            this.to_m = units["m"].toUnit(1);
        }
        #endregion "Constructors"

        #region "Methods"
        /// <summary>
        /// Inactive elements give null. Any exception during conversion is logged with the
        /// element's builder description and also gives null.
        /// </summary>
        public IExcelModuleObject Convert(ModelElementStraightLine element)
        {
            if (!element.IsActive) return null;
            try
            {
                return ToStructuralCurveMember(element);
            }
            catch
            {
                logger.Add(SAFExporter.ErrorMessage(element.BuilderElement()), ErrorLevel.Error);
                return null;
            }
        }
        public void Export()
        {
            // Elements are copied to a list first, so the loop works on a fixed set.
            IReadOnlyCollection<ModelElementStraightLine> SAFElements = exporter.Model.elems.OfType<ModelElementStraightLine>().ToList();
            foreach (ModelElementStraightLine kuEl in SAFElements)
            {
                // Skipping here also avoids requesting cross sections and materials for inactive
                // elements.
                if (!kuEl.IsActive) continue;
                ExcelStructuralCurveMember excelCurve = Convert(kuEl) as ExcelStructuralCurveMember;
                IExcelModuleObject crossSec = exporter.CrossSections.Convert(kuEl.crosec);
                IExcelModuleObject material = exporter.Materials.Convert(kuEl.crosec.material);
                // Elements whose conversion failed were already logged by Convert and are skipped.
                // A null from the cross-section Convert is not checked here.
                if (excelCurve == null) continue;
                // The converted section's name replaces the CroSec placeholder set during
                // conversion.
                excelCurve.CrossSection = crossSec.ObjectName;
                excel1DElements.Add(excelCurve);
            }
        }

        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            // Returns a copy of the bag, whose order is not defined.
            return excel1DElements.ToList();
        }

        private ExcelStructuralCurveMember ToStructuralCurveMember(ModelElementStraightLine element)
        {
            // Eccentricity is scaled with to_m. Its Y and Z go to both ends for structural and
            // analysis eccentricity, so begin and end values are always equal.
            Vector3 totEccentricity = element.totalEccentricity(exporter.Model) * to_m;
            // Third axis of the element's local system, taken from the matching FE element and
            // written without to_m scaling.
            Vector3 localZ = element.localCoSys(exporter.Model.febmodel.element(element.ind))[2];
            string hexColor = SAFUtilities.ToHex(element.color);
            string name = SAFUtilities.Element1DName(element);

            ExcelStructuralCurveMember excelCurveMember = new ExcelStructuralCurveMember
            {
                Name = name,
                CrossSection = SAFCrossSection.PrefixCroSec,
                Length = Length.FromMeters(element.elementLength(exporter.Model) * to_m),
                LCSAdjustmentLCS = ExcelCurveLCSType.PrincipalAxes,
                LCSAdjustmentX = Length.FromMeters(localZ.X),
                LCSAdjustmentY = Length.FromMeters(localZ.Y),
                LCSAdjustmentZ = Length.FromMeters(localZ.Z),
                LCSAdjustmentRotation = Angle.FromRadians(0),
                SystemLine = ExcelCurveAlignment.Centroid,
                StructuralEccentricityYBegin = Length.FromMeters(totEccentricity.Y),
                StructuralEccentricityYEnd = Length.FromMeters(totEccentricity.Y),
                StructuralEccentricityZBegin = Length.FromMeters(totEccentricity.Z),
                StructuralEccentricityZEnd = Length.FromMeters(totEccentricity.Z),
                AnalysisEccentricityYBegin = Length.FromMeters(totEccentricity.Y),
                AnalysisEccentricityYEnd = Length.FromMeters(totEccentricity.Y),
                AnalysisEccentricityZBegin = Length.FromMeters(totEccentricity.Z),
                AnalysisEccentricityZEnd = Length.FromMeters(totEccentricity.Z),
                Layer = element.id,
                Behaviour = (element is ModelBeam) ? ExcelCurveBehaviour.Standard : ExcelCurveBehaviour.AxialForceOnly,
                ParentId = null,
                Color = hexColor,
                Id = element.BuilderElement().guid
            };

            IReadOnlyList<int> nodeInds = element.node_inds;
            excelCurveMember.Nodes = new string[nodeInds.Count];
            // N nodes give N-1 line segments, e.g. 3 nodes give 2. With no nodes the size is -1,
            // the allocation throws, and Convert logs the element.
            excelCurveMember.Segments = new ExcelCurveShape[nodeInds.Count - 1];

            for (int i = 0; i < nodeInds.Count; i++)
            {
                if (i != 0)
                {
                    excelCurveMember.Segments[i - 1] = new ExcelCurveShape(ExcelCurveGeometricalShape.Line);
                }
                // Each node index is mapped to the exporter's vertex name.
                excelCurveMember.Nodes[i] = exporter.getVertexName(nodeInds[i]);
            }

            return excelCurveMember;
        }
        #endregion "Methods"
    }
}
