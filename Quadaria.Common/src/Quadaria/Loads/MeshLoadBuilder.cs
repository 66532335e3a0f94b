/*
 * Replaces each MeshLoad in a list with its own clone and computes the model loads for each
 * distinct ModelUnitLoads only once. InitMeshUnitLoads runs CalculateModelUnitMeshLoads over the
 * load indices in parallel. The shared model_unit_mesh_loads dictionary records which unit loads
 * have been claimed. A static lock makes the check and the insert one step, so only the first task
 * to meet a given key runs calculateModelLoads on it. Tasks holding an equal key skip the
 * calculation.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Quadaria.Elements;
using Quadaria.Nodes;
using Quadaria.Utilities;

namespace Quadaria.Loads
{
    public class MeshLoadBuilder
    {
        /// <summary>
        /// Static, so the check-and-insert is serialised across every builder instance, not only
        /// this one.
        /// </summary>
        private static readonly object _locker = new object();
        private readonly Utilities.IdMapper elem_id2ind_ = new Quadaria.Utilities.IdMapper();
        private readonly IReadOnlyDictionary<System.Guid, List<int>> elemGuid2Ind_ = new Dictionary<System.Guid, List<int>>();
        private readonly List<ModelElement> elems_ = new List<ModelElement>();
        protected double limit_dist_;
        private readonly List<Node> nodes_;
        private readonly feb.NKDTreeDupli nodes_tree_;
        public ConcurrentDictionary<ModelUnitLoads, ModelUnitLoads> model_unit_mesh_loads =
            new ConcurrentDictionary<ModelUnitLoads, ModelUnitLoads>();

        public MeshLoadBuilder(feb.NKDTreeDupli nodes_tree, List<Node> nodes, List<ModelElement> elems,
            Utilities.IdMapper elem_id2ind, IReadOnlyDictionary<System.Guid, List<int>> elemGuid2Ind,
            double limit_dist)
        {
            nodes_tree_ = nodes_tree;
            nodes_ = nodes;
            elems_ = elems;
            elem_id2ind_ = elem_id2ind;
            elemGuid2Ind_ = elemGuid2Ind;
            limit_dist_ = limit_dist;
        }

        public void InitMeshUnitLoads(List<Load> loads, MessageLogger logger)
        {
            try
            {
                // Each iteration writes only its own slot of loads, so the parallel tasks never
                // write the same list index.
                System.Threading.Tasks.Parallel.For(0, loads.Count, (int i) =>
                {
                    CalculateModelUnitMeshLoads(i, loads, model_unit_mesh_loads, logger);
                });
            }
            catch (System.AggregateException e)
            {
                // Only the message of the first inner failure is kept; its exception type and
                // stack trace are dropped.
                throw new System.Exception(e.InnerException.Message);
            }
        }

        private void CalculateModelUnitMeshLoads(int load_ind, List<Load> loads,
            ConcurrentDictionary<ModelUnitLoads, ModelUnitLoads> model_unit_mesh_loads, MessageLogger logger)
        {
            Load ld = loads[load_ind];
            if (!(ld is MeshLoad))
                return;

            // The clone goes back into the caller's list, so later code sees this copy and not the
            // original load.
            MeshLoad mshLd = (MeshLoad)ld.Clone();
            loads[load_ind] = mshLd;
            Quadaria.Loads.ModelUnitLoads mul = mshLd.model_unit_loads;

            bool found;
            // ContainsKey and the insert must happen together; otherwise two tasks could both see
            // the key as missing and both calculate.
            lock (_locker)
            {
                found = model_unit_mesh_loads.ContainsKey(mul);
                if (!found)
                {
                    model_unit_mesh_loads[mul] = mul;
                }
            }

            // The calculation runs outside the lock, so tasks with different unit loads compute
            // concurrently.
            if (!found)
            {
                mul.calculateModelLoads(nodes_tree_, limit_dist_, nodes_, elems_, elem_id2ind_, elemGuid2Ind_, logger);
            }
        }
    }
}
