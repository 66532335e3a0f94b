namespace Quadaria.Loads {
  /// <summary>
  /// Load type of a load-case; the numbers 0 to 12 are those the load-case properties component
  /// offers. Unspecified is zero; later types follow in order, so append at the end.
  /// </summary>
  public enum LoadType {
    Unspecified = 0,
    SelfWeight,
    Others,
    Prestress,
    Dynamic,
    Temperature,
    Wind,
    Snow,
    Maintenance,
    Fire,
    Moving,
    Seismic,
    Standard,

    Domestic,
    Offices,
    Congregation,
    Shopping,
    Storage,
    VehicleSmallerThan30kN,
    VehicleLargerThan30kN,
    Roofs,
    ConstructionLoads
  }
}
