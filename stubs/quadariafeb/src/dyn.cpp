// Stand-in of the native finite-element engine (libquadaria): second order theory, buckling, eigenmodes, natural vibrations and nonlinear analyses.
#include "dyn.h"

#include <algorithm>
#include <numeric>
#include <stdexcept>

namespace feb {

namespace {

MatX blockRotation(const Mat3& R, int nNodes) {
  MatX T = MatX::Zero(6 * nNodes, 6 * nNodes);
  for (int i = 0; i < 2 * nNodes; i++) T.block<3, 3>(3 * i, 3 * i) = R;
  return T;
}

// the load cases of load case combination lcc (all if lcc < 0)
VectIndexes loadCasesOf(const Model& m, int lcc) {
  VectIndexes lcs;
  if (lcc < 0) {
    for (int i = 0; i < m.numLC; i++) lcs.push_back(i);
  } else if (lcc < (int)m.lccs.size()) {
    lcs = m.lccs[lcc]->lcs;
  } else {
    throw std::out_of_range("load case combination index out of range");
  }
  return lcs;
}

void scatter(std::vector<Eigen::Triplet<double>>& trip, const Element& e, const MatX& k) {
  int nn = (int)e.nodes.size();
  for (int a = 0; a < nn; a++)
    for (int i = 0; i < 6; i++)
      for (int b = 0; b < nn; b++)
        for (int j = 0; j < 6; j++) {
          double v = k(6 * a + i, 6 * b + j);
          if (v != 0) trip.emplace_back(6 * e.nodes[a] + i, 6 * e.nodes[b] + j, v);
        }
}

SpMat springs(const Model& m) {
  int nd = 6 * (int)m.nodes.size();
  std::vector<Eigen::Triplet<double>> ts;
  for (const auto& bc : m.bcs)
    if (bc->type == BoundaryCondition::stiffness && bc->node < (int)m.nodes.size())
      ts.emplace_back(6 * bc->node + bc->dof, 6 * bc->node + bc->dof, bc->val);
  SpMat S(nd, nd);
  S.setFromTriplets(ts.begin(), ts.end());
  return S;
}

const char* const KINEMATIC = "The stiffness matrix is singular: the structure can move without deformation.";

}  // namespace

// ---------------------------------------------------------------- first order analysis

int Deform::analyze(int lcc) {
  modes = model->solve(loadCasesOf(*model, lcc));
  return 0;
}

// ---------------------------------------------------------------- geometric stiffness

MatX localGeometricStiffness(double n, double L, bool bending) {
  MatX G = MatX::Zero(12, 12);
  if (L <= 0 || n == 0) return G;
  if (!bending) {
    for (int i : {1, 2}) {
      G(i, i) = G(i + 6, i + 6) = n / L;
      G(i, i + 6) = G(i + 6, i) = -n / L;
    }
    return G;
  }
  double f = n / (30 * L);
  int iy[4] = {1, 5, 7, 11}, iz[4] = {2, 4, 8, 10};
  double gy[4][4] = {{36, 3 * L, -36, 3 * L},
                     {3 * L, 4 * L * L, -3 * L, -L * L},
                     {-36, -3 * L, 36, -3 * L},
                     {3 * L, -L * L, -3 * L, 4 * L * L}};
  double gz[4][4] = {{36, -3 * L, -36, -3 * L},
                     {-3 * L, 4 * L * L, 3 * L, -L * L},
                     {-36, 3 * L, 36, 3 * L},
                     {-3 * L, -L * L, 3 * L, 4 * L * L}};
  for (int i = 0; i < 4; i++)
    for (int j = 0; j < 4; j++) {
      G(iy[i], iy[j]) += f * gy[i][j];
      G(iz[i], iz[j]) += f * gz[i][j];
    }
  return G;
}

namespace {

// local stiffness plus geometric stiffness, both condensed over the element's releases
MatX condensedGeometric(const ElementStraightLine& l, double n, double length) {
  MatX G = localGeometricStiffness(n, length, l.bending());
  if (l.releases.empty()) return G;
  MatX K = l.localStiffness(), KG = K + G;
  VecX f = VecX::Zero(12);
  l.condensed(KG, f);
  l.condensed(K, f);
  return KG - K;
}

}  // namespace

MatX geometricStiffness(const Element& e, double n) {
  auto* l = dynamic_cast<const ElementStraightLine*>(&e);
  if (!l || dynamic_cast<const Spring3D*>(&e)) return MatX::Zero(6 * e.nodes.size(), 6 * e.nodes.size());
  MatX T = blockRotation(l->axes(), 2) * l->offsetMatrix();
  return T.transpose() * condensedGeometric(*l, n, l->length()) * T;
}

VecX imperfectionLoads(const Element& e, int lc, double n) {
  VecX f = VecX::Zero(6 * e.nodes.size());
  auto* l = dynamic_cast<const ElementStraightLine*>(&e);
  if (!l || dynamic_cast<const Spring3D*>(&e) || n == 0) return f;
  double L = l->length();
  VecX fl = VecX::Zero(12);
  for (const AppliedLoad& al : e.loads) {
    auto* g = dynamic_cast<const LoadOnLine*>(al.load.get());
    if (al.lc != lc || !g || g->kind != LoadOnLine::Imperfection) continue;
    // as the core draws it, psi and kapa are a rotation and a curvature about the local axes:
    // v0(x) = psi_z x - kapa_z x (L - x) / 2 along local y, w0(x) = -psi_y x + kapa_y x (L - x) / 2
    // along local z. The normal force turns the bow into the load q = n v0'' = n kapa_z (n w0'' =
    // -n kapa_y) along the element and the inclination into the forces +- n v0' at its ends
    Vec3 psi = al.fac * Vec3(0, g->eps0.z(), -g->eps0.y()), q = n * al.fac * Vec3(0, g->kapa0.z(), -g->kapa0.y());
    fl[1] += q.y() * L / 2 + n * psi.y();
    fl[7] += q.y() * L / 2 - n * psi.y();
    fl[5] += q.y() * L * L / 12;
    fl[11] -= q.y() * L * L / 12;
    fl[2] += q.z() * L / 2 + n * psi.z();
    fl[8] += q.z() * L / 2 - n * psi.z();
    fl[4] -= q.z() * L * L / 12;
    fl[10] += q.z() * L * L / 12;
  }
  if (fl.isZero()) return f;
  MatX K = l->localStiffness();
  l->condensed(K, fl);
  return (blockRotation(l->axes(), 2) * l->offsetMatrix()).transpose() * fl;
}

double normalForce(const Element& e, int lc) {
  auto* l = dynamic_cast<const ElementStraightLine*>(&e);
  if (!l || dynamic_cast<const Spring3D*>(&e) || !e.model->results[lc].ready) return 0;
  VecX F = l->endForces(lc);
  return (F[6] - F[0]) / 2;
}

// ---------------------------------------------------------------- assembly

SpMat nodeAxes(const Model& m) {
  int nd = 6 * (int)m.nodes.size();
  std::vector<Eigen::Triplet<double>> tt;
  for (const auto& n : m.nodes) {
    Mat3 Rt = n->hasCs ? Mat3(n->cs.R.transpose()) : Mat3::Identity();
    for (int b = 0; b < 2; b++)
      for (int i = 0; i < 3; i++)
        for (int j = 0; j < 3; j++)
          if (Rt(i, j) != 0) tt.emplace_back(6 * n->ind + 3 * b + i, 6 * n->ind + 3 * b + j, Rt(i, j));
  }
  SpMat T(nd, nd);
  T.setFromTriplets(tt.begin(), tt.end());
  return T;
}

SpMat assemble(const Model& m, const std::function<MatX(const Element&)>& ke, bool withSprings) {
  int nd = 6 * (int)m.nodes.size();
  std::vector<Eigen::Triplet<double>> trip;
  for (const auto& e : m.elems)
    if (e->counts()) scatter(trip, *e, ke(*e));
  SpMat K(nd, nd);
  K.setFromTriplets(trip.begin(), trip.end());
  SpMat T = nodeAxes(m);
  K = SpMat(T.transpose() * K * T);
  if (withSprings) K += springs(m);
  return K;
}

DofMap::DofMap(const Model& m, int lc, const SpMat& K, bool translations)
    : nd(6 * (int)m.nodes.size()), T(nodeAxes(m)), map(nd, -1) {
  for (const auto& bc : m.bcs)
    if (bc->type == BoundaryCondition::disp && bc->appliesTo(lc) && bc->node < (int)m.nodes.size())
      prescribed[6 * bc->node + bc->dof] += bc->val;
  VecX diag = K.diagonal();
  if (translations)
    for (const auto& e : m.elems)
      if (e->counts())
        for (int k : e->nodes)
          for (int j = 0; j < 3; j++) diag[6 * k + j] = std::max(diag[6 * k + j], 1.0);
  for (int i = 0; i < nd; i++)
    if (diag[i] > 0 && !prescribed.count(i)) {
      map[i] = (int)freeDofs.size();
      freeDofs.push_back(i);
    }
}

SpMat DofMap::restrict(const SpMat& K) const {
  std::vector<Eigen::Triplet<double>> tf;
  for (int k = 0; k < K.outerSize(); k++)
    for (SpMat::InnerIterator it(K, k); it; ++it)
      if (map[it.row()] >= 0 && map[it.col()] >= 0) tf.emplace_back(map[it.row()], map[it.col()], it.value());
  SpMat R(freeDofs.size(), freeDofs.size());
  R.setFromTriplets(tf.begin(), tf.end());
  return R;
}

VecX DofMap::restrict(const VecX& v) const {
  VecX r(freeDofs.size());
  for (size_t i = 0; i < freeDofs.size(); i++) r[i] = v[freeDofs[i]];
  return r;
}

VectIndexes DeformNonLin::loadCases(int lcc) { return loadCasesOf(*model, lcc); }

int DeformNonLin::negativePivots(const SpMat& K, int lc) {
  DofMap d(*model, lc, K);
  if (d.freeDofs.empty()) return 0;
  Eigen::SimplicialLDLT<SpMat> ldlt(d.restrict(K));
  if (ldlt.info() != Eigen::Success) return 0;
  VecX D = ldlt.vectorD();
  double m = D.cwiseAbs().maxCoeff();
  int n = 0;
  for (int i = 0; i < D.size(); i++) n += D[i] < -1e-11 * m;
  return n;
}

// ---------------------------------------------------------------- second order theory

VectReal DeformThII::normalForces(int lc) const {
  VectReal n(model->elems.size(), 0.0);
  for (const auto& e : model->elems) {
    if (!e->counts()) continue;
    double v = useInitialNII && !e->nII0.empty() ? e->nII0[0] : normalForce(*e, lc);
    n[e->ind_] = nii(v);
  }
  return n;
}

int DeformThII::analyze(int lcc) { return analyzeLoadCases(loadCases(lcc)); }

int DeformThII::analyzeLoadCases(const VectIndexes& lcs) {
  Model& m = *model;
  modes = m.solve(lcs);
  converged_ = true;
  equiError_ = 0;
  nNeg = 0;
  infos.clear();
  for (int lc : lcs) {
    if (lc < 0 || lc >= m.numLC) continue;
    VectReal n = normalForces(lc);
    VecX prev = m.results[lc].u;
    double err = 0;
    int it = 0;
    m.extraStiffness = [&n](const Element& e) { return geometricStiffness(e, n[e.ind_]); };
    m.extraLoads = [&n](const Element& e, int l) { return imperfectionLoads(e, l, n[e.ind_]); };
    for (it = 1; it <= std::max(maxEquiIter, 1); it++) {
      m.solve({lc});  // kinematic modes are those of the first order run (pivots below zero mean buckling: nNeg)
      err = (m.results[lc].u - prev).norm();
      prev = m.results[lc].u;
      if (!useInitialNII) n = normalForces(lc);
      if (err <= equiTol || useInitialNII) break;
    }
    nNeg = std::max(nNeg, negativePivots(assemble(m, [&m](const Element& e) -> MatX { return e.stiffness() + m.extraStiffness(e); }, true), lc));
    m.extraStiffness = nullptr;
    m.extraLoads = nullptr;
    m.results[lc].nII = n;
    for (const auto& e : m.elems)
      if (lc == lcThII || lc == lcs.back()) e->nII = n[e->ind_];
    SolutionInfo si;
    si.load_fac = 1;
    si.n_iter = it;
    si.disp_err = err;
    si.overall_err = err;
    infos.push_back(si);
    equiError_ = std::max(equiError_, err);
    converged_ = converged_ && err <= equiTol;
  }
  return 0;
}

bool DeformThIIStep::tryMerge(CalculationStep* other) {
  auto* o = dynamic_cast<DeformThIIStep*>(other);
  if (!o || o->nii.lt0 != nii.lt0 || o->nii.gt0 != nii.gt0 || o->nii.lt0Limit != nii.lt0Limit ||
      o->nii.gt0Limit != nii.gt0Limit || o->tol != tol || o->maxIter != maxIter)
    return false;
  return DeformThIStep::tryMerge(other);
}

int DeformThIIStep::solve(Model& m, const VectIndexes& lcs) {
  DeformThII d;
  d.model = &m;
  d.nii = nii;
  d.useInitialNII = useInitialNII;
  d.equiTol = tol;
  d.maxEquiIter = maxIter;
  d.analyzeLoadCases(lcs);
  return d.modes;
}

// ---------------------------------------------------------------- eigen problems

VectReal Eigenform::niiForces() {
  Model& m = *model;
  VectIndexes lcsN;
  for (int c : niiLccs)
    for (int l : loadCasesOf(m, c)) lcsN.push_back(l);
  if (lcsN.empty() && m.numLC > 0) lcsN.push_back(0);
  m.solve(lcsN);
  VectReal n(m.elems.size(), 0.0);
  for (const auto& e : m.elems) {
    double s = 0;
    for (int l : lcsN) s += e->counts() ? normalForce(*e, l) : 0.0;
    n[e->ind_] = nii(useInitialNII && !e->nII0.empty() ? e->nII0[0] : s);
  }
  return n;
}

// K with the geometric stiffness of the normal forces of niiLccs if given
void Eigenform::matrices(int lc, SpMat& K, SpMat& B, DofMap*& d) {
  if (niiLccs.empty()) {
    K = assemble(*model, [](const Element& e) { return e.stiffness(); }, true);
  } else {
    VectReal n = niiForces();
    K = assemble(*model, [&n](const Element& e) -> MatX { return e.stiffness() + geometricStiffness(e, n[e.ind_]); }, true);
  }
  d = new DofMap(*model, lc, K);
  B = SpMat();
}

void Buckling::matrices(int lc, SpMat& K, SpMat& B, DofMap*& d) {
  VectReal n = niiForces();
  K = assemble(*model, [](const Element& e) { return e.stiffness(); }, true);
  d = new DofMap(*model, lc, K);
  B = -assemble(*model, [&n](const Element& e) { return geometricStiffness(e, n[e.ind_]); }, false);
}

VecX NaturalVibe::lumpedMass() const {
  const Model& m = *model;
  VecX M = VecX::Zero(6 * m.nodes.size());
  for (const auto& e : m.elems) {
    if (!e->counts()) continue;
    double me = e->weight() * m.forceToMass / e->nodes.size();
    for (int k : e->nodes)
      for (int i = 0; i < 3; i++) M[6 * k + i] += me;
  }
  for (const auto& n : m.nodes)
    for (int i = 0; i < 3; i++) M[6 * n->ind + i] += n->mass_ * std::abs(n->massDir[i]);
  return M;
}

void NaturalVibe::matrices(int lc, SpMat& K, SpMat& B, DofMap*& d) {
  Eigenform::matrices(lc, K, B, d);
  VecX M = lumpedMass();
  SpMat Md(M.size(), M.size());
  for (int i = 0; i < M.size(); i++)
    if (M[i] != 0) Md.insert(i, i) = M[i];
  B = SpMat(d->T.transpose() * Md * d->T);
}

double Eigenform::scale(const VecX& u) const {
  double s = 0;
  for (size_t k = 0; k < model->nodes.size(); k++) s = std::max(s, u.segment<3>(6 * k).norm());
  // a mode that moves no node (a twist, say) is scaled by its norm: its translations are round-off
  if (s <= 1e-9 * u.norm()) return u.norm() > 0 ? 1 / u.norm() : 1.0;
  // scaling 1: the largest displacement is 1
  return (scaling != 1 && eigenFac > 0 ? eigenFac : 1.0) / s;
}

double NaturalVibe::scale(const VecX& u) const {
  if (scaling != 0) return Eigenform::scale(u);
  double mm = u.dot(lumpedMass().cwiseProduct(u));
  return mm > 0 ? 1 / std::sqrt(mm) : 1.0;
}

int Eigenform::analyze(int lcc) {
  Model& m = *model;
  VectIndexes lcs = lcc < 0 ? VectIndexes() : loadCasesOf(m, lcc);
  int top = lcs.empty() ? 0 : *std::max_element(lcs.begin(), lcs.end()) + 1;
  if (top > m.numLC) m.setNumberOfLoadCases(top);
  int lc = lcs.empty() ? 0 : lcs[0];
  SpMat K, B;
  DofMap* dp = nullptr;
  matrices(lc, K, B, dp);
  std::unique_ptr<DofMap> d(dp);
  int n = (int)d->freeDofs.size();
  values.clear();
  nIter = 1;
  if (n == 0) return 0;
  MatX Kd = MatX(d->restrict(K));
  std::vector<std::pair<double, int>> order;  // (eigenvalue, column)
  MatX phi;
  if (B.size() == 0) {
    Eigen::SelfAdjointEigenSolver<MatX> es(Kd);
    phi = es.eigenvectors();
    for (int i = 0; i < n; i++) order.emplace_back(es.eigenvalues()[i], i);
  } else {
    Eigen::LLT<MatX> llt(Kd);
    if (llt.info() != Eigen::Success) throw std::runtime_error(KINEMATIC);
    MatX L = llt.matrixL();
    MatX Bd = MatX(d->restrict(B));
    MatX C = L.triangularView<Eigen::Lower>().solve(L.triangularView<Eigen::Lower>().solve(Bd).transpose());
    Eigen::SelfAdjointEigenSolver<MatX> es(0.5 * (C + C.transpose()));
    phi = L.transpose().triangularView<Eigen::Upper>().solve(es.eigenvectors());
    double mmax = es.eigenvalues().cwiseAbs().maxCoeff();
    for (int i = 0; i < n; i++) {
      double mu = es.eigenvalues()[i];
      if (std::abs(mu) > 1e-12 * mmax && accept(mu)) order.emplace_back(value(mu), i);
    }
  }
  // eigenvalues of K ascending (as they come); those of the generalised problems by magnitude
  if (B.size() != 0)
    std::sort(order.begin(), order.end(), [](const std::pair<double, int>& a, const std::pair<double, int>& b) {
      return std::abs(a.first) < std::abs(b.first);
    });
  MatX sel(n, 0);
  for (int i = std::max(il, 1) - 1; i < iu && i < (int)order.size(); i++) {
    values.push_back(order[i].first);
    sel.conservativeResize(n, sel.cols() + 1);
    sel.col(sel.cols() - 1) = phi.col(order[i].second);
  }
  store(lcc, sel, *d, B.size() ? &B : nullptr);
  return 0;
}

void Eigenform::store(int lcc, const MatX& phi, const DofMap& d, const SpMat*) {
  if (lcc < 0) return;
  Model& m = *model;
  VectIndexes lcs = loadCasesOf(m, lcc);
  for (size_t i = 0; i < lcs.size(); i++) {
    LCResult& r = m.results[lcs[i]];
    r = LCResult();
    r.u = r.r = r.f = VecX::Zero(d.nd);
    if ((int)i < phi.cols()) {
      VecX ul = VecX::Zero(d.nd);
      for (size_t k = 0; k < d.freeDofs.size(); k++) ul[d.freeDofs[k]] = phi(k, i);
      r.u = d.T * ul;
      r.u *= scale(r.u);
    }
    r.ready = true;
  }
}

}  // namespace feb

