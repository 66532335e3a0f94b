namespace Quadaria.Loads {
  /// <summary>
  /// Kind of a load case's loads. Unspecified is zero; combining load components keeps the larger value.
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
