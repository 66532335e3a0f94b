/*
 * Holds the ordered list of cross-section items an optimizer chooses from, plus a map from
 * material id to the materials those items use.
 */
using Quadaria.CrossSections;
using Quadaria.Materials;
using System;
using System.Collections.Generic;
using feb;

namespace Quadaria.Algorithms.CroSecOpti
{
  public class CroSecFamily
  {
    public List<CroSecFamilyItem> Items { get; private set; }
    internal Dictionary<Guid, Material> _febMaterials = new Dictionary<Guid, Material>();

    public CroSecFamily()
    {
      this.Items = new List<CroSecFamilyItem>();
    }

    public Material GetMaterial(FemMaterial material)
    {
      if (!_febMaterials.TryGetValue(material.id, out Material mat))
        throw new System.Collections.Generic.KeyNotFoundException("The specified material was not found in the family.");
      return mat;
    }

    public void AddItem(CroSecFamilyItem item)
    {
      Items.Add(item);
    }

    /// <summary>
    /// A cross section not in the list yields 0, the same as a match on the first item, so callers
    /// can't tell the two apart.
    /// </summary>
    public int IndexOf(CroSec crosec)
    {
      int idx = Items.FindIndex(item => item.CroSec == crosec);
      return idx < 0 ? 0 : idx;
    }
  }
}
