using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Elements;
using Quadaria.Utilities;

namespace Quadaria.Joints
{
    /// <summary>
    /// Spring conditions for both beam ends: c holds 12 entries, six DOFs per node (translations
    /// x,y,z, then rotations x,y,z), start node first. A null entry means the DOF is fixed, and a
    /// value is its spring stiffness.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Joint : CommonObject, ICloneable, ISerializable, IEquatable<Joint>
    {
        [DataMember]
        public List<string> ElementIds { get; protected set; } = new List<string>();
        [DataMember]
        public List<Guid> ElementGuids { get; protected set; } = new List<Guid>();

        [DataMember]
        protected Guid guid_ = Guid.NewGuid();
        [DataMember]
        protected string name_ = String.Empty;
        [DataMember]
        protected Double?[] c_= new Double?[12];

        public Joint() { }
        public Joint(double?[] c)
        {
            this.c_ = c;
        } 
        public Joint(double?[] c, List<string> elementId, List<Guid> elementGuids)
        {
            this.c_ = c;
            this.ElementIds = elementId;
            this.ElementGuids = elementGuids;
        }

        public const int dofs = 6;


        protected Joint(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            c_ = (Double?[])info.GetValue("C", typeof(Double?[]));
            guid_ = (Guid)info.GetValue("Guid", typeof(Guid));
            name_ = (String)info.GetValue("Name", typeof(String));
            ElementIds = (List<string>)info.GetValue("ElemIDs", typeof(List<string>));
            ElementGuids = (List<Guid>)info.GetValue("ElemGuids", typeof(List<Guid>));
       }

        public Guid guid => guid_;

        /// <summary>
        /// Changing name, c or props gives a new guid, and equality and hashing go by guid, so an
        /// edited joint no longer equals its earlier copies.
        /// </summary>
        public virtual string name
        {
            get => name_;
            set
            {
                name_ = value;
                guid_ = Guid.NewGuid();
            }
        }

        public double?[] c
        {
            get => c_;
            set
            {
                c_ = value;
                guid_ = Guid.NewGuid();
            }
        }

        public void Copy(Joint other)
        {
            // Copy shares the array and lists by reference and keeps the other joint's guid, so
            // both joints compare equal and later edits to c show up in both.
            c_ = other.c_;
            guid_ = other.guid_;
            name_ = other.name_;
            ElementIds = other.ElementIds;
            ElementGuids = other.ElementGuids;
        }

        public virtual double?[] props
        {
            get
            {
                double?[] ret = new double?[c.Length];
                for (int i = 0; i < c.Length; i++) 
                    ret[i] = c[i];
                return ret;
            }
            set
            {
                // Null entries in the incoming array leave the current value unchanged, so a null
                // can never clear a condition. The incoming array must be at least as long as c.
                for (int i = 0; i < c.Length; i++)
                    c[i] = value[i].HasValue ? value[i] : c[i];
                guid_ = Guid.NewGuid();
            }
        }


        [Obsolete("Use ElementIds.Add() instead.")]
        public void AddElemId(string atElem)
        {
            ElementIds.Add(atElem);
        }

        public IEnumerable<feb.JointDOF> jointDofs(int node_ind)
        {
            int dof_ind = 0;
            // node_ind 1 covers c[6..11], which are reported as DOF indices 0..5.
            for (int ind = node_ind * Joint.dofs; ind < (node_ind + 1) * Joint.dofs; ind++, dof_ind++)
                if (c_[ind] != null)
                    yield return new feb.JointDOF(dof_ind, (double)c_[ind]);
        }

        /// <summary>
        /// Iterates through all element indexes that use this joint.
        /// </summary>
        /// <param name="elemID2Ind">The reverse-mapping using the elememnt IDs.</param>
        /// <param name="elemGuid2Ind">The reverse-mapping using the elememnt Guids.</param>
        public IEnumerable<int> ElementIndexes(
            IdMapper elemID2Ind, 
            IReadOnlyDictionary<Guid, List<int>> elemGuid2Ind)
        {
            // A guid missing from elemGuid2Ind is skipped, while unknown IDs are left to IdMapper.
            return elemID2Ind.Select(ElementIds)
                .Concat(ElementGuids.SelectMany(guid => elemGuid2Ind.TryGetValue(guid, out var guidInds) ? guidInds : new List<int>()));
        }

        /// <summary>
        /// Adds this joint to all elements within the enumerable
        /// that are making use of this joint using either the element IDs or guids.
        /// </summary>
        /// <param name="elems">The collection of all elements to work with.</param>
        /// <param name="elemID2Ind">The reverse-mapping using the element IDs.</param>
        /// <param name="elemGuid2Ind">The reverse-mapping using the element Guids.</param>
        public void addTo(List<ModelElement> elems, IdMapper elemID2Ind, Dictionary<Guid, List<int>> elemGuid2Ind)
        {
            foreach (int idx in this.ElementIndexes(elemID2Ind, elemGuid2Ind))
                addTo(elems[idx]);
        }

        /// <summary>
        /// If this element is a beam an optional bending stiffness condition (c[3..5]) can be set.
        /// </summary>
        /// <param name="elem"></param>
        public void addTo(ModelElement elem)
        {
            switch (elem)
            {
                case ModelBeam b:
                    // Beams without bending stiffness take part in the merge like trusses, with
                    // only the translational entries of each node.
                    b.joint = merge(b.joint, b.bending_stiff);
                    break;
                case ModelTruss m:
                    m.joint = merge(m.joint, false);
                    break;
            }
        }

        /// <summary>
        /// For each of the six DOFs of a beam end: true if the joint sets a condition (spring or
        /// release) for it.
        /// </summary>
        public List<bool> condition(int node_ind)
        {
            return c_condition(node_ind).Select(c => c.HasValue).ToList();
        }

        public List<double?> c_condition(int node_ind)
        {
            List<double?> joint_def = new List<double?>();
            for (int i = node_ind * 6; i < 6 + node_ind * 6; i++)
                joint_def.Add(this.c[i]);
            return joint_def;
        }

        public void clearElemIds()
        {
            ElementIds = new List<string>();
            ElementGuids = new List<Guid>();
        }

        /// <summary>
        /// Creates a shallow copy of this joint.
        /// </summary>
        /// <returns></returns>
        public virtual Joint Clone()
        {
            // MemberwiseClone shares c and the element lists with the original and keeps the same
            // guid, so the clone compares equal.
            return (Joint) this.MemberwiseClone();
        }

        /// <summary>
        /// Checks if the string if contained within the list.
        /// This match also holds when id is a substring of this.ElementIds. 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool matchId(string id) {
            return Utils.Match(id, ElementIds);
        }

