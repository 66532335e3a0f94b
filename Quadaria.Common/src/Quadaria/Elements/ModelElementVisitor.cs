using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.Elements
{
    #region ModelElementVisitor

    /// <summary>
    /// Element visitor class.
    /// </summary>
    public class ModelElementVisitor
    {
        /// <summary>
        /// Subclasses override only the Visit methods for the element kinds they handle.
        /// </summary>
        protected readonly Model model;

        protected ModelElementVisitor(Model model)
        {
            this.model = model;
        }

        /// <summary>
        /// Visits a beam.
        /// </summary>
        /// <param name="beam"><see cref="ModelBeam"/> object.</param>
        public virtual void VisitBeam(ModelBeam beam)
        {
        }

        /// <summary>
        /// Visits a truss.
        /// </summary>
        /// <param name="truss"><see cref="ModelTruss"/> object.</param>
        public virtual void VisitTruss(ModelTruss truss)
        {
        }

        /// <summary>
        /// Visits a spring.
        /// </summary>
        /// <param name="spring"><see cref="ModelSpring"/> object.</param>
        public virtual void VisitSpring(ModelSpring spring)
        {
        }

        /// <summary>
        /// Visits a shell.
        /// </summary>
        /// <param name="shell"><see cref="ModelShell"/> object.</param>
        public virtual void VisitShell(ModelShell shell)
        {
        }

        /// <summary>
        /// Visits a membrane.
        /// </summary>
        /// <param name="membrane"><see cref="ModelMembrane"/> object.</param>
        public virtual void VisitMembrane(ModelMembrane membrane)
        {
        }

        /// <summary>
        /// Visits elements.
        /// </summary>
        /// <param name="ids">An optional list of element id's.</param>
        public virtual void VisitElements(List<string> ids = null)
        {
            // A null or empty id list means every element of the model is visited.
            if (ids == null || ids.Count == 0)
            {
                foreach (var elem in model.elems)
                    elem.Accept(this);
            }
            else
            {
                // The selection is free of duplicates, so no element is visited twice for
                // overlapping ids.
                foreach (int ei in model.element_selector.Select(ids))
                    model.elems[ei].Accept(this);
            }
        }

        /// <summary>
        /// Visits elements.
        /// </summary>
        /// <param name="elems">List of elements.</param>
        public virtual void VisitElements(IEnumerable<ModelElement> elems)
        {
            foreach (ModelElement elem in elems)
                elem.Accept(this);
        }
    }
    #endregion ModelElementVisitor
}
