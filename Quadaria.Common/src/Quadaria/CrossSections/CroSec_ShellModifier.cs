/*
 * Records which properties of a shell cross section were set on it and applies just those to
 * another shell section. Setting the family, adding an element id or modifying heights hands the
 * value to the base class and raises a matching flag. modify clones a given section and copies
 * only the flagged values onto the clone. ToString reports the flagged values, and the three flags
 * are saved and restored with the base data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
    [Serializable, DataContract]
    public class CroSec_ShellModifier : CroSec_Shell, ISerializable
    {
        [DataMember] private bool mod_heights_;

        [DataMember] private bool mod_family_;
        [DataMember] private bool mod_shell_ids_;

        public CroSec_ShellModifier() : base()
        {
            name = string.Empty;
        }

        // Constructor necessary for serialization/deserialization of this class
        protected CroSec_ShellModifier(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The keys must match those written in GetObjectData, or deserialization fails.
            mod_heights_ = (bool)info.GetValue("ModHeights", typeof(bool));
            mod_family_ = (bool)info.GetValue("ModFamily", typeof(bool));
            mod_shell_ids_ = (bool)info.GetValue("ModShellIDs", typeof(bool));
        }


        // *******
        // METHODS
        // *******

        public override string family
        {
            get => base.family;
            set
            {
                base.family = value;
                mod_family_ = true;
            }
        }


        public override void AddElemId(string id)
        {
            base.AddElemId(id);
            mod_shell_ids_ = true;
        }


        public override void modifyHeights(List<double> heights)
        {
            base.modifyHeights(heights);
            mod_heights_ = true;
        }


        public override CroSec Clone()
        {
            // MemberwiseClone copies the flags by value, but reference fields inherited from the
            // base are shared between the two objects.
            return MemberwiseClone() as CroSec; // a shallow cloning
        }

        public CroSec_Shell modify(CroSec_Shell cs_elem)
        {
            CroSec_Shell result = (CroSec_Shell)cs_elem.Clone();

            if (mod_family_)
            {
                result.family = family;
            }

            if (mod_shell_ids_)
            {
                // The element ids on the result are replaced by this modifier's ids, not merged
                // with them.
                result.cloneElemIds();
                result.clearElemIds();
                foreach (string id in elemIds)
                {
                    result.AddElemId(id);
                }
            }

            if (mod_heights_)
            {
                // The whole modifier is passed in, so the heights are read from this object rather
                // than from a list.
                result.modifyHeights(this);
            }

            return result;
        }


        public override string shape()
        {
            // for a modifier, shape is not defined/undefined
            return string.Empty;
        }


        public override string ToString()
        {
            UnitConversion conv = UnitsConversionFactory.Conv().cm();
            string modifier_str = "CroSecBeamModifier applies to cross section '" + name + "';";

            if (mod_family_)
            {
                modifier_str += " family:" + family + ";";
            }

            if (mod_shell_ids_)
            {
                string el_list = "'" + string.Join("','", ElementIds.ToArray()) + "'";
                // With no ids, Join gives an empty string and el_list is "''", so nothing is
                // appended. For example, ids a and b give 'a','b'.
                if (el_list != "''")
                {
                    modifier_str += " applies to elements: " + el_list + ";";
                }
            }

            if (mod_heights_)
            {
                modifier_str += " height:" + string.Format("{0:0.##}", conv.toUnit(getHeight())) +
                                conv.unitB + "\n";
                // The pre-increment numbers the faces from 1, and each face shows the height of
                // its first layer.
                int slayer = 0;
                foreach (CroSec_Shell_ElemData elem_data in ElemCrosecs.Items)
                {
                    modifier_str += "\n  face:" + ++slayer + " height:" +
                                    string.Format("{0:0.##}", conv.toUnit(elem_data.Layers[0].height)) +
                                    conv.unitB;
                }
                modifier_str += "\n" + base.ToString();
            }

            return modifier_str;
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first and the three flags follow under the keys that the
            // serialization constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("ModHeights", mod_heights_);
            info.AddValue("ModFamily", mod_family_);
            info.AddValue("ModShellIDs", mod_shell_ids_);
        }
    }
}
