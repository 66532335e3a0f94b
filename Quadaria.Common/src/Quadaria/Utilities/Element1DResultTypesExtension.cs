/*
 * Converts a flag array into selected 1D element result options, with positions 0 to 5 mapping to
 * Nx, Vy, Vz, Mt, My and Mz. Null yields an empty list, missing positions count as false, and
 * entries past the sixth are ignored; for example, {true, false, true} gives Nx and Vz.
 */
using System.Collections.Generic;
using Quadaria.Elements.States;

namespace Quadaria.Utilities
{
    public static class Element1DResultTypesExtension
    {
        public static IEnumerable<Element1DOption> ToCrossSectionForces(this bool[] booleanArray)
        {
            var selectedTypes = new List<Element1DOption>();
            if (booleanArray == null) { return selectedTypes; }
            if (booleanArray.Length >= 1 && booleanArray[0]) { selectedTypes.Add(Element1DOption.Nx); }
            if (booleanArray.Length >= 2 && booleanArray[1]) { selectedTypes.Add(Element1DOption.Vy); }
            if (booleanArray.Length >= 3 && booleanArray[2]) { selectedTypes.Add(Element1DOption.Vz); }
            if (booleanArray.Length >= 4 && booleanArray[3]) { selectedTypes.Add(Element1DOption.Mt); }
            if (booleanArray.Length >= 5 && booleanArray[4]) { selectedTypes.Add(Element1DOption.My); }
            if (booleanArray.Length >= 6 && booleanArray[5]) { selectedTypes.Add(Element1DOption.Mz); }
            return selectedTypes;
        }
    }
}
