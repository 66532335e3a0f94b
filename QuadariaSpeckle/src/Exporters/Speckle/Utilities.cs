using System;
using System.Collections.Generic;

namespace Quadaria.Exporters.Speckle
{
    /// <summary>
    /// Helpers of the Speckle connector: unit factors, application ids, the key of the element id
    /// and the unit system check. The conversions are those of Export.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The dynamic member of a Speckle element that holds the Quadaria element id.
        /// </summary>
        public const string ElemIdKey = "ElemId";

        public static double to_m => Export.to_m;
        public static double to_m2 => Export.to_m2;
        public static double to_m4 => Export.to_m4;
        public static double to_kN => Export.to_kN;
        public static double to_kNm => Export.to_kNm;

        public static List<T> AsList<T>(T item) => new List<T> { item };

        public static string CreateApplicationID(Type type, string info = null) => Export.CreateApplicationID(type, info);

        public static bool ValidateUnitSystem() => Export.ValidateUnitSystem();
    }
}
