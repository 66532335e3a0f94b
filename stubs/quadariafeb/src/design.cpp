// Stand-in of the native finite-element engine (libquadaria): design and optimisation (BESO), see design.h.
#include "design.h"

#include <algorithm>
#include <numeric>

namespace feb {

// ---------------------------------------------------------------- BESO

double BESOElem::weight(const VectIndexes& lcs, double ten, double com, double mom) {
  double e = 0;
  for (int lc : lcs) {
    double axial = 0, bend = 0;
    if (auto* l = dynamic_cast<ElementStraightLine*>(elem)) {
      l->energies(lc, axial, bend);
      VecX F = l->endForces(lc);
      double n = (F[6] - F[0]) / 2;  // mean normal force, > 0 in tension
      e += axial * (n >= 0 ? ten : com) + bend * mom;
    } else if (auto* t = dynamic_cast<TriMembrane3D*>(elem)) {
      t->energies(lc, axial, bend);
      e += axial * ten + bend * mom;
    }
  }
  double v = mass();
  w = v > 0 ? e / v : 0;
  return w;
}

Vec3 BESOElem::center() const {
  Vec3 c = Vec3::Zero();
  for (size_t i = 0; i < elem->nodes.size(); i++) c += elem->pos((int)i);
  return elem->nodes.empty() ? c : Vec3(c / elem->nodes.size());
}

double BESOGroup::volume() const {
  double v = 0;
  for (auto* m : members) v += m->mass();
  return v;
}

void BESOGroup::isActive(bool a) {
  active = a;
  for (auto* m : members) m->isActive(a);
}

void BESOGroup::updateWeight(const VectIndexes& lcs, double ten, double com, double mom) {
  double e = 0, v = 0;
  for (auto* m : members) {
    e += m->weight(lcs, ten, com, mom) * m->mass();
    v += m->mass();
  }
  double wNew = v > 0 ? e / v : 0;
  w = wOld < 0 ? wNew : (wNew + wOld) / 2;
  wOld = w;
}

Vec3 BESOGroup::center() const {
  Vec3 c = Vec3::Zero();
  for (auto* m : members) c += m->center();
  return members.empty() ? c : Vec3(c / members.size());
}

BESODesigner::~BESODesigner() {
  for (auto* g : groups) {
    for (auto* m : g->members) delete m;
    delete g;
  }
}

int BESODesigner::optimize() {
  double v0 = 0;
  for (auto* g : groups) v0 += g->volume();
  if (v0 <= 0) return 51;
  const size_t ng = groups.size();
  std::vector<Vec3> centers(ng);
  for (size_t i = 0; i < ng; i++) centers[i] = groups[i]->center();

  histories.clear();
  for (int it = 0; it < nMaxIter; it++) {
    // the target volume falls in nMassIter equal steps to the target ratio, then stays
    double ratio = it < nMassIter ? 1 - (1 - massRatio) * (it + 1) / nMassIter : massRatio;
    model->solve(lcs);
    for (auto* g : groups) g->updateWeight(lcs, ten, com, mom);

    // filter: each group's weight is the mean of its neighbours' within minDist, weighted by nearness
    VectReal w(ng);
    for (size_t i = 0; i < ng; i++) {
      if (minDist <= 0) {
        w[i] = groups[i]->w;
        continue;
      }
      double s = 0, sw = 0;
      for (size_t j = 0; j < ng; j++) {
        double f = minDist - (centers[i] - centers[j]).norm();
        if (f <= 0) continue;
        s += f * groups[j]->w;
        sw += f;
      }
      w[i] = s / sw;
    }

    // the heaviest groups stay until the target volume is used up; groups that come back are
    // limited to stepFac of the initial volume per iteration
    std::vector<size_t> order(ng);
    std::iota(order.begin(), order.end(), 0);
    std::stable_sort(order.begin(), order.end(), [&w](size_t a, size_t b) { return w[a] > w[b]; });
    double vol = 0, added = 0;
    bool changed = false;
    for (size_t k : order) {
      BESOGroup* g = groups[k];
      double v = g->volume();
      bool keep = vol + v <= ratio * v0 * (1 + 1e-9);
      if (keep && !g->active) {
        keep = added + v <= stepFac * v0 * (1 + 1e-9);
        if (keep) added += v;
      }
      if (keep) vol += v;
      changed = changed || keep != g->active;
      g->isActive(keep);
    }
    std::vector<bool> h;
    for (const auto& e : model->elems) h.push_back(!e->softkilled);
    histories.push_back(h);
    if (it >= nMassIter && !changed) break;
  }

  if (cutRate > 0) {
    double wmax = 0;
    for (auto* g : groups) wmax = std::max(wmax, g->w);
    for (auto* g : groups)
      if (g->w < cutRate * wmax) g->isActive(false);
  }

  model->solve(lcs);
  maxDisp = 0;
  for (int lc : lcs) maxDisp = std::max(maxDisp, model->maxDisplacement(lc, 0));
  weights.clear();
  for (auto* g : groups)
    if (g->active) weights.push_back(g->w);
  std::sort(weights.begin(), weights.end(), std::greater<double>());
  return 0;
}

}  // namespace feb

