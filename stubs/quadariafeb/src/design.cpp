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
  weights.assign(model->elems.size(), 0.0);
  for (auto* g : groups)
    for (auto* m : g->members)
      if (m->elem->ind_ >= 0 && m->elem->ind_ < (int)weights.size()) weights[m->elem->ind_] = g->w;
  return 0;
}

}  // namespace feb
