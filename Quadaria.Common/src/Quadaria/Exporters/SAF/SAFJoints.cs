using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Joints;
using Quadaria.Models;
using Quadaria.Utilities;
using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Geometry;
using SAF.DataAccess.Models.Interfaces;
using SAF.DataAccess.Models.StructuralElements;
using SAF.Infrastructure.GeometryCalculation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnitsNet;

namespace Quadaria.Exporters.SAF
{
    /// <summary>
    /// Converts all joints of a <see cref="Model"/> (edge joints, support joints) into SAF data structures of a <see cref="SAFRoot"/>.
    /// </summary>
    public class SAFJoints : IExportElements<IExcelModuleObject>
    {
        /// <summary>
        /// Unit Conversion Factor to convert kN/m to Pa/m.
        /// </summary>
        protected readonly double to_kN_m;

        /// <summary>
        /// Unit Conversion Factor to convert kNm to J/m.
        /// </summary>
        protected readonly double to_kNm;

        /// <summary>
        /// Unit Conversion Factor to convert kNm/m/rad to J/m/rad.
        /// </summary>
        protected readonly double to_kNmmrad;

        /// <summary>
        /// Unit Conversion Factor to convert kNm/m to J.
        /// </summary>
        protected readonly double to_kNm_m;

        /// <summary>
        /// Unit Conversion Factor to convert kN/m2 to Pa.
        /// </summary>
        protected readonly double to_kN_m2;

        /// <summary>
        /// Tolerance for comparing lines.
        /// </summary>
        protected double TOLERANCE = 1e-10;

        /// <summary>
        /// Prefix for exported "support" joints.
        /// </summary>
        internal const string PrefixJoint = "Joint";

        /// <summary>
        /// Prefix for exported "edge" joints.
        /// </summary>
        internal const string PrefixLineJoint = "LineJoint";

        private SAFExporter exporter;
        private MessageLogger logger;

        private ConcurrentBag<IExcelModuleObject> excelJoints;
        private int jointCount;
        private int lineJointCount;

        internal SAFJoints(SAFExporter exporter, MessageLogger logger)
        {
            this.exporter = exporter;
            this.logger = logger;

            excelJoints = new ConcurrentBag<IExcelModuleObject>();

            // Each factor is the input-unit value of 1 in the named unit. A stored value times the
            // factor gives the amount in that unit, so with a factor of 1, a value of 5 gives 5
            // kN/m.
            UnitConversionCollection conversions = UnitsConversionFactory.Conv().InOutConversion;
            to_kN_m = conversions["kN/m"].toUnit(1.0);
            to_kNm = conversions["kNm"].toUnit(1.0);
            to_kNmmrad = conversions["kNm/m/rad"].toUnit(1.0);
            to_kNm_m = conversions["kNm/m"].toUnit(1.0);
            to_kN_m2 = conversions["kN/m2"].toUnit(1.0);
        }

        /// <inheritdoc />
        public void Export()
        {
            Model model = exporter.Model;

            // Quadaria JointLine = Edge Joint
            foreach (var j in model.jointLines)
            {
                try
                {
                    // apply "edge joints" to all linked elements individually
                    foreach (int elemInd in model.elemId2elemInd.Select(j.ElementIds))
                    {
                        ToRelConnectSurfaceEdge(j, elemInd);
                    }
                }
                catch
                {
                    // One failing element aborts the rest of this joint line. Earlier elements
                    // that were already added stay in the result.
                    logger.Add(SAFExporter.ErrorMessage(j), ErrorLevel.Error);
                }
            }

            // Support Joints
            foreach (ModelTruss tCompEl in model.elems.OfType<ModelTruss>().Where((i) => i.joint != null))
            {
                try
                {
                    // ind is the element's position in model.elems, so the connection is attached
                    // to the element at that index.
                    int index = tCompEl.ind;
                    ModelElement elem = model.elems[index];
                    ToRelConnectStructuralMember(tCompEl.joint, elem);
                }
                catch
                {
                    // A failure for one truss is logged and the loop goes on with the next one.
                    logger.Add(SAFExporter.ErrorMessage(tCompEl.joint), ErrorLevel.Error);
                }
            }
        }

        /// <inheritdoc />
        public IReadOnlyCollection<IExcelModuleObject> GetResult()
        {
            // This is a copy of the bag, so callers cannot change the collected records.
            // ConcurrentBag gives no order, so records may not come back in export order.
            return excelJoints.ToList();
        }

