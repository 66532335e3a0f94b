using System;
using System.Collections.Generic;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.GHopper.CodeChecker;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Results;
using Quadaria.GHopper.Utilities.UIWidgets;
using Quadaria.Materials;
using Rhino.Geometry;
using Xunit;

namespace Quadaria.Tests
{
  // Cross sections, materials and the beam checks as a user builds them from the components
  // (Cross Section, Material, Utilisation), against hand values; lengths in cm.
  public class CrossSectionAndMaterialJobsTests
  {
    public CrossSectionAndMaterialJobsTests() => PluginAssembly.Resolve();

    static T Solved<T>(T component, params (int input, object[] data)[] inputs) where T : GH_Component
    {
      var doc = new GH_Document();
      component.CreateAttributes();
      doc.AddObject(component, false);
      foreach (var (input, data) in inputs)
        component.Params.Input[input].GetType().GetMethod("SetPersistentData", new[] { typeof(object[]) })
          .Invoke(component.Params.Input[input], new object[] { data });
      doc.NewSolution(true);
      Assert.Empty(component.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      return component;
    }

    static (int, object[]) In(int input, params object[] data) => (input, data);

    static List<IGH_Goo> Out(GH_Component component, int output) =>
      component.Params.Output[output].VolatileData.AllData(true).ToList();

    static double Number(GH_Component component, int output) => ((GH_Number)Out(component, output).Single()).Value;

    static GH_Number N(double v) => new GH_Number(v);

    // a beam section from a unit of Cross Section (beam), numbers from input 6 on
    static IGH_Goo Section(string unit, object material, params (int, object[])[] inputs)
    {
      var crosec = new Component_CroSec_Beam();
      crosec.SwitchUnit(unit, false, false);
      var all = inputs.ToList();
      if (material != null)
        all.Add(In(4, material));
      return Out(Solved(crosec, all.ToArray()), 0).Single();
    }

    // Disassemble Cross Section; 8 heights, 11 maximum width, 12 A, 22 Wply, 25 Wplz, 30 Zg
    static GH_Component Disassembled(IGH_Goo section) =>
      Solved(new Component_CroSec_Disassemble(), In(0, section));

    // I-section H 30, B 15, tf 1.2, tw 0.8, r 1.5: A = 58.08 + 4 r²(1 - π/4) = 60.01 cm².
    [Fact]
    public void FilletsAddTheirFullAreaToTheISection()
    {
      var i = Section("I", null, In(6, N(30)), In(7, N(15)), In(8, N(15)), In(9, N(1.2)), In(10, N(1.2)), In(11, N(0.8)), In(12, N(1.5)));
      Assert.Equal(58.08 + (4 - Math.PI) * 1.5 * 1.5, Number(Disassembled(i), 12), 6);
    }

    // I-section H 30, B 15, upper flange 2, lower flange 1, tw 0.8, r 1.5: each fillet a = r²(1 - π/4)
    // sits at the inner face of its own flange, the pairs at 2 + e and 29 - e below the top, so
    // Zs = (30·1 + 15·29.5 + 21.6·15.5 + 2a·31) / (66.6 + 4a) = 12.217 cm.
    [Fact]
    public void FilletsOfAnISectionWithUnequalFlangesSitAtTheirOwnFlange()
    {
      var i = Section("I", null, In(6, N(30)), In(7, N(15)), In(8, N(15)), In(9, N(2)), In(10, N(1)), In(11, N(0.8)), In(12, N(1.5)));
      double a = 1.5 * 1.5 * (1 - Math.PI / 4);
      Assert.Equal((30 * 1 + 15 * 29.5 + 21.6 * 15.5 + 2 * a * 31) / (66.6 + 4 * a), Number(Disassembled(i), 9), 3);
    }

    // Plastic moduli by the material integration over the section: a 10 × 20 polygon
    // Wply = 10·20²/4 = 1000, Wplz = 20·10²/4 = 500; a C 20 × 8, tf 1, tw 0.6 as the strips along its centre lines (web 19
    // long at y 0.3, flanges 7.7 long at z ±9.5): Wply = 2·7.7·1·9.5 + 0.6·19²/4 = 200.45 (the solid
    // section's 200.6 less the corners), and about the axis at y 1.3 that halves the area
    // Wplz = 0.6·19·1.0 + 2·1·1.0²/2 + 2·1·6.7²/2 = 57.29.
    [Fact]
    public void PlasticModuliOfPolygonAndThinWalledSections()
    {
      var outline = new GH_Curve(new PolylineCurve(new[] { new Point3d(0, -5, -10), new Point3d(0, 5, -10),
        new Point3d(0, 5, 10), new Point3d(0, -5, 10), new Point3d(0, -5, -10) }));
      var polygon = Disassembled(Section("Poly", null, In(5, outline)));
      Assert.Equal(1000, Number(polygon, 22), 1);
      Assert.Equal(500, Number(polygon, 25), 1);

      var c = Disassembled(Section("C", null, In(6, N(20)), In(7, N(8)), In(8, N(8)), In(9, N(1)), In(10, N(1)), In(11, N(0.6))));
      Assert.Equal(2 * 7.7 * 1 * 9.5 + 0.6 * 19 * 19 / 4, Number(c, 22), 2);
      Assert.Equal(0.6 * 19 * 1.0 + 2 * 1 * 1.0 * 1.0 / 2 + 2 * 1 * 6.7 * 6.7 / 2, Number(c, 25), 2);
    }

    // Trapezoid H 30, lower width 20, upper width 40: its centroid lies Zs = 30·80/180 = 40/3 below
    // the top, where the width is 40 - 20·Zs/30; Wply is twice the first moment of the part above it,
    // 2·(40·Zs²/2 - (20/30)·Zs³/6) = 6584.4.
    [Fact]
    public void PlasticModulusOfATaperedTrapezoid()
    {
      var trapezoid = Disassembled(Section("Trapezoid", null, In(6, N(30)), In(7, N(20)), In(8, N(40))));
      double zs = 40.0 / 3;
      Assert.Equal(2 * (40 * zs * zs / 2 - 20.0 / 30 * zs * zs * zs / 6), Number(trapezoid, 22), 1);
    }

    // Cross Section Properties of outlines: a rhombus with corners on the axes (half diagonals 5 and
    // 10) keeps its corners on the plastic axes, Wply = 2·50·10/3 = 333.33 and Wplz = 2·50·5/3 =
    // 166.67; an equal-leg angle 10 × 10 × 1 has Iyy = Izz but Iyz ≠ 0, so its principal axes lie
    // at 45°.
    [Fact]
    public void CrossSectionPropertiesOfARhombusAndAnEqualLegAngle()
    {
      GH_Curve Outline(params (double y, double z)[] yz) =>
        new GH_Curve(new PolylineCurve(yz.Select(p => new Point3d(0, p.y, p.z))));
      var rhombus = Solved(new Quadaria.GHopper.Utilities.Component_CroSecProps(), In(0, Outline((5, 0), (0, 10), (-5, 0), (0, -10))));
      Assert.Equal(2 * 50 * 10 / 3.0, Number(rhombus, 8), 6);
      Assert.Equal(2 * 50 * 5 / 3.0, Number(rhombus, 11), 6);
      var angle = Solved(new Quadaria.GHopper.Utilities.Component_CroSecProps(), In(0, Outline((0, 0), (10, 0), (10, 1), (1, 1), (1, 10), (0, 10))));
      Assert.Equal(Math.PI / 4, Math.Abs(Number(angle, 5)), 9);
    }

    // A T drawn below the y axis, a 12 × 2 flange over a 2 × 10 web: its centroid lies 3.727 below
    // the top, Wely+ = Iyy / 3.727 = 152.2; the plastic neutral axis lies 1.833 below the top,
    // Wply = 12·1.833²/2 + 12·0.167²/2 + 20·5.167 = 123.67.
    [Fact]
    public void ModuliOfAPolygonTAwayFromTheOrigin()
    {
      var outline = new GH_Curve(new PolylineCurve(new[] { (-6, 0), (-6, -2), (-1, -2), (-1, -12), (1, -12), (1, -2), (6, -2), (6, 0), (-6, 0) }
        .Select(p => new Point3d(0, p.Item1, p.Item2))));
      var t = Disassembled(Section("Poly", null, In(5, outline)));
      Assert.Equal(567.394 / (164.0 / 44), Number(t, 20), 2);
      Assert.Equal(123.67, Number(t, 22), 2);
    }

    // Point sections, the plastic axis through the bar that halves the area: four bars of D 2 at
    // (±5, ±10) Wply = ΣA·|z| = 4π·10 = 125.66, Wplz = ΣA·|y| = 4π·5 = 62.83; D 2 at (±4, ±8) and D 3 at (0, ±8) Wply = ΣA·|z| = 8.5π·8 = 213.63,
    // Wplz = 4π·4 = 50.27.
    [Fact]
    public void PlasticModuliOfPointSectionsAboutBothAxes()
    {
      GH_Point[] Bars(params double[] yz) =>
        Enumerable.Range(0, yz.Length / 2).Select(i => new GH_Point(new Point3d(0, yz[2 * i], yz[2 * i + 1]))).ToArray();
      var four = Disassembled(Section("Points", null, In(5, Bars(5, 10, -5, 10, -5, -10, 5, -10)), In(6, N(2))));
      Assert.Equal(4 * Math.PI * 10, Number(four, 22), 1);
      Assert.Equal(4 * Math.PI * 5, Number(four, 25), 1);

      var six = Disassembled(Section("Points", null, In(5, Bars(-4, 8, 4, 8, -4, -8, 4, -8, 0, 8, 0, -8)),
        In(6, N(2), N(2), N(2), N(2), N(3), N(3))));
      Assert.Equal(8.5 * Math.PI * 8, Number(six, 22), 1);
      Assert.Equal(4 * Math.PI * 4, Number(six, 25), 1);
    }

    // Thin-walled T (flange (−5, 0)–(5, 0), t 1; web (0, 0)–(0, −10), t 0.5) and I (flanges at z ±10, t 1;
    // web t 0.5) as full strips, the T's web overlapping its flange: the T's plastic axis lies 5/21 below
    // the flange's centre line, Wply = 5·(0.5 + 5/21)² + 5·(0.5 − 5/21)² + 0.25·(5/21)² + 0.25·(10 − 5/21)²
    // = 26.90, Wplz = 10²/4 + 10·0.5²/4 = 25.63; the I's webs straddle the axis too: Wplz = 2·10²/4 + 20·0.5²/4 = 51.25.
    [Fact]
    public void PlasticModuliOfThinWalledTAndI()
    {
      GH_Curve Line(double y0, double z0, double y1, double z1) => new GH_Curve(new LineCurve(new Point3d(0, y0, z0), new Point3d(0, y1, z1)));
      var t = Disassembled(Section("ThinWalled", null, In(5, Line(-5, 0, 5, 0), Line(0, 0, 0, -10)), In(6, N(1), N(0.5))));
      double zp = 5.0 / 21;
      Assert.Equal(5 * Math.Pow(0.5 + zp, 2) + 5 * Math.Pow(0.5 - zp, 2) + 0.25 * zp * zp + 0.25 * Math.Pow(10 - zp, 2), Number(t, 22), 2);
      Assert.Equal(10 * 10 / 4.0 + 10 * 0.25 / 4, Number(t, 25), 2);
      var i = Disassembled(Section("ThinWalled", null, In(5, Line(-5, 10, 5, 10), Line(-5, -10, 5, -10), Line(0, -10, 0, 10)), In(6, N(1), N(1), N(0.5))));
      Assert.Equal(2 * 10 * 10 / 4.0 + 20 * 0.25 / 4, Number(i, 25), 2);
    }

    // Composite of two 10 × 2 rectangles at z = ±5: its outline is 12 high and 10 wide, with the
    // rectangles from the trapezoid unit (hull in local axes) and from the polygon unit (hull in
    // principal axes) alike.
    [Fact]
    public void CompositePartsKeepTheirOwnOrientation()
    {
      var outline = new GH_Curve(new PolylineCurve(new[] { new Point3d(0, -5, -1), new Point3d(0, 5, -1),
        new Point3d(0, 5, 1), new Point3d(0, -5, 1), new Point3d(0, -5, -1) }));
      foreach (var rectangle in new[] { Section("Trapezoid", null, In(6, N(2)), In(7, N(10)), In(8, N(10))), Section("Poly", null, In(5, outline)) })
      {
        var composite = Section("Composite", null, In(4, rectangle, rectangle),
          In(5, new GH_Point(new Point3d(0, 0, 5)), new GH_Point(new Point3d(0, 0, -5))));
        var parts = Disassembled(composite);
        Assert.Equal(12, ((GH_Number)Out(parts, 8).First()).Value, 6);
        Assert.Equal(10, Number(parts, 11), 6);
      }
    }

    // The composite, polygon, points and thin-walled units give their section to the element
    // named at Elem|Id, as the other units do.
    [Fact]
    public void SectionsOfEveryUnitCarryTheElementIdentifierGiven()
    {
      var id = In(2, new GH_String("B1"));
      var outline = new GH_Curve(new PolylineCurve(new[] { new Point3d(0, -5, -10), new Point3d(0, 5, -10),
        new Point3d(0, 5, 10), new Point3d(0, -5, 10), new Point3d(0, -5, -10) }));
      foreach (var section in new[] { Section("Composite", null, id, In(4, Section("L", null))), Section("Poly", null, id, In(5, outline)),
        Section("Points", null, id, In(5, new GH_Point(new Point3d(0, 1, 2))), In(6, N(2))),
        Section("ThinWalled", null, id, In(5, new GH_Curve(new LineCurve(new Point3d(0, -5, 0), new Point3d(0, 5, 0))))) })
        Assert.Equal(new[] { "B1" }, ((GH_CrossSection)section).Value.ElementIds);
    }

    // Modify Cross Section of an angle 10 × 10 × 1 drawn as a polygon (principal axes at 45°) to
    // height 20 and thickness 5: Disassemble gives height 20 and width 5 in its local axes.
    [Fact]
    public void PolygonAngleTakesTheHeightAndThicknessGivenInItsLocalAxes()
    {
      var outline = new GH_Curve(new PolylineCurve(new[] { (0, 0), (10, 0), (10, 1), (1, 1), (1, 10), (0, 10), (0, 0) }
        .Select(p => new Point3d(0, p.Item1, p.Item2))));
      var modify = new Component_CroSec_Modify();
      int height = modify.Params.Input.FindIndex(p => p.NickName == Properties.Resources._Height);
      int thick = modify.Params.Input.FindIndex(p => p.NickName == Properties.Resources._Thick);
      var parts = Disassembled(Out(Solved(modify, In(0, Section("Poly", null, In(5, outline))), In(height, N(20)), In(thick, N(5))), 0).Single());
      Assert.Equal(20, ((GH_Number)Out(parts, 8).First()).Value, 9);
      Assert.Equal(5, Number(parts, 11), 9);
    }

    // Modify Cross Section, unit Beam, Lg = 5 cm: the core reads 0.05 m, Disassemble gives 5 cm.
    [Fact]
    public void LoadPointHeightIsGivenAndReturnedInCentimetres()
    {
      var i = Section("I", null);
      var modify = new Component_CroSec_Modify();
      int lg = modify.Params.Input.FindIndex(p => p.NickName == Properties.Resources._Lg);
      Solved(modify, In(0, i), In(lg, N(5)));
      var modified = Out(modify, 0).Single();
      Assert.Equal(0.05, ((CroSec_Beam)((GH_CrossSection)modified).Value).zg, 9);
      var parts = Disassembled(modified);
      Assert.Equal(5, Number(parts, parts.Params.Output.FindIndex(p => p.NickName == "Zg")), 9);
    }

    // Modify Cross Section with no section wired in gives a modifier that the model applies to its
    // beams: αLT 0.5 and Lg 5 cm reach the beam's section.
    [Fact]
    public void ModifierSetsLateralTorsionalValuesOfTheModelsBeams()
    {
      var modify = new Component_CroSec_Modify();
      int lt = modify.Params.Input.FindIndex(p => p.NickName == Properties.Resources._AlphaLT);
      int lg = modify.Params.Input.FindIndex(p => p.NickName == Properties.Resources._Lg);
      var modifier = ((GH_CrossSection)Out(Solved(modify, In(lt, N(0.5)), In(lg, N(5))), 0).Single()).Value;
      var beam = new BuilderBeam(new Point3(0, 0, 0), new Point3(2, 0, 0)) { id = "B", crosec = ((GH_CrossSection)Section("I", null)).Value };
      var section = CoreModel.Section(CoreModel.Assemble(new[] { beam }, new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) },
        new Quadaria.Loads.Load[0], new[] { modifier }));
      Assert.Equal(0.5, section.alpha_lt, 9);
      Assert.Equal(0.05, section.zg, 9);
    }

