/*
 * Holds one shared set of default steel, concrete and reinforcing steel materials, created on the
 * first Instance call. ClearSingleton drops the set, so the next call builds fresh defaults.
 */
using System.Collections.Generic;
using Quadaria.Materials;

namespace Quadaria.Materials
{
  public class Material_Default
  {
    private Material_Default()
    { }

    public FemMaterial steel
    {
      get { return steel_; }
    }
    public FemMaterial concr
    {
      get
      { return concr_; }
    }
    public FemMaterial reinf_steel
    {
      get
      { return reinf_steel_; }
    }

    private readonly FemMaterial concr_ = FemMaterial.defaultConcrete();
    private readonly FemMaterial reinf_steel_ = FemMaterial.defaultReinfSteel();
    private readonly FemMaterial steel_ = FemMaterial.defaultSteel();

    public static void ClearSingleton()
    {
      instance = null;
    }

    public static Material_Default Instance()
    {
      if (instance == null)
        instance = new Material_Default();
      return instance;
    }

    /// <summary>
    /// Adds the three shared instances themselves in the order steel, concrete, reinforcing steel,
    /// so changes made through the list reach later callers of Instance.
    /// </summary>
    public void addTo(List<FemMaterial> materials)
    {
      materials.Add(steel_);
      materials.Add(concr_);
      materials.Add(reinf_steel_);

    }

    private static Material_Default instance;
  }
}
