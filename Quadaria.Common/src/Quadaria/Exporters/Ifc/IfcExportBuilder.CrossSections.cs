/*
 * Turns beam and shell cross sections into IFC profile and material entities in the export store,
 * and maps support degrees of freedom to IFC stiffness values. BuildCroSecBeam picks a parametric
 * profile through CreateProfile, records it in _croSecProfile and writes its section properties;
 * under IFC4 it also wraps the profile in a material profile set usage kept in _croSecUsage.
 * BuildCroSecShell turns every layer into a material layer and stores a layer set usage in the
 * same _croSecUsage map. Lengths are scaled by _toLen, areas by its square, section moduli by its
 * cube and inertias by its fourth power, while IsIfc4 decides which schema's entities are written.
 */
namespace Quadaria.Exporters.Ifc
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Quadaria.CrossSections;
    using Quadaria.Elements;
    using Quadaria.Loads;
    using Quadaria.Nodes;
    using Quadaria.Supports;
    using Xbim.Common;
    using Xbim.Common.Geometry;
    using Xbim.Ifc;
    using Xbim.Ifc4.Interfaces;
    using Xbim.Ifc4.MaterialResource;
    using Xbim.Ifc4.MeasureResource;
    using Xbim.Ifc4.ProfileResource;
    using Xbim.Ifc4.PropertyResource;
    using Xbim.Ifc4.StructuralLoadResource;
    using IfcStructuralProfileProperties = Xbim.Ifc2x3.ProfilePropertyResource.IfcStructuralProfileProperties;

    internal sealed partial class IfcExportBuilder : ExportBuilder<IfcStore>, IModelLoadVisitor<ModelElement>
    {
        /// <summary>
        /// A Spring state carries the stiffness scaled by _toForceLen; any other state becomes a
        /// boolean that is true only for Rigid, so a non-rigid, non-spring DOF is written as false.
        /// </summary>
        private IfcTranslationalStiffnessSelect TranslationalStiffness4(DofState state, double k)
        {
            switch (state)
            {
                case DofState.Spring:
                    return new IfcLinearStiffnessMeasure(k * _toForceLen);
                default:
                    return new IfcBoolean(state == DofState.Rigid);
            }
        }

        /// <summary>
        /// Same mapping as TranslationalStiffness4, but spring values are scaled by _toMomentRad.
        /// </summary>
        private IfcRotationalStiffnessSelect RotationalStiffness4(DofState state, double k)
        {
            switch (state)
            {
                case DofState.Spring:
                    return new IfcRotationalStiffnessMeasure(k * _toMomentRad);
                default:
                    return new IfcBoolean(state == DofState.Rigid);
            }
        }

        //────────────────────────────────────────────────────────────────────
        // cross sections

        private void BuildCroSecBeam(CroSec_Beam croSec)
        {
            // The profile and its properties are written before the schema check, so IFC2x3 output
            // still gets both the profile and its structural profile properties.
            var profile = CreateProfile(croSec);
            _croSecProfile[croSec] = profile;
            WriteProfileProperties(croSec, profile);

            // IFC2x3 returns here, so in that schema a beam section gets no _croSecUsage entry,
            // only _croSecProfile and _croSecProfileProps2x3 entries.
            if (!IsIfc4)
            {
                return;
            }

            var name = GetCroSecName(croSec);
            var material = GetOrAddMaterial(croSec.material);

            // The chain runs material profile, then profile set, then set usage; profile and set
            // share the section name.
            var materialProfile = this.New<IIfcMaterialProfile>(mp =>
            {
                mp.Name = name;
                mp.Material = material;
                mp.Profile = profile;
            });

            var profileSet = this.New<IIfcMaterialProfileSet>(set =>
            {
                set.Name = name;
                set.MaterialProfiles.Add(materialProfile);
            });

            var profileSetUsage = this.New<IIfcMaterialProfileSetUsage>(u =>
            {
                u.ForProfileSet = profileSet;
                // Every beam usage gets the same fixed cardinal point, whatever the profile shape.
                u.CardinalPoint = new IfcCardinalPointReference(10);
            });

            _croSecUsage[croSec] = profileSetUsage;
        }

        private void BuildCroSecShell(CroSec_Shell croSec)
        {
            // A missing elem_crosecs or DefaultItem yields null, which is handled the same as an
            // empty layer list.
            var layers = croSec.elem_crosecs?.DefaultItem?.Layers;
            if (layers == null || layers.Count == 0)
            {
                // The skipped section gets no _croSecUsage entry.
                AddWarning("IFC export: shell cross section \"" + croSec.name + "\" has no layers and was skipped.");
                return;
            }

            var layerRefs = new List<IIfcMaterialLayer>(layers.Count);
            for (int i = 0; i < layers.Count; i++)
            {
                var layer = layers[i];
                var layerMaterial = GetOrAddMaterial(layer.material);
                // Invariant culture keeps the index digits independent of the machine locale, e.g.
                // "Layer 0" for the first layer.
                var layerName = "Layer " + i.ToString(CultureInfo.InvariantCulture);
                // The "R" format keeps full precision of the converted eccentricity, e.g. eccent
                // 0.05 with _toLen 1000 gives "eccent=50"; the eccentricity is recorded only in
                // this text, since the usage offset below is always 0.
                var description = "eccent=" + (layer.eccent * _toLen).ToString("R", CultureInfo.InvariantCulture);

                layerRefs.Add(this.New<IIfcMaterialLayer>(ml =>
                {
                    ml.Material = layerMaterial;
                    ml.LayerThickness = layer.height * _toLen;
                    // Name and Description are assigned only under IFC4 because the IFC2x3
                    // material layer has no such attributes.
                    if (IsIfc4)
                    {
                        ml.Name = layerName;
                        ml.Description = description;
                    }
                }));
            }

            var layerSet = this.New<IIfcMaterialLayerSet>(set =>
            {
                set.LayerSetName = GetCroSecName(croSec);
                // Layers are added in loop order, so the set keeps the model's layer sequence.
                foreach (var lr in layerRefs)
                {
                    set.MaterialLayers.Add(lr);
                }
            });

            var usage = this.New<IIfcMaterialLayerSetUsage>(u =>
            {
                u.ForLayerSet = layerSet;
                // Layers stack along the element's third axis in the positive sense, starting at
                // the reference line because the offset is 0.
                u.LayerSetDirection = IfcLayerSetDirectionEnum.AXIS3;
                u.DirectionSense = IfcDirectionSenseEnum.POSITIVE;
                u.OffsetFromReferenceLine = 0;
            });

            _croSecUsage[croSec] = usage;
        }

        private IIfcProfileDef CreateProfile(CroSec_Beam croSec)
        {
            var name = GetCroSecName(croSec);

            // The first matching case wins; any beam section type not listed falls back to a
            // square of equal area.
            switch (croSec)
            {
                case CroSec_Trapezoid t:
                    return TrapezoidProfile(name, t);

                case CroSec_Box b:
                    return BoxProfile(name, b);

                case CroSec_T t:
                    return TShapeProfile(name, t);

                case CroSec_I i:
                    return IShapeProfile(name, i);

                case CroSec_Circle c:
                    return CircleProfile(name, c);

                default:
                    return GenericRectangleProfile(name, croSec);
            }
        }

        private IIfcProfileDef IShapeProfile(string name, CroSec_I cs)
        {
            // A non-positive fillet becomes null so the optional attribute is left unset; the same
            // radius is used for both flanges.
            var fillet = cs.fillet_r > 0 ? cs.fillet_r * _toLen : (double?)null;

            // The symmetric profile is used only when Equal holds for both flange widths and
            // flange thicknesses; otherwise top and bottom flanges are written separately.
            return Equal(cs.uf_width, cs.lf_width) && Equal(cs.uf_thick, cs.lf_thick)
                ? (IIfcProfileDef)this.New<IIfcIShapeProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.ProfileName = name;
                    p.Position = OriginInPlane();
                    p.OverallWidth = cs.uf_width * _toLen;
                    p.OverallDepth = cs._height * _toLen;
                    p.WebThickness = cs.w_thick * _toLen;
                    p.FlangeThickness = cs.uf_thick * _toLen;
                    p.FilletRadius = fillet;
                })
                : this.New<IIfcAsymmetricIShapeProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.ProfileName = name;
                    p.Position = OriginInPlane();
                    p.BottomFlangeWidth = cs.lf_width * _toLen;
                    p.OverallDepth = cs._height * _toLen;
                    p.WebThickness = cs.w_thick * _toLen;
                    p.BottomFlangeThickness = cs.lf_thick * _toLen;
                    p.BottomFlangeFilletRadius = fillet;
                    p.TopFlangeWidth = cs.uf_width * _toLen;
                    p.TopFlangeThickness = cs.uf_thick * _toLen;
                    p.TopFlangeFilletRadius = fillet;
                });
        }

        private IIfcProfileDef BoxProfile(string name, CroSec_Box cs)
        {
            // The hollow rectangle has a single WallThickness, so it is chosen only when both
            // flanges match and the web is as thick as the flanges.
            if (Equal(cs.uf_width, cs.lf_width) && Equal(cs.uf_thick, cs.lf_thick) && Equal(cs.uf_thick, cs.w_thick))
            {
                return this.New<IIfcRectangleHollowProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.ProfileName = name;
                    p.Position = OriginInPlane();

                    // XDim takes the flange width and YDim the section height.
                    p.XDim = cs.uf_width * _toLen;
                    p.YDim = cs._height * _toLen;
                    p.WallThickness = cs.w_thick * _toLen;

                    // Fillet radii are optional and written only when positive.
                    if (cs.fillet_r1 > 0)
                    {
                        p.InnerFilletRadius = cs.fillet_r1 * _toLen;
                    }

                    if (cs.fillet_r > 0)
                    {
                        p.OuterFilletRadius = cs.fillet_r * _toLen;
                    }
                });
            }

            // no IFC profile captures a box with different flange and web dimensions
            AddWarning("IFC export: box section \"" + name + "\" has unequal flanges or wall thicknesses\nIFC has no matching parametric profile - a solid rectangle of the outline dimensions is written instead.");
            // The fallback uses the wider flange and the full height, e.g. uf_width 0.2, lf_width
            // 0.3 and height 0.5 give a 0.3 by 0.5 solid before scaling, so its area exceeds that
            // of the box.
            return RectangleProfile(name, Math.Max(cs.uf_width, cs.lf_width) * _toLen, cs._height * _toLen);
        }

        private IIfcProfileDef CircleProfile(string name, CroSec_Circle cs)
        {
            // The radius is half the section height.
            var radius = cs.getHeight() * 0.5 * _toLen;
            var thickness = cs.thick * _toLen;

            // A hollow circle needs 0 < thickness < radius, e.g. height 0.3 gives radius 0.15, so
            // thickness 0.01 is hollow while 0 or 0.15 and above give a solid disc.
            return thickness > 0 && thickness < radius
                ? (IIfcProfileDef)this.New<IIfcCircleHollowProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.ProfileName = name;
                    p.Position = OriginInPlane();
                    p.Radius = radius;
                    p.WallThickness = thickness;
                })
                : this.New<IIfcCircleProfileDef>(p =>
                {
                    p.ProfileType = IfcProfileTypeEnum.AREA;
                    p.ProfileName = name;
                    p.Position = OriginInPlane();
                    p.Radius = radius;
                });
        }

        private IIfcProfileDef GenericRectangleProfile(string name, CroSec_Beam cs)
        {
            // The square has the section's area; clamping A to PositionTolerance keeps the side
            // positive when A is zero or negative, e.g. A 0.04 gives side 0.2 before scaling.
            var side = Math.Sqrt(Math.Max(cs.A, PositionTolerance)) * _toLen;
            return RectangleProfile(name, side, side);
        }

        private IIfcProfileDef RectangleProfile(string name, double xDim, double yDim)
        {
            return this.New<IIfcRectangleProfileDef>(p =>
            {
                p.ProfileType = IfcProfileTypeEnum.AREA;
                p.ProfileName = name;
                p.Position = OriginInPlane();
                p.XDim = xDim;
                p.YDim = yDim;
            });
        }

        private IIfcProfileDef TrapezoidProfile(string name, CroSec_Trapezoid cs)
        {
            return this.New<IIfcTrapeziumProfileDef>(p =>
            {
                p.ProfileType = IfcProfileTypeEnum.AREA;
                p.ProfileName = name;
                p.Position = OriginInPlane();

                // the web runs along y from the lower flange to the upper flange
                p.BottomXDim = cs.lf_width * _toLen;
                p.TopXDim = cs.uf_width * _toLen;
                p.YDim = cs._height * _toLen;
                // The offset centres the top edge over the bottom edge, e.g. lf_width 0.4 and
                // uf_width 0.2 give 0.1.
                p.TopXOffset = (cs.lf_width - cs.uf_width) * 0.5 * _toLen;
            });
        }

        private IIfcProfileDef TShapeProfile(string name, CroSec_T cs)
        {
            return this.New<IIfcTShapeProfileDef>(p =>
            {
                p.ProfileType = IfcProfileTypeEnum.AREA;
                p.ProfileName = name;
                p.Position = OriginInPlane();
                // Only the upper flange dimensions are used for the T shape.
                p.Depth = cs._height * _toLen;
                p.FlangeWidth = cs.uf_width * _toLen;
                p.WebThickness = cs.w_thick * _toLen;
                p.FlangeThickness = cs.uf_thick * _toLen;

                if (cs.fillet_r > 0)
                {
                    p.FilletRadius = cs.fillet_r * _toLen;
                }
            });
        }

        private IIfcAxis2Placement2D OriginInPlane()
        {
            // Each call creates a new placement, so profiles never share one.
            return this.New<IIfcAxis2Placement2D>(p =>
            {
                p.Location = Point(0.0, 0.0);
                p.RefDirection = Direction(1.0, 0.0);
            });
        }

        private void WriteProfileProperties(CroSec_Beam croSec, IIfcProfileDef profile)
        {
            // Powers of the length factor convert areas, moduli and inertias, e.g. _toLen 1000
            // turns A 0.01 into 10000.
            var toLen2 = _toLen * _toLen;
            var toLen3 = toLen2 * _toLen;
            var toLen4 = toLen3 * _toLen;

            // Absolute values drop the sign of the fibre moduli before picking extremes, e.g.
            // Wely_z_pos 2e-4 and Wely_z_neg -3e-4 give max 3e-4 and min 2e-4.
            var welyMax = Math.Max(Math.Abs(croSec.Wely_z_pos), Math.Abs(croSec.Wely_z_neg));
            var welyMin = Math.Min(Math.Abs(croSec.Wely_z_pos), Math.Abs(croSec.Wely_z_neg));
            var welzMax = Math.Max(Math.Abs(croSec.Welz_y_pos), Math.Abs(croSec.Welz_y_neg));
            var welzMin = Math.Min(Math.Abs(croSec.Welz_y_pos), Math.Abs(croSec.Welz_y_neg));

            if (!IsIfc4)
            {
                // IFC2x3 uses the typed structural profile properties entity with fixed attributes
                // and records it in _croSecProfileProps2x3.
                var properties2x3 = _store.Instances.New<IfcStructuralProfileProperties>(p =>
                {
                    p.ProfileName = profile.ProfileName?.ToString();
                    // The cast relies on CreateProfile having produced an IFC2x3 profile in this
                    // same store.
                    p.ProfileDefinition = (Xbim.Ifc2x3.ProfileResource.IfcProfileDef)profile;
                    p.CrossSectionArea = croSec.A * toLen2;
                    p.MomentOfInertiaY = croSec.Iyy * toLen4;
                    p.MomentOfInertiaZ = croSec.Izz * toLen4;
                    p.TorsionalConstantX = croSec.Ipp * toLen4;
                    p.MaximumSectionModulusY = welyMax * toLen3;
                    p.MinimumSectionModulusY = welyMin * toLen3;
                    p.MaximumSectionModulusZ = welzMax * toLen3;
                    p.MinimumSectionModulusZ = welzMin * toLen3;
                    p.ShearDeformationAreaY = croSec.Ay * toLen2;
                    p.ShearDeformationAreaZ = croSec.Az * toLen2;
                });

                _croSecProfileProps2x3[croSec] = properties2x3;
                return;
            }

            var props = new List<IIfcProperty>();
            // Each local helper appends one single-value property as an IfcReal, applying the unit
            // factor for its kind of quantity.
            void realValue(string pname, double value)
            {
                props.Add(this.New<IIfcPropertySingleValue>(p =>
                {
                    p.Name = pname;
                    p.NominalValue = new IfcReal(value);
                }));
            }
            void areaValue(string pname, double value) => realValue(pname, value * toLen2);
            void momentValue(string pname, double value) => realValue(pname, value * toLen3);
            void inertiaValue(string pname, double value) => realValue(pname, value * toLen4);
            void lengthValue(string pname, double value) => realValue(pname, value * _toLen);

            areaValue("CrossSectionArea", croSec.A);
            momentValue("MaximumSectionModulusY", welyMax);
            momentValue("MaximumSectionModulusZ", welzMax);
            momentValue("MinimumSectionModulusY", welyMin);
            momentValue("MinimumSectionModulusZ", welzMin);
            inertiaValue("MomentOfInertiaY", croSec.Iyy);
            inertiaValue("MomentOfInertiaZ", croSec.Izz);
            lengthValue("OverallDepth", croSec.getHeight());
            lengthValue("OverallWidth", croSec.maxWidth());
            // The shape factor is plastic over minimum elastic modulus and is dimensionless, so no
            // unit factor applies; it is skipped when the divisor is 0, e.g. Wply 1.14e-4 over
            // 1e-4 gives 1.14.
            if (welyMin > 0)
            {
                realValue("PlasticShapeFactorY", croSec.Wply / welyMin);
            }
            if (welzMin > 0)
            {
                realValue("PlasticShapeFactorZ", croSec.Wplz / welzMin);
            }
            areaValue("ShearDeformationAreaY", croSec.Ay);
            areaValue("ShearDeformationAreaZ", croSec.Az);
            inertiaValue("TorsionalConstantX", croSec.Ipp);

            if (props.Count == 0)
            {
                return;
            }
            // Under IFC4 the collected properties are attached through a profile properties entity
            // that points at the profile, with the interface list cast to the concrete property
            // type.
            _store.Instances.New<IfcProfileProperties>(properties =>
            {
                properties.Name = "Stabikq properties";
                properties.ProfileDefinition = (IfcProfileDef)profile;
                properties.Properties.AddRange(props.Cast<IfcProperty>());
            });
        }
    }
}
