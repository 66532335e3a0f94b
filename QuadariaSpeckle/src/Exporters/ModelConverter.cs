/*
 * Abstract builder contract: seven Add steps each take the source model and return a converter, so
 * calls can be chained, and Convert yields the target model.
 */
namespace Quadaria.Exporters
{
    public abstract class ModelConverter<TSource, TTarget>
    {
        public abstract ModelConverter<TSource, TTarget> AddCrossSections(TSource inModel);
        public abstract ModelConverter<TSource, TTarget> AddElements(TSource inModel);
        public abstract ModelConverter<TSource, TTarget> AddLoads(TSource inModel);
        public abstract ModelConverter<TSource, TTarget> AddMaterials(TSource inModel);
        public abstract ModelConverter<TSource, TTarget> AddNodes(TSource inModel);
        public abstract ModelConverter<TSource, TTarget> AddResults(TSource inModel);
        public abstract ModelConverter<TSource, TTarget> AddSupports(TSource inModel);
        public abstract TTarget Convert();
        /// <summary>
        /// New hands back a converter with the same source and target types.
        /// </summary>
        public abstract ModelConverter<TSource, TTarget> New();
    }
}
