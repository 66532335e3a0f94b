/*
 * Runs an evolutionary topology optimisation on shell elements. The selected membranes are meshed
 * together. In each iteration the FE model is solved and its element sensitivities are copied into
 * the mesh. BESOShell_Algorithm then decides which faces stay solid under a volume budget, and
 * that activation is pushed back to the FE model. BESOShell drives the loop and keeps a model
 * snapshot per iteration, while BESOShell_Algorithm holds the current volume and the per-step
 * histories of C and volume used for the convergence test.
 */
using Quadaria.Elements;
using Quadaria.Geometry;
using Quadaria.Loads;
using Quadaria.Loads.Combination;
using Quadaria.Models;
using Quadaria.Utilities;
using feb;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Quadaria.Licenses;
using static feb.MsgHandler;
using static feb.MSG_CODES;
using Model = Quadaria.Models.Model;
using KMesh = Quadaria.Utilities.KMesh;

namespace Quadaria.Algorithms
{
    public class BESOShell_Algorithm
    {
        private readonly KMesh.Mesh mesh_;
        private readonly BESOShellProcedure.FilterScheme filter_;

        private readonly double ER_; // evolutionary rate
        private readonly double AR_max_;
        private readonly double V_target_; // target volume
        private readonly int N_history_; // the size of history

        private double V_current_; // the variable for the volume

        // these are the faces which have a value greater than zero
        private List<KMesh.Face> active_faces;

        // these two are just history for all iterations
        private readonly List<double> C_history_ = new List<double>();
        private readonly List<double> V_history_ = new List<double>();

        /// <summary>
        /// Sums face area, and area times height, over all faces to get the total possible volume.
        /// The volume of faces that are already solid becomes the start volume, and the target is
        /// Vtarget_ratio of the total, e.g. 0.4 of 50 gives 20.
        /// </summary>
        public BESOShell_Algorithm(
            KMesh.Mesh mesh,
            BESOShellProcedure.FilterScheme filter,
            double ER,
            double ARmax,
            double Vtarget_ratio,
            int N
            )
        {
            this.filter_ = filter;
            this.ER_ = ER;
            this.AR_max_ = ARmax;
            // mesh_ must be set before the loop below, because elems reads its faces.
            this.mesh_ = mesh;
            this.N_history_ = N;
            this.V_current_ = 0;

            double surfaceArea = 0;
            double maxVolume = 0;

            foreach (KMesh.Face f in elems)
            {
                KMesh.Vec3d center;
                double area = f.faceArea(mesh, out center);
                double vol = area * f.height;

                surfaceArea += area;
                maxVolume += vol;

                if (f.solid)
                    V_current_ += vol;
            }

            this.V_target_ = Vtarget_ratio * maxVolume;

            // The filter's characteristic length is twice the side of a square with the mean face
            // area, e.g. an area of 100 over 25 faces gives sqrt(4)*2 = 4.
            double charLength = System.Math.Sqrt(surfaceArea / elems.Count) * 2;
            filter.setCharacteristicElementLength(charLength);
        }

        public List<KMesh.Face> activeElems => this.active_faces;

        public List<double> CHistory => this.C_history_;

        public List<double> VHistory => this.V_history_;

        /// <summary>
        /// Returns the convergence criteria, the minimum is zero
        /// </summary>
        public double convergence_criteria()
        {
            // If there are not enough data we set it to something that is not close to zero
            if (this.C_history_.Count < this.N_history_) return double.MaxValue;
            // A latest value of zero also returns MaxValue, which avoids dividing by zero below.
            if (C_history_[C_history_.Count - 1] == 0) return double.MaxValue;

            // Compares the latest C with the value N_history_-1 steps earlier, e.g. with N 5 and C
            // values 98 then 100 the result is |2/100| = 0.02.
            double numerator = (C_history_[this.C_history_.Count - 1] - this.C_history_[this.C_history_.Count - this.N_history_]); // current - previous
            double denominator = C_history_[this.C_history_.Count - 1];

            return System.Math.Abs(numerator / denominator);
        }

        protected List<KMesh.Face> elems => this.mesh_.Faces;

        public void step()
        {
            this.active_faces = new List<KMesh.Face>();

            // Smoothed values are read by face index, so the filter must return at least one value
            // per face, in mesh order.
            List<double> smoothedSensitivities = filter_.smoothedFaceProps(mesh_);

            for (int i = 0; i < this.elems.Count; i++)
                this.elems[i].updateSensititivy(smoothedSensitivities[i]);

            // minV is this step's volume budget: it moves by the fraction ER_ toward V_target_
            // without passing it, e.g. a volume of 10 with ER 0.02 and target 9.9 gives 9.9 rather
            // than 9.8.
            double minV;
            if (V_current_ > V_target_)
            {
                minV = V_current_ * (1 - ER_);
                if (minV < V_target_) minV = V_target_;
            }
            else
            {
                minV = V_current_ * (1 + ER_);
                if (minV > V_target_) minV = V_target_;
            }

            double totalAdded = 0;

            // Faces are visited in the Face type's own sort order on a copy, so that order decides
            // which faces fill the budget first, while elems keeps mesh order for indexing.
            List<KMesh.Face> elems = new List<KMesh.Face>(this.elems);
            elems.Sort();

            V_current_ = 0;

            foreach (KMesh.Face elem in elems)
            {
                KMesh.Vec3d center;
                double vol = elem.faceVolume(this.mesh_, out center);

                // A face that would overflow the budget turns void, but the loop goes on, so later
                // smaller faces can still fit. A solid face that fits stays solid. A void face
                // that fits is revived only while revived faces stay below AR_max_ as a fraction
                // of all faces.
                if (this.V_current_ + vol > minV) { elem.solid = false; }
                else if (elem.solid)
                {
                    this.V_current_ += vol;
                    this.active_faces.Add(elem);
                }
                else if (totalAdded / this.elems.Count < AR_max_)
                {
                    this.V_current_ += vol;
                    totalAdded += 1;
                    elem.solid = true;
                    this.active_faces.Add(elem);
                }
            }

            // C sums volume times characteristic value over every face, void ones included, and is
            // recorded once per step together with the new volume.
            double C = 0;

            for (int i = 0; i < this.elems.Count; i++)
            {
                KMesh.Vec3d center;
                C += this.elems[i].faceVolume(mesh_, out center) * this.elems[i].characteristicValue;
            }
            this.C_history_.Add(C);
            this.V_history_.Add(V_current_);
        }
    }

