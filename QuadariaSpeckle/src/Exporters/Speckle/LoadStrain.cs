/*
 * Speckle carrier for a strain load on elements: the constructor stores name, load case, the Eps0
 * and Kappa0 vectors and the element list, and sets application ID and length units; LoadsImport
 * reads these back into a Quadaria StrainLoad.
 */
using System.Collections.Generic;
using Quadaria.Utilities;
using Objects;
using Objects.Geometry;
using Objects.Structural;
using Objects.Structural.Loading;
using Speckle.Core.Api;
using Speckle.Core.Models;

namespace Quadaria.Exporters.Speckle
{
   public class LoadStrain : Load
   {
      /// <summary>
      /// Serialized as detached objects, stored in chunks of 5000.
      /// </summary>
      [DetachProperty]
      [Chunkable(5000)]
      public List<Base> Elements { get; set; }

      public LoadStrain() { }
      public LoadStrain(
         string name, 
         LoadCase loadcase = null,
         Vector eps0 = null,
         Vector kappa0 = null,
         List<Base> elements = null)
      {
         this.name = name;
         loadCase = loadcase;
         Eps0 = eps0;
         Kappa0 = kappa0;
         Elements = elements;

         // The application ID ties this object to the Quadaria strain load type.
         applicationId = Utilities.CreateApplicationID(typeof(Quadaria.Loads.StrainLoad), string.Empty);
         units = IniConfigData.IniConfig.UnitLength;
      }
      
      public Vector Eps0 { get; set; }
      public Vector Kappa0 { get; set; }
   }
}
