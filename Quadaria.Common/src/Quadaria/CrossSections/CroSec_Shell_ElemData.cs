/*
 * Holds the ordered layers of a shell cross-section and supports copying, text output and
 * serialization of them. The constructors fill the list, Layers exposes it read-only, deepClone
 * (called by Clone) copies it layer by layer, and GetObjectData and the serialization constructor
 * write and read it under the single key "Layers".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quadaria.Materials;

namespace Quadaria.CrossSections
{
    [Serializable, DataContract]
    public class CroSec_Shell_ElemData : ICloneable, ISerializable
    {
        #region membervariables

        // The collection of layers
        [DataMember] private List<ShellLayer> _layers = new List<ShellLayer>();

        #endregion

        #region constructors
        // *******
        // METHODS
        // *******

        public CroSec_Shell_ElemData(double _height = -1, double _eccent = 0, FemMaterial _material = null)
            : base()
        {
            // With the defaults this gives one layer. ShellLayer replaces a negative height, and a
            // null material leaves that layer's default material in place.
            _layers.Add(new ShellLayer(_height, _eccent, _material));
        }

        public CroSec_Shell_ElemData(List<ShellLayer> layers)
        {
            // The given list is kept, not copied, so later changes the caller makes to it show up
            // here.
            _layers = layers;
        }

        /// <summary>
        /// Initializes a new member element data instance.
        /// </summary>
        /// <param name="other">Other member element data.</param>
        public CroSec_Shell_ElemData(CroSec_Shell_ElemData other)
        {
            // Only the list is new; both instances still share the same ShellLayer objects.
            _layers = new List<ShellLayer>(other._layers);
        }


        // Constructor necessary for serialization/deserialization of the class
        protected CroSec_Shell_ElemData(SerializationInfo info, StreamingContext context)
        {
            _layers = (List<ShellLayer>)info.GetValue("Layers", typeof(List<ShellLayer>));
        }
        #endregion

        #region property
        public IReadOnlyList<ShellLayer> Layers => _layers;
        #endregion

        #region methods
        public virtual object Clone()
        {
            return deepClone();
        }


        public CroSec_Shell_ElemData deepClone()
        {
            // The copy constructor shares the layers, so the next step replaces each one with a
            // ShellLayer copy. Materials stay shared, since ShellLayer's copy constructor copies
            // the material reference.
            var cloned = new CroSec_Shell_ElemData(this);

            // Deep copy this object
            cloned._layers = cloned._layers.ConvertAll(layer => new ShellLayer(layer));

            return cloned;
        }

        public override string ToString()
        {
            string slayers = string.Empty;
            var layerCount = 0;
            foreach (var layer in Layers)
            {
                // Layer 0 gets no label, so two layers print as "<first>\n    layer 1:<second>".
                if (layerCount != 0)
                {
                    slayers += "\n    layer " + layerCount + ":";
                }

                slayers += layer.ToString();
                layerCount++;
            }

            return slayers;
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            info.AddValue("Layers", _layers);
        }
        #endregion
    }
}