    public static class BESOShell
    {
        public static void solve(Model inModel, List<string> elemIds,
          int maxIter, double targA, double er, double arMax, int n_hist, double conv,
          double rmin, double rexp, double softKillFactor,
          List<string> loadCaseIds,
          ref string info,
          Action<double> reportProgress,
          CancellationToken cancellationToken,
          out Model model, out List<Model> modelHist, out List<double> cHist, out List<double> vHist)
        {
            modelHist = new List<Model>();

            model = inModel.Clone();
            model.deepCloneFEModel();
            ModelBuilderFEB.AddLoadsAndSupports(model, model.lcActivation);

            model.febmodel.softKillFactor(softKillFactor);

            // if the load case names are empty, use all of them
            if (loadCaseIds.Count == 0) loadCaseIds = model.lcCombinationCollection.LoadCaseIds.ToList();

            var lcaseInds = model.lcActivation.FebLoadCaseInds(model, loadCaseIds).ToList();

            if (lcaseInds.Count == 0)
                throw new Exception("No load cases are selected for BESO.");

            // Get the individual selected members
            Deform deform = new Deform(model.febmodel);
            Response response = new Response(deform);

            var added = new Dictionary<int, bool>();
            ShellMesh meshes = new ShellMesh();
            var shells = new List<ModelMembrane>();
            var shellsIndices = new List<int>();

            // Each selected index is taken once across all ids, non-membrane elements are skipped,
            // and each shell's FE mesh joins the combined ShellMesh.
            foreach (string Id in elemIds)
                foreach (int i in model.element_selector.Select(Id))
                {
                    if (added.ContainsKey(i)) continue;
                    added[i] = true;
                    if (!(model.elems[i] is ModelMembrane shell)) continue;

                    shells.Add(shell);
                    shellsIndices.Add(i);
                    // Setting swigCMemOwn to false stops this C# wrapper from freeing the native
                    // mesh, which meshes goes on to use.
                    ShellMesh sm = shell.feMesh(model); sm.swigCMemOwn = false;
                    meshes.add(sm);
                }

            if (shells.Count == 0) throw new Exception("No shells are selected for the BESO procedure.");
            meshes.finalizeConstruction();

            BESOShellProcedure.MeshFebBeso wrapper = new BESOShellProcedure.MeshFebBeso(model.febmodel, meshes, softKillFactor);
            BESOShellProcedure.FilterScheme beso_filter = new BESOShellProcedure.FilterScheme(rmin, rexp);

            BESOShell_Algorithm alg = new BESOShell_Algorithm(wrapper, beso_filter, er, arMax, targA, n_hist);


            // With a negative rmin, info reports the radius the filter holds after the algorithm's
            // constructor has set its characteristic length.
            if (rmin < 0) info += "\nRmin = " + beso_filter.rmin;

            for (int iter = 0; iter < maxIter; iter++)
            {
                reportProgress((double)iter / maxIter);
                if (cancellationToken.IsCancellationRequested) break;
                // Sensitivities are synced only after the response is updated, and activation only
                // after step has chosen the solid faces, so each FE solve sees the previous step's
                // layout.
                response.update();

                wrapper.syncElementSensitivity(model.febmodel, lcaseInds);

                alg.step();
                wrapper.syncElementActivation();

                if (cancellationToken.IsCancellationRequested) break;
                // Each snapshot is a clone synced from the mesh, so modelHist holds one layout per
                // completed step; a cancel just before it leaves that step unrecorded.
                Model mclone = model.Clone();

                wrapper.syncQuadariaModel(mclone, shellsIndices);

                modelHist.Add(mclone);

                if (alg.convergence_criteria() < conv)
                    break;

                model.febmodel.touch(); // or the response will not update
            }

            wrapper.syncQuadariaModel(model, shellsIndices);
            // cHist and vHist are the algorithm's own history lists, with one entry per step
            // taken.
            cHist = alg.CHistory;
            vHist = alg.VHistory;

            model.result_type = "LoadCase";
            model.dp.SetDisplayLoadCase(model,
                model.lcCombinationCollection.OrderedLoadCaseCombinations.Select(i => i.Name).First()
            );

            GC.KeepAlive(response);
            GC.KeepAlive(deform);
        }
    }
}
