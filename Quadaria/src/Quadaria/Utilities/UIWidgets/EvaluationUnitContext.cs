/*
 * Holds an evaluation unit together with a menu collection, which starts empty and can be
 * replaced.
 */
using Grasshopper.Kernel;


namespace Quadaria.Utilities.UIWidgets
{
	///<summary>
	/// EvaluationUnitContext
	///</summary>
	public class EvaluationUnitContext
	{
		public EvaluationUnitContext(EvaluationUnit unit)
		{
			this.unit = unit;
			collection = new GH_MenuCollection();
		}


        /// <summary>
        /// Assigning replaces the collection created in the constructor.
        /// </summary>
        public GH_MenuCollection Collection
        {
            get { return collection; }
            set
            {
                collection = value;
            }
        }

		private EvaluationUnit unit;
		private GH_MenuCollection collection;
	}
}