namespace feb {

// ---------------------------------------------------------------- EC3 checks

// reduction factor of flexural buckling (EN 1993-1-1, 6.3.1.2)
static double chi(double lambda, double alpha) {
  if (lambda <= 0.2) return 1;
  double phi = 0.5 * (1 + alpha * (lambda - 0.2) + lambda * lambda);
  return std::min(1.0, 1 / (phi + std::sqrt(phi * phi - lambda * lambda)));
}

// shells: von Mises stress at the top, middle and bottom of the section (from the element's
// resultants, n/t +- 6 m/t^2) against the yield stress of its first layer
double UtilCheckerEC3::visitShell(const TriMembrane3D& e, const Surface3DCroSec& cs, const CSForceCollection& forces) {
  double th = cs.thickness();
  if (cs.layers.empty() || !cs.layers[0].mat || th <= 0) return 0;
  double fy = cs.layers[0].mat->ft[0] / gammaM0;
  for (int lc : forces.lcs) {
    Surface3DResultants r = e.resultants(lc);
    for (int side = -1; side <= 1; side++) {
      double s[3];
      for (int i = 0; i < 3; i++) s[i] = forces.fac * (r.n[i] / th + (e.bending() ? side * 6 * r.m[i] / (th * th) : 0));
      double mises = std::sqrt(s[0] * s[0] + s[1] * s[1] - s[0] * s[1] + 3 * s[2] * s[2]);
      util.stresses.sig_xx_max = std::max(util.stresses.sig_xx_max, mises);
      util.section = std::max(util.section, fy > 0 ? mises / fy : 0);
    }
  }
  utilization = util.section;
  return utilization;
}

double UtilCheckerEC3::visit(const Element& e, const ElementCroSec& cs, const CSForceCollection& forces) {
  util = UtilDetailsEC3();
  calc = CalcDetailsEC3();
  utilization = 0;
  compressive = false;
  auto* t = dynamic_cast<const TriMembrane3D*>(&e);
  auto* sc = dynamic_cast<const Surface3DCroSec*>(&cs);
  if (t && sc) return visitShell(*t, *sc, forces);
  auto* l = dynamic_cast<const ElementStraightLine*>(&e);
  auto* b = dynamic_cast<const Beam3DCroSec*>(&cs);
  if (!l || !b || !b->mat || b->A <= 0) return 0;
  double fy = b->mat->ft[0], E = b->mat->young();
  // sections given by their values alone (no moduli) count as the solid rectangle of the same A
  // and I: h = sqrt(12 I / A), W_el = 2 I / h, W_pl = 1.5 W_el
  auto rect = [b](double I) { return I > 0 ? 2 * I / std::sqrt(12 * I / b->A) : 0.0; };
  double Wely = b->Wely > 0 ? b->Wely : rect(b->Iyy), Welz = b->Welz > 0 ? b->Welz : rect(b->Izz);
  double Wply = b->Wply > 0 ? b->Wply : 1.5 * Wely, Wplz = b->Wplz > 0 ? b->Wplz : 1.5 * Welz;
  double Wy = plastic ? Wply : Wely, Wz = plastic ? Wplz : Welz;
  calc.crosec_class = plastic ? 1 : 3;
  calc.N_Rd = b->A * fy / gammaM0;
  calc.My_Rd = Wy * fy / gammaM0;
  calc.Mz_Rd = Wz * fy / gammaM0;
  double fv = fy / std::sqrt(3.0) / gammaM0;
  calc.Vy_Rd = (b->Ay > 0 ? b->Ay : b->A) * fv;
  calc.Vz_Rd = (b->Az > 0 ? b->Az : b->A) * fv;
  // buckling about y and z with the lengths of the element's chain
  double ly = 0, lz = 0;
  if (bkl && e.ind_ >= 0 && e.ind_ < (int)bkl->y.size()) {
    ly = bkl->y[e.ind_];
    lz = bkl->z[e.ind_];
  }
  calc.Ncr_y = ly > 0 ? M_PI * M_PI * E * b->Iyy / (ly * ly) : 0;
  calc.Ncr_z = lz > 0 ? M_PI * M_PI * E * b->Izz / (lz * lz) : 0;
  calc.chi_y = calc.Ncr_y > 0 ? chi(std::sqrt(b->A * fy / calc.Ncr_y), b->alphaY) : 1;
  calc.chi_z = calc.Ncr_z > 0 ? chi(std::sqrt(b->A * fy / calc.Ncr_z), b->alphaZ) : 1;
  double NbY = calc.chi_y * b->A * fy / gammaM1, NbZ = calc.chi_z * b->A * fy / gammaM1;
  double MyB = Wy * fy / gammaM1, MzB = Wz * fy / gammaM1;
  auto ratio = [](double s, double r) { return r > 0 ? std::abs(s) / r : (s != 0 ? HUGE_VAL : 0.0); };

  int n = std::max(2, forces.nSamples), k = 0;
  double L = l->length();
  double best = -1;
  for (int lc : forces.lcs)
    for (int i = 0; i < n; i++, k++) {
      PointState s = l->state(lc, L * i / (n - 1));
      double N = s.f[0] * forces.fac, Vy = s.f[1] * forces.fac, Vz = s.f[2] * forces.fac, My = s.f[4] * forces.fac,
             Mz = s.f[5] * forces.fac;
      double sN = N / b->A, sM = (Wy > 0 ? std::abs(My) / Wy : 0) + (Wz > 0 ? std::abs(Mz) / Wz : 0);
      util.stresses.sig_xx_max = std::max(util.stresses.sig_xx_max, sN + sM);
      util.stresses.sig_xx_min = std::min(util.stresses.sig_xx_min, sN - sM);
      double tau = std::max(std::abs(Vy) / (b->Ay > 0 ? b->Ay : b->A), std::abs(Vz) / (b->Az > 0 ? b->Az : b->A));
      util.stresses.tau_max = std::max(util.stresses.tau_max, tau);

      UtilDetailsEC3 u;
      u.section = ratio(N, calc.N_Rd) + ratio(My, calc.My_Rd) + ratio(Mz, calc.Mz_Rd);
      u.shear.fac_Vy = ratio(Vy, calc.Vy_Rd);
      u.shear.fac_Vz = ratio(Vz, calc.Vz_Rd);
      u.bending_Y = u.bending_Z = {ratio(N, calc.N_Rd), ratio(My, calc.My_Rd), ratio(Mz, calc.Mz_Rd)};
      if (N < 0 && (calc.Ncr_y > 0 || calc.Ncr_z > 0)) {
        u.bending_Y = {ratio(N, NbY), ratio(My, MyB), ratio(Mz, MzB)};
        u.bending_Z = {ratio(N, NbZ), ratio(My, MyB), ratio(Mz, MzB)};
      }
      double v = u.util();
      if (v > best) {
        best = v;
        UtilDetailsEC3 keep = util;
        util = u;
        util.stresses = keep.stresses;
        calc.sample_point_ind = k;
        compressive = N < 0;
      }
    }
  utilization = std::max(0.0, best);
  return utilization;
}

}  // namespace feb

