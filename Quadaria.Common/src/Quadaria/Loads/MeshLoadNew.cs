/*
 * Builds a mesh load's vertex loads once per distinct input and hands them to the model side.
 * InitUnitLoads creates a MeshUnitLoadNew from the mesh, orientation, unit_stresses and
 * discretization flags. It looks that object up in the caller's cache and computes vertex loads
 * only on a miss. It then stores a ModelUnitLoadsNew built from the cached or new object in
 * ModelUnitLoads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Quadaria.Geometry;
using Quadaria.Models;
using static Quadaria.report.ErrorTextResource;
using static Quadaria.Utilities.MessageManager;
using Quadaria.Utilities;
using feb;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class MeshLoadNew : MeshLoad, ISerializable
    {
        public MeshLoadNew(List<Vector3> stresses, string LcName = "LC0")
                : base(stresses, LcName) { }

        protected MeshLoadNew(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override void InitUnitLoads(IMesh mesh,
                                          LoadOrientation ldType,
                                          IReadOnlyList<bool> genType,
                                          IReadOnlyList<Point3> nodePos,
                                          IReadOnlyList<string> elemIds,
                                          IReadOnlyList<Guid> elemGuids,
                                          Dictionary<MeshUnitLoad, MeshUnitLoad> meshUnitLoadsCache)
        {
            //  only calculate UnitLoads if needed
            MeshUnitLoadNew mesh_unit_loads_ =
                new MeshUnitLoadNew(mesh, ldType, this.unit_stresses, genType);
            MeshUnitLoad mesh_unit_loads;
            // The new object serves as its own lookup key, so MeshUnitLoad equality decides reuse.
            // On a hit, the cached and already calculated instance is used and the new one is
            // dropped uncomputed. On a miss, it is stored as both key and value, so later loads
            // with equal input share its results.
            if (!meshUnitLoadsCache.TryGetValue(mesh_unit_loads_, out mesh_unit_loads))
            {
                //  calculate UnitLoads
                mesh_unit_loads_.calculateMeshVertexLoads();
                mesh_unit_loads = mesh_unit_loads_;
                meshUnitLoadsCache[mesh_unit_loads_] = mesh_unit_loads_;
            }
            this.ModelUnitLoads = new ModelUnitLoadsNew(nodePos, elemIds, elemGuids, mesh_unit_loads);
        }
    }

}
