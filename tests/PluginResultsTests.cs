using System;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.GHopper.Models;
using Quadaria.GHopper.Results;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using Xunit;

namespace Quadaria.Tests
{
  // The result components as the host solves them on an analysed model.
  public class PluginResultsTests
  {
    public PluginResultsTests() => PluginAssembly.Resolve();

    static readonly Point3 Tip = new Point3(4, 0, 0);

    // a cantilever of four beams, fixed at the origin and pulled down at its tip
    static Model Cantilever() => CoreModel.Analyse(CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), Tip, 4),
      new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new[] { CoreModel.Load(Tip, new Vector3(0, 0, -10)) }));

    // An analysed plate of nx x ny faces, length by width, bent by the moment m per length along
    // its short edges (nodal moments, halved at the corners), held statically determinate.
    internal static Model BentPlate(int nx, int ny, double length, double width, double m)
    {
      var loads = new System.Collections.Generic.List<Quadaria.Loads.Load>();
      for (int j = 0; j <= ny; j++)
        foreach (var (x, sign) in new[] { (0.0, -1.0), (length, 1.0) })
          loads.Add(new Quadaria.Loads.PointLoad(new Point3(x, j * width / ny, 0), new Vector3(0, 0, 0),
            new Vector3(0, sign * m * width / ny * (j == 0 || j == ny ? 0.5 : 1), 0), "LC0", false));
      return CoreModel.Analyse(CoreModel.Assemble(CoreModel.Plate(nx, ny, (s, t) => new Point3(length * s, width * t, 0), out _),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Pinned), CoreModel.Support(new Point3(0, width, 0), new[] { true, false, true, false, false, false }),
          CoreModel.Support(new Point3(length, 0, 0), new[] { false, false, true, false, false, false }) }, loads));
    }

    static T InDocument<T>(T component, Model model) where T : GH_Component
    {
      var doc = new GH_Document();
      component.CreateAttributes();
      doc.AddObject(component, false);
      ((GH_PersistentParam<GH_Model>)component.Params.Input[0]).SetPersistentData(new GH_Model(model));
      return component;
    }

    // Nodal displacements: the tip's translation is the core's, in the length unit; a node index
    // the model does not hold stops the iteration with an error and no output.
    [Fact]
    public void NodalDisplacementOfTheTipIsTheCoresTranslation()
    {
      var model = Cantilever();
      Func<int, Component_NodalDisp> solved = node =>
      {
        var nodal = InDocument(new Component_NodalDisp(), model);
        ((GH_PersistentParam<IGH_Goo>)nodal.Params.Input[1]).SetPersistentData(new GH_Integer(node));
        ((GH_PersistentParam<GH_String>)nodal.Params.Input[2]).SetPersistentData(new GH_String("LC0"));
        nodal.OnPingDocument().NewSolution(true);
        return nodal;
      };

      var tip = solved(CoreModel.Node(model, Tip));
      var translation = tip.Params.Output[1].VolatileData.AllData(true).OfType<GH_Vector>().Single().Value;
      var expected = CoreModel.Translation(model, Tip) * UnitsConversionFactory.Conv().m().toUnit(1.0);
      Assert.True(expected.Z < 0);
      Assert.Equal(expected.Z, translation.Z, 9);
      Assert.Equal(0, translation.X, 9);

      var unknown = solved(99);
      Assert.NotEmpty(unknown.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      Assert.Empty(unknown.Params.Output[1].VolatileData.AllData(true));
    }

    // Nodal displacements and beam forces with a value list on their load-case input: from the
    // next solve on, the list offers the load cases of the model.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ResultsOfferTheLoadCasesOnAnAttachedValueList(bool beamForces)
    {
      var model = Cantilever();
      var nodal = InDocument(beamForces ? new Component_BeamForces() : (GH_Component)new Component_NodalDisp(), model);
      var list = new Grasshopper.Kernel.Special.GH_ValueList();
      list.CreateAttributes();
      nodal.OnPingDocument().AddObject(list, false);
      nodal.Params.Input[2].AddSource(list);
      nodal.OnPingDocument().NewSolution(true);
      nodal.OnPingDocument().NewSolution(true);

      Assert.NotEmpty(list.ListItems);
      Assert.Equal(model.lcActivation.LoadCaseCombinationNames, list.ListItems.Select(i => i.Name));
    }

    // The old element utilisation (version 1), Beams unit, asked for a load case the model has no
    // results of: the solver's warning reaches the component.
    [Fact]
    public void OldBeamUtilisationShowsTheSolversWarning()
    {
      var util = InDocument(new Quadaria.GHopper.Results.Deprecated.Component_ElementUtilization_GUI_1_OBSOLETE(), Cantilever());
      util.SwitchUnit("Beams", false, false);
      ((GH_PersistentParam<GH_Integer>)util.Params.Input[2]).SetPersistentData(new GH_Integer(5));
      util.OnPingDocument().NewSolution(true);

      Assert.Contains(util.RuntimeMessages(GH_RuntimeMessageLevel.Warning), m => m.Contains("no results exist"));
    }

    // Reactions with the reaction units set apart from the point-load units (N and Nm instead of
    // kN and kNm): the fixed end of the cantilever takes the 10 kN as 10000 N and 40 kNm as
    // 40000 Nm, in the units its outputs are labelled with.
    [Fact]
    public void ReactionsComeInTheReactionUnits()
    {
      var ini = IniConfigData.IniConfig;
      try
      {
        ini.ReadFromText("CustomUnits = ReactionForce > N, ReactionMoment > Nm");
        GHopper.Utilities.GHUtils.ClearAllSingletons();
        var reaction = InDocument(new Component_Reaction(), Cantilever());
        reaction.OnPingDocument().NewSolution(true);

        Assert.Empty(reaction.RuntimeMessages(GH_RuntimeMessageLevel.Error));
        var force = reaction.Params.Output[4].VolatileData.AllData(true).OfType<GH_Vector>().Single().Value;
        var moment = reaction.Params.Output[5].VolatileData.AllData(true).OfType<GH_Vector>().Single().Value;
        Assert.Equal(10000, force.Z, 6);
        Assert.Equal(40000, Math.Abs(moment.Y), 6);
      }
      finally
      {
        ini.DeleteByKey(new[] { "CustomUnits" });
        GHopper.Utilities.GHUtils.ClearAllSingletons();
      }
    }

    // The utilisation component's Beams unit with its default checker: the utilisation follows the
    // bending moment F (L - x) at the start of each beam, and the details come as text (1) or as
    // JSON (2).
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void BeamUtilisationFollowsTheMomentAlongTheCantilever(int details)
    {
      var util = InDocument(new Component_Utilization(), Cantilever());
      util.SwitchUnit("Beams", false, false);
      ((GH_PersistentParam<GH_Integer>)util.Params.Input[3]).SetPersistentData(new GH_Integer(details));
      util.OnPingDocument().NewSolution(true);
      Func<int, IGH_Goo[]> output = o => util.Params.Output[o].VolatileData.AllData(true).ToArray();

      var values = output(1).Cast<GH_Number>().Select(n => n.Value).ToList();
      Assert.Equal(4, values.Count);
      Assert.True(values[0] > 0);
      for (int i = 1; i < 4; i++)
        Assert.Equal((4.0 - i) / 4, values[i] / values[0], 9);
      Assert.Equal(values, output(9).Cast<GH_Number>().Select(n => n.Value));
      var text = ((GH_String)output(12)[1]).Value;
      if (details == 1)
        Assert.Contains("elem:1;", text);
      else
        Assert.Contains("\"ElementIndex\": 1", text);
    }

    // Shell forces of the pulled plate (uniaxial pull F / B across its width): the principal unit
    // gives F / B and nothing across in every face, the local unit the same tensor in the faces'
    // axes (its trace F / B, no determinant).
    [Fact]
    public void ShellForcesOfThePulledPlateAreThePullPerWidth()
    {
      double perWidth = UnitsConversionFactory.Conv().LineLoad().toUnit(1.0 / 2);
      Func<string, Func<int, double[]>> solved = unit =>
      {
        var forces = InDocument(new Component_ShellForces(), EngineGeometryTests.PulledPlate());
        forces.SwitchUnit(unit, false, false);
        forces.OnPingDocument().NewSolution(true);
        return o => forces.Params.Output[o].VolatileData.AllData(true).Cast<GH_Number>().Select(n => n.Value).ToArray();
      };

      var principal = solved("Principal");
      Assert.Equal(64, principal(1).Length);
      Assert.All(principal(1), n1 => Assert.Equal(perWidth, n1, 6));
      Assert.All(principal(2), n2 => Assert.Equal(0, n2, 6));
      var local = solved("Local");
      double[] nxx = local(1), nyy = local(2), nxy = local(3);
      for (int i = 0; i < nxx.Length; i++)
      {
        Assert.Equal(perWidth, nxx[i] + nyy[i], 6);
        Assert.Equal(0, nxx[i] * nyy[i] - nxy[i] * nxy[i], 6);
      }
    }

    // The old section force component (deprecated, still on the palette): per beam and load case
    // the normal force and the larger resultant end moment, here of a cantilever pushed along and
    // pulled down at its tip.
    [Fact]
    public void OldSectionForceComponentGivesNormalForceAndLargerEndMoment()
    {
      var model = CoreModel.Analyse(CoreModel.Assemble(CoreModel.Beams(new Point3(0, 0, 0), Tip, 4),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new[] { CoreModel.Load(Tip, new Vector3(-5, 0, -10)) }));
      var forces = InDocument(new Quadaria.GHopper.Results.Deprecated.SectionForce_0_OBSOLETE(), model);
      forces.OnPingDocument().NewSolution(true);

      var values = forces.Params.Output[1].VolatileData.AllData(true).Cast<GH_Number>().Select(n => n.Value).ToArray();
      Assert.Equal(8, values.Length);
      for (int i = 0; i < 4; i++)
      {
        Assert.Equal(-5, values[2 * i], 6);
        Assert.Equal(10 * (4 - i), values[2 * i + 1], 6);
      }
    }

    // Deformation energy: the energies of the cantilever's beams add up to half the work of the
    // tip load along its deflection (Clapeyron), all of it bending.
    [Fact]
    public void DeformationEnergyOfTheCantileverIsHalfTheWorkOfItsLoad()
    {
      var model = Cantilever();
      var energy = InDocument(new Component_DeformEnergy(), model);
      energy.OnPingDocument().NewSolution(true);
      Func<int, double[]> output = o => energy.Params.Output[o].VolatileData.AllData(true).Cast<GH_Number>().Select(n => n.Value).ToArray();

      double work = 0.5 * -10 * CoreModel.Translation(model, Tip).Z * UnitsConversionFactory.Conv().Work().toUnit(1.0);
      Assert.All(output(1), axial => Assert.Equal(0, axial, 9));
      Assert.Equal(4, output(3).Length);
      Assert.Equal(work, output(3).Sum(), 6);
    }

    // Element query: each beam of the cantilever as a solid of its section swept along its axis,
    // with the volume A L.
    [Fact]
    public void ElementQueryGivesEachBeamAsASolidOfItsSection()
    {
      var model = Cantilever();
      var query = InDocument(new Component_ElementQuery(), model);
      query.OnPingDocument().NewSolution(true);

      double volume = CoreModel.Section(model).A * 1.0 * UnitsConversionFactory.Conv().m3().toUnit(1.0);
      Assert.All(query.Params.Output[3].VolatileData.AllData(true).Cast<GH_Number>(), v => Assert.Equal(volume, v.Value, 9));
      Assert.Equal(4, query.Params.Output[5].VolatileData.AllData(true).OfType<GH_Brep>().Count(b => b.Value != null));
    }

    // The old element utilisation component (deprecated, still on the palette) checks each beam
    // with its own section in the engine's element designer: along the cantilever the utilisation
    // falls by the same step from beam to beam, as the moment does.
    [Fact]
    public void OldElementUtilisationFallsWithTheMomentAlongTheCantilever()
    {
      var util = InDocument(new Quadaria.GHopper.Results.Deprecated.Component_ElementUtilization_GUI_0_OBSOLETE(), Cantilever());
      util.OnPingDocument().NewSolution(true);

      var values = util.Params.Output[1].VolatileData.AllData(true).Cast<GH_Number>().Select(n => n.Value).ToArray();
      Assert.Equal(4, values.Length);
      Assert.True(values[3] > 0);
      for (int i = 1; i < 3; i++)
        Assert.Equal(values[0] - values[1], values[i] - values[i + 1], 6);
    }

    // The shell view's cross-section mode coloured by element, of two plates side by side: each
    // mesh of each plate gets one colour per vertex, the first plate's none more from the second.
    [Fact]
    public void ShellCrossSectionsColouredByElementHaveOneColourPerVertex()
    {
      var shells = CoreModel.Plate(1, 1, (s, t) => new Point3(s, t, 0), out _).Concat(CoreModel.Plate(1, 1, (s, t) => new Point3(s + 1, t, 0), out _)).ToList();
      shells.ForEach(shell => shell.color = System.Drawing.Color.Red);
      var model = CoreModel.Assemble(shells, new Quadaria.Supports.Support[0], new Quadaria.Loads.Load[0]);
      model.dp.basic.structureColor = StructureColorType.ColorElements;
      var meshes = new System.Collections.Generic.List<IMesh>();
      ModelResult.DrawCrossSectionForElements2D(model, model.dp.StateSelectorSet, 0, meshes);

      var coloured = meshes.Where(m => m.VertexColors.Count > 0).ToList();
      Assert.NotEmpty(coloured);
      Assert.All(coloured, m => Assert.Equal(m.Vertices.Count, m.VertexColors.Count));
    }

    // The visible elements of a view given with a range of sub-elements after '/', as the display
    // settings write it ('B/1-2'): every beam B is shown with its sub-elements 1 and 2.
    [Fact]
    public void VisibleElementsTakeARangeOfSubElements()
    {
      var model = Cantilever();
      model.dp.basic.visible_elem_ids.Add("B/1-2");
      model.dp.setVisibility(model);

      Assert.All(model.elems, e => Assert.Equal(new[] { 1, 2 }, e.visibleSubelementIds));
    }

    // Approximate principal strains between a plate and the same plate stretched by 1 % along x:
    // the first principal strain at its middle lies along x and is 0.01 (times the scale), the
    // second is none.
    [Fact]
    public void ApproximatePrincipalStrainOfAStretchedPlateLiesAlongTheStretch()
    {
      Func<double, Model> plate = stretch => CoreModel.Assemble(
        CoreModel.Plate(4, 2, (u, v) => new Point3(4 * u * stretch, 2 * v, 0), out _), new Quadaria.Supports.Support[0], new Quadaria.Loads.Load[0]);
      var strains = InDocument(new Component_ApproximatePrincipalStrains(), plate(1));
      ((GH_PersistentParam<GH_Model>)strains.Params.Input[1]).SetPersistentData(new GH_Model(plate(1.01)));
      ((GH_PersistentParam<GH_Point>)strains.Params.Input[2]).SetPersistentData(new GH_Point(new Rhino.Geometry.Point3d(2.1, 1.1, 0)));
      ((GH_PersistentParam<GH_Number>)strains.Params.Input[3]).SetPersistentData(new GH_Number(100));
      strains.OnPingDocument().NewSolution(true);

      var first = strains.Params.Output[2].VolatileData.AllData(true).Cast<GH_Vector>().Single().Value;
      var second = strains.Params.Output[3].VolatileData.AllData(true).Cast<GH_Vector>().Single().Value;
      Assert.Equal(1, Math.Abs(first.X), 9);
      Assert.Equal(0, first.Y, 9);
      Assert.Equal(0, second.Length, 9);
    }

    // A point whose nearest nodes all lie on one line (a row of 25 beams beside the plate) gets zero
    // vectors, so the vectors of the following point stay at its index.
    [Fact]
    public void ApproximatePrincipalStrainsKeepTheOrderOfThePoints()
    {
      Func<double, Model> plate = stretch => CoreModel.Assemble(
        CoreModel.Plate(4, 2, (u, v) => new Point3(4 * u * stretch, 2 * v, 0), out _)
          .Concat(CoreModel.Beams(new Point3(100, 0, 0), new Point3(125, 0, 0), 25)), new Quadaria.Supports.Support[0], new Quadaria.Loads.Load[0]);
      var strains = InDocument(new Component_ApproximatePrincipalStrains(), plate(1));
      ((GH_PersistentParam<GH_Model>)strains.Params.Input[1]).SetPersistentData(new GH_Model(plate(1.01)));
      ((GH_PersistentParam<GH_Point>)strains.Params.Input[2]).SetPersistentData(
        new GH_Point(new Rhino.Geometry.Point3d(112.1, 0.1, 0)), new GH_Point(new Rhino.Geometry.Point3d(2.1, 1.1, 0)));
      ((GH_PersistentParam<GH_Number>)strains.Params.Input[3]).SetPersistentData(new GH_Number(100));
      strains.OnPingDocument().NewSolution(true);

      var first = strains.Params.Output[2].VolatileData.AllData(true).Cast<GH_Vector>().Select(g => g.Value).ToArray();
      Assert.Equal(2, first.Length);
      Assert.Equal(0, first[0].Length, 9);
      Assert.Equal(1, Math.Abs(first[1].X), 9);
    }

    // The old iso-lines units with m1 chosen, on a 4 x 2 plate bent by 3 kNm along each of its
    // short edges (m = 1.5 kNm/m everywhere), with the moment per length set to Nm/m: through a
    // source line the value comes in the unit its input is labelled with, 1500 Nm/m.
    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void OldIsoLinesGiveTheMomentInTheMomentUnit(int version)
    {
      var model = BentPlate(8, 4, 4, 2, 1.5);
      try
      {
        UnitsConversionFactory.Conv();
        UnitsConversionFactory.init(new[] { ("kNm/m", "Nm/m") });
        var lines = InDocument(version == 1 ? new Quadaria.GHopper.Results.Deprecated.Component_ShellLineResults_GUI_1_OBSOLETE()
          : (GHopper.Utilities.UIWidgets.GH_SwitcherComponent)new Quadaria.GHopper.Results.Deprecated.Component_ShellLineResults_GUI_3_OBSOLETE(), model);
        lines.SwitchUnit("IsoLines", false, false);
        var panel = (GHopper.Utilities.UIWidgets.MenuPanel)lines.ActiveUnit.Menus[0].Controls[0];
        ((GHopper.Utilities.UIWidgets.MenuRadioButtonGroup)panel.Controls[0]).SetActive(5);
        ((GH_PersistentParam<IGH_Goo>)lines.Params.Input[2]).SetPersistentData(
          new GH_Line(new Rhino.Geometry.Line(new Rhino.Geometry.Point3d(1.3, 0.7, 1), new Rhino.Geometry.Point3d(1.3, 0.7, -1))));
        lines.OnPingDocument().NewSolution(true);

        var values = lines.Params.Output[2].VolatileData.AllData(true).Cast<GH_Number>().Select(n => n.Value).ToArray();
        Assert.NotEmpty(values);
        Assert.All(values, m1 => Assert.Equal(1500, m1, 6));
      }
      finally
      {
        GHopper.Utilities.GHUtils.ClearAllSingletons();
      }
    }

    // The old beam view with its My check-box ticked on the analysed cantilever: the moment
    // diagram comes out as curves, drawn with the box's setting and not the model's own.
    [Fact]
    public void OldBeamViewDrawsTheForcesTickedOnItsMenu()
    {
      var view = InDocument(new GHopper.Models.Deprecated.Component_BeamView_0_OBSOLETE(), Cantilever());
      ((GHopper.Utilities.UIWidgets.MenuCheckBox)typeof(GHopper.Models.Deprecated.Component_BeamView_0_OBSOLETE)
        .GetField("_MyCheck", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
        .GetValue(view)).Active = true;
      view.OnPingDocument().NewSolution(true);

      Assert.Empty(view.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      Assert.NotEmpty(view.Params.Output[2].VolatileData.AllData(true));
    }

    // The old model view (version 5) with its default deformation scale of 50 on the analysed
    // cantilever: the deformed model's tip lies 50 times the tip's translation below its place.
    [Fact]
    public void OldModelViewDeformsWithItsOwnScale()
    {
      var model = Cantilever();
      var view = InDocument(new GHopper.Models.Deprecated.Component_ModelView_5_OBSOLETE(), model);
      view.OnPingDocument().NewSolution(true);

      var deformed = view.Params.Output[3].VolatileData.AllData(true).OfType<GH_Model>().Single().Value;
      var tip = deformed.nodes[CoreModel.Node(model, Tip)].pos;
      Assert.Equal(50 * CoreModel.Translation(model, Tip).Z, tip.Z, 6);
    }

    // The old model view (version 6) on a cantilever of two beams 'A' and two beams 'B', showing
    // only the identifier 'A': the deformed axes are those of the two beams 'A'.
    [Fact]
    public void OldModelViewShowsOnlyTheElementsGiven()
    {
      var model = CoreModel.Analyse(CoreModel.Assemble(
        CoreModel.Beams(new Point3(0, 0, 0), new Point3(2, 0, 0), 2, "A").Concat(CoreModel.Beams(new Point3(2, 0, 0), Tip, 2)),
        new[] { CoreModel.Support(new Point3(0, 0, 0), CoreModel.Fixed) }, new[] { CoreModel.Load(Tip, new Vector3(0, 0, -10)) }));
      var view = InDocument(new GHopper.Models.Deprecated.Component_ModelView_6_OBSOLETE(), model);
      ((GH_PersistentParam<IGH_Goo>)view.Params.Input[5]).SetPersistentData(new GH_String("A"));
      view.OnPingDocument().NewSolution(true);

      Assert.Equal(2, view.Params.Output[2].VolatileData.AllData(true).Count());
    }

    // The old shell view drawing the von Mises stress of a plate bent by opposite moments at its
    // short edges, at the fibre its slider gives: the legend at the top fibre is not that of the
    // middle one, where bending leaves no stress.
    [Fact]
    public void OldShellViewDrawsTheStressAtTheFibreOfItsSlider()
    {
      var model = BentPlate(4, 2, 2, 1, 0.2);
      Func<double, string[]> legend = fibre =>
      {
        var view = InDocument(new GHopper.Models.Deprecated.Component_ShellView_1_OBSOLETE(), model);
        Func<string, object> field = name => typeof(GHopper.Models.Deprecated.Component_ShellView_1_OBSOLETE)
          .GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
        ((GHopper.Utilities.UIWidgets.MenuRadioButton)field("_displayCrossSectionButton")).Active = false;
        ((GHopper.Utilities.UIWidgets.MenuRadioButton)field("_displaySigmaVButton")).Active = true;
        ((GHopper.Utilities.UIWidgets.MenuSlider)field("_fiberPositionSlider")).Value = fibre;
        view.OnPingDocument().NewSolution(true);
        return view.Params.Output[3].VolatileData.AllData(true).Cast<GH_String>().Select(t => t.Value).ToArray();
      };

      var middle = legend(0);
      Assert.NotEmpty(middle);
      Assert.NotEqual(middle, legend(1));
    }
  }
}
