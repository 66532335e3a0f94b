/*
 * Runs a fixed, visitor-style walk over a Model and lets subclasses produce an export through hook
 * methods. export stores the target writer and calls prepare. It then visits materials, cross
 * sections, nodes, supports and elements, followed by each load case with its gravity, supports,
 * point, element and mesh loads, then joints, and it ends with endModel and finish. Every hook
 * except prepare and finish has an empty default, so a subclass overrides only what it needs.
 * Output goes to the shared _product writer through print and println, while diagnostics collect
 * in a separate log that getLog returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Quadaria.Models;
using Quadaria.CrossSections;
using Quadaria.Elements;
using Quadaria.Loads;
using Quadaria.Materials;
using Quadaria.Nodes;
using Quadaria.Supports;
using System.IO;

namespace Quadaria.Exporters.Deprecated
{
    /// <summary>
    /// Abstract traversal for model data structure. Applicable to derive
    /// components for an exporter or solver interface.
    /// The virtual methods can be overriden to print text to the output writer.
    /// The export-method can not be overriden since it prescribes the order
    /// in which the model data is passed to the writer. The structure follows the visitor pattern
    /// with beginSomething/endSomething and visitSomething, where visit is called for each Something object.
    /// </summary>
    public abstract class ModelTraverse
    {

        /// <summary>
        /// Created once per instance and never cleared, so log text from several export calls on
        /// the same instance accumulates.
        /// </summary>
        StringBuilder _logger;

        /// <summary>Output text writer</summary>
        protected TextWriter _product;

        /// <summary>Default constructor</summary>
        protected ModelTraverse()
        {
            _logger = new StringBuilder();
        }

        /// <summary>Method that causes the FEM model to be exported.</summary>
        public void export(Model m, TextWriter sw)
        {
            // Must be assigned before prepare, since prepare and every hook may write through
            // print and println.
            _product = sw;

            prepare();

            beginModel(m);

            beginMaterials(m.materials);
            foreach (FemMaterial mat in m.materials)
            {
                visitMaterial(mat);
            }
            endMaterials(m.materials);

            // Both spellings of the cross-section hooks are called, nested: beginCrossSections
            // wraps beginCrosssections, and the end calls close in reverse order. A subclass
            // overriding either variant receives the same list.
            beginCrossSections(m.crosecs);
            beginCrosssections(m.crosecs);
            foreach (CroSec crosec in m.crosecs)
            {
                visitCroSec(crosec);
            }
            endCrosssections(m.crosecs);
            endCrossSections(m.crosecs);

            beginVertices(m.nodes);
            foreach (Node node in m.nodes)
            {
                visitVertex(node);
            }
            endVertices(m.nodes);

            beginSupports(m.supports);
            foreach (Support supp in m.supports)
            {
                visitSupport(supp);
            }
            endSupports(m.supports);

            beginElements(m.elems);
            foreach (ModelElement el in m.elems)
            {
                visitElement(m, el);
            }
            endElements(m.elems);

            // Loads are bucketed by load-case index so each case can be emitted together. Buckets
            // exist only for indices 0 to numLC - 1.
            Dictionary<int, List<PointLoad>> load_cases_pls = new Dictionary<int, List<PointLoad>>();
            Dictionary<int, List<ElementLoad>> load_cases_els = new Dictionary<int, List<ElementLoad>>();
            Dictionary<int, List<MeshLoad>> load_cases_mls = new Dictionary<int, List<MeshLoad>>();
            Dictionary<int, List<Support>> load_cases_sps = new Dictionary<int, List<Support>>();

            for (int i = 0; i < m.numLC; ++i)
            {
                load_cases_pls.Add(i, new List<PointLoad>());
                load_cases_els.Add(i, new List<ElementLoad>());
                load_cases_mls.Add(i, new List<MeshLoad>());
                load_cases_sps.Add(i, new List<Support>());
            }
            // The dictionary indexer throws KeyNotFoundException when a load's loadcase is
            // negative or not below numLC. For example, with numLC = 2 a point load in case 1 goes
            // to bucket 1, while one in case 2 stops the export with that exception.
            foreach (PointLoad pl in m.ploads)
            {
                load_cases_pls[pl.loadcase].Add(pl);
            }
            foreach (ElementLoad eload in m.eloads)
            {
                load_cases_els[eload.loadcase].Add(eload);
            }

            foreach (MeshLoad mload in m.mloads)
            {
                load_cases_mls[mload.loadcase].Add(mload);
            }

            // With numLC = 0 the loop body never runs, but beginLoadCases and endLoadCases are
            // still called.
            beginLoadCases(m.numLC);
            for (int i = 0; i < m.numLC; ++i)
            {
                // TryGetValue leaves g null when a load case has no gravity entry, so
                // beginLoadCase and endLoadCase have to accept a null GravityLoad.
                GravityLoad g = null;
                m.gravities.TryGetValue(i, out g);
                beginLoadCase(i, g, load_cases_pls[i], load_cases_els[i], load_cases_mls[i]);

                // Within a load case the order is supports, point loads, element loads and mesh
                // loads, bracketed by beginLoadCase and endLoadCase, which already receive the
                // full load lists up front.
                beginSupports(load_cases_sps[i]);
                for (int j = 0; j < load_cases_sps[i].Count; ++j)
                {
                    visitSupport(load_cases_sps[i][j]);
                }
                endSupports(load_cases_sps[i]);

                beginPointLoads(i, load_cases_pls[i]);
                for (int j = 0; j < load_cases_pls[i].Count; ++j)
                {
                    visitPointLoad(load_cases_pls[i][j]);
                }
                endPointLoads(i, load_cases_pls[i]);

                beginElementLoads(i, load_cases_els[i]);
                for (int j = 0; j < load_cases_els[i].Count; ++j)
                {
                    visitElementLoad(m, load_cases_els[i][j]);
                }
                endElementLoads(i, load_cases_els[i]);

                beginMeshLoads(i, load_cases_mls[i]);
                for (int j = 0; j < load_cases_mls[i].Count; ++j)
                {
                    visitMeshLoad(load_cases_mls[i][j]);
                }
                endMeshLoads(i, load_cases_mls[i]);

                endLoadCase(i, g, load_cases_pls[i], load_cases_els[i], load_cases_mls[i]);
            }
            endLoadCases(m.numLC);

            // Joints are visited after all load cases, with no begin or end hook around them.
            foreach (CroSec_Joint joint in m.joints)
            {
                visitJoint(joint);
            }

            endModel(m);

            finish();
        }

        #region Dump Functions
        /// <summary>
        /// print and println depend on _product, which stays null until export assigns it, so they
        /// work only from within or after an export.
        /// </summary>
        protected void print(String str)
        {
            _product.Write(str);
        }

        protected void println(String str)
        {
            _product.WriteLine(str);
        }

        /// <summary>
        /// Log text goes to the internal builder rather than to the product writer, and getLog
        /// returns it.
        /// </summary>
        protected void printLog(String str)
        {
            _logger.Append(str);
        }

        protected void printLogln(String str)
        {
            _logger.AppendLine(str);
        }

        public String getLog()
        {
            return _logger.ToString();
        }
        #endregion

        #region beginEnd
        /// <summary>
        /// prepare runs right after the writer is set and before beginModel; finish runs last,
        /// after endModel.
        /// </summary>
        protected abstract void prepare();

        protected abstract void finish();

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

        /// <summary> This routine is called at the beginning of each load case listing.  </summary>
        protected virtual void beginLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
        {
        }

        /// <summary> This routine is called at the end of each load case listing.  </summary>
        protected virtual void endLoadCase(int id, GravityLoad g, List<PointLoad> pls, List<ElementLoad> els, List<MeshLoad> mls)
        {
        }

        /// <summary>
        /// This is the inner pair of cross-section hooks, called inside beginCrossSections and
        /// endCrossSections.
        /// </summary>
        protected virtual void beginCrosssections(List<CroSec> cs)
        {
        }

        protected virtual void endCrosssections(List<CroSec> cs)
        {
        }
        #endregion

        #region Visit*
        protected virtual void visitVertex(Node v)
        {
        }

        /// <summary>
        /// visitElement and visitElementLoad receive the whole Model alongside the item being
        /// visited.
        /// </summary>
        protected virtual void visitElement(Model model, ModelElement e)
        {
        }

        protected virtual void visitSupport(Support s)
        {
        }

        protected virtual void visitMaterial(FemMaterial m)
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

        /// <summary>
        /// Called once for each entry in m.joints.
        /// </summary>
        protected virtual void visitJoint(CroSec_Joint m)
        {
        }
        #endregion
    }
}
