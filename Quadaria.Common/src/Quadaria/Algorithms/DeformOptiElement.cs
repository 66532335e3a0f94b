/*
 * Abstract base for deformation optimization wrappers. Subclasses fill FebCsOptiElems when built,
 * update writes the chosen sections into the model, and getElementSubSelectionIndex maps a native
 * element to model element or face indexes.
 */
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public abstract class DeformOptiElement
    {
        protected DeformOptiElement()
        { 
        }

        public List<feb.DeformOptiElement_FamilyBased> FebCsOptiElems = new List<feb.DeformOptiElement_FamilyBased>();

        public abstract void update(Model model, IReadOnlyList<CroSec> crosecs);

        public abstract IEnumerable<ElementSubSelectionIndex> getElementSubSelectionIndex(feb.CSOptiElement febCSOptiElement);
    }
}
