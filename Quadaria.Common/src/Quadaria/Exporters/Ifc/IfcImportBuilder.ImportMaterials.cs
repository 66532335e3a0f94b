/*
 * Turns IFC profile definitions, material layer sets and IfcMaterial entities into Quadaria beam
 * cross sections, shell cross sections and isotropic materials. The GetOrAdd methods sit in front
 * of caches keyed by entity label, so each IFC entity is converted once and the resulting Quadaria
 * object is shared by every element that references it. GetOrAddBeamCroSec tries the configured
 * catalogue first, otherwise dispatches to the CreateX shape builders through ConvertToCroSec, and
 * then overlays explicit profile properties and pset identity. Material conversion reads a
 * property table that CollectMaterialProperties builds once per import, picking IFC4 or IFC2x3
 * entity types by _isIfc4. Lengths are scaled with _lenToBase or _lenToCm and stresses with
 * _stressToSI, so ParseUnits must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.CrossSections;
using Quadaria.Geometry;
using Quadaria.Materials;
using Xbim.Ifc2x3.MaterialPropertyResource;
using Xbim.Ifc4.Interfaces;
using Ifc4MaterialProperties = Xbim.Ifc4.MaterialResource.IfcMaterialProperties;

namespace Quadaria.Exporters.Ifc
{
    internal sealed partial class IfcImportBuilder
    {
        /// <summary>
        /// Returns (creating on first use) the shared cross section of a profile assignment.
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="material"></param>
        /// <param name="pset"></param>
        /// <returns></returns>
        private CroSec_Beam GetOrAddBeamCroSec(IIfcProfileDef profile, FemMaterial material, QuadariaElementPset pset)
        {
            // The cache key is the profile's entity label, so the material and pset of the first
            // caller decide the cross section for every later element that uses the same profile.
            if (_profileCache.TryGetValue(profile.EntityLabel, out CroSec_Beam cached))
                return cached;

            // A catalogue hit by profile name wins over geometric conversion, and the hit goes
            // through Clone before any setter touches it. Both paths can yield null (unsupported
            // profile, unreadable outline). Null is not cached, so a later element with the same
            // profile retries the conversion; its warnings are keyed and still appear once.
            CroSec_Beam croSec = (CroSec_Beam)MatchCatalogue(profile)?.Clone()
                                 ?? ConvertToCroSec(profile, material);

            if (croSec != null)
            {
                // A catalogue section that already carries a material keeps it. Only a section
                // without a material receives the element's material, and a null material leaves
                // the section untouched.
                if (croSec.material == null && material != null)
                    croSec.setMaterial(material);

                // Explicit area, shear-area and inertia values from profile property sets replace
                // the geometry-derived ones. Identity is applied last, so a pset eccentricity,
                // family or guid overrides whatever the catalogue entry carried.
                ApplyCroSecProperties(croSec, profile);
                ApplyCroSecIdentity(croSec, pset);
                _profileCache[profile.EntityLabel] = croSec;
            }

            return croSec;
        }

        /// <summary>
        /// Returns (creating on first use) the shell cross section of a layer set, one layer per IfcMaterialLayer.
        /// </summary>
        /// <param name="layerSet"></param>
        /// <returns></returns>
        private CroSec_Shell GetOrAddShellCroSec(IIfcMaterialLayerSet layerSet)
        {
            // Layer sets are cached by entity label. A set without layers returns null before the
            // cache is written, so it is scanned again on every request.
            if (_layerSetCache.TryGetValue(layerSet.EntityLabel, out CroSec_Shell cached))
                return cached;

            var materials = new List<FemMaterial>();
            var thickness = new List<double>();
            var eccentricity = new List<double>();

            foreach (IIfcMaterialLayer layer in layerSet.MaterialLayers)
            {
                // Each layer appends one material, one thickness and one eccentricity, which keeps
                // the three lists index-aligned in layer order as CroSec_Shell receives them.
                materials.Add(GetOrAddMaterial(layer.Material));
                thickness.Add((double)layer.LayerThickness * _lenToBase);

                var ecc = 0.0;
                // Layer eccentricity is carried in the layer description as "eccent=<number>" in
                // project length units. For example, "eccent=50" in a millimetre file (_lenToBase
                // 0.001) gives 0.05. Any other description, or a number that does not parse with
                // invariant culture, gives 0.
                string desc = layer.Description?.ToString();

                if (desc != null && desc.StartsWith("eccent=", System.StringComparison.Ordinal)
                                 && double.TryParse(desc.Substring("eccent=".Length),
                                     System.Globalization.NumberStyles.Float,
                                     System.Globalization.CultureInfo.InvariantCulture, out double e))
                {
                    ecc = e * _lenToBase;
                }

                eccentricity.Add(ecc);
            }

            // A set without layers yields null; BuildElement2D then leaves the shell's cross
            // section unassigned instead of falling back to a thickness.
            if (thickness.Count == 0)
                return null;

            string name = layerSet.LayerSetName?.ToString() ?? string.Empty;
            var croSec = new CroSec_Shell(_defFamily, name, string.Empty, null, materials, eccentricity, thickness);
            _layerSetCache[layerSet.EntityLabel] = croSec;
            return croSec;
        }

        /// <summary>
        /// Returns (creating on first use) the Quadaria material of an IfcMaterial.
        /// </summary>
        /// <param name="material"></param>
        /// <returns></returns>
        private FemMaterial GetOrAddMaterial(IIfcMaterial material)
        {
            // A missing IfcMaterial, such as a layer without a material, maps to the shared
            // default steel, so callers always receive a material object.
            if (material == null)
                return DefaultMaterial();

            if (_materialCache.TryGetValue(material.EntityLabel, out FemMaterial cached))
                return cached;

            FemMaterial fem = ConvertToFemMaterial(material);
            _materialCache[material.EntityLabel] = fem;
            return fem;
        }

        /// <summary>
        /// Converts an IfcMaterial together with its mechanical property sets into an isotropic Quadaria material.
        /// Orthotropic properties are recorded but not supported — the material is imported as isotropic with a warning.
        /// </summary>
        /// <param name="material"></param>
        /// <returns></returns>
        private FemMaterial ConvertToFemMaterial(IIfcMaterial material)
        {
            // The property table is built lazily on the first material conversion and then reused
            // for every other material of the store.
            _materialProps ??= CollectMaterialProperties();
            _materialProps.TryGetValue(material.EntityLabel, out MaterialProperties p);
            // A material without any property entity gets an empty record, which leads into the
            // default-material branch below.
            p ??= new MaterialProperties();

            string name = material.Name.ToString();

            // Without Young's modulus the shared default steel is returned. GetOrAddMaterial
            // caches it under this material's label, so the remark appears once per material.
            if (p.YoungModulus == null)
            {
                AddRemark($"{LogPrefix}: material \"{name}\" declares no mechanical properties — the default steel material is used instead.");
                return DefaultMaterial();
            }

            double E = p.YoungModulus.Value;
            // A missing G is derived from E with Poisson's ratio 0.3, because G = E / (2·(1 +
            // 0.3)) = E / 2.6. For example, E = 210000 gives G ≈ 80769 in the same units.
            double G = p.ShearModulus ?? E / 2.6;

            if (p.ShearModulus == null)
                AddRemark($"{LogPrefix}: material \"{name}\" declares no shear modulus — ν = 0.3 is assumed.");

            // Missing density and thermal expansion become 0 instead of stopping the conversion.
            double rho = p.MassDensity ?? 0.0;
            double alpha = p.ThermalExpansion ?? 0.0;

            // Quadaria expects ft > 0 and fc < 0.

            double ft, fc;

            // Quadaria needs ft > 0 and fc < 0. A yield stress alone is mirrored into compression
            // with the same magnitude.
            if (p.YieldStress != null)
            {
                ft = p.YieldStress.Value;
                // Math.Abs makes the sign of a given compressive strength irrelevant: 30 and -30
                // both become fc = -30. With a yield stress of 355 and no compressive strength the
                // result is ft 355, fc -355.
                fc = p.CompressiveStrength != null ? -Math.Abs(p.CompressiveStrength.Value) : -ft;
            }
            else
            if (p.CompressiveStrength != null)
            {
                fc = -Math.Abs(p.CompressiveStrength.Value);
                // With only CompressiveStrength 30 this gives fc = -30 and ft = 3.
                ft = -0.1 * fc; // nominal tensile strength: 10 % of the compressive strength
            }
            else
            {
                // With no strengths at all, ft = E / 1000, mirrored into compression. E = 210000
                // gives ft = 210 and fc = -210.
                ft = E * 0.001;
                fc = -ft;
                AddRemark($"IFC import: material \"{name}\" declares no strengths — nominal values were assumed.");
            }

            // WarnOnce uses a constant key, so only the first orthotropic material of the whole
            // import is reported.
            if (p.HasOrthotropicProps)
                WarnOnce("mat:ortho",
                    $"IFC import: orthotropic material properties are not supported — materials are imported as isotropic.");

            // The family is the IFC4 material category when one is present. Otherwise a material
            // with a compressive strength goes into the "IFC" family and all others into "Steel".
            // Only the family text selects the flow hypothesis below.
            string family = p.Family ?? (p.CompressiveStrength != null ? _defFamily : "Steel");

            // The concrete flow hypothesis (Rankine, as for the core's concrete materials) applies
            // only when the family contains "Concrete" in any letter case; others get von Mises.
            FemMaterial.FlowHypothesis flowHypothesis = family.IndexOf("Concrete", StringComparison.OrdinalIgnoreCase) >= 0
                ? FemMaterial.FlowHypothesis.rankine
                : FemMaterial.FlowHypothesis.mises;

            // All stress-like values (E, G passed twice, ft, fc) share _stressToSI; density uses
            // _densityToGammaSI and alpha uses _alphaToSI, all set by ParseUnits. The constructor
            // reports problems through its out string, which is forwarded as a warning.
            var fem = new FemMaterial_Isotrop(family, name, string.Empty,
                Conversions.Scale(E, _stressToSI), Conversions.Scale(G, _stressToSI), Conversions.Scale(G, _stressToSI),
                Conversions.Scale(rho, _densityToGammaSI), Conversions.Scale(ft, _stressToSI), Conversions.Scale(fc, _stressToSI),
                flowHypothesis, Conversions.Scale(alpha, _alphaToSI), null, out string warn);

            if (!string.IsNullOrEmpty(warn))
                AddWarning($"IFC import: material \"{name}\": {warn}");
            return fem;
        }

        /// <summary>Collects the mechanical properties of all IfcMaterials in the store.</summary>
        private Dictionary<int, MaterialProperties> CollectMaterialProperties()
        {
            // Properties are gathered per material label. GetProperties creates a record on first
            // touch, so several property entities of one material merge into one record, and a
            // later entity overwrites an earlier value of the same name.
            var result = new Dictionary<int, MaterialProperties>();

            MaterialProperties GetProperties(IIfcMaterial material)
            {
                if (!result.TryGetValue(material.EntityLabel, out MaterialProperties properties))
                    result[material.EntityLabel] = properties = new MaterialProperties();
                return properties;
            }

            // IFC4 keeps the family in IfcMaterial.Category and the mechanical values as named
            // single-value properties of IfcMaterialProperties.
            void CollectPropertiesIfc4()
            {
                foreach (IIfcMaterial material in _ifcStore.Instances.OfType<IIfcMaterial>())
                    if (material.Category.HasValue)
                        GetProperties(material).Family = material.Category.ToString();

                foreach (Ifc4MaterialProperties mp in _ifcStore.Instances.OfType<Ifc4MaterialProperties>())
                {
                    if (mp.Material is IIfcMaterial material)
                    {
                        MaterialProperties properties = GetProperties(material);

                        foreach (IIfcProperty property in mp.Properties)
                        {
                            // Only single values that convert to a number count; other property
                            // kinds and non-numeric values are ignored.
                            if (property is IIfcPropertySingleValue sv && sv.NominalValue != null
                                && Conversions.TryToDouble(sv.NominalValue, out double value))
                            {
                                Apply(properties, sv.Name.ToString(), value);
                            }
                        }
                    }
                }
            }

            // IFC2x3 has typed property entities: density comes from general properties, and
            // moduli and thermal expansion from mechanical properties. Strengths and any other
            // value arrive only through named extended properties.
            void CollectPropertiesIfc2x3()
            {
                foreach (IfcGeneralMaterialProperties gmp in _ifcStore.Instances.OfType<IfcGeneralMaterialProperties>())
                {
                    if (gmp.Material is IIfcMaterial material)
                    {
                        if (gmp.MassDensity.HasValue)
                            GetProperties(material).MassDensity = (double)gmp.MassDensity.Value;
                    }
                }

                foreach (IfcMechanicalMaterialProperties mmp in _ifcStore.Instances.OfType<IfcMechanicalMaterialProperties>())
                {
                    if (mmp.Material is IIfcMaterial material)
                    {
                        MaterialProperties properties = GetProperties(material);

                        if (mmp.YoungModulus.HasValue)
                            properties.YoungModulus = (double)mmp.YoungModulus.Value;
                        if (mmp.ShearModulus.HasValue)
                            properties.ShearModulus = (double)mmp.ShearModulus.Value;
                        if (mmp.ThermalExpansionCoefficient.HasValue)
                            properties.ThermalExpansion = (double)mmp.ThermalExpansionCoefficient.Value;
                    }
                }

                // Extended properties are processed last, so a same-named extended value overrides
                // the typed mechanical value read before it.
                foreach (IfcExtendedMaterialProperties emp in _ifcStore.Instances.OfType<IfcExtendedMaterialProperties>())
                {
                    if (emp.Material is IIfcMaterial material)
                    {
                        MaterialProperties properties = GetProperties(material);

                        foreach (IIfcProperty property in emp.ExtendedProperties)
                        {
                            if (property is IIfcPropertySingleValue sv && sv.NominalValue != null
                                && Conversions.TryToDouble(sv.NominalValue, out double value))
                            {
                                Apply(properties, sv.Name.ToString(), value);
                            }
                        }
                    }
                }
            }

            // Only one schema path runs, chosen by the schema check in Build; schemas other than
            // IFC2x3 take the IFC4 path.
            if (_isIfc4)
                CollectPropertiesIfc4();
            else
                CollectPropertiesIfc2x3();

            return result;

            // Unknown property names are ignored. YoungModulus2 and ShearModulus3 are not stored
            // as values; they only set the orthotropy flag that ConvertToFemMaterial reports.
            void Apply(MaterialProperties props, string name, double value)
            {
                switch (name)
                {
                    case "YoungModulus": props.YoungModulus = value; break;
                    case "ShearModulus": props.ShearModulus = value; break;
                    case "MassDensity": props.MassDensity = value; break;
                    case "ThermalExpansionCoefficient": props.ThermalExpansion = value; break;
                    case "YieldStress": props.YieldStress = value; break;
                    case "CompressiveStrength": props.CompressiveStrength = value; break;
                    case "YoungModulus2":
                    case "ShearModulus3":
                        props.HasOrthotropicProps = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Creates a box cross section from a rectangle hollow profile.
        /// </summary>
        private CroSec_Beam CreateBox(IIfcRectangleHollowProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            // Every dimension is scaled with _lenToCm, so this constructor receives centimetres.
            // In a millimetre file (_lenToCm 0.1), a dimension of 200 becomes 20. A missing inner
            // fillet radius is passed as -1.
            return new CroSec_Box(fam, name, country, null, mat,
                Conversions.Scale(ifc.YDim, _lenToCm),
                Conversions.Scale(ifc.XDim, _lenToCm),
                Conversions.Scale(ifc.XDim, _lenToCm),
                Conversions.Scale(ifc.WallThickness, _lenToCm),
                Conversions.Scale(ifc.WallThickness, _lenToCm),
                Conversions.Scale(ifc.WallThickness, _lenToCm),
                Conversions.ToDoubleNonNegative((IIfcValue)ifc.OuterFilletRadius) * _lenToCm,
                ifc.InnerFilletRadius.HasValue
                    ? Conversions.Scale(Conversions.ToDoubleNonNegative((IIfcValue)ifc.InnerFilletRadius.Value), _lenToCm)
                    : -1.0);
        }

        /// <summary>
        /// Creates a circular (hollow) cross section.
        /// </summary>
        private CroSec_Beam CreateCircle(double radius, double wallThick, string fam, string name, string country, FemMaterial mat)
        {
            return new CroSec_Circle(fam, name, country, null, mat,
                Conversions.Scale(radius, _lenToCm), Conversions.Scale(wallThick, _lenToCm));
        }

        /// <summary>
        /// Creates an I cross section from an asymmetric I-shape profile.
        /// </summary>
        private CroSec_Beam CreateI(IIfcAsymmetricIShapeProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            // A missing top flange thickness falls back to the bottom one. The fillet radius is
            // taken from the bottom flange only.
            double topFlangeThickness = ifc.TopFlangeThickness.HasValue
                ? Conversions.Scale(ifc.TopFlangeThickness.Value, _lenToCm)
                : Conversions.Scale(ifc.BottomFlangeThickness, _lenToCm);

            return new CroSec_I(fam, name, country, null, mat,
                Conversions.Scale(ifc.OverallDepth, _lenToCm),
                Conversions.Scale(ifc.TopFlangeWidth, _lenToCm),
                Conversions.Scale(ifc.BottomFlangeWidth, _lenToCm),
                topFlangeThickness,
                Conversions.Scale(ifc.BottomFlangeThickness, _lenToCm),
                Conversions.Scale(ifc.WebThickness, _lenToCm),
                Conversions.Scale(Conversions.ToDoubleNonNegative((IIfcValue)ifc.BottomFlangeFilletRadius), _lenToCm),
                0.0, 0.0);
        }

        /// <summary>
        /// Creates an I cross section from a symmetric I-shape profile.
        /// </summary>
        private CroSec_Beam CreateI(IIfcIShapeProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            return new CroSec_I(fam, name, country, null, mat,
                Conversions.Scale(ifc.OverallDepth, _lenToCm),
                Conversions.Scale(ifc.OverallWidth, _lenToCm),
                Conversions.Scale(ifc.OverallWidth, _lenToCm),
                Conversions.Scale(ifc.FlangeThickness, _lenToCm),
                Conversions.Scale(ifc.FlangeThickness, _lenToCm),
                Conversions.Scale(ifc.WebThickness, _lenToCm),
                Conversions.Scale(Conversions.ToDoubleNonNegative((IIfcValue)ifc.FilletRadius), _lenToCm),
                0.0, 0.0);
        }

        /// <summary>
        /// Creates a T cross section from a T-shape profile.
        /// </summary>
        private CroSec_Beam CreateT(IIfcTShapeProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            return new CroSec_T(fam, name, country, null, mat,
                Conversions.Scale(ifc.Depth, _lenToCm),
                Conversions.Scale(ifc.FlangeWidth, _lenToCm),
                Conversions.Scale(ifc.FlangeThickness, _lenToCm),
                Conversions.Scale(ifc.WebThickness, _lenToCm),
                Conversions.Scale(Conversions.ToDoubleNonNegative((IIfcValue)ifc.FilletRadius), _lenToCm),
                0.0, 0.0);
        }

        /// <summary>
        /// Creates a trapezoid cross section from a trapezium profile; a non-symmetric top offset is ignored.
        /// </summary>
        private CroSec_Beam CreateTrapezoid(IIfcTrapeziumProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            // A symmetric trapezium has its top edge offset by half the width difference. For
            // example, BottomXDim 400 and TopXDim 200 expect TopXOffset 100. Any other offset
            // triggers one warning per import, and the section is built centred anyway.
            double symmetricOffset = ((double)ifc.BottomXDim - (double)ifc.TopXDim) * 0.5;
            if (Math.Abs((double)ifc.TopXOffset - symmetricOffset) > 1.0E-09)
                WarnOnce("crosec:trapezoffset",
                    $"{LogPrefix}: trapezium profile \"{name}\" is not symmetric about its vertical axis — the offset was ignored.");

            return new CroSec_Trapezoid(fam, name, country, null, mat,
                Conversions.Scale(ifc.YDim, _lenToCm),
                Conversions.Scale(ifc.BottomXDim, _lenToCm),
                Conversions.Scale(ifc.TopXDim, _lenToCm));
        }

        /// <summary>
        /// Creates a rectangular (trapezoid) cross section from a rectangle profile.
        /// </summary>
        private CroSec_Beam CreateTrapezoid(IIfcRectangleProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            return new CroSec_Trapezoid(fam, name, country, null, mat,
                Conversions.Scale(ifc.YDim, _lenToCm),
                Conversions.Scale(ifc.XDim, _lenToCm),
                Conversions.Scale(ifc.XDim, _lenToCm));
        }

        /// <summary>
        /// Replaces an arbitrary closed profile by its bounding rectangle.
        /// </summary>
        private CroSec_Beam CreateTrapezoid(IIfcArbitraryClosedProfileDef ifc, string fam, string name, string country, FemMaterial mat)
        {
            // The outline is read in the profile's own 2D coordinates. Fewer than three points
            // cannot enclose an area, so such profiles are reported as unsupported and yield null.
            List<Point3> outline = GetCurvePoints2d(ifc.OuterCurve);
            if (outline == null || outline.Count < 3)
            {
                WarnUnsupportedRepresentation("profile", ifc.OuterCurve?.GetType().Name ?? "IfcArbitraryClosedProfileDef");
                return null;
            }

            // The warning key includes the profile name, so each differently named arbitrary
            // profile is reported once.
            WarnOnce("crosec:arbitrary:" + name,
                $"{LogPrefix}: arbitrary profile \"{name}\" was replaced by its bounding rectangle.");

            // Width and height are the x and y extents of the outline. For example, points
            // spanning x 0..300 and y -250..250 give width 300 and height 500 before scaling to
            // centimetres. Top and bottom widths are equal, so the trapezoid is a rectangle.
            double width = Conversions.Scale(outline.Max(p => p.X) - outline.Min(p => p.X), _lenToCm);
            double height = Conversions.Scale(outline.Max(p => p.Y) - outline.Min(p => p.Y), _lenToCm);

            return new CroSec_Trapezoid(fam, name, country, null, mat, height, width, width);
        }

        /// <summary>
        /// Creates a single-layer shell cross section of the given thickness (base units).
        /// </summary>
        private CroSec_Shell CreateSingleLayerShellCroSec(string name, double thicknessBase, FemMaterial material)
        {
            // The single layer has zero eccentricity. thicknessBase is already in base units and
            // is not rescaled.
            return new CroSec_Shell(_defFamily, name ?? string.Empty, "", null,
                new List<FemMaterial> {material}, new List<double> {0.0}, new List<double> {thicknessBase});
        }

        /// <summary>Collected mechanical properties of an IfcMaterial in the file's project units.</summary>
        private sealed class MaterialProperties
        {
            /// <summary>
            /// Each value stays null until a file value sets it, so ConvertToFemMaterial can tell a
            /// missing value from zero. All values are raw project units and are converted only
            /// when the material is built.
            /// </summary>
            public double? YoungModulus { get; set; }
            public double? ShearModulus { get; set; }
            public double? MassDensity { get; set; }
            public double? ThermalExpansion { get; set; }
            public double? YieldStress { get; set; }
            public double? CompressiveStrength { get; set; }
            public bool HasOrthotropicProps { get; set; }
            public string Family { get; set; }
        }
    }
}
