using System.IO;
using System.Linq;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Types;
using Quadaria.CrossSections;
using Quadaria.GHopper.CrossSections;
using Quadaria.GHopper.Materials;
using Quadaria.GHopper.Utilities;
using Quadaria.Materials;
using Quadaria.Utilities;
using Xunit;

namespace Quadaria.Tests
{
  // The default material and cross-section tables shipped beside the plug-in, as the select components read them.
  public class DefaultTablesTests
  {
    public DefaultTablesTests() => PluginAssembly.Resolve();

    static IGH_Goo SelectOne(GH_Component select, string name)
    {
      ((GH_PersistentParam<IGH_Goo>)select.Params.Input[1]).SetPersistentData(new GH_String(name));
      var doc = new GH_Document();
      doc.AddObject(select, false);
      doc.NewSolution(true);
      Assert.Empty(select.RuntimeMessages(GH_RuntimeMessageLevel.Error));
      return select.Params.Output[0].VolatileData.AllData(true).Single();
    }

    [Fact]
    public void MaterialSelectFindsSteelInTheDefaultTable()
    {
      var steel = Assert.IsType<EC3_2014_Steel>(((GH_FemMaterial)SelectOne(new Component_MaterialSelect(), "S355")).Value);
      var kN_cm2 = UnitsConversionFactory.Conv().InOutConversion["kN/cm2"];
      Assert.Equal(21000.0, kN_cm2.toUnit(steel.Es), 6);
      Assert.Equal(35.5, kN_cm2.toUnit(steel.fyk), 6);
      // The older select components read the table of the version before 2.2.0.
      Assert.Contains(Default_Material_Table.Instance.gh_materials, m => m.Value.name == "S235");
    }

    [Fact]
    public void CrossSectionSelectFindsASectionInTheDefaultTable()
    {
      var hea = Assert.IsType<CroSec_I>(((GH_CrossSection)SelectOne(new Component_CroSec_Select(), "HEA 100")).Value);
      Assert.Equal(21.2, UnitsConversionFactory.Conv().InOutConversion["cm2"].toUnit(hea.A), 6);

      // The .bin is the shipped .csv as the program's writer saves it.
      var csv = new CroSecTable();
      csv.read(Path.ChangeExtension(PathUtil.CrossSectionValuesFile(), ".csv"));
      var bin = Default_CroSec_Table.Instance.croSecs.Cast<CroSec_Beam>().ToList();
      Assert.Equal(csv.crosecs.Select(c => c.name), bin.Select(c => c.name));
      Assert.Equal(csv.crosecs.Cast<CroSec_Beam>().Select(c => c.A), bin.Select(c => c.A));
      Assert.Equal(bin.Count, GHUtils.readDefaultCrosecTable_prior_to_250912().Count);
    }

    // The shipped table saved as .dat, as Write Cross Section Table saves it, reads back in Read
    // Cross Section Table; the same with a web address (System.Uri, a type of no stored data of the
    // program) in a section's user data is not read.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CrossSectionTableReadTakesADatFileOfTheProgramsOwnData(bool linked)
    {
      var table = Default_CroSec_Table.Instance.croSecs.ToList();
      if (linked)
        table[0] = new CroSec_Circle("T", "T10", "", null, FemMaterial.defaultSteel(), 10, 0.5) { UserData = { ["link"] = new System.Uri("http://example.com/T10") } };
      var file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".dat");
      using (var fs = File.Create(file))
        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, table);
      try
      {
        var read = new Component_CroSec_TableRead();
        ((GH_PersistentParam<GH_String>)read.Params.Input[0]).SetPersistentData(new GH_String(file));
        new GH_Document().AddObject(read, false);
        read.OnPingDocument().NewSolution(true);
        Assert.Equal(linked, read.RuntimeMessages(GH_RuntimeMessageLevel.Error).Any());
        Assert.Equal(linked ? new string[0] : table.Select(c => c.name),
          read.Params.Output[0].VolatileData.AllData(true).Select(g => ((GH_CrossSection)g).Value.name));
      }
      finally
      {
        File.Delete(file);
      }
    }

    // A .bin table as Write Cross Section Table saves it reads back with its shell section (type
    // code 4) beside a beam section, names kept.
    [Fact]
    public void BinTableReadsBackAShellSection()
    {
      var slab = new CroSec_Shell("", "Slab", "", null, new System.Collections.Generic.List<FemMaterial>(),
        new System.Collections.Generic.List<double>(), new System.Collections.Generic.List<double>());
      var table = new System.Collections.Generic.List<CroSec> { new CroSec_Circle("T", "T10", "", null, FemMaterial.defaultSteel(), 10, 0.5), slab };
      var stream = new MemoryStream();
      CroSecReaderWriter.write(table, new BinaryWriter(stream));
      stream.Position = 0;

      var read = CroSecReaderWriter.read(new BinaryReader(stream));
      Assert.Equal(new[] { "T10", "Slab" }, read.Select(c => c.name));
      Assert.IsType<CroSec_Shell>(read[1]);
    }
  }
}
