/*
 * Speckle rotational gap load that reuses every property and the constructor of
 * LoadTranslationalGap, differing only in its type and application ID; LoadsImport tells the two
 * apart by a type test.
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
   public class LoadRotationalGap : LoadTranslationalGap
   {
      public LoadRotationalGap() { }
      public LoadRotationalGap(
         string name,
         double position,
         Vector gaps,
         LoadAxisType axisType,
         bool isProjected,
         LoadCase loadcase = null,
         List<Base> elements = null) : base(name, position, gaps, axisType, isProjected, loadcase, elements)
      {
         // Runs after the base constructor, so it replaces the translational-gap application ID
         // set there.
         applicationId = Utilities.CreateApplicationID(typeof(Quadaria.Loads.Beam.RotationalGap), string.Empty);
      }
   }
}
