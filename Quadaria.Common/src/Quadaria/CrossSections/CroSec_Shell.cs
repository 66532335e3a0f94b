/*
 * Models a shell cross section as a list of per-element layer descriptions
 * (CroSec_Shell_ElemData), held in an InfiniteList with a default item and per-element items.
 * Construction fills that list from parallel height, eccentricity and material lists, from
 * ready-made element data, or from another shell. Mutators mostly build a new list and deep-clone
 * an element before changing its layers, then call renewGuid so the section gets a new identity.
 * For the finite element model, each element's layers are paired with feb materials to build a
 * feb.Surface3DCroSec. Height queries and material accessors read only the first layer of an
 * element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Utilities;

namespace Quadaria.CrossSections
{
    [Serializable, DataContract]
    public class CroSec_Shell : CroSec, ISerializable
    {

        /// <summary>
        /// Layer data per element; serialized under the key "ElemCroSecs", which the deserializing
        /// constructor and GetObjectData must both use.
        /// </summary>
        [DataMember] 
        protected InfiniteList<CroSec_Shell_ElemData> ElemCrosecs;

        // *******
        // METHODS
        // *******

        public CroSec_Shell()
        {
            // Marks the section as not user defined and gives it the fixed default identity that
            // setDefaults also uses.
            this.user_defined_ = false;
            id_ = defaultGuid();
        }

        /// <summary>
        /// Constructs a cross section object that models the cross section of a shell.
        /// </summary>
        /// <param name="_family"></param>
        /// <param name="_name"></param>
        /// <param name="_country"></param>
        /// <param name="_color"></param>
        /// <param name="_materials"></param>
        /// <param name="_ecce_z"></param>
        /// <param name="_elem_heights"></param>
        public CroSec_Shell(string _family, string _name, string _country, Color? _color, List<FemMaterial> _materials, List<double> _ecce_z, List<double> _elem_heights)
            : base(_family, _name, _country, _color)
        {
            // cross section layers description data
            if (_elem_heights.Count == 0)
            {
                // no layers
                ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(new CroSec_Shell_ElemData());
            }
            else
            {
                // *** make all arguments the same length ***
                DataTreeStructure dt = new DataTreeStructure();
                // The three lists are registered with one DataTreeStructure, and each is then
                // passed through blowUp with it; the loop below indexes all three up to
                // _elem_heights.Count, so it relies on this step to make them long enough.
                dt.update(_elem_heights);
                dt.update(_ecce_z);
                dt.update(_materials);

                Utils.blowUp(_elem_heights, dt);
                Utils.blowUp(_ecce_z, dt);
                Utils.blowUp(_materials, dt);

                // build the list of layers
                List<CroSec_Shell_ElemData> elems = new List<CroSec_Shell_ElemData>();
                for (int i = 0; i < _elem_heights.Count; i++)
                {
                    // Element i takes the i-th height, eccentricity and material.
                    elems.Add(new CroSec_Shell_ElemData(_elem_heights[i], _ecce_z[i], _materials[i]));
                }

                ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(elems);
            }
            calculateProperties();
        }

        public CroSec_Shell(string _family, string _name, string _country, Color? _color, List<CroSec_Shell_ElemData> _elem_data)
            : base(_family, _name, _country, _color)
        {
            // cross section layers description data
            if (_elem_data.Count == 0)
            {
                // no layers
                throw new IndexOutOfRangeException("A shell cross section can not have zero layers.");
            }
            else
            {
                // Unlike the list-based constructor, which falls back to a single default element,
                // an empty element list is rejected here.
                ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(_elem_data);
            }
            calculateProperties();
        }

        /// <summary>
        /// Constructs a polymorphic shell cross-section object with properties equal to the properties of the argument object.
        /// </summary>
        /// <param name="crosec">an arbitrary non-modifier shell cross-section object</param>
        public CroSec_Shell(CroSec crosec)
            : base(crosec.family, crosec.name, crosec.country_, crosec.color)
        {
            if (crosec is CroSec_Shell shell)
            {
                // The new list is built from the source shell's list.
                ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(shell.ElemCrosecs);
            }
            calculateProperties();
        }

        // Constructor necessary for serialization/deserialization of the class
        protected CroSec_Shell(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ElemCrosecs = (InfiniteList<CroSec_Shell_ElemData>)info.GetValue("ElemCroSecs", typeof(InfiniteList<CroSec_Shell_ElemData>));
        }

        #region ICroSec_accessors

        public override string materialName
        {
            // Material data comes from the first layer of the default item only.
            get { return elem_crosecs.DefaultItem.Layers[0].material.name; }
        }

        public override FemMaterial material
        {
            get { return elem_crosecs.DefaultItem.Layers[0].material; }
        }

        /// <summary>
        /// Lists the material of each layer of the default item, in layer order; per-element items
        /// are not visited.
        /// </summary>
        public override IEnumerable<FemMaterial> Materials => elem_crosecs.DefaultItem.Layers.Select(i => i.material);

        /// <summary>
        /// The layer data of the elements.
        /// </summary>
        public virtual InfiniteList<CroSec_Shell_ElemData> elem_crosecs
        {
            get { return ElemCrosecs; }
            set
            {
                // Assigning through this property, unlike writing the field directly, also renews
                // the identity.
                ElemCrosecs = value;
                renewGuid();
            }
        }

        /// <summary>
        /// First entry [0] in the dimensioning array dims[] is the height Height.
        /// Vlaues that do not apply are NULL
        /// </summary>
        public override double?[] dims
        {
            // Takes the base dimension array and overwrites index 0 with the current height from
            // getHeight.
            get
            {
                // the array with __all__ dimensioning parameters
                double?[] allDims = base.dims;

                // the shell height
                allDims[0] = getHeight();

                return allDims;
            }

            set
            {
                // When a height is given in slot 0, the whole element list is replaced by one
                // element built from that height, so all per-element layer data is dropped.
                base.dims = value;
                if (value[0].HasValue)
                {
                    ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(new CroSec_Shell_ElemData((double)value[0]));
                }
            }
        }

        public override Point2YZ GetCenterOfGravityLocLoc { get => Point2YZ.Unset; }

        #endregion

        #region implementing ICroSec
        /// <summary>
        /// Visits the cross-section. Called after all CroSec* values have been calculated.
        /// </summary>
        /// <param name="visitor">The CroSec visitor.</param>
        public override void accept(CroSecVisitor visitor)
        {
            // Double dispatch: the visitor receives this object as a shell section.
            visitor.VisitCroSecShell(this);
        }


        /// <summary>
        /// Calculates all parameters (cproperties, estress3d, etc) of the cross section.
        /// </summary>
        public override void calculateProperties()
        {
            // no cproperties to be calculated height/weight kg/m^2
        }

        public void clearAndSetDefault()
        {
            // Keeps only element 0 and makes it the single default, dropping all per-element
            // entries.
            ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(ElemCrosecs[0]);
            renewGuid();
        }

        public override CroSec Clone()
        {
            // a shallow copy of this object
            CroSec_Shell cloned = (CroSec_Shell)base.Clone();

            // Deep copy this object.
            cloned.ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(this.ElemCrosecs);
            // Each item of the new list is replaced by its own Clone, so the copy and the original
            // do not share element data.
            for(int i=0; i < cloned.ElemCrosecs.Items.Count; ++i)
            {
                cloned.ElemCrosecs.Items[i] = cloned.ElemCrosecs.Items[i].Clone() as CroSec_Shell_ElemData;
            }

            return cloned;
        }


        public override bool crossSectionHasNoResistance(out string msg)
        {
            msg = string.Empty;
            // A shell section never reports itself as having no resistance.
            return false;
        }


        public override void enlistAllMaterials(
            Dictionary<FemMaterial, int> material2ind,
            List<FemMaterial> materials)
        {
            // Only the per-element items are walked; the default item's layers are not enlisted
            // here.
            foreach (CroSec_Shell_ElemData el_data in elem_crosecs.Items)
                {
                foreach (ShellLayer sl in el_data.Layers)
                {
                    try
                    {
                        // enlistMaterial may return a different instance, which replaces the
                        // layer's material; any error is rethrown with the section name prefixed.
                        sl.material = enlistMaterial(sl.material, material2ind, materials);
                    }
                    catch (Exception e)
                    {
                        throw new Exception($"Cross section '{name}': {e.Message}");
                    }
                    // The layer's material id is kept in step with the name of the enlisted
                    // material.
                    sl.material_id = sl.material.name;
                }
            }
        }


        public override int fe_ind(int ind)
        {
            // Offsets the base index fe_ind_ by the position InfiniteList reports for element ind.
            return fe_ind_ + ElemCrosecs.ItemIndex(ind);
        }


        public override feb.ElementCroSec febCroSec(Model model, feb.Model fe_model, int family_id)
        {
            // Builds the feb section from the default item, ignoring family_id.
            return febCroSec(model, fe_model, ElemCrosecs.DefaultItem);
        }


        public override feb.ElementCroSec febCroSec(IEnumerable<feb.Material> materials)
        {
            return febCroSec(ElemCrosecs.DefaultItem, materials);
        }


        public feb.ElementCroSec febCroSec(CroSec_Shell_ElemData elemCrosec, IEnumerable<feb.Material> materials)
        {
            var result = new feb.Surface3DCroSec();
            // Zip pairs layers and materials by position and stops at the end of the shorter
            // sequence.
            foreach (var (shellLayer, m) in elemCrosec.Layers.Zip(materials, (l, m) => (l, m)))
            {
                // index out of range exception is thrown if the cross section has no material(s)
                feb.Surface3DCroSecLayer layer = new feb.Surface3DCroSecLayer(m, shellLayer.height, shellLayer.bending, shellLayer.eccent, shellLayer.direct) { swigCMemOwn = false };
                result.addLayer(layer);
            }
            // The section-wide eccentricity from the base class is applied only when hasEccent is
            // set.
            if (hasEccent)
            {
                result.eccentricity(new feb.Vec3d(eccent_.X, eccent_.Y, eccent_.Z));
            }
            return result;
        }


        private feb.Surface3DCroSec febCroSec(Model model, feb.Model fe_model, CroSec_Shell_ElemData elem_crosec)
        {
            // Each layer's material is mapped to its index in the model, and that index is used to
            // fetch the matching feb material.
            IEnumerable<feb.Material> febMaterials = elem_crosec.Layers.Select(i => fe_model.material(model.material_ind(i.material)));
            return febCroSec(elem_crosec, febMaterials) as feb.Surface3DCroSec;
        }

        public override IEnumerable<feb.ElementCroSec> febCroSecs(Model model, feb.Model febmodel, int family_id)
        {
            // The Select is deferred, so every enumeration builds new feb sections, one per
            // element in Items order, each tagged with family_id.
            return ElemCrosecs.Items.Select(
                elemCrosec =>
                {
                    var result = febCroSec(model, febmodel, elemCrosec);
                    result.setFamilyIndex(family_id);
                    return result;
                });
        }

        /// <summary>
        /// Returns the cross section's height or diameter.
        /// </summary>
        public override double getHeight()
        {
            // Height is the first layer's height of the default item; any other layers are not
            // counted.
            return ElemCrosecs.DefaultItem.Layers[0].height;
        }

        public override double getHeight(int rel_ind)
        {
            // Same as getHeight, for the element at rel_ind as resolved by the InfiniteList
            // indexer.
            return ElemCrosecs[rel_ind].Layers[0].height;
        }

        /// <summary>
        /// Returns the cross section's smallest dimension.
        /// </summary>
        public override double getThickness()
        {
            return 0.0;
        }

        ///Cross Section Heights of individual elements
        public override List<double> heights()
        {
            List<double> hh = new List<double>(elem_crosecs.Items.Count);
            // One entry per element, in Items order, each the height of that element's first
            // layer.
            foreach(var i in elem_crosecs.Items) { hh.Add(i.Layers[0].height); }
            return hh;
        }

        public override bool uniformHeight()
        {
            // True only when there is a single element; the heights themselves are not compared.
            return elem_crosecs.Items.Count == 1;
        }

        public override double maxWidth()
        {
            return -0.01;
        }

        /// <summary>
        /// Scales the cross section height.
        /// </summary>
        /// <param name="v">new height</param>
        public override void modifyHeight(double v)
        {
            // A new list is built before any change, and each item is deep-cloned before its
            // height changes, so element data that other sections may still reference is left
            // untouched.
            ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(this.ElemCrosecs);

            double h0 = ElemCrosecs.DefaultItem.Layers[0].height;
            // A non-positive target or a zero reference height would give a meaningless or
            // infinite factor, so nothing is changed; the list has already been replaced by this
            // point.
            if (v <= 0 || h0 == 0)
            {
                return;
            }

            // Example: default first-layer height 0.2 and v = 0.3 give factor 1.5, so an element
            // at 0.1 becomes 0.15; only the first layer of each item in Items is scaled.
            double factor = v / h0;
            for (int i=0; i<ElemCrosecs.Items.Count; ++i)
            {
                ElemCrosecs.Items[i] = ElemCrosecs.Items[i].deepClone();
                ElemCrosecs.Items[i].Layers[0].height *= factor;
            }

            calculateProperties();
            renewGuid();
        }

        public void modifyHeights(CroSec_Shell other)
        {
            ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(this.ElemCrosecs);
            for (int i_i = 0; i_i < ElemCrosecs.Items.Count; ++i_i)
            {
                ElemCrosecs.Items[i_i] = ElemCrosecs.Items[i_i].deepClone();
                // Copies the first-layer height of element i_i from other into this section, for
                // each of this section's items.
                ElemCrosecs.Items[i_i].Layers[0].height = other.ElemCrosecs[i_i].Layers[0].height;
            }

            calculateProperties();
            renewGuid();
        }

        public override void modifyHeights(List<double> heights)
        {
            // hi - a new deep copy of this cross section
            ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(this.ElemCrosecs);

            // for all heights
            int hi = 0;
            // Each height is applied to the element at the same position, counting from 0.
            foreach (double h in heights)
            {
                // deep copy the hi-th element (past the end, the default one is copied and appended)
                ElemCrosecs[hi] = ElemCrosecs[hi].deepClone();
                // set the height of the (first) layer
                ElemCrosecs[hi].Layers[0].height = h;
                hi++;
            }

            calculateProperties();
            renewGuid();
        }

        public override void modifyThickness(double value)
        {
            // no thickness, do nothing
        }

        /// <summary>
        /// Sets height of the cross section.
        /// </summary>
        /// <param name="height">The new height.</param>
        /// <param name="elem_ind">The element index.</param>
        public void setHeight(int elem_ind, double height)
        {
            // The element is deep-cloned first, so data shared with other sections is not changed.
            ElemCrosecs[elem_ind] = ElemCrosecs[elem_ind].deepClone();
            ElemCrosecs[elem_ind].Layers[0].height = height;
            renewGuid();
        }

        public void setHeightAndMaterial(int elem_ind, double height, FemMaterial material)
        {
            setHeight(elem_ind, height);
            // The material is set after setHeight has already cloned the element, so only this
            // section's copy changes.
            ElemCrosecs[elem_ind].Layers[0].material = material;
        }

        public void setCroSecElementData(int elem_ind, CroSec_Shell_ElemData crosecData)
        {
            // A null element is ignored and the identity is left as it is.
            if (crosecData == null) return;
            ElemCrosecs[elem_ind] = crosecData;
            renewGuid();
        }

        public void setHeightsAndEccents(int elem_ind, List<double> heights, List<double> eccents)
        {
            // With an empty list there is no last value to repeat, so nothing is changed.
            if(heights.Count == 0 || eccents.Count == 0) return;
            ElemCrosecs[elem_ind] = ElemCrosecs[elem_ind].deepClone();
            var layers = ElemCrosecs[elem_ind].Layers;
            int heightsLastIndex = heights.Count - 1;
            int ecccentsLastInd = eccents.Count - 1;
            for (int i = 0; i < layers.Count; i++)
            {
                // Lists shorter than the layer count repeat their last value: with 3 layers and
                // heights [0.1, 0.2], the layers get 0.1, 0.2 and 0.2.
                layers[i].height = i <= heightsLastIndex ? heights[i] : heights[heightsLastIndex];
                layers[i].eccent = i <= ecccentsLastInd ? eccents[i] : eccents[ecccentsLastInd];
            }
            renewGuid();
        }

        /// <summary>
        /// Sets the crosec's material.
        /// </summary>
        /// <param name="material">new material</param>
        public override void setMaterial(FemMaterial material=null)
        {
            if (material == null)
            {
                // Without an argument the default steel material is used.
                material = Material_Default.Instance().steel;
            }

            // The default item and every per-element item get the material on their first layer
            // only.
            elem_crosecs.DefaultItem.Layers[0].material = material;
            foreach (CroSec_Shell_ElemData sd in elem_crosecs.Items)
            {
                sd.Layers[0].material = material;
            }
            renewGuid();
        }


        public override void setMaterial(List<FemMaterial> materials)
        {
            if (materials.Count == 0) { return; }

            // The last list entry becomes the default item's first-layer material.
            elem_crosecs.DefaultItem.Layers[0].material = materials[materials.Count-1];

            // The loop reads materials up to Items.Count, so it relies on blowUp leaving at least
            // that many entries.
            Utils.blowUp(materials, elem_crosecs.Items.Count);
            for (int i = 0; i < elem_crosecs.Items.Count; i++)
            {
                // Null entries leave that element's current material in place.
                if (materials[i] != null)
                    elem_crosecs.Items[i].Layers[0].material = materials[i];
            }
            renewGuid();
        }

        public override string shape()
        {
            return "Sh";
        }


        public override string ToString()
        {
            string crosec_str = "family:'" + family + "';" +
                "name:'" + name + "';";

            // Country is written only when it is not empty.
            if (country_ != string.Empty)
                crosec_str += "country:'" + country_ + "';";

            string elSL = "'" + string.Join("','", ElementIds.ToArray()) + "'";
            crosec_str += "applies to elements:" + elSL + ";";

            UnitConversion conv = UnitsConversionFactory.Conv().cm();

            int slayer = 0;
            foreach (CroSec_Shell_ElemData elem_data in ElemCrosecs.Items)
            {
                // Elements are labelled as faces numbered from 1.
                crosec_str += "\n  face " + ++slayer + ":";
                crosec_str += elem_data.ToString();
            }

            crosec_str += "\n" + base.ToString();

            return crosec_str;
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key must match the one read in the deserializing constructor.
            info.AddValue("ElemCroSecs", ElemCrosecs);
        }

        #endregion
        protected override Guid defaultGuid()
        {
            return new Guid("DB709D1A-64CB-4BAD-9C76-97E7407B4B5D");
        }

        protected override void setDefaults()
        {
            // The element list is set before the base defaults are applied; family and name are
            // then overwritten with the shell defaults.
            ElemCrosecs = new InfiniteList<CroSec_Shell_ElemData>(new CroSec_Shell_ElemData());
            base.setDefaults();
            // name of the cross section (equals family name and member name concatenated)
            family_ = "Default_Shell";
            name_ = "Default_Shell";
            id_ = defaultGuid();
        }

        public override ((double strain, Point2YZ pos) strainCom, (double strain, Point2YZ pos) strainTen) GetMinMaxStrain(Vector3 strainState)
        {
            // No strain evaluation is done for shells: both the compression and the tension
            // entries carry zero strain and an unset position.
            return ((0, Point2YZ.Unset), (0, Point2YZ.Unset));
        }
    }
}
