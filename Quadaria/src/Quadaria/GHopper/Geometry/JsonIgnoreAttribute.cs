/*
 * Memberless marker attribute applied to the wrapper fields of the brep classes.
 */
using System;

namespace Quadaria.GHopper.Geometry
{
    internal class JsonIgnoreAttribute : Attribute
    {
        public JsonIgnoreAttribute()
        {
        }
    }
}