        /// <summary>
        /// Checks if one string of ids is contained within the list this.ElementIds.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool MatchIds(IEnumerable<string> ids) => Utils.Match(ElementIds, ids);

        /// <summary>
        /// Where both joints set a DOF the smaller stiffness wins, e.g. 5 and 8 give 5; where only
        /// one sets it, that value is used. With bending_stiff false only indices 0..2 and 6..8 are merged,
        /// and the rest stay null (fixed). The result gets a fresh guid and no element references.
        /// </summary>
        public Joint merge(Joint other, bool bending_stiff)
        {
            if (other == null)
                return this;

            var result = new Joint { name_ = name + "/" + other.name };

            for (int i = 0, k = c_.Length; i<k; i++)
            {
                if (!bending_stiff && i % dofs >= dofs/2)
                    continue;
                if (c_[i].HasValue) // this has a condition
                {
                    if (other.c_[i].HasValue) // taking over has one, too
                        result.c_[i] = 
                            (c_[i].Value<other.c_[i].Value) && (c_[i].HasValue && other.c_[i].HasValue)? 
                                c_[i] : other.c_[i];
                    else
                        result.c_[i] = c_[i];
                }
                else // no condition in this
                    result.c_[i] = other.c_[i];
            }

            return result;
        }

        public override bool Equals(object other)
        {
            if (!(other is Joint obj))
                return false;

            return ReferenceEquals(this, other) || Equals(obj);
        }
        public bool Equals(Joint item)
        {
            // Check for null reference (this pointer cannot be null within member function).
            if (item is null)
                return false;

            // Test private members
            if (guid != item.guid)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return guid.GetHashCode();
        }

        public override String ToString() {
            string[] sxyzs = {" Ctx_s:"," Cty_s:"," Ctz_s:"," Crx_s:"," Cry_s:"," Crz_s:",
                              " Ctx_e:"," Cty_e:"," Ctz_e:"," Crx_e:"," Cry_e:"," Crz_e:"};
            Utilities.UnitsConversionFactory ufac = Utilities.UnitsConversionFactory.Conv();
            Utilities.UnitConversion uforce = ufac.kN_m();
            Utilities.UnitConversion umoment = ufac.kNm_rad();
            string[] uxyzs = {uforce.unitB,uforce.unitB, uforce.unitB,
                                 umoment.unitB,umoment.unitB,umoment.unitB,
                                 uforce.unitB,uforce.unitB, uforce.unitB,
                                 umoment.unitB,umoment.unitB,umoment.unitB};
            double fforce= uforce.toUnit(1);
            double fmoment= umoment.toUnit(1);
            double[] fs = {fforce,fforce,fforce,
                           fmoment,fmoment,fmoment,
                           fforce,fforce,fforce,
                           fmoment,fmoment,fmoment};


            string sJointDofs=" JointDofs:";
            // Values are converted from internal units into display units before formatting; null
            // entries show as "fixed".
            for (int i = 0; i < 2 * 6; i++)
            {
                sJointDofs += sxyzs[i];
                if (c[i] != null)
                    sJointDofs += string.Format("{0:0.##}", c[i] * fs[i])+ uxyzs[i];
                else
                    sJointDofs += "fixed";
            }
            var eids = "'" + string.Join("','",ElementIds.ToArray()) + "'";
            sJointDofs += " applies to elements:" + eids;
            sJointDofs += "; " + base.ToString();
            return sJointDofs;
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("C", c_);
            info.AddValue("Guid", guid_);
            info.AddValue("Name", name_);
            info.AddValue("ElemIDs", ElementIds);
            info.AddValue("ElemGuids", ElementGuids);
        }

        protected virtual Guid defaultGuid()
        {
            return new Guid("4B43B48B-D0DA-45D3-89AE-0CAC8648BAFE");
        }
        protected virtual void setDefaults()
        {
            // Assumes c already has 12 entries; a shorter array throws.
            for (int i = 0; i < 12; i++) c[i] = 0;
        }
    }
}
