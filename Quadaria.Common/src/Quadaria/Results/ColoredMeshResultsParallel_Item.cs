/*
 * Holds a list of meshes and a list of numeric values as two public lists that start out empty.
 */
using System;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Models;
using Quadaria.Utilities;
using String=System.String;

namespace Quadaria.Results
{
  public class ColoredMeshResultsParallel_Item
  {
    public List<IMesh> meshes = new List<IMesh>();
    public List<double> values = new List<double>();
  }
}
