/*
 * Converts model cross-sections into native sections and sorts them into native families keyed by
 * familyID, with separate families for beams and shells. build checks each section and dispatches
 * it through the visitor. Each visit method converts the section, appends it to crosecs_ and adds
 * it to its family under the same running number, so a family member's number is its position in
 * crosecs_. The optimization builders look families up here by the familyID of a set's first
 * element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quadaria.Models;
using Quadaria.Elements;
using Quadaria.CrossSections;

namespace Quadaria.Algorithms
{
    public class CroSecFamilies : CroSecVisitor
    {
        
        /// <summary>
        /// One family per distinct beam familyID, created the first time that ID is visited.
        /// </summary>
        public Dictionary<string, feb.Beam3D_CSFamily> BeamCrosecFamilies = new Dictionary<string, feb.Beam3D_CSFamily>();

        public Dictionary<string, feb.TriShell3D_CSFamily> ShellCrosecFamilies = new Dictionary<string, feb.TriShell3D_CSFamily>();

        /// <summary>
        /// Holds the converted native sections; its current count is the number given to the next
        /// section.
        /// </summary>
        protected List<feb.ElementCroSec> crosecs_;

        protected Model model_;

        public CroSecFamilies(Model model)
        {
            model_ = model;
        }

        /// <summary>
        /// build the families of cross sections
        /// </summary>
        /// <param name="inCrosecs">the structure cross sections for beams and shells</param>
        public void build(IEnumerable<CroSec> inCrosecs)
        {
            // Reset on each build; the argument only sets the capacity, so the list starts empty.
            crosecs_ = new List<feb.ElementCroSec>(inCrosecs.Count());

            foreach (CroSec c in inCrosecs)
            {
                // check if the cross section has any stiffness at all
                // if not, raise an error
                if (c.crossSectionHasNoResistance(out string msg)) throw new Exception(msg);

                // The section calls back into this visitor, which converts it and files it under
                // its family.
                c.accept(this);
            }
        }

        public override void VisitCroSecBeam(CroSec_Beam crosecBeam)
        {
            // inx is read before the Add below, so it equals the slot the new section takes: the
            // first converted section gets 0 and the next gets 1, counting beams and shells
            // together.
            int inx = crosecs_.Count;
            feb.ElementCroSec febCrosec = crosecBeam.febCroSec(model_, model_.febmodel, inx);

            feb.Beam3D_CSFamily beam_CS_family;
            if (!BeamCrosecFamilies.TryGetValue(crosecBeam.familyID, out beam_CS_family))
            {
                beam_CS_family = new feb.Beam3D_CSFamily();
                BeamCrosecFamilies[crosecBeam.familyID] = beam_CS_family;
            }

            // The family keeps the native section under the same number it has in crosecs_.
            beam_CS_family.add(febCrosec, inx);

            crosecs_.Add(febCrosec);
        }

        public override void VisitCroSecShell(CroSec_Shell crosecShell)
        {
            // This shares its numbering with VisitCroSecBeam, so within one build a beam section
            // and a shell section never get the same number.
            int inx = crosecs_.Count;
            feb.ElementCroSec febCrosec = crosecShell.febCroSec(model_, model_.febmodel, inx);

            feb.TriShell3D_CSFamily shellCrosecFamily;
            if (!ShellCrosecFamilies.TryGetValue(crosecShell.familyID, out shellCrosecFamily))
            {
                shellCrosecFamily = new feb.TriShell3D_CSFamily();
                ShellCrosecFamilies[crosecShell.familyID] = shellCrosecFamily;
            }

            shellCrosecFamily.add(febCrosec, inx);

            crosecs_.Add(febCrosec);
        }
    }
}
