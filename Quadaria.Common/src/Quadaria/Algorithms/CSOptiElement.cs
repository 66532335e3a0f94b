/*
 * Abstract base for cross-section optimization wrappers. A subclass fills FebCsOptiElems when
 * built, update writes the chosen sections into a model, and getElementSubSelectionIndex maps a
 * native element back to model element or face indexes.
 */
using System.Collections.Generic;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public abstract class CSOptiElement
    {
        protected CSOptiElement()
        { 
        }

        public List<feb.CSOptiElement_FamilyBased> FebCsOptiElems = new List<feb.CSOptiElement_FamilyBased>();

        public abstract void update(Model model, IReadOnlyList<CroSec> crosecs, Dictionary<int, int> crosec_uid_to_ind);

        public abstract IEnumerable<ElementSubSelectionIndex> getElementSubSelectionIndex(feb.CSOptiElement febCSOptiElement);
    }
}
