/*
 * Sorts candidate cross sections into beam and shell families keyed by family id. Any section that
 * reports no resistance is rejected. Native materials are cached by material id and shared by both
 * kinds of section. Native sections are cached by section id, in separate beam and shell caches,
 * so repeated input shares objects. Each family keeps the native materials of its members and one
 * item per visited section, duplicates included. TryGetFamily only finds families that Add has
 * already filled.
 */
using Quadaria.CrossSections;
using Quadaria.Materials;
using System;
using System.Collections.Generic;
using System.Linq;
using feb;
using CroSecVisitor = Quadaria.CrossSections.CroSecVisitor;

namespace Quadaria.Algorithms.CroSecOpti
{
  /// <summary>
  /// Groups candidate sections into families by family id, reusing one native material per material
  /// id and one native section per section id.
  /// </summary>
  public class CroSecFamilyFactory : CroSecVisitor
  {
    public IReadOnlyDictionary<string, CroSecFamily> Crosec1DFamilies => _crosec1DFamilies;
    public IReadOnlyDictionary<string, CroSecFamily> Crosec2DFamilies => _crosec2DFamilies;

    private Dictionary<Guid, Material> _febMaterials = new Dictionary<Guid, Material>();
    private Dictionary<Guid, ElementCroSec> _febCroSecs1D = new Dictionary<Guid, ElementCroSec>();
    private Dictionary<Guid, ElementCroSec> _febCroSecs2D = new Dictionary<Guid, ElementCroSec>();
    private readonly Dictionary<string, CroSecFamily> _crosec1DFamilies = new Dictionary<string, CroSecFamily>();
    private readonly Dictionary<string, CroSecFamily> _crosec2DFamilies = new Dictionary<string, CroSecFamily>();

    public void Add(IEnumerable<CroSec> inCrosecs)
    {
      foreach (CroSec crosec in inCrosecs)
      {
        // A section without resistance aborts the call with its own message; sections visited
        // earlier in the same call stay in their families.
        if (crosec.crossSectionHasNoResistance(out string message))
        {
          throw new Exception(message);
        }
        crosec.accept(this);
      }
    }

    public override void VisitCroSecBeam(CroSec_Beam crosecBeam)
    {
      CroSecFamily croSecFamily = GetOrCreateFamily(crosecBeam);
      Material febMaterial = GetOrCreateFebMaterial(crosecBeam.material);
      // Keyed by material id, so a second section with the same material writes the same cached
      // object again rather than adding a new entry.
      croSecFamily._febMaterials[crosecBeam.material.id] = febMaterial;
      if (!_febCroSecs1D.TryGetValue(crosecBeam.id, out ElementCroSec febCroSec))
      {
        // Beams use only their single material; the native section is cached so repeated ids share
        // one object.
        febCroSec = crosecBeam.febCroSec(new List<Material>() { febMaterial });
        _febCroSecs1D[crosecBeam.id] = febCroSec;
      }
      // An item is added even when the section id was seen before, so a duplicated input gives two
      // items sharing one native section; the cast expects the beam's native section to be a
      // Beam3DCroSec.
      croSecFamily.Items.Add(new CroSecFamilyItem(crosecBeam, (Beam3DCroSec)febCroSec, febMaterial));
    }

    public override void VisitCroSecShell(CroSec_Shell crosecShell)
    {
      CroSecFamily croSecFamily = GetOrCreateFamily(crosecShell);
      // Shells may use several materials, converted in order and each reused through the material
      // cache.
      List<Material> febMaterials = crosecShell.Materials.Select(GetOrCreateFebMaterial).ToList();
      // The lookup here hits the cache filled by the line above, so the family map and the list
      // hold the same material objects.
      foreach (FemMaterial material in crosecShell.Materials)
        croSecFamily._febMaterials[material.id] = GetOrCreateFebMaterial(material);
      // Shell sections use their own cache, so a beam and a shell with the same id do not share a
      // native section.
      if (!_febCroSecs2D.TryGetValue(crosecShell.id, out ElementCroSec febCroSec))
      {
        febCroSec = crosecShell.febCroSec(febMaterials);
        _febCroSecs2D[crosecShell.id] = febCroSec;
      }
      croSecFamily.Items.Add(new CroSecFamilyItem(crosecShell, (Surface3DCroSec)febCroSec, febMaterials));
    }

    private CroSecFamily GetOrCreateFamily(CroSec_Beam croSec)
    {
      if (!_crosec1DFamilies.TryGetValue(croSec.familyID, out CroSecFamily croSecFamily))
      {
        croSecFamily = new CroSecFamily();
        _crosec1DFamilies[croSec.familyID] = croSecFamily;
      }
      return croSecFamily;
    }

    private CroSecFamily GetOrCreateFamily(CroSec_Shell croSec)
    {
      if (!_crosec2DFamilies.TryGetValue(croSec.familyID, out CroSecFamily croSecFamily))
      {
        croSecFamily = new CroSecFamily();
        _crosec2DFamilies[croSec.familyID] = croSecFamily;
      }
      return croSecFamily;
    }

    /// <summary>
    /// The first section seen with a material id fixes the native material for all later sections
    /// with that id, beam or shell.
    /// </summary>
    private Material GetOrCreateFebMaterial(FemMaterial material)
    {
      if (!_febMaterials.TryGetValue(material.id, out Material febMaterial))
      {
        febMaterial = material.FebMaterial();
        _febMaterials[material.id] = febMaterial;
      }
      return febMaterial;
    }

    /// <summary>
    /// When neither the plain family id nor the combined key is present, this returns false and the
    /// out family is null.
    /// </summary>
    public bool TryGetFamily(CroSec_Beam croSec, out CroSecFamily croSecFamily)
    {
      if (_crosec1DFamilies.TryGetValue(croSec.familyID, out croSecFamily))
        return true;
      // When the plain family id is not known, a key of family id, a dot and the section name is
      // tried, as in "IPE.IPE200".
      return _crosec1DFamilies.TryGetValue(croSec.familyID + "." + croSec.name, out croSecFamily);
    }

    public bool TryGetFamily(CroSec_Shell croSec, out CroSecFamily croSecFamily)
    {
      if (_crosec2DFamilies.TryGetValue(croSec.familyID, out croSecFamily))
        return true;
      return _crosec2DFamilies.TryGetValue(croSec.familyID + "." + croSec.name, out croSecFamily);
    }
  }
}
