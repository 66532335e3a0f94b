/*
 * StrainLoad carries a prescribed initial strain (eps0) and initial curvature (kappa0) for
 * elements, and TemperatureLoad reuses it by storing a temperature change in the strain slot.
 * AddToElement resolves the load's element ids and guids to indices in the model element list,
 * attaches the load to each beam, truss, membrane or shell there, and logs the rest. When the
 * finite-element model is built, AddToFebElementInLC turns the stored values into a feb
 * InitialStrain on the native element; TemperatureLoad first scales them by the element material's
 * alphaT. The virtual label and unit properties let one ToString describe both classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;

using feb;

using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Nodes;
using Quadaria.Materials;
using Quadaria.Utilities;



namespace Quadaria.Loads
{


    /// <summary>
    /// Both vectors have only getters, so after construction only the constructors and
    /// deserialization assign them.
    /// </summary>
    [Serializable]
    [DataContract]
    public class StrainLoad : ElementLoad, ISerializable {
        /// initial elastic deformation
        [DataMember]
        private Vector3 _eps0;
        /// initial elastic curvature
        [DataMember]
        private Vector3 _kappa0;



        public StrainLoad(string beamId, Vector3 eps0, Vector3 kappa0, string LcName) : base(beamId, LcName) {
            _eps0 = eps0;
            _kappa0 = kappa0;
        }

        public StrainLoad(List<string> elementIds, Vector3 eps0, Vector3 kappa0, string LcName) : base(elementIds, LcName) {
            _eps0 = eps0;
            _kappa0 = kappa0;
        }

        /// <summary>
        /// Copies base state through base(other) and then both vectors, so a copy keeps the same
        /// load case and element references.
        /// </summary>
        public StrainLoad(StrainLoad other) : base(other) {
            _eps0 = other._eps0;
            _kappa0 = other._kappa0;
        }

        /// <summary>
        /// The keys Eps0 and Kappa0 must stay identical to those written in GetObjectData or old
        /// data will not load.
        /// </summary>
        protected StrainLoad(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _eps0= (Vector3)info.GetValue("Eps0", typeof(Vector3));
            _kappa0 = (Vector3)info.GetValue("Kappa0", typeof(Vector3));
        }

        public Vector3 Eps0 {
            get { return _eps0; }
        }
        public Vector3 Kappa0 {
            get { return _kappa0; }
        }

        /// <summary>
        /// TemperatureLoad overrides this factor and the label and unit properties below, so shared
        /// code such as ToString shows temperature labels for it.
        /// </summary>
        public virtual double DispScaleFactor => 1000.0;

        public virtual string AnnoTextLongUniform => "InitialStrain";
        public virtual string AnnoTextShortUniform => "eps0";
        public virtual UnitConversion UnitConversionUniform => UnitsConversionFactory.Conv().mystrain();
        public virtual string AnnoTextShortLinear => "kappa0";
        public virtual UnitConversion UnitConversionLinear => UnitsConversionFactory.Conv()._m();

        public override Color CharColor => IniConfigData.IniConfig.LoadStrain;

        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) {
            v.VisitStrainLoad(this, factor, arg);
        }

        public override int AddToElement(
                List<ModelElement> elems,
                List<Quadaria.Nodes.Node> nodes,
                IdMapper elemId2Ind,
                Dictionary<Guid, List<int>> elem_guid2ind,
                MessageLogger logger) {
            // Filled by the mapper with the ids it could not resolve; a warning is logged only
            // when it is non-empty.
            string failed_elementids;
            // Elements given by id and elements given by guid are merged into one sequence; an
            // unknown guid contributes no elements.
            IEnumerable<int> element_indices
                = elemId2Ind.Select(ElementIds, out failed_elementids)
                .Concat(ElementGuids.SelectMany(guid => elem_guid2ind.ContainsKey(guid) ? elem_guid2ind[guid] : new List<int>()));
            if(!string.IsNullOrEmpty(failed_elementids)) {
                logger.Add(string.Format("Strain Load: {0}", failed_elementids), ErrorLevel.Warning);
            }
            int count = 0;
            // Concat does not remove duplicates, so an element named both by id and by a guid
            // receives this load twice.
            foreach(var index in element_indices) {
                if(elems[index] is ModelBeam || elems[index] is ModelTruss ||
                    elems[index] is ModelMembrane || elems[index] is ModelShell) {
                    elems[index].add(this);
                }
                else
                    logger.Add("Element #" + index + ": strain loads can only be applied to beams, trusses, shells and membranes.");
                // The count also includes elements rejected for their type, so it is the number of
                // resolved indices, not of attached loads.
                count++;
            }
            return count;
        }



        /// <summary>
        /// A strain load has no force magnitude, so a constant 1.0 is reported for arrow scaling.
        /// </summary>
        public override double MaxAbsLoad() {
            return 1.0;
        }

        /// <summary>
        /// Uses the virtual labels and unit conversions, so a TemperatureLoad prints Temperature
        /// and ΔT here; only ElementIds are listed, never guids.
        /// </summary>
        public override string ToString() {
            UnitsConversionFactory f = UnitsConversionFactory.Conv();
            // gathering members
            UnitConversion _Strain = f.mystrain();
            string listofElementIds = String.Join(",",ElementIds);
            // composing response string
            return base.ToString() +
                AnnoTextLongUniform + ";BeamId(" + listofElementIds + ") " +
                AnnoTextShortUniform + "=" + UnitConversionUniform.toUnit(_eps0).ToString() + UnitConversionUniform.unitB + ";" +
                AnnoTextShortLinear + "=" + UnitConversionLinear.toUnit(_kappa0).ToString() + UnitConversionLinear.unitB;
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Eps0", _eps0);
            info.AddValue("Kappa0", _kappa0);
        }


        /// <summary>
        /// Copies eps0 and kappa0 component-wise into a native InitialStrain; swigCMemOwn = false
        /// keeps the C# proxy from freeing the native object after feElem.add has taken it.
        /// </summary>
        protected override void AddToFebElementInLC(feb.Element feElem, double elementLength, VectIndexes lcInds, VectReal lcFactors)
        {
            var feLoad = new InitialStrain(
                new Vec3d(Eps0.X, Eps0.Y, Eps0.Z),
                new Vec3d(Kappa0.X, Kappa0.Y, Kappa0.Z))
            {swigCMemOwn = false};
            feElem.add(feLoad, lcInds, lcFactors);
        }
    }



    /// 3D-BEAM-ELEMENT : TEMPERATURE LOAD INSIDE :


    [Serializable]
    [DataContract]
    public class TemperatureLoad : StrainLoad, ISerializable {


        /// <summary>
        /// The temperature change is stored as eps0 = (incT, incT, 0); for example incT = 20 gives
        /// Eps0 = (20, 20, 0), and incT later reads back only the first component.
        /// </summary>
        public TemperatureLoad(
                string beamId,
                double incT,
                Vector3 kappa0,
                string LcName) : base(beamId,new Vector3(incT, incT, 0), kappa0, LcName) {}

        public TemperatureLoad(
                List<string> elementIds,
                double incT,
                Vector3 kappa0,
                string LcName) : base(elementIds, new Vector3(incT, incT, 0), kappa0, LcName) {}

        /// <summary>
        /// Accepts any StrainLoad, whose eps0 and kappa0 are then read as temperature change and
        /// temperature gradient.
        /// </summary>
        public TemperatureLoad(StrainLoad other) : base(other) { }

        protected TemperatureLoad(
                SerializationInfo info,
                StreamingContext context)
            : base(info, context) {
        }


        /// <summary>
        /// Reads Eps0[0], the value the constructors stored for the temperature change.
        /// </summary>
        public double incT {
            get { return Eps0[0]; }
        }

        public Vector3 incdT {
            get { return Kappa0; }
        }

        public override double DispScaleFactor => 0.1;

        public override string AnnoTextLongUniform => "Temperature";
        public override string AnnoTextShortUniform => "ΔT";
        public override UnitConversion UnitConversionUniform => UnitsConversionFactory.Conv().dT();
        public override string AnnoTextShortLinear => "ΔT";
        public override UnitConversion UnitConversionLinear => UnitsConversionFactory.Conv().ddT_m();

        public override Color CharColor => IniConfigData.IniConfig.LoadTemperature;

        public override void Accept<T>(IModelLoadVisitor<T> v, double factor, T arg) {
            v.VisitTemperatureLoad(this, factor, arg);
        }

        /// <summary>
        /// Resolves element ids and guids exactly like StrainLoad.AddToElement, with warnings
        /// labelled for temperature loads.
        /// </summary>
        public override int AddToElement(
                List<ModelElement> elems,
                List<Quadaria.Nodes.Node> nodes,
                IdMapper elem_id2ind,
                Dictionary<Guid, List<int>> elem_guid2ind,
                MessageLogger logger) {
            string failed_elementids;
            IEnumerable<int> element_indices
                = elem_id2ind.Select(ElementIds, out failed_elementids)
                .Concat(ElementGuids.SelectMany(guid => elem_guid2ind.ContainsKey(guid) ? elem_guid2ind[guid] : new List<int>()));
            if(!string.IsNullOrEmpty(failed_elementids)) {
                logger.Add(string.Format("Temperature Load: {0}", failed_elementids), ErrorLevel.Warning);
            }
            int count = 0;
            foreach(var index in element_indices) {
                if(elems[index] is ModelBeam || elems[index] is ModelTruss ||
                elems[index] is ModelMembrane || elems[index] is ModelShell) {
                    elems[index].add(this);
                }
                else
                    logger.Add("Element #" + index + ": temperature loads can only be applied to beams and trusses.");
                // Counts every resolved index, including elements whose type was rejected.
                count++;
            }
            return count;
        }

        /// <summary>
        /// Temperature becomes strain through the native element's material: the uniform part is
        /// the scalar incT·alphaT and the gradient part is incdT·alphaT. For example, incT = 20
        /// with alphaT = 1.2e-5 gives 2.4e-4, passed to the scalar-plus-vector InitialStrain
        /// overload.
        /// </summary>
        protected override void AddToFebElementInLC(feb.Element feElem, double elementLength, VectIndexes lcInds, VectReal lcFactors)
        {
            var firstInvariant = incT * feElem.crosec().material().alphaT();
            var secondInvariant = incdT * feElem.crosec().material().alphaT();

            var feLoad = new InitialStrain(firstInvariant, new Vec3d(secondInvariant.X, secondInvariant.Y, secondInvariant.Z)) { swigCMemOwn = false };
            feElem.add(feLoad, lcInds, lcFactors);
        }
    }



}