        /// <summary>
        ///  Converts a Quadaria <see cref="Joint"/> (supports) to SAF <see cref="ExcelRelConnectsStructuralMember"/>
        /// </summary>
        /// <remarks>
        ///  Exports a joint as <see cref="ExcelRelConnectsStructuralMember"/> at the start point and/or the end point of an element.<br/>
        ///  - A joint without a stiffness results in a free constraint set.<br/>
        ///  - A joint with zero stiffness results in a constants constraint set.<br/>
        ///  - A joint of arbitrary stiffness results in an elastic constraint set.
        /// </remarks>
        private void ToRelConnectStructuralMember(Joint joint, ModelElement element)
        {
            // The first six values describe the start end and the next six the end end, in the
            // order TX, TY, TZ, RX, RY, RZ. The list index later becomes the Position, so 0 must
            // stay start and 1 must stay end.
            List<double?[]> props = new List<double?[]>()
            {
                joint.props.Skip(0).Take(6).ToArray(),
                joint.props.Skip(6).Take(6).ToArray(),
            };

            // "Joint" represents an end point, either start or end point
            for (int i = 0; i < props.Count; i++)
            {
                // an end without any defined property is skipped
                if (props[i].All(val => val == null))
                {
                    continue;
                }

                // Null means no constraint (Free), exactly 0.0 means fixed (Constants), and any
                // other value is a spring stiffness. A stiffness is only written for Springs, so
                // Free and Constants never read Value from a null.
                ExcelConstraintType[] safProps = new ExcelConstraintType[6];

                // Constraint
                for (int p = 0; p < 6; p++)
                {
                    // Constants (0) - force or translation is constant
                    // Free (1) - no effect
                    // Springs (2) - continuous stiffness / elastic constraints
                    safProps[p] = props[i][p] != null ? (props[i][p] == 0.0 ? ExcelConstraintType.Constants : ExcelConstraintType.Springs) : ExcelConstraintType.Free;
                }

                // Interlocked keeps the "Joint1", "Joint2"… numbering unique even if exports run
                // concurrently. The count also rises for each exported end, so a joint with both
                // ends set takes two numbers.
                ExcelRelConnectsStructuralMember joint_ = new ExcelRelConnectsStructuralMember()
                {
                    Name = $"{PrefixJoint}{Interlocked.Increment(ref jointCount)}",
                    Member = SAFUtilities.Element1DName(element),
                    ParentId = element.BuilderElement().guid,
                    Position = (ExcelPosition)i,
                    TranslationXType = safProps[0],
                    TranslationYType = safProps[1],
                    TranslationZType = safProps[2],
                    RotationXType = safProps[3],
                    RotationYType = safProps[4],
                    RotationZType = safProps[5],

                    TranslationXStiffness = safProps[0] == ExcelConstraintType.Springs ? ForcePerLength.FromKilonewtonsPerMeter(props[i][0].Value * to_kN_m) : null,
                    TranslationYStiffness = safProps[1] == ExcelConstraintType.Springs ? ForcePerLength.FromKilonewtonsPerMeter(props[i][1].Value * to_kN_m) : null,
                    TranslationZStiffness = safProps[2] == ExcelConstraintType.Springs ? ForcePerLength.FromKilonewtonsPerMeter(props[i][2].Value * to_kN_m) : null,
                    RotationXStiffness = safProps[3] == ExcelConstraintType.Springs ? RotationalStiffness.FromKilonewtonMetersPerRadian(props[i][3].Value * to_kNm) : null,
                    RotationYStiffness = safProps[4] == ExcelConstraintType.Springs ? RotationalStiffness.FromKilonewtonMetersPerRadian(props[i][4].Value * to_kNm) : null,
                    RotationZStiffness = safProps[5] == ExcelConstraintType.Springs ? RotationalStiffness.FromKilonewtonMetersPerRadian(props[i][5].Value * to_kNm) : null,
                };

                // Each defined end adds its own record.
                excelJoints.Add(joint_);
            }
        }

