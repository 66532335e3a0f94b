/*
 * Temperature load built on the strain carrier: the constructor stores the increment in Eps0, and
 * LoadsImport rebuilds a TemperatureLoad from IncT and Kappa0.
 */
using System.Collections.Generic;
using Objects;
using Objects.Geometry;
using Objects.Structural.Loading;
using Speckle.Core.Api;
using Speckle.Core.Models;

namespace Quadaria.Exporters.Speckle
{
   public class LoadTemperature : LoadStrain
   {
      public LoadTemperature() { }
      public LoadTemperature(
         string name,
         double incrementT,
         LoadCase loadcase = null,
         Vector kappa0 = null,
         List<Base> elements = null) : base(name, loadcase, new Vector(incrementT, incrementT, 0, "m"), kappa0, elements)
      {
         applicationId = Utilities.CreateApplicationID(typeof(Quadaria.Loads.TemperatureLoad), string.Empty);
      }
      
      /// <summary>
      /// Example: incrementT 20 gives Eps0 (20, 20, 0), so IncT returns 20.
      /// </summary>
      public double IncT => Eps0.x;
   }
}
