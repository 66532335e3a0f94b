/*
 * Mapping that bundles a list of feb.Model shapes into one native feb.InterShape, adding each
 * model in list order. It reports one parameter per model.
 */
namespace Quadaria.Utilities.Mappings
{
    using Quadaria.Geometry;
    using Quadaria.Models;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using feb = global::feb;

    /// <summary>
    /// Used for linking-up multiple FEModel optimized shapes
    /// (i.e. parametrically unrelated or changing domains such as dissected piecewise yield lines)
    /// </summary>
    [Serializable()]
    [DataContract]
    public class InterShape : Mapping
    {
        protected List<feb.Model> _femodels;

        public InterShape()
        { }

        public InterShape(List<feb.Model> femodels)
        {
            _femodels = femodels;
        }

        /// <summary>
        /// Shallow copy: the clone shares the same model list as this instance.
        /// </summary>
        public override object Clone() => MemberwiseClone();

        public override feb.GeMapping mapping(Model model)
        {
            // swigCMemOwn is false, so disposing this C# wrapper does not delete the native
            // mapping.
            feb.InterShape mapping = new feb.InterShape()
            {
                swigCMemOwn = false
            };
            foreach (feb.Model model_shape in _femodels)
            {
                mapping.add(model_shape);
            }
            return mapping;
        }

        /// <summary>
        /// With the parameterless constructor the list is null, so this method and mapping throw
        /// until a list is supplied.
        /// </summary>
        public override int numberOfParameters() => _femodels.Count;

        public override string toString()
        {
            return "InterShape: " + _femodels.Count.ToString() + " shape-dimensions";
        }
    }
}