    // A composite of one angle turned by 90°: its product of inertia changes sign, Iyz' = Iyz(cos² -
    // sin²) + (Iyy - Izz)·cos·sin = -Iyz.
    [Fact]
    public void CompositePartTurnedBy90DegreesTurnsItsProductOfInertia()
    {
      var angle = Section("L", null);
      var composite = Section("Composite", null, In(4, angle), In(6, N(90)));
      double iyz = Number(Disassembled(angle), 17);
      Assert.NotEqual(0, iyz, 6);
      Assert.Equal(-iyz, Number(Disassembled(composite), 17), 6);
    }

    // a section internalised in a Cross Section parameter, saved (GH_Archive as XML) and opened
    static CroSec_Beam SavedAndOpened(IGH_Goo section)
    {
      var param = new Param_CrossSection();
      param.SetPersistentData(section);
      var saved = new GH_IO.Serialization.GH_Archive();
      saved.AppendObject(param, "CroSec");
      var opened = new GH_IO.Serialization.GH_Archive();
      Assert.True(opened.Deserialize_Xml(saved.Serialize_Xml()));
      var read = new Param_CrossSection();
      Assert.True(opened.ExtractObject(read, "CroSec"));
      return (CroSec_Beam)((GH_CrossSection)read.PersistentData.AllData(true).Single()).Value;
    }

