// Stand-in of the native finite-element engine (libquadaria): second order theory, buckling, eigenmodes, natural vibrations and nonlinear analyses.
//
// All analyses derive from Deform (engine.h) and leave their results where the linear analysis
// leaves its own: displacements and reactions per load case in Model::results. Eigen problems
// write mode i into the i-th load case of the load case combination they are run for.
#pragma once

#include "engine.h"

namespace feb {

using SpMat = Eigen::SparseMatrix<double>;

// which normal forces enter the geometric stiffness: with lt0 the compressive ones (beyond
// lt0Limit), with gt0 the tensile ones (beyond gt0Limit); with neither flag all of them
struct NIIFilter {
  bool lt0 = false, gt0 = false;
  double lt0Limit = 0, gt0Limit = 0;
  double operator()(double n) const {
    bool com = lt0 || !gt0, ten = gt0 || !lt0;
    if (n < 0) return com && (!lt0 || n <= -std::abs(lt0Limit)) ? n : 0;
    return ten && (!gt0 || n >= std::abs(gt0Limit)) ? n : 0;
  }
};

// global geometric stiffness of a line element (zero for other elements)
MatX geometricStiffness(const Element& e, double n);
// equivalent global nodal loads of the imperfections (inclination, bow) of a line element in load
// case lc under the normal force n
VecX imperfectionLoads(const Element& e, int lc, double n);
// normal force of a line element in load case lc (mean of both ends, tension positive)
double normalForce(const Element& e, int lc);

// state of one step of a nonlinear analysis
struct SolutionInfo {
  double load_fac = 0;
  int n_iter = 0;
  double overall_err = 0, conv_rate = 0;
  int load_step_ind = 0;
  double force_abs = 0, force_err = 0, force_err_rel = 0, disp_abs = 0, disp_err = 0, disp_err_rel = 0;
};

// the equation system of a load case in the nodes' axes: free dofs and prescribed values
struct DofMap {
  int nd = 0;
  SpMat T;                          // global = T * node axes
  std::map<int, double> prescribed;
  std::vector<int> freeDofs, map;   // map: dof -> free index or -1
  // free: dofs with stiffness (and with translations also the translations of every node of an
  // element, which large displacements may stiffen) that no support prescribes
  DofMap(const Model& m, int lc, const SpMat& K, bool translations = false);
  SpMat restrict(const SpMat& K) const;  // K in node axes restricted to the free dofs
  VecX restrict(const VecX& v) const;
};

// global stiffness of the model with the element matrices of ke, in the nodes' axes, springs included
SpMat assemble(const Model& m, const std::function<MatX(const Element&)>& ke, bool springs);
SpMat nodeAxes(const Model& m);

class DeformNonLin : public Deform {
public:
  double equiTol = 1e-7;
  int maxEquiIter = 50, maxLoadInc = 10, returnAt = -1;
  bool converged_ = true;
  double equiError_ = 0;
  int nNeg = 0;
  std::vector<SolutionInfo> infos;
  VectReal loadFacs;
  // number of negative pivots of K (free dofs of load case lc)
  int negativePivots(const SpMat& K, int lc);
  VectIndexes loadCases(int lcc);
};

// second order theory for small deflections: the normal forces of each load case feed the
// geometric stiffness, iterated until the displacements change less than equiTol
class DeformThII : public DeformNonLin {
public:
  int lcThII = -1;
  NIIFilter nii;
  bool useInitialNII = false;
  int analyze(int lcc) override;
  int analyzeLoadCases(const VectIndexes& lcs);
  // the normal forces per element of load case lc (initial ones given by the caller if asked)
  VectReal normalForces(int lc) const;
};

// eigenmodes of the stiffness matrix (with the geometric one of the normal forces of niiLccs if
// given): K phi = lambda phi. Modes are scaled to a largest displacement of eigenFac, or (scaling
// 1) of 1
class Eigenform : public DeformThII {
public:
  int il = 1, iu = 1, maxIter = 100, sign = 1, scaling = -1, nIter = 0;
  double eps = 1e-8, eigenFac = 1;
  VectIndexes niiLccs;
  VectReal values;  // eigenvalues of the modes il..iu
  int analyze(int lcc) override;
  // writes the modes (columns of phi, free dofs) into the load cases of lcc
  void store(int lcc, const MatX& phi, const DofMap& d, const SpMat* M);
  // K and B on the free dofs of load case lc; the problem K phi = mu B phi
  virtual void matrices(int lc, SpMat& K, SpMat& B, DofMap*& d);
  // factor that scales the mode u
  virtual double scale(const VecX& u) const;
  // normal forces per element of the load cases of niiLccs (load case 0 if none)
  VectReal niiForces();
  // eigenvalue of the generalised problem from mu (the eigenvalue of L^-1 B L^-T, K = L L^T)
  virtual bool accept(double mu) const { return mu > 0; }
  virtual double value(double mu) const { return 1 / mu; }
};

// buckling: K phi = -lambda Kg(N) phi with the normal forces of the load cases of niiLccs
class Buckling : public Eigenform {
public:
  void matrices(int lc, SpMat& K, SpMat& B, DofMap*& d) override;
  bool accept(double mu) const override { return sign < 0 ? mu < 0 : mu > 0; }
};

// natural vibrations: K phi = omega^2 M phi with lumped masses of the elements and point masses;
// scaling 0: mass normalised modes, else a largest displacement of eigenFac
class NaturalVibe : public Eigenform {
public:
  double scale(const VecX& u) const override;
  VectReal frequencies, modalMasses, R, partR;
  std::vector<Vec3> partCoeffs, lumped;
  void matrices(int lc, SpMat& K, SpMat& B, DofMap*& d) override;
  int analyze(int lcc) override;
  VecX lumpedMass() const;  // 6 per node: translational masses
};

// incremental load steps with Newton-Raphson equilibrium iterations in large displacements
// (co-rotated line elements, total Lagrangian membranes; shells stay linear); a step that fails is
// bisected
class DeformBisec : public DeformNonLin {
public:
  int nLoadSteps = 10, maxLimitIter = 10;
  double limitTol = 1e-3, reached = 0;  // reached: load factor of the last equilibrium found
  bool withThII = true;
  int analyze(int lcc) override;
  // internal forces (global) and tangent stiffness (node axes) at the displacements u
  void internal(const VecX& u, VecX& fint, SpMat* Kt) const;
  // solves load case lc: returns false if the full load was not reached
  virtual bool solveLoadCase(int lc, const VecX& f, const std::map<int, double>& prescribed, VecX& u);
  bool newton(const VecX& f, double lam, const DofMap& d, const std::map<int, double>& prescribed, VecX& u,
              SolutionInfo& si);
};

// arc length: the load factor follows from a constraint on the length of each step
class ArcLength : public DeformBisec {
public:
  int targetEquiIter = 5;
  double initLoadFac = 0.1;
  bool solveLoadCase(int lc, const VecX& f, const std::map<int, double>& prescribed, VecX& u) override;
};

// a step of a calculation flow in second order theory
class DeformThIIStep : public DeformThIStep {
public:
  NIIFilter nii;
  double tol = 1e-7;
  int maxIter = 50;
  bool tryMerge(CalculationStep* other) override;
  int solve(Model& m, const VectIndexes& lcs) override;
};

// dynamic relaxation with kinetic damping
class DynamicRelax : public DeformBisec {
public:
  double timeStep = 1, massFac = 1;
  bool solveLoadCase(int lc, const VecX& f, const std::map<int, double>& prescribed, VecX& u) override;
};

// form finding by updated geometry: the loads of load case 0 in nInc linear increments, the nodes
// moved by each increment's displacements (scaled so that the largest total deflection reaches
// target, if given)
class FormFinder {
public:
  Model* model = nullptr;
  int nInc = 1;
  double target = -1, maxTot = 0;
  std::unique_ptr<Model> result;  // the model being formed; findForm hands it over to the caller
  Model* findForm();
};

// buckling lengths of the line elements (y, z, lateral torsional): the user's where given (> 0), else
// the length of the straight chain of elements between supports, branches and kinks
class BucklingLength {
public:
  VectReal y, z, lt;
  explicit BucklingLength(const Model& m);
};

}  // namespace feb