namespace feb {

int NaturalVibe::analyze(int lcc) {
  Eigenform::analyze(lcc);
  Model& m = *model;
  frequencies.clear();
  modalMasses.clear();
  partCoeffs.clear();
  partR.clear();
  for (double v : values) frequencies.push_back(std::sqrt(std::max(v, 0.0)) / (2 * M_PI));
  VecX M = lumpedMass();
  int nn = (int)m.nodes.size();
  lumped.clear();
  for (int k = 0; k < nn; k++) lumped.push_back(M.segment<3>(6 * k));
  if (lcc < 0) return 0;
  VectIndexes lcs = loadCasesOf(m, lcc);
  VecX r = VecX::Zero(6 * nn);
  for (size_t i = 0; i < values.size() && i < lcs.size(); i++) {
    const VecX& u = m.results[lcs[i]].u;
    VecX Mu = M.cwiseProduct(u);
    double mm = u.dot(Mu);
    modalMasses.push_back(mm);
    Vec3 g = Vec3::Zero();
    for (int k = 0; k < nn; k++) g += Mu.segment<3>(6 * k);
    partCoeffs.push_back(mm > 0 ? Vec3(g / mm) : Vec3::Zero());
    if (!R.empty()) {
      r.setZero();
      for (int k = 0; k < nn; k++)
        for (int j = 0; j < 3; j++)
          r[6 * k + j] = R.size() == 3 ? R[j] : R.size() == 6 * (size_t)nn ? R[6 * k + j] : R.size() == 3 * (size_t)nn ? R[3 * k + j] : 0.0;
      partR.push_back(mm > 0 ? Mu.dot(r) / mm : 0.0);
    }
  }
  return 0;
}

// ---------------------------------------------------------------- large displacements

namespace {

// co-rotated line element: internal forces (global, and local in the co-rotated axes if asked) and
// tangent (global) at the element displacements ue
void corotated(const ElementStraightLine& l, const VecX& ue, VecX& fe, MatX& Ke, VecX* local = nullptr) {
  Mat3 R0 = l.axes();
  Vec3 Xa = l.endPos(0), Xb = l.endPos(1);
  double L0 = (Xb - Xa).norm();
  Vec3 xa = Xa + ue.segment<3>(0), xb = Xb + ue.segment<3>(6);
  double len = (xb - xa).norm();
  Vec3 e0 = R0.row(0).transpose(), e1 = (xb - xa) / len;
  Eigen::Quaterniond q = Eigen::Quaterniond::FromTwoVectors(e0, e1);
  Eigen::AngleAxisd aa(q);
  Vec3 thr = aa.angle() * aa.axis();
  Mat3 Rc = R0 * q.toRotationMatrix().transpose();
  VecX d = VecX::Zero(12);
  d[6] = len - L0;
  if (l.bending()) {
    d.segment<3>(3) = Rc * (Vec3(ue.segment<3>(3)) - thr);
    d.segment<3>(9) = Rc * (Vec3(ue.segment<3>(9)) - thr);
  }
  MatX K = l.localStiffness();
  VecX f0 = VecX::Zero(12);
  l.condensed(K, f0);
  VecX fl = K * d;
  double n = fl[6];
  if (local) *local = fl;
  MatX T = blockRotation(Rc, 2) * l.offsetMatrix();
  fe = T.transpose() * fl;
  MatX G = localGeometricStiffness(n, len, l.bending());
  if (!l.releases.empty()) G = condensedGeometric(l, n, len);
  Ke = T.transpose() * (K + G) * T;
}

// membrane triangle in total Lagrangian form: Green strains of its deformation, the membrane forces
// of its section from them (St. Venant-Kirchhoff)
void membrane(const TriMembrane3D& t, const VecX& ue, VecX& fe, MatX& Ke) {
  Mat3 R = t.axes();
  double x[3], y[3];
  for (int i = 0; i < 3; i++) {
    Vec3 p = R * (t.pos(i) - t.pos(0));
    x[i] = p.x();
    y[i] = p.y();
  }
  double A2 = (x[1] - x[0]) * (y[2] - y[0]) - (x[2] - x[0]) * (y[1] - y[0]), area = std::abs(A2) / 2;
  // gradients of the linear shape functions in the reference plane
  double dx[3] = {(y[1] - y[2]) / A2, (y[2] - y[0]) / A2, (y[0] - y[1]) / A2};
  double dy[3] = {(x[2] - x[1]) / A2, (x[0] - x[2]) / A2, (x[1] - x[0]) / A2};
  Vec3 g1 = Vec3::Zero(), g2 = Vec3::Zero();  // columns of the deformation gradient
  for (int i = 0; i < 3; i++) {
    Vec3 xi = t.pos(i) + ue.segment<3>(6 * i);
    g1 += dx[i] * xi;
    g2 += dy[i] * xi;
  }
  Vec3 E(0.5 * (g1.dot(g1) - 1), 0.5 * (g2.dot(g2) - 1), g1.dot(g2));
  Mat3 A, D;
  t.surfcs()->stiffness(0, A, D);
  Vec3 S = A * E;
  Eigen::Matrix<double, 3, 9> B;
  for (int i = 0; i < 3; i++) {
    B.block<1, 3>(0, 3 * i) = dx[i] * g1.transpose();
    B.block<1, 3>(1, 3 * i) = dy[i] * g2.transpose();
    B.block<1, 3>(2, 3 * i) = dy[i] * g1.transpose() + dx[i] * g2.transpose();
  }
  Eigen::Matrix<double, 9, 1> f9 = area * B.transpose() * S;
  Eigen::Matrix<double, 9, 9> K9 = area * B.transpose() * A * B;
  for (int i = 0; i < 3; i++)
    for (int j = 0; j < 3; j++)
      K9.block<3, 3>(3 * i, 3 * j) += area * (dx[i] * S[0] * dx[j] + dy[i] * S[1] * dy[j] + S[2] * (dx[i] * dy[j] + dy[i] * dx[j])) * Mat3::Identity();
  fe = VecX::Zero(18);
  Ke = MatX::Zero(18, 18);
  for (int i = 0; i < 3; i++) {
    fe.segment<3>(6 * i) = f9.segment<3>(3 * i);
    for (int j = 0; j < 3; j++) Ke.block<3, 3>(6 * i, 6 * j) = K9.block<3, 3>(3 * i, 3 * j);
  }
}

}  // namespace

void DeformBisec::internal(const VecX& u, VecX& fint, SpMat* Kt) const {
  const Model& m = *model;
  int nd = 6 * (int)m.nodes.size();
  VecX f = VecX::Zero(nd);
  std::vector<Eigen::Triplet<double>> trip;
  for (const auto& e : m.elems) {
    if (!e->counts()) continue;
    int nn = (int)e->nodes.size();
    VecX ue(6 * nn);
    for (int a = 0; a < nn; a++) ue.segment<6>(6 * a) = u.segment<6>(6 * e->nodes[a]);
    VecX fe;
    MatX Ke;
    auto* l = dynamic_cast<const ElementStraightLine*>(e.get());
    auto* t = dynamic_cast<const TriMembrane3D*>(e.get());
    if (l && !dynamic_cast<const Spring3D*>(l) && l->length() > 0) {
      corotated(*l, ue, fe, Ke);
    } else if (t && !t->bending() && t->surfcs()) {
      membrane(*t, ue, fe, Ke);
    } else {
      Ke = e->stiffness();
      fe = Ke * ue;
    }
    for (int a = 0; a < nn; a++) f.segment<6>(6 * e->nodes[a]) += fe.segment<6>(6 * a);
    if (Kt) scatter(trip, *e, Ke);
  }
  SpMat T = nodeAxes(m), S = springs(m);
  VecX ul = T.transpose() * u;
  fint = T.transpose() * f + S * ul;
  if (Kt) {
    SpMat K(nd, nd);
    K.setFromTriplets(trip.begin(), trip.end());
    *Kt = SpMat(T.transpose() * K * T) + S;
  }
}

namespace {

// factorisation of the tangent on the free dofs; mechanisms are held by weak springs
bool factor(SpMat Kf, Eigen::SimplicialLDLT<SpMat>& ldlt) {
  ldlt.compute(Kf);
  if (ldlt.info() != Eigen::Success || Kf.rows() == 0) return ldlt.info() == Eigen::Success;
  VecX D = ldlt.vectorD();
  double mx = D.cwiseAbs().maxCoeff();
  bool singular = false;
  for (int i = 0; i < D.size(); i++) singular = singular || std::abs(D[i]) <= 1e-11 * mx;
  if (singular) {
    for (int i = 0; i < Kf.rows(); i++) Kf.coeffRef(i, i) += 1e-9 * mx;
    ldlt.compute(Kf);
  }
  return ldlt.info() == Eigen::Success;
}

}  // namespace

// equilibrium iterations at load factor lam from u (global); si gets the errors of the last iteration
bool DeformBisec::newton(const VecX& f, double lam, const DofMap& d, const std::map<int, double>& prescribed, VecX& u,
                         SolutionInfo& si) {
  VecX fl = d.T.transpose() * f;  // loads in node axes
  VecX ul = d.T.transpose() * u;
  si = SolutionInfo();
  si.load_fac = lam;
  double dispErrPrev = 0;
  for (int it = 1; it <= std::max(maxEquiIter, 1); it++) {
    VecX dp = VecX::Zero(d.nd);
    for (auto& p : prescribed) dp[p.first] = lam * p.second - ul[p.first];
    VecX fint;
    SpMat Kt;
    internal(d.T * ul, fint, &Kt);
    VecX Rf = d.restrict(VecX(lam * fl - fint - Kt * dp));
    Eigen::SimplicialLDLT<SpMat> ldlt;
    if (!factor(d.restrict(Kt), ldlt)) return false;
    VecX du = d.freeDofs.empty() ? VecX() : VecX(ldlt.solve(Rf));
    if (!du.allFinite()) return false;
    ul += dp;
    for (size_t k = 0; k < d.freeDofs.size(); k++) ul[d.freeDofs[k]] += du[k];
    internal(d.T * ul, fint, nullptr);
    si.n_iter = it;
    si.force_abs = std::max(d.restrict(VecX(lam * fl)).norm(), fint.norm());
    si.force_err = d.restrict(VecX(lam * fl - fint)).norm();
    si.force_err_rel = si.force_abs > 0 ? si.force_err / si.force_abs : 0;
    si.disp_err = du.norm() + dp.norm();
    si.disp_abs = ul.norm();
    si.disp_err_rel = si.disp_abs > 0 ? si.disp_err / si.disp_abs : 0;
    si.conv_rate = dispErrPrev > 0 ? si.disp_err / dispErrPrev : 0;
    dispErrPrev = si.disp_err;
    si.overall_err = std::max(si.disp_err_rel, si.force_err_rel);
    if (si.overall_err < equiTol || (returnAt > 0 && it >= returnAt)) break;
  }
  u = d.T * ul;
  return si.overall_err < equiTol;
}

bool DeformBisec::solveLoadCase(int lc, const VecX& f, const std::map<int, double>& prescribed, VecX& u) {
  SpMat K0;
  VecX fint;
  internal(u, fint, &K0);
  DofMap d(*model, lc, K0, true);
  int steps = std::max(nLoadSteps, 1);
  double lam = 0;
  for (int step = 0; step < steps; step++) {
    double target = double(step + 1) / steps, dlam = target - lam;
    int bisections = 0, incs = 0;
    while (lam < target - 1e-12) {
      VecX u0 = u;
      SolutionInfo si;
      double next = std::min(lam + dlam, target);
      bool ok = newton(f, next, d, prescribed, u, si);
      incs++;
      if (ok) {
        lam = reached = next;
        if (lam >= target - 1e-12) {
          si.load_step_ind = step;
          infos.push_back(si);
          loadFacs.push_back(lam);
        }
        continue;
      }
      u = u0;
      dlam /= 2;
      bisections++;
      if (bisections > maxLimitIter || dlam < limitTol / steps || (maxLoadInc > 0 && incs >= maxLoadInc * (maxLimitIter + 1))) {
        si.load_step_ind = step;
        infos.push_back(si);
        equiError_ = std::max(equiError_, si.overall_err);
        return false;
      }
    }
  }
  return true;
}

int DeformBisec::analyze(int lcc) {
  Model& m = *model;
  VectIndexes lcs = loadCases(lcc);
  modes = m.solve(lcs);
  infos.clear();
  loadFacs.clear();
  converged_ = true;
  equiError_ = 0;
  nNeg = 0;
  for (int lc : lcs) {
    if (lc < 0 || lc >= m.numLC) continue;
    LCResult& res = m.results[lc];
    int nd = (int)res.u.size();
    std::map<int, double> prescribed;
    for (const auto& bc : m.bcs)
      if (bc->type == BoundaryCondition::disp && bc->appliesTo(lc) && bc->node < (int)m.nodes.size())
        prescribed[6 * bc->node + bc->dof] += bc->val;
    VecX u = VecX::Zero(nd);
    reached = 0;
    bool ok = solveLoadCase(lc, res.f, prescribed, u);
    converged_ = converged_ && ok;
    VecX fint;
    SpMat Kt;
    internal(u, fint, &Kt);
    nNeg = std::max(nNeg, negativePivots(Kt, lc));
    double lam = ok ? 1.0 : reached;
    SpMat T = nodeAxes(m);
    VecX fl = T.transpose() * res.f;
    res.u = u;
    res.r = VecX::Zero(nd);
    for (auto& p : prescribed) res.r[p.first] = fint[p.first] - lam * fl[p.first];
    res.compliance = lam * res.f.dot(u);
    // the element forces of the state found, from the co-rotated elements
    res.endForces.assign(m.elems.size(), VecX());
    for (const auto& e : m.elems) {
      auto* l = dynamic_cast<const ElementStraightLine*>(e.get());
      if (!e->counts() || !l || dynamic_cast<const Spring3D*>(l) || l->length() <= 0) continue;
      VecX ue(12), fe;
      MatX Ke;
      for (int a = 0; a < 2; a++) ue.segment<6>(6 * a) = u.segment<6>(6 * e->nodes[a]);
      corotated(*l, ue, fe, Ke, &res.endForces[e->ind_]);
    }
    res.ready = true;
  }
  return 0;
}

// the arc length of each step follows from the first one (initLoadFac times the loads) and the
// number of iterations the last step took; the load factor comes from the constraint
// |du|^2 = dl^2 on the step's displacements; at most maxLoadInc steps
bool ArcLength::solveLoadCase(int lc, const VecX& f, const std::map<int, double>& prescribed, VecX& u) {
  VecX fint;
  SpMat Kt;
  internal(u, fint, &Kt);
  DofMap d(*model, lc, Kt, true);
  VecX fl = d.T.transpose() * f, ff = d.restrict(fl);
  VecX ul = d.T.transpose() * u;
  double lam = 0, dl = -1, sgn = 1;
  VecX last;
  for (int step = 0; step < std::max(maxLoadInc, 1) && lam < 1 - 1e-12; step++) {
    SolutionInfo si;
    bool ok = false;
    for (int tries = 0; tries <= maxLimitIter && !ok; tries++) {
      internal(d.T * ul, fint, &Kt);
      Eigen::SimplicialLDLT<SpMat> ldlt;
      if (!factor(d.restrict(Kt), ldlt)) return false;
      VecX uf = ldlt.solve(ff);
      if (dl < 0) dl = std::min(std::max(initLoadFac, 1e-6), 1.0) * uf.norm();
      double dlam = sgn * dl / std::max(uf.norm(), 1e-300);
      if (last.size() && uf.dot(last) < 0) dlam = -dlam;
      VecX du = dlam * uf;
      si = SolutionInfo();
      for (int it = 1; it <= std::max(maxEquiIter, 1); it++) {
        VecX ut = ul, dp = VecX::Zero(d.nd);
        for (size_t k = 0; k < d.freeDofs.size(); k++) ut[d.freeDofs[k]] += du[k];
        for (auto& p : prescribed) dp[p.first] = (lam + dlam) * p.second - ut[p.first];
        ut += dp;
        internal(d.T * ut, fint, &Kt);
        VecX R = d.restrict(VecX((lam + dlam) * fl - fint));
        si.n_iter = it;
        si.force_abs = std::max(d.restrict(VecX((lam + dlam) * fl)).norm(), fint.norm());
        si.force_err = R.norm();
        si.force_err_rel = si.force_abs > 0 ? si.force_err / si.force_abs : 0;
        if (it > 1 && si.overall_err < equiTol && si.force_err_rel < equiTol) {
          ok = true;
          ul = ut;
          break;
        }
        if (!factor(d.restrict(Kt), ldlt)) return false;
        VecX ur = ldlt.solve(R), ufi = ldlt.solve(ff);
        // |du + ur + c ufi|^2 = dl^2
        VecX a0 = du + ur;
        double A = ufi.squaredNorm(), B = 2 * a0.dot(ufi), C = a0.squaredNorm() - dl * dl, disc = B * B - 4 * A * C;
        double c;
        if (disc < 0 || A == 0) {
          c = A > 0 ? -B / (2 * A) : 0;
        } else {
          double c1 = (-B + std::sqrt(disc)) / (2 * A), c2 = (-B - std::sqrt(disc)) / (2 * A);
          c = (a0 + c1 * ufi).dot(du) >= (a0 + c2 * ufi).dot(du) ? c1 : c2;
        }
        VecX ddu = ur + c * ufi;
        du += ddu;
        dlam += c;
        si.disp_err = ddu.norm();
        si.disp_abs = (ul + dp).norm() + du.norm();
        si.disp_err_rel = si.disp_abs > 0 ? si.disp_err / si.disp_abs : 0;
        si.overall_err = std::max(si.disp_err_rel, si.force_err_rel);
      }
      if (!ok) dl /= 2;
      else {
        last = du;
        lam += dlam;
        reached = lam;
        si.load_fac = lam;
        si.overall_err = std::max(si.disp_err_rel, si.force_err_rel);
        dl *= std::sqrt(double(std::max(targetEquiIter, 1)) / std::max(si.n_iter, 1));
      }
    }
    si.load_step_ind = step;
    infos.push_back(si);
    if (!ok) {
      u = d.T * ul;
      return false;
    }
    loadFacs.push_back(lam);
  }
  u = d.T * ul;
  if (lam > 1 + 1e-12) {
    // past the full load: back to it by load control
    SolutionInfo si;
    bool ok = newton(f, 1.0, d, prescribed, u, si);
    si.load_step_ind = (int)infos.size();
    infos.push_back(si);
    if (ok) loadFacs.push_back(1.0);
    return ok;
  }
  return lam >= 1 - 1e-12;
}

// dynamic relaxation: explicit time steps with fictitious masses (row sums of the tangent) and
// kinetic damping (the motion stops at each peak of the kinetic energy), load step by load step
bool DynamicRelax::solveLoadCase(int lc, const VecX& f, const std::map<int, double>& prescribed, VecX& u) {
  VecX fint;
  SpMat Kt;
  internal(u, fint, &Kt);
  DofMap d(*model, lc, Kt, true);
  VecX fl = d.T.transpose() * f;
  VecX ul = d.T.transpose() * u;
  int steps = std::max(nLoadSteps, 1), n = (int)d.freeDofs.size();
  double dt = timeStep > 0 ? timeStep : 1;
  for (int step = 0; step < steps; step++) {
    double lam = double(step + 1) / steps;
    for (auto& p : prescribed) ul[p.first] = lam * p.second;
    SolutionInfo si;
    si.load_fac = lam;
    VecX v = VecX::Zero(n), mass(n);
    double ekPrev = 0;
    bool ok = false;
    int maxIt = std::max(maxEquiIter, 1) * std::max(maxLoadInc, 1) * 100;
    for (int it = 1; it <= maxIt; it++) {
      // masses of the current tangent keep the explicit steps stable as the structure stiffens
      internal(d.T * ul, fint, &Kt);
      SpMat Kf = d.restrict(Kt);
      mass.setZero();
      for (int k = 0; k < Kf.outerSize(); k++)
        for (SpMat::InnerIterator e(Kf, k); e; ++e) mass[e.row()] += std::abs(e.value());
      mass *= std::max(massFac, 1.0) * dt * dt / 2 * 1.1;
      double floor = std::max(1e-6 * (n ? mass.maxCoeff() : 0.0), 1e-300);
      for (int i = 0; i < n; i++) mass[i] = std::max(mass[i], floor);
      VecX R = d.restrict(VecX(lam * fl - fint));
      si.n_iter = it;
      si.force_abs = std::max(d.restrict(VecX(lam * fl)).norm(), fint.norm());
      si.force_err = R.norm();
      si.force_err_rel = si.force_abs > 0 ? si.force_err / si.force_abs : 0;
      si.overall_err = si.force_err_rel;
      if (si.force_err_rel < equiTol) {
        ok = true;
        break;
      }
      VecX vn = v + dt * R.cwiseQuotient(mass);
      double ek = vn.cwiseProduct(mass).dot(vn);
      if (ek < ekPrev) {
        // kinetic energy peak passed: step back half a step and start from rest
        for (int i = 0; i < n; i++) ul[d.freeDofs[i]] -= dt * v[i] / 2;
        v.setZero();
        ekPrev = 0;
        continue;
      }
      ekPrev = ek;
      v = vn;
      for (int i = 0; i < n; i++) ul[d.freeDofs[i]] += dt * v[i];
      si.disp_err = dt * v.norm();
      si.disp_abs = ul.norm();
      si.disp_err_rel = si.disp_abs > 0 ? si.disp_err / si.disp_abs : 0;
    }
    si.load_step_ind = step;
    infos.push_back(si);
    if (!ok) {
      u = d.T * ul;
      return false;
    }
    loadFacs.push_back(lam);
    reached = lam;
  }
  u = d.T * ul;
  return true;
}

// ---------------------------------------------------------------- buckling lengths

BucklingLength::BucklingLength(const Model& m) {
  size_t ne = m.elems.size(), nn = m.nodes.size();
  y.assign(ne, 0.0);
  z.assign(ne, 0.0);
  lt.assign(ne, 0.0);
  std::vector<std::vector<int>> at(nn);  // line elements at each node
  std::vector<bool> branch(nn, false);   // supports and other elements end a chain
  for (const auto& bc : m.bcs)
    if (bc->type != BoundaryCondition::force && bc->node < (int)nn) branch[bc->node] = true;
  auto line = [&m](int i) -> const ElementStraightLine* {
    auto* l = dynamic_cast<const ElementStraightLine*>(m.elems[i].get());
    return l && !dynamic_cast<const Spring3D*>(l) && l->counts() ? l : nullptr;
  };
  for (size_t i = 0; i < ne; i++) {
    if (!m.elems[i]->counts()) continue;
    for (int k : m.elems[i]->nodes) {
      if (line((int)i)) at[k].push_back((int)i);
      else branch[k] = true;
    }
  }
  auto dir = [](const ElementStraightLine* l) { return Vec3((l->pos(1) - l->pos(0)).normalized()); };
  for (size_t i = 0; i < ne; i++) {
    const ElementStraightLine* l = line((int)i);
    if (!l) continue;
    double len = l->length();
    int free = 0;  // ends of the chain held by nothing: a cantilever buckles over twice its length
    for (int end = 0; end < 2; end++) {
      int cur = (int)i, node = l->nodes[end];
      for (size_t guard = 0; guard < ne; guard++) {
        if (branch[node] || at[node].size() != 2) break;
        int next = at[node][0] == cur ? at[node][1] : at[node][0];
        if (next == (int)i || std::abs(dir(line(cur)).dot(dir(line(next)))) < 1 - 1e-6) break;
        const ElementStraightLine* n = line(next);
        len += n->length();
        node = n->nodes[0] == node ? n->nodes[1] : n->nodes[0];
        cur = next;
      }
      free += !branch[node] && at[node].size() == 1;
    }
    if (free == 1) len *= 2;
    y[i] = l->bkl[0] > 0 ? l->bkl[0] : len;
    z[i] = l->bkl[1] > 0 ? l->bkl[1] : len;
    lt[i] = l->bkl[2] > 0 ? l->bkl[2] : len;
  }
}

// ---------------------------------------------------------------- form finding

Model* FormFinder::findForm() {
  result.reset(new Model(*model));
  Model& m = *result;
  std::vector<Vec3> p0;
  for (const auto& n : m.nodes) p0.push_back(n->p);
  int steps = std::max(nInc, 1);
  maxTot = 0;
  for (int k = 0; k < steps; k++) {
    m.solve({0});
    const VecX& u = m.results[0].u;
    double mx = 0;
    for (size_t i = 0; i < m.nodes.size(); i++) mx = std::max(mx, u.segment<3>(6 * i).norm());
    if (m.kinematicModes > 0 || !u.allFinite()) return nullptr;
    // each increment takes its share of the loads or of the target deflection
    double f = target >= 0 ? (mx > 0 ? (target - maxTot) / (steps - k) / mx : 0) : 1.0 / steps;
    for (size_t i = 0; i < m.nodes.size(); i++) m.nodes[i]->p += f * u.segment<3>(6 * i);
    maxTot = 0;
    for (size_t i = 0; i < m.nodes.size(); i++) maxTot = std::max(maxTot, (m.nodes[i]->p - p0[i]).norm());
  }
  m.clearResults();
  return result.release();  // the caller's model outlives the FormFinder
}

}  // namespace feb