    // Sections whose principal axes are turned, saved and opened: an angle 10 × 10 × 1 as a polygon
    // and as two thin-walled legs, and bars at (0, 0), (10, 0), (10, 10), each keeps its local
    // height, width and Iyz.
    [Fact]
    public void AngleSectionsComeBackFromASavedDefinitionInTheirLocalAxes()
    {
      var outline = new GH_Curve(new PolylineCurve(new[] { (0, 0), (10, 0), (10, 1), (1, 1), (1, 10), (0, 10), (0, 0) }
        .Select(p => new Point3d(0, p.Item1, p.Item2))));
      var bars = new[] { (0, 0), (10, 0), (10, 10) }.Select(p => new GH_Point(new Point3d(0, p.Item1, p.Item2))).ToArray();
      var legs = new[] { new GH_Curve(new LineCurve(new Point3d(0, 0, 0), new Point3d(0, 10, 0))), new GH_Curve(new LineCurve(new Point3d(0, 0, 0), new Point3d(0, 0, 10))) };
      foreach (var angle in new[] { Section("Poly", null, In(5, outline)), Section("Points", null, In(5, bars), In(6, N(2))),
        Section("ThinWalled", null, In(5, legs), In(6, N(1))) })
      {
        var before = (CroSec_Beam)((GH_CrossSection)angle).Value;
        var back = SavedAndOpened(angle);
        Assert.Equal(before.getHeight(), back.getHeight(), 9);
        Assert.Equal(before.maxWidth(), back.maxWidth(), 9);
        Assert.Equal(before.Iyz, back.Iyz, 12);
      }
    }

