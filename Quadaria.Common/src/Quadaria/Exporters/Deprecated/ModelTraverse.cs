/*
 * Walks a Model in a fixed order and calls overridable hooks so that a subclass can write it out.
 * The order is: prepare, materials, cross sections, vertices, supports, elements, load cases,
 * joints, then endModel and finish. Each group is bracketed by a begin and an end hook around one
 * visit per item. The default hooks do nothing, and only prepare and finish must be overridden.
 * Cross sections and joints receive sequential indices during the walk, which subclasses read back
 * through crosec_ind and joint_ind. Output goes to the writer passed to export, while problems go
 * to a separate log returned by getLog.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Joints;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Models;
using Quadaria.Nodes;
using Quadaria.Supports;

namespace Quadaria.Exporters.Deprecated
{
    public abstract class ModelTraverse
    {
        /// <summary>
        /// The writer given to the most recent export call; print and println need it, so they only
        /// work once export has set it.
        /// </summary>
        protected TextWriter _product;

        /// <summary>
        /// Kept apart from the output; printLog and printLogln append to it, and getLog returns its
        /// text.
        /// </summary>
        private readonly StringBuilder _logger;

        /// <summary>
        /// Maps each cross section to its index, in order of first use among the elements.
        /// </summary>
        private readonly Dictionary<CroSec, int> crosec_ind_ = new Dictionary<CroSec, int>();

        /// <summary>
        /// Maps each joint to its index, in order of first appearance in the model's joints.
        /// </summary>
        private readonly Dictionary<Joint, int> joint_ind_ = new Dictionary<Joint, int>();

        protected ModelTraverse()
        {
            _logger = new StringBuilder();
        }

        public void export(Model m, TextWriter sw)
        {
            _product = sw;
            // prepare runs before any begin hook, so a subclass can set up state, such as the
            // thread culture, before output starts.
            prepare();
            beginModel(m);
            beginMaterials(m.materials);
            foreach (var mat in m.materials)
            {
                visitMaterial(m, mat);
            }
            endMaterials(m.materials);

            // Both spellings of the cross-section hooks are called, begin hooks in one order and
            // end hooks in the reverse order, so a subclass may override either pair.
            beginCrossSections(m.crosecs);
            beginCrosssections(m.crosecs);
            // Cross sections are taken from the elements, not from m.crosecs, and each distinct
            // one is indexed and visited once, at its first use. For example, elements using A, B,
            // A give A=0, B=1 and two visitCroSec calls. Because this runs before the elements
            // section, crosec_ind works inside visitElement.
            foreach (var e in m.elems)
            {
                if (!crosec_ind_.ContainsKey(e.crosec))
                {
                    crosec_ind_[e.crosec] = crosec_ind_.Count;
                    visitCroSec(e.crosec);
                }
            }
            endCrosssections(m.crosecs);
            endCrossSections(m.crosecs);

            beginVertices(m.nodes);
            foreach (var v in m.nodes)
            {
                visitVertex(v);
            }
            endVertices(m.nodes);

            beginSupports(m.supports);
            foreach (var s in m.supports)
            {
                visitSupport(s);
            }
            endSupports(m.supports);

            beginElements(m.elems);
            foreach (var e in m.elems)
            {
                visitElement(m, e);
            }
            endElements(m.elems);

            var pls = new Dictionary<int, List<PointLoad>>();
            var eles = new Dictionary<int, List<ElementLoad>>();
            var mls = new Dictionary<int, List<MeshLoad>>();
            var sPloads = new Dictionary<int, List<Support>>();
            // Creates one empty bucket per load-case index, from 0 to NumberOfLoadCases-1. An
            // index outside that range makes the dictionary lookups below throw
            // KeyNotFoundException.
            for (var id = 0; id < m.lcActivation.NumberOfLoadCases; id++)
            {
                pls.Add(id, new List<PointLoad>());
                eles.Add(id, new List<ElementLoad>());
                mls.Add(id, new List<MeshLoad>());
                sPloads.Add(id, new List<Support>());
            }

            // A load goes into every load case its LcName maps to. For example, a point load whose
            // name maps to indices 0 and 2 appears in the lists of both cases.
            foreach (var pl in m.ploads)
            {
                foreach (int id in m.lcActivation.FebLoadCaseInds(pl.LcName))
                    pls[id].Add(pl); 
            }
            foreach (var el in m.eloads)
            {
                foreach (int id in m.lcActivation.FebLoadCaseInds(el.LcName))
                    eles[id].Add(el); 
            }
            foreach (var ml in m.mloads)
            {
                foreach (int id in m.lcActivation.FebLoadCaseInds(ml.LcName))
                    mls[id].Add(ml); 
            }

            beginLoadCases(m.lcActivation.NumberOfLoadCases);
            foreach (string loadCaseCombination in m.lcActivation.LoadCaseCombinationNames)
            {
                // TryGetValue leaves g null when this combination has no gravity, and the hooks
                // receive that null.
                m.gravities.TryGetValue(loadCaseCombination, out var g);
                // Only the first index of the combination is used, and its buckets feed every hook
                // of this case.
                int id = m.lcActivation.febLoadCaseInds(loadCaseCombination)[0];
                beginLoadCase(id, g, pls[id], eles[id], mls[id]);

                // Supports are visited again inside each load case, this time with the case's own
                // list.
                beginSupports(sPloads[id]);

                for (int i = 0; i < sPloads[id].Count; i++)
                    visitSupport(sPloads[id][i]);

                endSupports(sPloads[id]);

                beginPointLoads(id, pls[id]);
                for (int i = 0; i < pls[id].Count; i++)
                {
                    visitPointLoad(pls[id][i]);
                }
                endPointLoads(id, pls[id]);

                beginElementLoads(id, eles[id]);
                for (int i = 0; i < eles[id].Count; i++)
                {
                    visitElementLoad(m, eles[id][i]);
                }
                endElementLoads(id, eles[id]);

                beginMeshLoads(id, mls[id]);
                for (int i = 0; i < mls[id].Count; i++)
                {
                    visitMeshLoad(mls[id][i]);
                }
                endMeshLoads(id, mls[id]);
                endLoadCase(id, g, pls[id], eles[id], mls[id]);
            }
            endLoadCases(m.lcActivation.NumberOfLoadCases);

            // A joint is indexed just before visitJoint, so joint_ind works inside that call. A
            // joint listed twice keeps its first index but is visited twice.
            foreach (var jt in m.joints)
            {
                if (!joint_ind_.ContainsKey(jt))
                {
                    joint_ind_[jt] = joint_ind_.Count;
                }
                visitJoint(jt);
            }

            endModel(m);
            // Called last, after endModel, so a subclass can undo what prepare set up.
            finish();
        }

        public string getLog()
        {
            return _logger.ToString();
        }

        /// <summary>
        ///     retrieve the model index of a CroSec object
        ///     the model index is assigned while the elements' cross sections are traversed
        /// </summary>
        protected int crosec_ind(CroSec crosec)
        {
            // Throws KeyNotFoundException for a cross section that no element uses, since export
            // indexes only the elements' cross sections.
            return crosec_ind_[crosec];
        }

        protected int joint_ind(Joint joint)
        {
            return joint_ind_[joint];
        }

        /// <summary>
        /// Writes no line break, so a subclass can build one row from several calls and end it with
        /// println.
        /// </summary>
        protected void print(string str)
        {
            _product.Write(str);
        }

        protected void println(string str)
        {
            _product.WriteLine(str);
        }

        protected void printLog(string str)
        {
            _logger.Append(str);
        }

        protected void printLogln(string str)
        {
            _logger.AppendLine(str);
        }

        protected virtual void beginModel(Model m)
        {
        }

        protected virtual void endModel(Model m)
        {
        }

        protected virtual void beginVertices(List<Node> vs)
        {
        }

        protected virtual void endVertices(List<Node> vs)
        {
        }

        protected virtual void beginSupports(List<Support> sps)
        {
        }

        protected virtual void endSupports(List<Support> sps)
        {
        }

        protected virtual void beginElements(List<ModelElement> es)
        {
        }

        protected virtual void endElements(List<ModelElement> es)
        {
        }

        protected virtual void beginMaterials(List<FemMaterial> ms)
        {
        }

        protected virtual void endMaterials(List<FemMaterial> ms)
        {
        }

        protected virtual void beginPointLoads(int lc, List<PointLoad> ps)
        {
        }

        protected virtual void endPointLoads(int lc, List<PointLoad> ps)
        {
        }

        protected virtual void beginElementLoads(int lc, List<ElementLoad> ps)
        {
        }

        protected virtual void endElementLoads(int lc, List<ElementLoad> ps)
        {
        }

        protected virtual void beginMeshLoads(int lc, List<MeshLoad> ps)
        {
        }

        protected virtual void endMeshLoads(int lc, List<MeshLoad> ps)
        {
        }

        protected virtual void beginLoadCases(int num_lcs)
        {
        }

        protected virtual void endLoadCases(int num_lcs)
        {
        }

        protected virtual void beginCrossSections(List<CroSec> cs)
        {
        }

        protected virtual void endCrossSections(List<CroSec> cs)
        {
        }

        protected virtual void beginLoadCase(int id,
            GravityLoad g,
            List<PointLoad> pls,
            List<ElementLoad> els,
            List<MeshLoad> mls)
        {
        }

        protected virtual void endLoadCase(int id,
            GravityLoad g,
            List<PointLoad> pls,
            List<ElementLoad> els,
            List<MeshLoad> mls)
        {
        }

        protected virtual void beginCrosssections(List<CroSec> cs)
        {
        }

        protected virtual void endCrosssections(List<CroSec> cs)
        {
        }

        /// <summary>
        /// Required pair: export calls prepare before the first begin hook and finish after
        /// endModel.
        /// </summary>
        protected abstract void prepare();
        protected abstract void finish();

        protected virtual void visitVertex(Node v)
        {
        }

        protected virtual void visitElement(Model model, ModelElement e)
        {
        }

        protected virtual void visitSupport(Support s)
        {
        }

        protected virtual void visitMaterial(Model model, FemMaterial m)
        {
        }

        protected virtual void visitCroSec(CroSec c)
        {
        }

        protected virtual void visitPointLoad(PointLoad p)
        {
        }

        protected virtual void visitElementLoad(Model model, ElementLoad l)
        {
        }

        protected virtual void visitMeshLoad(MeshLoad m)
        {
        }

        protected virtual void visitJoint(Joint m)
        {
        }
    }
}
