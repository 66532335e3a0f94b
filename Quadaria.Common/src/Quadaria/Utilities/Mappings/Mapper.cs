namespace Quadaria.Utilities.Mappings
{
    using System.Collections.Generic;
    using Quadaria.Models;

    using fc = feb;

    /// <summary>
    /// A structural model and a collection of mappings take an begat a mapped model.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// A structural model and a collection of mappings take an begat a mapped model.
        /// </summary>
        /// <param name="in_model">The reference model.</param>
        /// <param name="in_mappings">The mappings.</param>
        /// <param name="in_pars">The mapping parameters.</param>
        /// <returns></returns>
        public static Model mappedModel(Model in_model,
                                        IReadOnlyList<Mapping> in_mappings,
                                        IReadOnlyList<double> in_pars)
        {
            // Works on a clone so the reference model is left unchanged.
            var out_model = in_model.Clone();

            // The native model is built if missing, because the mapper needs one to map.
            if (out_model.febmodel == null)
            {
                out_model.buildFEModel(true);
            }

            var fe_mapper = new fc.GeMapper();
            foreach (var mapping in in_mappings)
            {
                // Mappings receive the cloned model, whose native model is built at this point.
                var ge_mapping = mapping.mapping(out_model);

                // attention: mappings could be null
                if (ge_mapping != null) fe_mapper.add(ge_mapping);
            }

            // Parameters are passed in order; each mapping consumes its numberOfParameters() of
            // them.
            var pars = new fc.VectReal();
            foreach (var par in in_pars) pars.Add(par);

            var geomodel = new fc.GeModel(out_model.febmodel);
            fe_mapper.map(geomodel, pars);
            // The mapped native model is taken from the geometry model, and the managed wrapper
            // becomes the owner that frees it.
            out_model.febmodel = geomodel.handOverFEModel();
            out_model.febmodel.swigCMemOwn = true;
            out_model.femodelWasMapped();

            // This is not the best way to specify the life-time of the dependencies.
            // Technically the dependencies do not outlive this method, so we can also keep
            // the objects alive while we run the method.
            System.GC.KeepAlive(pars);
            // Keeps the native-backed wrappers alive until after mapping so they are not collected
            // mid-call.
            System.GC.KeepAlive(fe_mapper);
            System.GC.KeepAlive(geomodel);

            return out_model;
        }
    }
}