namespace feb {

// ---------------------------------------------------------------- cross-section optimisation

static double sectionWeight(const ElementCroSec* cs) {
  auto* b = dynamic_cast<const Beam3DCroSec*>(cs);
  auto* s = dynamic_cast<const Surface3DCroSec*>(cs);
  double g = cs->mat && cs->mat->gamma > 0 ? cs->mat->gamma : 1;
  return b ? b->A * g : s ? s->thickness() * g : 0;
}

void CSFamily::add(ElementCroSec* cs, int uid) {
  auto at = std::upper_bound(items.begin(), items.end(), sectionWeight(cs),
                             [](double w, const std::pair<ElementCroSec*, int>& i) { return w < sectionWeight(i.first); });
  items.insert(at, std::make_pair(cs, uid));
}

double CSOptiElement::mass(int item) const {
  double l = 0;
  for (auto* e : elems) {
    if (auto* t = dynamic_cast<TriMembrane3D*>(e)) l += t->area();
    else if (auto* s = dynamic_cast<ElementStraightLine*>(e)) l += s->length();
  }
  return sectionWeight(family->items.at(item).first) * l;
}

double CSOptiElement::utilization(int item, const CSForceCollection& forces) const {
  double u = 0;
  for (auto* e : elems) u = std::max(u, checker->visit(*e, *family->items.at(item).first, forces));
  return u;
}

void CSOptiModelLCC::assign(CSOptiElement& e, int item) {
  e.changed = e.changed || item != e.chosen;
  e.chosen = item;
  ElementCroSec* cs = e.family->items.at(item).first;
  auto it = inModel_.find(cs);
  if (it == inModel_.end()) {
    ElementCroSec* c = static_cast<ElementCroSec*>(cs->clone());
    c->ind = (int)model->crosecs.size();
    model->crosecs.emplace_back(c);
    it = inModel_.emplace(cs, c->ind).first;
  }
  for (auto* el : e.elems) el->cs = it->second;
}

int CSOptiModelLCC::optimize() {
  CalculationContext ctx;
  ctx.model = model;
  std::vector<CSOptiElement*> act;
  for (auto* e : elems)
    if (e->family && !e->family->items.empty() && e->checker) act.push_back(e);
  insufficientULS.clear();
  unconvergedULS.clear();
  insufficientSLS.clear();
  violation = 0;

  // ULS: lightest sufficient member under the forces of the last analysis
  if (uls && !uls->loadCaseInds(*model).empty()) {
    CSForceCollection forces;
    forces.model = model;
    forces.lcs = uls->loadCaseInds(*model);
    forces.nSamples = nSamples;
    for (int it = 0; it < ulsIter; it++) {
      uls->tryExecute(&ctx, {});
      bool changed = false;
      insufficientULS.clear();
      for (auto* e : act) {
        e->changed = false;
        int n = (int)e->family->items.size(), pick = n - 1;
        for (int i = 0; i < n; i++)
          if (e->utilization(i, forces) <= e->target) {
            pick = i;
            break;
          }
        if (e->utilization(pick, forces) > e->target) insufficientULS.push_back(e);
        assign(*e, pick);
        changed = changed || e->changed;
      }
      unconvergedULS.clear();
      if (!changed) break;
      if (it == ulsIter - 1)
        for (auto* e : act)
          if (e->changed) unconvergedULS.push_back(e);
    }
  }
  for (auto* e : act) {
    if (e->chosen < 0) assign(*e, 0);
    e->minSLS = e->chosen;
  }

  // SLS: the members with the most strain energy per weight grow until the displacements meet the targets
  // (the displacement, its part along each direction and in each plane, each as long as the vector that
  // gives it) and the virtual work of the SLS displacements against the loads of the virtual load cases
  // meets its target
  double wt = work.empty() ? 0 : work[0];
  bool useWork = virt && wt > 0 && !virt->loadCaseInds(*model).empty();
  std::vector<std::unique_ptr<Vec3dProjector>> owned;
  std::vector<Vec3dProjector*> projectors;
  VectReal limits;
  if (targetDeform > 0) {
    projectors.push_back(nullptr);
    limits.push_back(targetDeform);
  }
  for (const Vec3& d : dirs) {
    auto* p = new Vec3DProjectorOnVec3d();
    p->d = d.normalized();
    owned.emplace_back(p);
    projectors.push_back(p);
    limits.push_back(d.norm());
  }
  for (const Vec3& n : planes) {
    auto* p = new Vec3DProjectorOnPlane();
    p->n = n.normalized();
    owned.emplace_back(p);
    projectors.push_back(p);
    limits.push_back(n.norm());
  }
  if (sls && (!limits.empty() || useWork) && !sls->loadCaseInds(*model).empty()) {
    VectIndexes lcs = sls->loadCaseInds(*model);
    auto maxDisp = [&]() {
      sls->tryExecute(&ctx, projectors);
      VectReal m(limits.size(), 0.0);
      for (size_t p = 0; p < limits.size(); p++)
        for (double d : sls->maxDisp[p]) m[p] = std::max(m[p], d);
      return m;
    };
    auto virtualWork = [&]() {
      if (!useWork) return 0.0;
      virt->tryExecute(&ctx, {});
      double w = 0;
      for (int lv : virt->loadCaseInds(*model))
        for (int ls : lcs) w = std::max(w, std::abs(model->results[lv].f.dot(model->results[ls].u)));
      return w;
    };
    VectReal d = maxDisp();
    double w = virtualWork();
    auto met = [&]() {
      for (size_t p = 0; p < limits.size(); p++)
        if (d[p] > limits[p] * (1 + tol)) return false;
      return !useWork || w <= wt * (1 + tol);
    };
    for (int it = 0; it < slsIter && !met(); it++) {
      std::vector<std::pair<double, CSOptiElement*>> rank;
      for (auto* e : act) {
        if (e->chosen + 1 >= (int)e->family->items.size()) continue;
        double en = 0;
        for (auto* el : e->elems)
          for (int lc : lcs) {
            double a = 0, b = 0;
            if (auto* l = dynamic_cast<ElementStraightLine*>(el)) l->energies(lc, a, b);
            if (auto* t = dynamic_cast<TriMembrane3D*>(el)) t->energies(lc, a, b);
            en += a + b;
          }
        double m = e->mass(e->chosen);
        rank.emplace_back(m > 0 ? en / m : en, e);
      }
      if (rank.empty()) break;
      std::sort(rank.begin(), rank.end(), [](const auto& a, const auto& b) { return a.first > b.first; });
      size_t grow = std::max<size_t>(1, rank.size() / std::max(2, slsIncs));
      for (size_t k = 0; k < grow; k++) assign(*rank[k].second, rank[k].second->chosen + 1);
      d = maxDisp();
      w = virtualWork();
    }
    violation = 0;
    for (size_t p = 0; p < limits.size(); p++) violation += std::max(0.0, d[p] - limits[p]);
    if (!met())
      for (auto* e : act)
        if (e->chosen + 1 >= (int)e->family->items.size()) insufficientSLS.push_back(e);
  }
  model->clearResults();
  return (int)insufficientULS.size();
}

}  // namespace feb