    // a cantilever of length L (m) with the given section, fixed at the origin, pulled down by P
    // (kN) at its tip, checked by the Utilisation component's Beams unit with the checker plug-in
    // of the given id: the utilisation of the beam
    static double CantileverUtilisation(IGH_Goo section, double L, double P, GH_Component checker, string plugin)
    {
      var beam = new BuilderBeam(new Point3(0, 0, 0), new Point3(L, 0, 0)) { id = "B", crosec = ((GH_CrossSection)section).Value };
      var model = CoreModel.Analyse(CoreModel.Assemble(new[] { beam }, new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) },
        new[] { CoreModel.Load(new Point3(L, 0, 0), new Vector3(0, 0, -P)) }));
      ((GH_SwitcherComponent)checker).SwitchUnit(new Guid(plugin).ToString(), false, false);
      var util = new Component_Utilization();
      util.SwitchUnit("Beams", false, false);
      Solved(util, In(0, new GH_Model(model)), In(1, Out(Solved(checker), 0).Single()));
      return ((GH_Number)Out(util, 1).Single()).Value;
    }

    // EC3 check of a 10 × 20 rectangle (S235) cantilever, 2 m, 100 kN at the tip: at λLT 0.33
    // χLT,mod stays 1 (EN 1993-1-1 6.3.2.3(2)), so util = P L γM1 / (Wel fy) = 200 · 1.1 /
    // (666.7 cm³ · 23.5 kN/cm²) = 1.404.
    [Fact]
    public void Ec3LateralTorsionalFactorStaysAtOne()
    {
      var rectangle = Section("Trapezoid", null, In(6, N(20)), In(7, N(10)), In(8, N(10)));
      double util = CantileverUtilisation(rectangle, 2, 100, new Component_CodeChecker_Plugins_Steel(), "1112DD7A-5E3D-4E96-B46A-96A75CB2440B");
      Assert.Equal(100 * 2 * 1.1 / (10 * 20 * 20 / 6.0 * 23.5 / 100), util, 6);
    }

    // AISC check (ASD, Ωb 1.67) of a round tube D 20, t 0.2 (S235) as a 2 m cantilever, 1 kN at the
    // tip: D/t 100 lies between the limits 0.07 E/fy = 62.6 and 0.31 E/fy = 277 (AISC 360 Table
    // B4.1b), so the tube is noncompact: Mn = (0.021 E / (D/t) + fy) S (F8-2), util = P L Ωb / Mn.
    [Fact]
    public void AiscNoncompactTubeTakesLocalBuckling()
    {
      var tube = Section("Circular Hollow", null, In(6, N(20)), In(7, N(0.2)));
      double util = CantileverUtilisation(tube, 2, 1, new Component_CodeChecker_Plugins_Steel(), "9DBDD1EA-E7AF-49BD-8A3C-99B68B95944F");
      double s = Math.PI * (Math.Pow(20, 4) - Math.Pow(19.6, 4)) / (32 * 20);
      Assert.Equal(100 * 2 * 1.67 / ((0.021 * 21000 / 100 + 23.5) * s), util, 6);
    }

    // EC5 check of a C24 beam from Material Select (10 × 20 cantilever, 2 m, 1 kN at the tip;
    // service class 1, kmod 0.6, γM 1.3): σm = 200 kNcm / 666.7 cm³ = 0.3 kN/cm², fm,d = 0.6 · 2.4 /
    // 1.3 = 1.108 kN/cm², kcrit = 1 (λrel,m 0.63 < 0.75): util = σm / (kcrit · fm,d) = 0.271.
    [Fact]
    public void Ec5CheckOfTheTablesC24()
    {
      var c24 = Out(Solved(new Component_MaterialSelect(), In(1, new GH_String("C24"))), 0).Single();
      var rectangle = Section("Trapezoid", c24, In(6, N(20)), In(7, N(10)), In(8, N(10)));
      double util = CantileverUtilisation(rectangle, 2, 1, new Component_CodeChecker_Plugins_Timber(), "2A4F1C6E-9B3D-4A21-8E77-1F2C3D4E5A6B");
      Assert.Equal(0.3 / (0.6 * 2.4 / 1.3), util, 6);
    }

    // The older Disassemble (1) gives an angle's elastic resistance moments about z, which differ
    // by side, each on the output of its own side.
    [Fact]
    public void OldDisassembleGivesEachSidesWelzOnItsOwnOutput()
    {
      var angle = Section("L", null);
      var beam = (CroSec_Beam)((GH_CrossSection)angle).Value;
      var parts = Solved(new GHopper.CrossSections.Deprecated.Component_CroSec_Disassemble_1_OBSOLETE(), In(0, angle));
      Assert.NotEqual(beam.Welz_y_pos, beam.Welz_y_neg, 9);
      Assert.Equal(beam.Welz_y_pos * 1e6, Number(parts, parts.Params.Output.FindIndex(p => p.NickName == "Welz+")), 6);
      Assert.Equal(beam.Welz_y_neg * 1e6, Number(parts, parts.Params.Output.FindIndex(p => p.NickName == "Welz-")), 6);
    }

    // Material Properties, unit Isotrop: E 21000, G 8000, γ 78.5 come back through Disassemble
    // Material with ν = E / 2G - 1 = 0.3125; G = 6000 < E/3 gives the unit's warning.
    [Fact]
    public void IsotropicMaterialPropertiesComeBackThroughDisassemble()
    {
      var props = Solved(new Component_MaterialProps(), In(4, N(21000)), In(5, N(8000)), In(7, N(78.5)));
      var material = Solved(new Component_Material_Disassemble(), In(0, Out(props, 0).Single()));
      Assert.Equal(21000, ((GH_Number)Out(material, 6).Single()).Value, 6);
      Assert.Equal(8000, Number(material, 7), 6);
      Assert.Equal(0.3125, Number(material, 8), 9);
      Assert.Equal(78.5, Number(material, 10), 6);

      var soft = Solved(new Component_MaterialProps(), In(4, N(21000)), In(5, N(6000)));
      Assert.Contains(soft.RuntimeMessages(GH_RuntimeMessageLevel.Warning), m => m.Contains("E/3"));
    }

    // Material Properties, unit Isotrop, with the values of E and G cleared from their inputs: the
    // unit falls back to its defaults, E 21000 and G 8076 kN/cm2, as Disassemble Material shows.
    [Fact]
    public void IsotropicMaterialPropertiesWithClearedInputsTakeTheDefaults()
    {
      var props = new Component_MaterialProps();
      var doc = new GH_Document();
      props.CreateAttributes();
      doc.AddObject(props, false);
      ((GH_PersistentParam<GH_Number>)props.Params.Input[4]).PersistentData.Clear();
      ((GH_PersistentParam<GH_Number>)props.Params.Input[5]).PersistentData.Clear();
      doc.NewSolution(true);
      var material = Solved(new Component_Material_Disassemble(), In(0, Out(props, 0).Single()));
      Assert.Equal(21000, Number(material, 6), 6);
      Assert.Equal(8076, Number(material, 7), 6);
    }

    // Read Material Table with a file picked from its menu (the path it keeps), saved and opened
    // again: the opened component reads that file, here the S235 row of the shipped table alone,
    // not the default table.
    [Fact]
    public void MaterialTableReadKeepsThePickedFileThroughASavedDefinition()
    {
      var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".csv");
      System.IO.File.WriteAllLines(file, System.IO.File.ReadAllLines(Quadaria.Utilities.PathUtil.MaterialPropertiesFile("2_2_0"))
        .TakeWhile(l => !l.Contains(";S275;")));
      try
      {
        var picked = new Component_Material_TableRead();
        typeof(Component_Material_TableRead).GetField("_tablePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
          .SetValue(picked, file);
        var saved = new GH_IO.Serialization.GH_Archive();
        saved.AppendObject(picked, "Table");
        var opened = new GH_IO.Serialization.GH_Archive();
        Assert.True(opened.Deserialize_Xml(saved.Serialize_Xml()));
        var table = new Component_Material_TableRead();
        Assert.True(opened.ExtractObject(table, "Table"));

        var materials = Out(Solved(table), 0);
        Assert.Equal("S235", ((GH_FemMaterial)materials.Single()).Value.name);
      }
      finally
      {
        System.IO.File.Delete(file);
      }
    }

    // The section state of the linear-elastic beam sections under N 10 and My 2 (base units): the
    // Newton iteration ends on the forces given, with the axial strain N / EA.
    [Theory]
    [InlineData("I")]
    [InlineData("Circular Hollow")]
    [InlineData("L")]
    [InlineData("C")]
    public void SectionStateOfAnElasticSectionCarriesTheForcesGiven(string unit)
    {
      var section = (CroSec_Beam)((GH_CrossSection)Section(unit, null)).Value;
      var state = Algorithms.BeamStateCalculation.NewtonRaphson(section, new Vector3(10, 2, 0), 20, 1e-9, out _);
      Assert.Equal(10, state.Nx, 9);
      Assert.Equal(2, state.My, 9);
      Assert.Equal(10 / (section.material.E(0) * section.A), state.EpsX, 12);
    }

    // C30/37 of the shipped table (Read Material Table) on a 20 × 40 polygon: under a compression
    // of 0.75·fcd·A the section state lies halfway up the parabola, at εc2 / 2 = -1 ‰.
    [Fact]
    public void ConcreteC30SectionUnderCompressionLiesOnItsParabola()
    {
      var c30 = Out(Solved(new Component_Material_TableRead()), 0).Single(m => ((GH_FemMaterial)m).Value.name == "C30/37");
      var outline = new GH_Curve(new PolylineCurve(new[] { new Point3d(0, -10, -20), new Point3d(0, 10, -20),
        new Point3d(0, 10, 20), new Point3d(0, -10, 20), new Point3d(0, -10, -20) }));
      var section = (CroSec_Beam)((GH_CrossSection)Section("Poly", c30, In(5, outline))).Value;
      double fcdA = ((EC2_2015_Concrete)section.material).fcd * section.A;
      var state = Algorithms.BeamStateCalculation.NewtonRaphson(section, new Vector3(0.75 * fcdA, 0, 0), 20, 1e-9, out _);
      Assert.Equal(-0.001, state.EpsX, 9);
    }

    // Write Cross Section Table of four bars D 2 at (±5, ±10) and the table read back: the bars
    // come back where they were, each of area π cm².
    [Fact]
    public void PointSectionComesBackFromItsTable()
    {
      var bars = new[] { (5, 10), (-5, 10), (-5, -10), (5, -10) }.Select(p => new GH_Point(new Point3d(0, p.Item1, p.Item2))).ToArray();
      var section = (CroSec_Points)((GH_CrossSection)Section("Points", null, In(0, new GH_String("Bars")), In(1, new GH_String("B4")),
        In(5, bars), In(6, N(2)))).Value;
      var table = new Quadaria.Utilities.CroSecTable();
      table.read(new System.IO.StringReader(string.Join("\n",
        Out(Solved(new Component_CroSec_TableWrite(), In(0, new GH_CrossSection(section))), 0).Select(g => ((GH_String)g).Value))));

      var back = (CroSec_Points)table.crosecs.Single();
      Assert.Equal(section.Points.Select(p => (Math.Round(p.Point.Y, 9), Math.Round(p.Point.Z, 9), Math.Round(p.Area, 12))),
        back.Points.Select(p => (Math.Round(p.Point.Y, 9), Math.Round(p.Point.Z, 9), Math.Round(p.Area, 12))));
      Assert.Equal(Math.PI * 1e-4, back.Points[0].Area, 12);
    }
  }
}
