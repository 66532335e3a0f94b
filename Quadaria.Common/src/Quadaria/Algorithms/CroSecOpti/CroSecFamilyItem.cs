/*
 * Pairs a model cross section with its FE element cross section and the materials it was built
 * from. This lets the FE side be rebuilt for another cross section or handed over to native
 * ownership.
 */
using Quadaria.CrossSections;
using System.Collections.Generic;
using feb;

namespace Quadaria.Algorithms.CroSecOpti
{
  public class CroSecFamilyItem
  {
    public CroSec CroSec { get; private set; }
    private IEnumerable<Material> FebMaterials;
    public ElementCroSec FebElementCroSec { get; private set; }

    public CroSecFamilyItem(CroSec_Beam crosec, Beam3DCroSec febBeamCroSec,
      Material material, CroSecFamily subfamily = null)
    {
      this.CroSec = crosec;
      this.FebElementCroSec = febBeamCroSec;
      this.FebMaterials = new List<Material>() { material };
    }

    public CroSecFamilyItem(CroSec_Beam crosec, Material material)
    {
      this.CroSec = crosec;
      this.FebElementCroSec = (Beam3DCroSec)crosec.febCroSec(new Material[] { material });
      this.FebMaterials = new List<Material>() { material };
    }

    /// <summary>
    /// Builds a new FE cross section for crosec from other's materials and keeps the same materials
    /// enumerable, so both items share it.
    /// </summary>
    public CroSecFamilyItem(CroSec crosec, CroSecFamilyItem other)
    {
      this.CroSec = crosec;
      this.FebElementCroSec = crosec.febCroSec(other.FebMaterials);
      this.FebMaterials = other.FebMaterials;
    }

    public CroSecFamilyItem(CroSec_Shell crosec, Surface3DCroSec febSurfaceCroSec, IEnumerable<Material> materials)
    {
      this.CroSec = crosec;
      this.FebElementCroSec = febSurfaceCroSec;
      this.FebMaterials = materials;
    }

    /// <summary>
    /// Clearing swigCMemOwn stops the C# wrappers from deleting the native section and materials,
    /// so their native holder must free them.
    /// </summary>
    public void TransferFebCrossSectionOwnership()
    {
      FebElementCroSec.swigCMemOwn = false;
      foreach (var m in FebMaterials) { m.swigCMemOwn = false; }
    }
  }
}