        private void ToRelConnectSurfaceEdge(JointLine joint, int elemInd)
        {
            // Any exception thrown from here is caught in Export. It is logged as an error for the
            // whole joint line, and the joint's remaining elements are not processed.
            IBrep brep = (exporter.Model.elems[elemInd] as ModelMembrane)!.mesh.UnderlyingBrep;

            // underlying brep is necessary for calculations
            if (brep == null)
            {
                // Edge matching needs the surface boundary, so only this element is skipped with a
                // warning. The joint's other elements are still tried.
                logger.Add("[WARNING] LineJoints - For export, an Underlying Surface is needed. Add this by using a Quadaria3D mesher.", ErrorLevel.Warning);
                logger.Add($"[WARNING] - LineJoint at Element {elemInd} was not exported.", ErrorLevel.Warning);
                return;
            }

            // The element must already have a 2D surface export. Otherwise there is nothing for
            // the edge connection to refer to.
            if (!exporter.Elements2D.ElementIndexToSurfaceElements2DNames.TryGetValue(elemInd, out List<string> surfaceNames))
            {
                logger.Add($"[WARNING] - LineJoint at Element {elemInd}: element of given index was not found. Joint was not exported.", ErrorLevel.Warning);
                return;
            }

            // only work with curves for now.
            if (joint.VicinityPointsToCurve == null)
            {
                // Joints defined by anything other than curves cannot be matched to edges and are
                // skipped for this element.
                logger.Add("[WARNING] LineJoints - For export, a Line Joint needs to be defined via Curves.", ErrorLevel.Warning);
                logger.Add($"[WARNING] - LineJoint at Element {elemInd} was not exported.", ErrorLevel.Warning);
                return;
            }

            // iterate separately for each Joint (which is defined by multiple curves)
            foreach (ICurve crv in joint.VicinityPointsToCurve.Curves)
            {
                // Each joint curve is split into its segments, and each segment is matched on its
                // own. A curve can therefore produce several surface edge records, one per matched
                // boundary segment.
                List<ICurve> unitCurves = crv.Explode()!;

                // Imperative to compare (unit) curves.
                // ExplodedCurves: Outerbounding box
                List<ICurve> nakedEdges = brep.OuterBoundaryCurve(0, 1e-10).Explode()!;

                // The boundary is exploded into segments, so both sides are compared segment by
                // segment.
                foreach (ICurve c in unitCurves)
                {
                    int surfaceEdge = -1;
                    for (int i = 0; i < nakedEdges.Count; i++)
                    {
                        // The first boundary segment similar within TOLERANCE wins, and later
                        // matches are ignored.
                        if (nakedEdges[i].IsSimilar(c, TOLERANCE))
                        {
                            surfaceEdge = i;
                            break;
                        }
                    }

                    // The edge index is the position of the first outer-boundary segment that
                    // matches, counted from 0. For format versions up to 1.0.5 it is shifted by
                    // one so it lines up with edge names, so the third segment (i = 2) is written
                    // as Edge 3.
                    if (surfaceEdge == -1)
                    {
                        // Only this segment is reported and skipped. The other segments of the
                        // same curve are still matched and exported.
                        logger.Add("[WARNING] LineJoints - no linear edges were found.", ErrorLevel.Warning);
                        logger.Add($"- LineJoints need to be located at naked edges of a shell element.", ErrorLevel.Warning);
                        logger.Add($"- LineJoint at Element {elemInd} was not exported.", ErrorLevel.Warning);
                    }
                    else
                    {
                        // if SAF Version is below 1.0.6 names and indices in line joints must match.
                        if (exporter.SafVersion <= new Version("1.0.5"))
                            surfaceEdge++;

                        double?[] props = joint.props;

                        ExcelConstraintType[] safProps = new ExcelConstraintType[6];

                        // Constraint
                        for (int p = 0; p < 6; p++)
                        {
                            // Same rule as for member ends. Null gives Free, exactly 0.0 gives
                            // Constants, and any other value gives Springs, whose stiffness is
                            // then converted with the per-area and per-length factors.
                            safProps[p] = props[p] == null ? ExcelConstraintType.Free : (props[p] == 0.0 ? ExcelConstraintType.Constants : ExcelConstraintType.Springs);
                        }

                        // currently exporting the "Edge" Joints as ExcelRelConnectsSurfaceEdge
                        // this might change in the future or will depend on the service capability to define join behavior based on model configuration.
                        excelJoints.Add(new ExcelRelConnectsSurfaceEdge()
                        {
                            Name = $"{PrefixLineJoint}{Interlocked.Increment(ref lineJointCount)}",
                            Member2D = SAFUtilities.Element2DName(exporter.Model.elems[elemInd]),
                            ParentId = exporter.Model.elems[elemInd].BuilderElement().guid,
                            Edge = surfaceEdge,
                            TranslationXType = safProps[0],
                            TranslationYType = safProps[1],
                            TranslationZType = safProps[2],
                            RotationXType = safProps[3],
                            RotationYType = safProps[4],
                            RotationZType = safProps[5],
                            TranslationXStiffness = safProps[0] == ExcelConstraintType.Springs ? Pressure.FromKilonewtonsPerSquareMeter(props[0].Value * to_kN_m2) : null,
                            TranslationYStiffness = safProps[1] == ExcelConstraintType.Springs ? Pressure.FromKilonewtonsPerSquareMeter(props[1].Value * to_kN_m2) : null,
                            TranslationZStiffness = safProps[2] == ExcelConstraintType.Springs ? Pressure.FromKilonewtonsPerSquareMeter(props[2].Value * to_kN_m2) : null,
                            RotationXStiffness = safProps[3] == ExcelConstraintType.Springs ? RotationalStiffnessPerLength.FromKilonewtonMetersPerRadianPerMeter(props[3].Value * to_kNmmrad) : null,
                            RotationYStiffness = safProps[4] == ExcelConstraintType.Springs ? RotationalStiffnessPerLength.FromKilonewtonMetersPerRadianPerMeter(props[4].Value * to_kNmmrad) : null,
                            RotationZStiffness = safProps[5] == ExcelConstraintType.Springs ? RotationalStiffnessPerLength.FromKilonewtonMetersPerRadianPerMeter(props[5].Value * to_kNmmrad) : null,
                            CoordinateDefinition = ExcelCoordinateDefinition.Local, // hotfix
                            Origin = ExcelOrigin.Default,                           // hotfix
                            StartPoint = 0.0,                                       // hotfix
                            EndPoint = 1.0,                                         // hotfix
                        });
                    }
                }
            }
        }
    }
}
