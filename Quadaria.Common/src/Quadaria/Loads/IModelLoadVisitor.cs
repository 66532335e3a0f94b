/*
 * Declares a generic visitor over the load kinds, with one method for each concrete load class.
 * Every method receives the load, a scale factor and a caller-chosen argument of type T, so one
 * implementation can carry its own context through all calls.
 */
using Quadaria.Loads.Beam;
using Quadaria.Loads.ModalLoads;

namespace Quadaria.Loads
{
  /// <summary>
  /// Visitor over the load types; each load calls the method for its own type from
  /// Load.Accept with the scale factor and the visitor's argument.
  /// </summary>
  public interface IModelLoadVisitor<T>
  {
    /// <summary>
    /// Adding a load type means adding a method here, which every implementing visitor must then
    /// provide.
    /// </summary>
    void VisitConcentratedForce(ConcentratedForce load, double factor, T arg);
    void VisitConcentratedMoment(ConcentratedMoment load, double factor, T arg);
    /// <summary>
    /// DistributedForce loads are visited through this polylinear method, and DistributedMoment
    /// through the next.
    /// </summary>
    void VisitPolylinearForce(DistributedForce load, double factor, T arg);
    void VisitPolylinearMoment(DistributedMoment load, double factor, T arg);
    void VisitRotationalGap(RotationalGap load, double factor, T arg);
    void VisitTranslationalGap(TranslationalGap load, double factor, T arg);
    void VisitImperfectionLoad(Imperfection load, double factor, T arg);
    void VisitEigenModeLoad(EigenModeLoad load, double factor, T arg);
    void VisitGravityLoad(GravityLoad load, double factor, T arg);
    /// <summary>
    /// Load-case combinations, their options and their properties are visited like loads, with the
    /// same factor and argument.
    /// </summary>
    void VisitLoadCaseCombination(BuilderLoadCaseCombination load, double factor, T arg);
    void VisitLoadCaseCombinationOptions(BuilderLoadCaseOptions load, double factor, T arg);
    void VisitLoadCaseCombinationProperties(BuilderLoadCaseProperties load, double factor, T arg);
    void VisitMeshLoad(MeshLoad load, double factor, T arg);
    void VisitMeshPointLoad(Mesh_PointLoad load, double factor, T arg);
    /// <summary>
    /// Mesh_DistributedForce loads come through this method.
    /// </summary>
    void VisitMeshUniformDistLoad(Mesh_DistributedForce load, double factor, T arg);
    void VisitPointLoad(PointLoad load, double factor, T arg);
    void VisitPointDisplacement(PointDisplacement load, double factor, T arg);
    void VisitPointMassLoad(PointMass load, double factor, T arg);
    void VisitStrainLoad(StrainLoad load, double factor, T arg);
    void VisitTemperatureLoad(TemperatureLoad load, double factor, T arg);
  }
}
