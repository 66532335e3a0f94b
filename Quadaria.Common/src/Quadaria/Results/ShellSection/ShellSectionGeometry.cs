using System.Collections.Generic;

using Quadaria.Elements;
using Quadaria.Models;

namespace Quadaria.Results.ShellSection
{
    /// <summary>
    /// Combines the meshes of the surface elements into one group and builds a search tree over it
    /// for section crossing queries.
    /// </summary>
    public class ShellSectionGeometry
    {
        private readonly Model _model;
        private readonly feb.ShellMesh _meshGroup;
        private readonly feb.AABBTree _aabbTree;
        private readonly IEnumerable<ModelMembrane> _surfaceElements;

        public ShellSectionGeometry(Model model, IEnumerable<ModelMembrane> surfaceElements)
        {
            _model = model;
            _surfaceElements = surfaceElements;

            //create the mesh group
            _meshGroup = new feb.ShellMesh();

            //create the meshes, and add them to the mesh group
            //the order does not matter, but will be the same in subsequent calls
            foreach (ModelMembrane e in surfaceElements)
            {
                var m = e.feMesh(model);
                // The mesh group takes over the native memory of each mesh, so the managed wrapper
                // must not free it as well.
                m.swigCMemOwn = false;
                _meshGroup.add(m);
            }

            // Construction must be finalized before the combined mesh is handed to the tree.
            _meshGroup.finalizeConstruction();

            //create an accelerated AAB tree for efficient queries
            _aabbTree = new feb.AABBTree();
            _aabbTree.add(_meshGroup.mesh());
            // The tree is built only after all meshes are added; later additions would not be
            // found.
            _aabbTree.build();
        }

        /// <summary>
        /// the model the surface elements belong to
        /// </summary>
        public Model Model => _model;

        /// <summary>
        /// accelerated shell search tree
        /// </summary>
        public feb.AABBTree AabbTree => _aabbTree;

        /// <summary>
        /// the meshes of all surface elements, combined into one group
        /// </summary>
        public feb.ShellMesh MeshGroup => _meshGroup;

        /// <summary>
        /// A reference to the surface elements, the order will be preserved / can be reproduced
        /// </summary>
        public IEnumerable<ModelMembrane> SurfaceElements => _surfaceElements;
    }
}
