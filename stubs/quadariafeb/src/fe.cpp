// Stand-in of the native finite-element engine (libquadaria): element formulations, assembly and the linear static solver.
#include "engine.h"

#include <algorithm>
#include <mutex>
#include <stdexcept>
#include <unordered_map>

namespace feb {

namespace {

// 5-point Gauss-Legendre on [0, 1]
const double GX[5] = {0.04691007703066800, 0.23076534494715845, 0.5, 0.76923465505284155, 0.95308992296933200};
const double GW[5] = {0.11846344252809454, 0.23931433524968324, 0.28444444444444444, 0.23931433524968324, 0.11846344252809454};

Mat3 rotateQ(const Mat3& Q, double th) {
  if (th == 0) return Q;
  double c = std::cos(th), s = std::sin(th);
  double q11 = Q(0, 0), q12 = Q(0, 1), q22 = Q(1, 1), q66 = Q(2, 2);
  double c2 = c * c, s2 = s * s;
  Mat3 R;
  R(0, 0) = q11 * c2 * c2 + 2 * (q12 + 2 * q66) * s2 * c2 + q22 * s2 * s2;
  R(0, 1) = (q11 + q22 - 4 * q66) * s2 * c2 + q12 * (s2 * s2 + c2 * c2);
  R(1, 1) = q11 * s2 * s2 + 2 * (q12 + 2 * q66) * s2 * c2 + q22 * c2 * c2;
  R(0, 2) = (q11 - q12 - 2 * q66) * s * c2 * c + (q12 - q22 + 2 * q66) * s2 * s * c;
  R(1, 2) = (q11 - q12 - 2 * q66) * s2 * s * c + (q12 - q22 + 2 * q66) * s * c2 * c;
  R(2, 2) = (q11 + q22 - 2 * q12 - 2 * q66) * s2 * c2 + q66 * (s2 * s2 + c2 * c2);
  R(1, 0) = R(0, 1);
  R(2, 0) = R(0, 2);
  R(2, 1) = R(1, 2);
  return R;
}

// transformation of an element matrix with 6 dofs per node from local to global axes
MatX blockRotation(const Mat3& R, int nNodes) {
  MatX T = MatX::Zero(6 * nNodes, 6 * nNodes);
  for (int i = 0; i < 2 * nNodes; i++) T.block<3, 3>(3 * i, 3 * i) = R;
  return T;
}

}  // namespace

// ---------------------------------------------------------------- materials and sections

Mat3 Material::planeStress() const {
  Mat3 Q = Mat3::Zero();
  if (!ortho) {
    double v = nu();
    double f = E[0] / (1 - v * v);
    Q << f, f * v, 0, f * v, f, 0, 0, 0, f * (1 - v) / 2;
  } else {
    double v21 = E[0] > 0 ? nue * E[1] / E[0] : 0;
    double d = 1 - nue * v21;
    Q << E[0] / d, nue * E[1] / d, 0, nue * E[1] / d, E[1] / d, 0, 0, 0, Gip;
  }
  return Q;
}

double Surface3DCroSec::thickness() const {
  double t = 0;
  for (const auto& l : layers) t += l.height;
  return t;
}

bool Surface3DCroSec::bending() const {
  for (const auto& l : layers)
    if (l.bending) return true;
  return false;
}

void Surface3DCroSec::stiffness(double alpha, Mat3& A, Mat3& D) const {
  A.setZero();
  D.setZero();
  for (const auto& l : layers) {
    if (!l.mat) continue;
    Mat3 Q = rotateQ(l.mat->planeStress(), l.direct - alpha);
    A += Q * l.height;
    if (l.bending) D += Q * (std::pow(l.height, 3) / 12 + l.height * l.eccent * l.eccent);
  }
}

double LoadOnLine::value(double x) const {
  double v = 0, t = x - pos, p = 1;
  for (double c : vals) {
    v += c * p;
    p *= t;
  }
  return v;
}

// ---------------------------------------------------------------- element basics

Node* Element::node(int i) const { return model->nodes[nodes[i]].get(); }
ElementCroSec* Element::crosec() const { return model->crosecs[cs].get(); }
Vec3 Element::pos(int i) const { return node(i)->p; }

double Element::weight() const {
  Material* m = crosec()->material();
  return m ? m->gamma * volume() : 0.0;
}

VecX Element::displacements(int lc) const {
  VecX u(6 * nodes.size());
  const VecX& U = model->results[lc].u;
  for (size_t i = 0; i < nodes.size(); i++) u.segment<6>(6 * i) = U.segment<6>(6 * nodes[i]);
  return u;
}

// ---------------------------------------------------------------- line elements

Vec3 ElementStraightLine::offset(int i) const {
  Vec3 local = crosec()->ecc, global = Vec3::Zero();
  int e = ecc[i];
  if (e >= 0 && e < (int)model->eccs.size()) {
    global = model->eccs[e]->global;
    local += model->eccs[e]->local;
  }
  if (local.norm() > 0) global += axesBetween(pos(0), pos(1)).transpose() * local;
  return global;
}

MatX ElementStraightLine::offsetMatrix() const {
  MatX A = MatX::Identity(12, 12);
  for (int i = 0; i < 2; i++) {
    Vec3 e = offset(i);
    Mat3 ex;
    ex << 0, -e.z(), e.y(), e.z(), 0, -e.x(), -e.y(), e.x(), 0;
    A.block<3, 3>(6 * i, 6 * i + 3) = -ex;
  }
  return A;
}

Mat3 ElementStraightLine::axes() const { return axesBetween(endPos(0), endPos(1)); }

Mat3 ElementStraightLine::axesBetween(const Vec3& a, const Vec3& b) const { return lineAxes(a, b, xdir, theta); }

Mat3 lineAxes(const Vec3& a, const Vec3& b, const Vec3& xdir, double theta) {
  Vec3 x = b - a;
  if (x.norm() < 1e-12 || xdir.norm() > 0) x = xdir;
  if (x.norm() < 1e-300) x = Vec3::UnitX();
  x.normalize();
  // reference: local z in the vertical plane through x, pointing up; vertical lines take global X
  Vec3 y0, z0;
  if (std::abs(x.z()) < 1 - 1e-9) {
    z0 = (Vec3::UnitZ() - x.z() * x).normalized();
    y0 = z0.cross(x);
  } else {
    z0 = Vec3::UnitX();
    y0 = z0.cross(x);
  }
  double c = std::cos(theta), s = std::sin(theta);
  Mat3 R;
  R.row(0) = x;
  R.row(1) = c * y0 + s * z0;
  R.row(2) = -s * y0 + c * z0;
  return R;
}

Beam3DCroSec* ElementStraightLine::beamcs() const { return dynamic_cast<Beam3DCroSec*>(crosec()); }

double ElementStraightLine::volume() const {
  Beam3DCroSec* b = beamcs();
  return b ? b->A * length() : 0.0;
}

// local stiffness (12 x 12) of a beam (a truss without bending) of section b and length L
MatX beamStiffness(const Beam3DCroSec* b, double L, bool bending) {
  MatX K = MatX::Zero(12, 12);
  if (!b || !b->mat) return K;
  double E = b->mat->young(), G = b->mat->Gip > 0 ? b->mat->Gip : E / 2.6;
  double ka = E * b->A / L;
  K(0, 0) = K(6, 6) = ka;
  K(0, 6) = K(6, 0) = -ka;
  if (!bending) return K;
  double kt = G * b->Ipp / L;
  K(3, 3) = K(9, 9) = kt;
  K(3, 9) = K(9, 3) = -kt;
  // bending in the local x-y plane: v, theta_z (dofs 1, 5, 7, 11)
  double py = b->Ay > 0 ? 12 * E * b->Izz / (G * b->Ay * L * L) : 0;
  double f = E * b->Izz / ((1 + py) * L * L * L);
  int iy[4] = {1, 5, 7, 11};
  double ky[4][4] = {{12, 6 * L, -12, 6 * L},
                     {6 * L, (4 + py) * L * L, -6 * L, (2 - py) * L * L},
                     {-12, -6 * L, 12, -6 * L},
                     {6 * L, (2 - py) * L * L, -6 * L, (4 + py) * L * L}};
  // bending in the local x-z plane: w, theta_y (dofs 2, 4, 8, 10)
  double pz = b->Az > 0 ? 12 * E * b->Iyy / (G * b->Az * L * L) : 0;
  double g = E * b->Iyy / ((1 + pz) * L * L * L);
  int iz[4] = {2, 4, 8, 10};
  double kz[4][4] = {{12, -6 * L, -12, -6 * L},
                     {-6 * L, (4 + pz) * L * L, 6 * L, (2 - pz) * L * L},
                     {-12, 6 * L, 12, 6 * L},
                     {-6 * L, (2 - pz) * L * L, 6 * L, (4 + pz) * L * L}};
  for (int i = 0; i < 4; i++)
    for (int j = 0; j < 4; j++) {
      K(iy[i], iy[j]) += f * ky[i][j];
      K(iz[i], iz[j]) += g * kz[i][j];
    }
  return K;
}

MatX ElementStraightLine::localStiffness() const { return beamStiffness(beamcs(), length(), bending()); }

namespace {

// released dofs as internal dofs 12.. of an extended system, coupled to the node dofs by springs
void extended(const ElementStraightLine& e, const MatX& K, const VecX& f, MatX& Ke, VecX& fe) {
  int m = (int)e.releases.size();
  std::vector<int> map(12);
  for (int j = 0; j < 12; j++) map[j] = j;
  for (int t = 0; t < m; t++) map[e.releases[t].dof] = 12 + t;
  Ke = MatX::Zero(12 + m, 12 + m);
  fe = VecX::Zero(12 + m);
  for (int i = 0; i < 12; i++) {
    fe[map[i]] += f[i];
    for (int j = 0; j < 12; j++) Ke(map[i], map[j]) += K(i, j);
  }
  for (int t = 0; t < m; t++) {
    int r = e.releases[t].dof;
    double c = e.releases[t].c;
    Ke(r, r) += c;
    Ke(12 + t, 12 + t) += c;
    Ke(r, 12 + t) -= c;
    Ke(12 + t, r) -= c;
  }
  // a dof released at both ends leaves the element free to turn or slide: hold it weakly
  double d = Ke.diagonal().cwiseAbs().maxCoeff();
  for (int t = 0; t < m; t++) Ke(12 + t, 12 + t) += 1e-12 * d;
}

}  // namespace

void ElementStraightLine::condensed(MatX& K, VecX& f) const {
  if (releases.empty()) return;
  MatX Ke;
  VecX fe;
  extended(*this, K, f, Ke, fe);
  int m = (int)releases.size();
  Eigen::LDLT<MatX> kii(Ke.bottomRightCorner(m, m));
  MatX Kin = Ke.bottomLeftCorner(m, 12);
  K = Ke.topLeftCorner(12, 12) - Kin.transpose() * kii.solve(Kin);
  f = fe.head(12) - Kin.transpose() * kii.solve(fe.tail(m));
}

VecX ElementStraightLine::endDisplacements(const VecX& un, const VecX& f) const {
  if (releases.empty()) return un;
  MatX Ke;
  VecX fe;
  extended(*this, localStiffness(), f, Ke, fe);
  int m = (int)releases.size();
  VecX ui = Ke.bottomRightCorner(m, m).ldlt().solve(fe.tail(m) - Ke.bottomLeftCorner(m, 12) * un);
  VecX u = un;
  for (int t = 0; t < m; t++) u[releases[t].dof] = ui[t];
  return u;
}

MatX ElementStraightLine::stiffness() const {
  MatX T = blockRotation(axes(), 2) * offsetMatrix();
  MatX K = localStiffness();
  VecX f = VecX::Zero(12);
  condensed(K, f);
  return T.transpose() * K * T;
}

std::vector<LoadOnLine> ElementStraightLine::localLoads(int lc, const Vec3& gravity) const {
  std::vector<LoadOnLine> out;
  Mat3 R = axes();
  Vec3 ex = R.row(0).transpose();
  for (const AppliedLoad& al : loads) {
    if (al.lc != lc) continue;
    auto* l = dynamic_cast<LoadOnLine*>(al.load.get());
    if (!l) continue;
    LoadOnLine c = *l;
    if (c.kind == LoadOnLine::Imperfection) {
      // in the results of second order the normal force n turns the bow into the load n kapa along
      // the element and the inclination into the forces -+ n psi at its ends (dyn.cpp)
      const VectReal& nII = lc < (int)model->results.size() ? model->results[lc].nII : VectReal();
      double n = ind_ >= 0 && ind_ < (int)nII.size() ? nII[ind_] * al.fac : 0;
      LoadOnLine q, a, b;
      q.vals = {1.0};
      q.dir = n * Vec3(0, c.kapa0.z(), -c.kapa0.y());  // rotation psi and curvature kapa about the local axes
      a.kind = b.kind = LoadOnLine::TransPoint;
      a.dir = n * Vec3(0, c.eps0.z(), -c.eps0.y());
      b.dir = -a.dir;
      b.pos = length();
      q.orient = a.orient = b.orient = LocalOri;
      if (n != 0) out.insert(out.end(), {q, a, b});
      continue;
    }
    if (c.kind == LoadOnLine::Strain) {
      c.eps0 *= al.fac;
      c.kapa0 *= al.fac;
    } else {
      Vec3 d = c.dir * al.fac;
      if (c.orient == GlobalOri) d = R * d;
      else if (c.orient == ProjOri) d = R * d * (c.dir.norm() > 0 ? ex.cross(c.dir.normalized()).norm() : 0.0);
      c.dir = d;
      c.orient = LocalOri;
    }
    out.push_back(c);
  }
  double w = weight();
  if (gravity.norm() > 0 && w > 0) {
    LoadOnLine g;
    g.kind = LoadOnLine::TransLine;
    g.dir = R * gravity * (w / length());
    g.vals = {1.0};
    g.orient = LocalOri;
    out.push_back(g);
  }
  return out;
}

namespace {

// adds the work-equivalent nodal loads of a local force q and moment m acting at x (weight w)
void addEquivalent(VecX& f, const Vec3& q, const Vec3& m, double x, double L, bool bending) {
  double s = x / L;
  double la = 1 - s, lb = s;
  f[0] += la * q.x();
  f[6] += lb * q.x();
  if (!bending) {
    f[1] += la * q.y() - m.z() / L;
    f[7] += lb * q.y() + m.z() / L;
    f[2] += la * q.z() + m.y() / L;
    f[8] += lb * q.z() - m.y() / L;
    return;
  }
  double N1 = 1 - 3 * s * s + 2 * s * s * s, N2 = L * (s - 2 * s * s + s * s * s), N3 = 3 * s * s - 2 * s * s * s,
         N4 = L * (-s * s + s * s * s);
  double D1 = (-6 * s + 6 * s * s) / L, D2 = 1 - 4 * s + 3 * s * s, D3 = (6 * s - 6 * s * s) / L, D4 = -2 * s + 3 * s * s;
  f[1] += N1 * q.y() + D1 * m.z();
  f[5] += N2 * q.y() + D2 * m.z();
  f[7] += N3 * q.y() + D3 * m.z();
  f[11] += N4 * q.y() + D4 * m.z();
  f[2] += N1 * q.z() - D1 * m.y();
  f[4] += -N2 * q.z() + D2 * m.y();
  f[8] += N3 * q.z() - D3 * m.y();
  f[10] += -N4 * q.z() + D4 * m.y();
  f[3] += la * m.x();
  f[9] += lb * m.x();
}

// local equivalent nodal loads (12) of a set of local line loads
VecX equivalentLoads(const std::vector<LoadOnLine>& loads, double L, bool bending, const Beam3DCroSec* b) {
  VecX f = VecX::Zero(12);
  for (const LoadOnLine& l : loads) {
    switch (l.kind) {
      case LoadOnLine::TransPoint: addEquivalent(f, l.dir, Vec3::Zero(), std::min(std::max(l.pos, 0.0), L), L, bending); break;
      case LoadOnLine::RotPoint: addEquivalent(f, Vec3::Zero(), l.dir, std::min(std::max(l.pos, 0.0), L), L, bending); break;
      case LoadOnLine::TransLine:
      case LoadOnLine::RotLine: {
        double a = std::max(l.pos, 0.0);
        if (a >= L) break;
        for (int g = 0; g < 5; g++) {
          double x = a + GX[g] * (L - a), w = GW[g] * (L - a) * l.value(x);
          if (l.kind == LoadOnLine::TransLine) addEquivalent(f, l.dir * w, Vec3::Zero(), x, L, bending);
          else addEquivalent(f, Vec3::Zero(), l.dir * w, x, L, bending);
        }
        break;
      }
      case LoadOnLine::Imperfection: break;
      case LoadOnLine::TransGap:
      case LoadOnLine::RotGap: {
        // the end forces that close the jump in an element held at both ends: node k moves by the jump
        double a = std::min(std::max(l.pos, 0.0), L);
        Vec3 r = l.kind == LoadOnLine::RotGap ? l.dir : Vec3::Zero(), t = l.kind == LoadOnLine::TransGap ? l.dir : Vec3::Zero();
        VecX d(6);
        d << t + r.cross((L - a) * Vec3::UnitX()), r;
        f += beamStiffness(b, L, bending).rightCols(6) * d;
        break;
      }
      case LoadOnLine::Strain: {
        if (!b || !b->mat) break;
        double E = b->mat->young();
        double n = E * b->A * l.eps0.x();
        f[0] -= n;
        f[6] += n;
        if (bending) {
          f[4] -= E * b->Iyy * l.kapa0.y();
          f[10] += E * b->Iyy * l.kapa0.y();
          f[5] -= E * b->Izz * l.kapa0.z();
          f[11] += E * b->Izz * l.kapa0.z();
        }
        break;
      }
    }
  }
  return f;
}

}  // namespace

VecX ElementStraightLine::nodalLoads(int lc, const Vec3& gravity) const {
  VecX f = equivalentLoads(localLoads(lc, gravity), length(), bending(), beamcs());
  MatX K = localStiffness();
  condensed(K, f);
  MatX T = blockRotation(axes(), 2) * offsetMatrix();
  return T.transpose() * f;
}

VecX ElementStraightLine::endForces(int lc) const {
  MatX T = blockRotation(axes(), 2) * offsetMatrix();
  VecX feq = equivalentLoads(localLoads(lc, model->gravity[lc]), length(), bending(), beamcs());
  const std::vector<VecX>& nl = model->results[lc].endForces;
  if (ind_ >= 0 && ind_ < (int)nl.size() && nl[ind_].size()) return nl[ind_] - feq;
  VecX u = endDisplacements(T * displacements(lc), feq);
  const VectReal& nII = model->results[lc].nII;
  if (ind_ >= 0 && ind_ < (int)nII.size()) return (localStiffness() + localGeometricStiffness(nII[ind_], length(), bending())) * u - feq;
  return localStiffness() * u - feq;
}

namespace {

// section forces [N, Vy, Vz, Mt, My, Mz] at x from the end forces at node i and the loads on [0, x]
Eigen::Matrix<double, 6, 1> sectionForces(const VecX& F, const std::vector<LoadOnLine>& loads, double x) {
  Vec3 S = F.segment<3>(0), M = F.segment<3>(3);
  M += (-x * Vec3::UnitX()).cross(Vec3(F.segment<3>(0)));
  for (const LoadOnLine& l : loads) {
    switch (l.kind) {
      case LoadOnLine::TransPoint:
        if (l.pos < x) {
          S += l.dir;
          M += ((l.pos - x) * Vec3::UnitX()).cross(l.dir);
        }
        break;
      case LoadOnLine::RotPoint:
        if (l.pos < x) M += l.dir;
        break;
      case LoadOnLine::TransLine:
      case LoadOnLine::RotLine: {
        double a = std::max(l.pos, 0.0);
        if (a >= x) break;
        for (int g = 0; g < 5; g++) {
          double s = a + GX[g] * (x - a), w = GW[g] * (x - a) * l.value(s);
          if (l.kind == LoadOnLine::TransLine) {
            S += l.dir * w;
            M += ((s - x) * Vec3::UnitX()).cross(l.dir * w);
          } else {
            M += l.dir * w;
          }
        }
        break;
      }
      case LoadOnLine::Strain:
      case LoadOnLine::Imperfection:
      case LoadOnLine::TransGap:
      case LoadOnLine::RotGap: break;
    }
  }
  Eigen::Matrix<double, 6, 1> r;
  r << -S, -M;
  return r;
}

}  // namespace

PointState ElementStraightLine::state(int lc, double x) const {
  PointState ps;
  Mat3 R = axes();
  double L = length();
  x = std::min(std::max(x, 0.0), L);
  ps.p = endPos(0) + R.row(0).transpose() * x;
  ps.ex = R.row(0).transpose();
  ps.ey = R.row(1).transpose();
  ps.ez = R.row(2).transpose();
  if (lc < 0 || lc >= (int)model->results.size() || !model->results[lc].ready) return ps;
  MatX T = blockRotation(R, 2) * offsetMatrix();
  std::vector<LoadOnLine> loads = localLoads(lc, model->gravity[lc]);
  VecX u = endDisplacements(T * displacements(lc), equivalentLoads(loads, L, bending(), beamcs()));
  VecX F = endForces(lc);
  Eigen::Matrix<double, 6, 1> sf = sectionForces(F, loads, x);
  for (int i = 0; i < 6; i++) ps.f[i] = sf[i];
  // Mz > 0 stretches the fibres at +y (sigma = N/A + My z/Iyy + Mz y/Izz)
  ps.f[5] = -sf[5];
  double s = L > 0 ? x / L : 0;
  Vec3 dt = (1 - s) * u.segment<3>(0) + s * u.segment<3>(6);
  Vec3 dr = (1 - s) * u.segment<3>(3) + s * u.segment<3>(9);
  Beam3DCroSec* b = beamcs();
  if (bending() && b && b->mat && x > 0) {
    // integrate curvature, shear and axial strain from node i
    double E = b->mat->young(), G = b->mat->Gip > 0 ? b->mat->Gip : E / 2.6;
    Vec3 eps0 = Vec3::Zero(), kap0 = Vec3::Zero();
    for (const LoadOnLine& l : loads)
      if (l.kind == LoadOnLine::Strain) {
        eps0 += l.eps0;
        kap0 += l.kapa0;
      }
    const int nseg = 8;
    double du = 0, dv = 0, dw = 0, ry = 0, rz = 0;
    for (int k = 0; k < nseg; k++) {
      double a = x * k / nseg, h = x / nseg;
      for (int g = 0; g < 5; g++) {
        double t = a + GX[g] * h, w = GW[g] * h;
        Eigen::Matrix<double, 6, 1> f = sectionForces(F, loads, t);
        double ky = f[4] / (E * b->Iyy) + kap0.y(), kz = f[5] / (E * b->Izz) + kap0.z();
        du += w * (f[0] / (E * b->A) + eps0.x());
        ry += w * ky;
        rz += w * kz;
        dv += w * ((x - t) * kz + (b->Ay > 0 ? f[1] / (G * b->Ay) : 0));
        dw += w * (-(x - t) * ky + (b->Az > 0 ? f[2] / (G * b->Az) : 0));
      }
    }
    dt = Vec3(u[0] + du, u[1] + u[5] * x + dv, u[2] - u[4] * x + dw);
    dr = Vec3(dr.x(), u[4] + ry, u[5] + rz);
    s = -1;
  }
  // the jumps of the gaps before x (the ends' interpolation holds their sum already)
  for (const LoadOnLine& l : loads) {
    if (l.kind != LoadOnLine::TransGap && l.kind != LoadOnLine::RotGap) continue;
    // s < 0: integrated from node i
    double h = (x > l.pos ? 1.0 : 0.0) - std::max(s, 0.0);
    if (l.kind == LoadOnLine::TransGap) dt += h * l.dir;
    else {
      dr += h * l.dir;
      if (s < 0 && x > l.pos) dt += l.dir.cross((x - l.pos) * Vec3::UnitX());
    }
  }
  ps.dt = R.transpose() * dt;
  ps.dr = R.transpose() * dr;
  return ps;
}

void ElementStraightLine::energies(int lc, double& axial, double& bend) const {
  axial = bend = 0;
  Beam3DCroSec* b = beamcs();
  if (!b || !b->mat || lc < 0 || lc >= (int)model->results.size() || !model->results[lc].ready) return;
  double L = length(), E = b->mat->young(), G = b->mat->Gip > 0 ? b->mat->Gip : E / 2.6;
  VecX F = endForces(lc);
  std::vector<LoadOnLine> loads = localLoads(lc, model->gravity[lc]);
  // integral of N^2/2EA and of the other section forces over their stiffnesses
  const int nseg = 8;
  for (int k = 0; k < nseg; k++)
    for (int g = 0; g < 5; g++) {
      double x = L * (k + GX[g]) / nseg, w = GW[g] * L / nseg;
      Eigen::Matrix<double, 6, 1> f = sectionForces(F, loads, x);
      axial += w * f[0] * f[0] / (2 * E * b->A);
      if (!bending()) continue;
      bend += w * (f[4] * f[4] / (2 * E * b->Iyy) + f[5] * f[5] / (2 * E * b->Izz) +
                      (b->Ipp > 0 ? f[3] * f[3] / (2 * G * b->Ipp) : 0) + (b->Ay > 0 ? f[1] * f[1] / (2 * G * b->Ay) : 0) +
                      (b->Az > 0 ? f[2] * f[2] / (2 * G * b->Az) : 0));
    }
}

void Spring3D::energies(int lc, double& axial, double& bend) const {
  axial = bend = 0;
  auto* sc = dynamic_cast<Spring3DCroSec*>(crosec());
  if (!sc || lc < 0 || lc >= (int)model->results.size() || !model->results[lc].ready) return;
  VecX F = endForces(lc);
  for (int i = 0; i < 6; i++)
    if (sc->c[i] > 0) (i == 0 ? axial : bend) += F[i] * F[i] / (2 * sc->c[i]);
}

MatX Spring3D::localStiffness() const {
  MatX K = MatX::Zero(12, 12);
  auto* sc = dynamic_cast<Spring3DCroSec*>(crosec());
  if (!sc) return K;
  for (int i = 0; i < 6; i++) {
    K(i, i) = K(i + 6, i + 6) = sc->c[i];
    K(i, i + 6) = K(i + 6, i) = -sc->c[i];
  }
  return K;
}

VecX Spring3D::nodalLoads(int, const Vec3&) const { return VecX::Zero(12); }

// ---------------------------------------------------------------- triangles

Surface3DCroSec* TriMembrane3D::surfcs() const { return dynamic_cast<Surface3DCroSec*>(crosec()); }

bool TriShell3D::bending() const {
  Surface3DCroSec* s = surfcs();
  return s && s->bending();
}

Mat3 TriMembrane3D::axes() const {
  Vec3 z = (pos(1) - pos(0)).cross(pos(2) - pos(0)).normalized();
  if (zori.norm() > 0 && z.dot(zori) < 0) z = -z;
  Vec3 x = xori - xori.dot(z) * z;
  if (x.norm() < 1e-9) x = pos(1) - pos(0);
  x.normalize();
  Mat3 R;
  R.row(0) = x;
  R.row(1) = z.cross(x);
  R.row(2) = z;
  return R;
}

double TriMembrane3D::area() const { return 0.5 * (pos(1) - pos(0)).cross(pos(2) - pos(0)).norm(); }

double TriMembrane3D::volume() const {
  Surface3DCroSec* s = surfcs();
  return s ? s->thickness() * area() : 0.0;
}

namespace {

struct TriGeom {
  double x[3], y[3], A2;
};

TriGeom localGeom(const TriMembrane3D& e, const Mat3& R) {
  TriGeom g;
  for (int i = 0; i < 3; i++) {
    Vec3 p = R * (e.pos(i) - e.pos(0));
    g.x[i] = p.x();
    g.y[i] = p.y();
  }
  g.A2 = (g.x[1] - g.x[0]) * (g.y[2] - g.y[0]) - (g.x[2] - g.x[0]) * (g.y[1] - g.y[0]);
  return g;
}

// CST strain-displacement matrix (3 x 6: u1 v1 u2 v2 u3 v3)
Eigen::Matrix<double, 3, 6> cstB(const TriGeom& g) {
  double y23 = g.y[1] - g.y[2], y31 = g.y[2] - g.y[0], y12 = g.y[0] - g.y[1];
  double x32 = g.x[2] - g.x[1], x13 = g.x[0] - g.x[2], x21 = g.x[1] - g.x[0];
  Eigen::Matrix<double, 3, 6> B;
  B << y23, 0, y31, 0, y12, 0, 0, x32, 0, x13, 0, x21, x32, y23, x13, y31, x21, y12;
  return B / g.A2;
}

// DKT: rotations beta_x, beta_y (9 dofs: w, theta_x, theta_y per node) from the six quadratic shape
// functions, curvature matrix at (xi, eta)
Eigen::Matrix<double, 3, 9> dktB(const TriGeom& g, double xi, double eta) {
  // edges k = 4, 5, 6 between nodes (2,3), (3,1), (1,2)
  int ei[3] = {1, 2, 0}, ej[3] = {2, 0, 1};
  double a[3], b[3], c[3], d[3], e[3];
  for (int k = 0; k < 3; k++) {
    double xij = g.x[ei[k]] - g.x[ej[k]], yij = g.y[ei[k]] - g.y[ej[k]], l2 = xij * xij + yij * yij;
    a[k] = -xij / l2;
    b[k] = 0.75 * xij * yij / l2;
    c[k] = (0.25 * xij * xij - 0.5 * yij * yij) / l2;
    d[k] = -yij / l2;
    e[k] = (0.25 * yij * yij - 0.5 * xij * xij) / l2;
  }
  auto H = [&](const double* N, Eigen::Matrix<double, 9, 1>& Hx, Eigen::Matrix<double, 9, 1>& Hy) {
    // N[0..2] corner, N[3..5] mid-side functions of edges 4, 5, 6
    const double *N4 = &N[3], *N5 = &N[4], *N6 = &N[5];
    double a4 = a[0], a5 = a[1], a6 = a[2], b4 = b[0], b5 = b[1], b6 = b[2], c4 = c[0], c5 = c[1], c6 = c[2];
    double d4 = d[0], d5 = d[1], d6 = d[2], e4 = e[0], e5 = e[1], e6 = e[2];
    Hx << 1.5 * (a6 * *N6 - a5 * *N5), b5 * *N5 + b6 * *N6, N[0] - c5 * *N5 - c6 * *N6,
        1.5 * (a4 * *N4 - a6 * *N6), b6 * *N6 + b4 * *N4, N[1] - c6 * *N6 - c4 * *N4,
        1.5 * (a5 * *N5 - a4 * *N4), b4 * *N4 + b5 * *N5, N[2] - c4 * *N4 - c5 * *N5;
    Hy << 1.5 * (d6 * *N6 - d5 * *N5), -N[0] + e5 * *N5 + e6 * *N6, -b5 * *N5 - b6 * *N6,
        1.5 * (d4 * *N4 - d6 * *N6), -N[1] + e6 * *N6 + e4 * *N4, -b6 * *N6 - b4 * *N4,
        1.5 * (d5 * *N5 - d4 * *N4), -N[2] + e4 * *N4 + e5 * *N5, -b4 * *N4 - b5 * *N5;
  };
  double L = 1 - xi - eta;
  double Nxi[6] = {1 - 4 * L, 4 * xi - 1, 0, 4 * eta, -4 * eta, 4 * (L - xi)};
  double Neta[6] = {1 - 4 * L, 0, 4 * eta - 1, 4 * xi, 4 * (L - eta), -4 * xi};
  Eigen::Matrix<double, 9, 1> Hxx, Hyx, Hxe, Hye;
  H(Nxi, Hxx, Hyx);
  H(Neta, Hxe, Hye);
  double x31 = g.x[2] - g.x[0], x12 = g.x[0] - g.x[1], y31 = g.y[2] - g.y[0], y12 = g.y[0] - g.y[1];
  Eigen::Matrix<double, 3, 9> B;
  B.row(0) = (y31 * Hxx + y12 * Hxe).transpose();
  B.row(1) = (-x31 * Hyx - x12 * Hye).transpose();
  B.row(2) = (-x31 * Hxx - x12 * Hxe + y31 * Hyx + y12 * Hye).transpose();
  return B / g.A2;
}

const double TX[3] = {1.0 / 6, 2.0 / 3, 1.0 / 6}, TE[3] = {1.0 / 6, 1.0 / 6, 2.0 / 3};

// positions of the local dofs in the 18 local element dofs
const int MEM[6] = {0, 1, 6, 7, 12, 13};
const int PLATE[9] = {2, 3, 4, 8, 9, 10, 14, 15, 16};

void initialStrains(const TriMembrane3D& e, int lc, Vec3& eps, Vec3& kap) {
  eps.setZero();
  kap.setZero();
  for (const AppliedLoad& al : e.loads) {
    auto* l = dynamic_cast<LoadOnLine*>(al.load.get());
    if (al.lc != lc || !l || l->kind != LoadOnLine::Strain) continue;
    if (l->scalarEps) eps += al.fac * Vec3(l->eps0.x(), l->eps0.x(), 0);
    else eps += al.fac * Vec3(l->eps0.x(), l->eps0.y(), 0);
    kap += al.fac * l->kapa0;
  }
}

}  // namespace

MatX TriMembrane3D::stiffness() const {
  Mat3 R = axes();
  TriGeom g = localGeom(*this, R);
  MatX K = MatX::Zero(18, 18);
  Surface3DCroSec* s = surfcs();
  if (!s) return K;
  Mat3 A, D;
  s->stiffness(0, A, D);
  auto Bm = cstB(g);
  Eigen::Matrix<double, 6, 6> km = 0.5 * g.A2 * Bm.transpose() * A * Bm;
  for (int i = 0; i < 6; i++)
    for (int j = 0; j < 6; j++) K(MEM[i], MEM[j]) = km(i, j);
  if (bending()) {
    Eigen::Matrix<double, 9, 9> kb = Eigen::Matrix<double, 9, 9>::Zero();
    for (int q = 0; q < 3; q++) {
      auto B = dktB(g, TX[q], TE[q]);
      kb += (g.A2 / 6) * B.transpose() * D * B;
    }
    for (int i = 0; i < 9; i++)
      for (int j = 0; j < 9; j++) K(PLATE[i], PLATE[j]) = kb(i, j);
    // relative drilling stiffness: no energy for a common rotation about the normal
    double kd = 1e-4 * A(0, 0) * 0.5 * g.A2;
    for (int i = 0; i < 3; i++)
      for (int j = 0; j < 3; j++) K(6 * i + 5, 6 * j + 5) = kd * (i == j ? 2.0 : -1.0);
  }
  MatX T = blockRotation(R, 3);
  return T.transpose() * K * T;
}

VecX TriMembrane3D::nodalLoads(int lc, const Vec3& gravity) const {
  VecX f = VecX::Zero(18);
  double w = weight();
  for (int i = 0; i < 3; i++) f.segment<3>(6 * i) += gravity * (w / 3);
  Vec3 eps, kap;
  initialStrains(*this, lc, eps, kap);
  Surface3DCroSec* s = surfcs();
  if (s && (eps.norm() > 0 || kap.norm() > 0)) {
    Mat3 R = axes();
    TriGeom g = localGeom(*this, R);
    Mat3 A, D;
    s->stiffness(0, A, D);
    VecX fl = VecX::Zero(18);
    Eigen::Matrix<double, 6, 1> fm = 0.5 * g.A2 * cstB(g).transpose() * A * eps;
    for (int i = 0; i < 6; i++) fl[MEM[i]] += fm[i];
    if (bending())
      for (int q = 0; q < 3; q++) {
        Eigen::Matrix<double, 9, 1> fb = (g.A2 / 6) * dktB(g, TX[q], TE[q]).transpose() * D * kap;
        for (int i = 0; i < 9; i++) fl[PLATE[i]] += fb[i];
      }
    f += blockRotation(R, 3).transpose() * fl;
  }
  return f;
}

Surface3DResultants TriMembrane3D::resultants(int lc) const {
  Surface3DResultants r;
  Mat3 R = axes();
  r.ex = R.row(0).transpose();
  r.ey = R.row(1).transpose();
  r.ez = R.row(2).transpose();
  r.center = (pos(0) + pos(1) + pos(2)) / 3;
  Surface3DCroSec* s = surfcs();
  if (!s || lc < 0 || lc >= (int)model->results.size() || !model->results[lc].ready) return r;
  TriGeom g = localGeom(*this, R);
  VecX u = blockRotation(R, 3) * displacements(lc);
  Mat3 A, D;
  s->stiffness(0, A, D);
  Vec3 eps0, kap0;
  initialStrains(*this, lc, eps0, kap0);
  Eigen::Matrix<double, 6, 1> um;
  for (int i = 0; i < 6; i++) um[i] = u[MEM[i]];
  Vec3 n = A * (cstB(g) * um - eps0);
  for (int i = 0; i < 3; i++) r.n[i] = n[i];
  if (bending()) {
    Eigen::Matrix<double, 9, 1> ub;
    for (int i = 0; i < 9; i++) ub[i] = u[PLATE[i]];
    Vec3 m = D * (dktB(g, 1.0 / 3, 1.0 / 3) * ub - kap0);
    for (int i = 0; i < 3; i++) r.m[i] = m[i];
    // transverse shear from the moment gradients (the moments vary linearly over the element)
    Vec3 mq[3];
    for (int q = 0; q < 3; q++) mq[q] = D * (dktB(g, TX[q], TE[q]) * ub - kap0);
    // m = a + b xi + c eta through the three points (xi, eta) = (1/6,1/6), (2/3,1/6), (1/6,2/3)
    Vec3 dxi = (mq[1] - mq[0]) / 0.5, deta = (mq[2] - mq[0]) / 0.5;
    double x31 = g.x[2] - g.x[0], x12 = g.x[0] - g.x[1], y31 = g.y[2] - g.y[0], y12 = g.y[0] - g.y[1];
    Vec3 dx = (y31 * dxi + y12 * deta) / g.A2, dy = (-x31 * dxi - x12 * deta) / g.A2;
    r.v[0] = dx[0] + dy[2];
    r.v[1] = dx[2] + dy[1];
  }
  return r;
}

void TriMembrane3D::sigEps(int lc, double z, Vec3& eps, Vec3& sig) const {
  eps.setZero();
  sig.setZero();
  Surface3DCroSec* s = surfcs();
  if (!s || s->layers.empty() || !s->layers[0].mat || lc < 0 || lc >= (int)model->results.size() || !model->results[lc].ready)
    return;
  Mat3 R = axes();
  TriGeom g = localGeom(*this, R);
  VecX u = blockRotation(R, 3) * displacements(lc);
  Eigen::Matrix<double, 6, 1> um;
  for (int i = 0; i < 6; i++) um[i] = u[MEM[i]];
  Vec3 eps0, kap0;
  initialStrains(*this, lc, eps0, kap0);
  eps = cstB(g) * um;
  Vec3 kap = Vec3::Zero();
  if (bending()) {
    Eigen::Matrix<double, 9, 1> ub;
    for (int i = 0; i < 9; i++) ub[i] = u[PLATE[i]];
    kap = dktB(g, 1.0 / 3, 1.0 / 3) * ub;
  }
  eps += z * kap;
  Mat3 Q = rotateQ(s->layers[0].mat->planeStress(), s->layers[0].direct);
  sig = Q * (eps - eps0 - z * kap0);
}

void TriMembrane3D::energies(int lc, double& axial, double& bend) const {
  axial = bend = 0;
  Surface3DCroSec* s = surfcs();
  if (!s || lc < 0 || lc >= (int)model->results.size() || !model->results[lc].ready) return;
  Mat3 R = axes();
  TriGeom g = localGeom(*this, R);
  VecX u = blockRotation(R, 3) * displacements(lc);
  Mat3 A, D;
  s->stiffness(0, A, D);
  Vec3 eps0, kap0;
  initialStrains(*this, lc, eps0, kap0);
  Eigen::Matrix<double, 6, 1> um;
  for (int i = 0; i < 6; i++) um[i] = u[MEM[i]];
  Vec3 e = cstB(g) * um - eps0;
  axial = 0.5 * e.dot(A * e) * 0.5 * g.A2;
  if (!bending()) return;
  Eigen::Matrix<double, 9, 1> ub;
  for (int i = 0; i < 9; i++) ub[i] = u[PLATE[i]];
  for (int q = 0; q < 3; q++) {
    Vec3 k = dktB(g, TX[q], TE[q]) * ub - kap0;
    bend += 0.5 * k.dot(D * k) * g.A2 / 6;
  }
}

const std::vector<int>& ShellMesh::vertexes() const {
  // the results classes ask from several threads
  static std::mutex lock;
  std::lock_guard<std::mutex> guard(lock);
  size_t n = pending.empty() ? elems.size() : pending.size();
  if (n == vertexesOf_ && pending.empty()) return vertexes_;
  std::set<int> seen;
  vertexes_.clear();
  for (int i = 0; i < (int)n; i++)
    for (int k : elem(i)->nodes)
      if (seen.insert(k).second) vertexes_.push_back(k);
  vertexesOf_ = n;
  return vertexes_;
}

// ---------------------------------------------------------------- model

Model::Model(const Model& o)
    : gravity(o.gravity), results(o.results), numLC(o.numLC), forceToMass(o.forceToMass), kinematicModes(o.kinematicModes), softKill(o.softKill) {
  for (const auto& n : o.nodes) nodes.emplace_back(static_cast<Node*>(n->clone()));
  for (const auto& e : o.elems) {
    elems.emplace_back(static_cast<Element*>(e->clone()));
    elems.back()->model = this;
  }
  for (const auto& m : o.materials) materials.emplace_back(static_cast<Material*>(m->clone()));
  for (const auto& c : o.crosecs) crosecs.emplace_back(static_cast<ElementCroSec*>(c->clone()));
  for (const auto& b : o.bcs) {
    bcs.emplace_back(static_cast<BoundaryCondition*>(b->clone()));
    bcs.back()->model = this;
  }
  for (const auto& e : o.eccs) eccs.emplace_back(static_cast<Eccentricity*>(e->clone()));
  for (const auto& m : o.meshes) {
    meshes.emplace_back(static_cast<ShellMesh*>(m->clone()));
    meshes.back()->model = this;
  }
  for (const auto& j : o.joints) joints.emplace_back(static_cast<Joint*>(j->clone()));
  for (const auto& l : o.lccs) lccs.emplace_back(static_cast<LoadCaseCombination*>(l->clone()));
}

void Model::setNumberOfLoadCases(int n) {
  numLC = n;
  gravity.resize(n, Vec3::Zero());
  results.resize(n);
}

int Model::add(Node* n) {
  n->ind = (int)nodes.size();
  nodes.emplace_back(n);
  return n->ind;
}

int Model::add(Element* e) {
  e->ind_ = (int)elems.size();
  e->model = this;
  elems.emplace_back(e);
  return e->ind_;
}

bool Model::displacementsReady() const {
  if (results.empty()) return false;
  for (const auto& r : results)
    if (!r.ready) return false;
  return true;
}

void Model::clearResults() {
  for (auto& r : results) r = LCResult();
}

void Model::touch() {
  for (auto& r : results) r.touched = true;
}

double Model::lineElementLength() const {
  double s = 0;
  int n = 0;
  for (const auto& e : elems)
    if (auto* l = dynamic_cast<ElementStraightLine*>(e.get())) {
      s += l->length();
      n++;
    }
  return n ? s / n : 0.0;
}

int Model::solve(const VectIndexes& lcs) {
  setNumberOfLoadCases(std::max(numLC, 0));
  const int nd = 6 * (int)nodes.size();
  std::vector<Eigen::Triplet<double>> trip;
  VecX diag = VecX::Zero(nd);
  for (const auto& e : elems) {
    if (!e->counts() && !(e->active_ && softKill > 0)) continue;  // soft-killed: kept with softKill (design.cpp)
    MatX k = e->stiffness();
    if (extraStiffness) k += extraStiffness(*e);
    if (!e->counts()) k *= softKill;
    int nn = (int)e->nodes.size();
    for (int a = 0; a < nn; a++)
      for (int i = 0; i < 6; i++)
        for (int b = 0; b < nn; b++)
          for (int j = 0; j < 6; j++) {
            double v = k(6 * a + i, 6 * b + j);
            if (v != 0) trip.emplace_back(6 * e->nodes[a] + i, 6 * e->nodes[b] + j, v);
          }
  }
  Eigen::SparseMatrix<double> K(nd, nd);
  K.setFromTriplets(trip.begin(), trip.end());
  // nodes with their own axes: the system is solved for displacements along them (u = T u_local)
  bool local = false;
  std::vector<Eigen::Triplet<double>> tt;
  for (const auto& n : nodes) {
    Mat3 Rt = n->hasCs ? Mat3(n->cs.R.transpose()) : Mat3::Identity();
    local = local || n->hasCs;
    for (int b = 0; b < 2; b++)
      for (int i = 0; i < 3; i++)
        for (int j = 0; j < 3; j++)
          if (Rt(i, j) != 0) tt.emplace_back(6 * n->ind + 3 * b + i, 6 * n->ind + 3 * b + j, Rt(i, j));
  }
  Eigen::SparseMatrix<double> T(nd, nd);
  T.setFromTriplets(tt.begin(), tt.end());
  if (local) K = Eigen::SparseMatrix<double>(T.transpose() * K * T);
  std::vector<Eigen::Triplet<double>> ts;
  for (const auto& bc : bcs)
    if (bc->type == BoundaryCondition::stiffness && bc->node < (int)nodes.size())
      ts.emplace_back(6 * bc->node + bc->dof, 6 * bc->node + bc->dof, bc->val);
  Eigen::SparseMatrix<double> S(nd, nd);
  S.setFromTriplets(ts.begin(), ts.end());
  K += S;
  for (int k = 0; k < K.outerSize(); k++)
    for (Eigen::SparseMatrix<double>::InnerIterator it(K, k); it; ++it)
      if (it.row() == it.col()) diag[it.row()] = it.value();
  double dmax = diag.cwiseAbs().maxCoeff();

  kinematicModes = 0;
  std::map<std::vector<int>, std::pair<std::vector<int>, std::shared_ptr<Eigen::SimplicialLDLT<Eigen::SparseMatrix<double>>>>> cache;
  for (int lc : lcs) {
    if (lc < 0 || lc >= numLC) continue;
    // constrained dofs and prescribed values of this load case
    std::map<int, double> prescribed;
    for (const auto& bc : bcs)
      if (bc->type == BoundaryCondition::disp && bc->appliesTo(lc) && bc->node < (int)nodes.size())
        prescribed[6 * bc->node + bc->dof] += bc->val;
    std::vector<int> fixed;
    for (auto& p : prescribed) fixed.push_back(p.first);
    auto it = cache.find(fixed);
    if (it == cache.end()) {
      std::vector<int> map(nd, -1), freeDofs;
      for (int i = 0; i < nd; i++)
        if (diag[i] > 0 && !prescribed.count(i)) {
          map[i] = (int)freeDofs.size();
          freeDofs.push_back(i);
        }
      std::vector<Eigen::Triplet<double>> tf;
      for (int k = 0; k < K.outerSize(); k++)
        for (Eigen::SparseMatrix<double>::InnerIterator it2(K, k); it2; ++it2)
          if (map[it2.row()] >= 0 && map[it2.col()] >= 0) tf.emplace_back(map[it2.row()], map[it2.col()], it2.value());
      Eigen::SparseMatrix<double> Kff(freeDofs.size(), freeDofs.size());
      Kff.setFromTriplets(tf.begin(), tf.end());
      auto solver = std::make_shared<Eigen::SimplicialLDLT<Eigen::SparseMatrix<double>>>(Kff);
      int modes = 0;
      std::vector<int> pins;  // the dofs whose pivots vanish, one of each mechanism
      if (solver->info() == Eigen::Success && freeDofs.size()) {
        VecX D = solver->vectorD();
        double m = D.cwiseAbs().maxCoeff();
        for (int i = 0; i < D.size(); i++)
          if (D[i] <= 1e-11 * m) {
            modes++;
            pins.push_back(solver->permutationPinv().indices()[i]);
          }
      } else if (freeDofs.size()) {
        modes = 1;
        for (int i = 0; i < Kff.rows(); i++) pins.push_back(i);
      }
      if (modes > 0) {
        // pin the mechanisms with weak springs so the remaining structure still gets a solution
        for (int i : pins) Kff.coeffRef(i, i) += 1e-9 * dmax;
        solver = std::make_shared<Eigen::SimplicialLDLT<Eigen::SparseMatrix<double>>>(Kff);
      }
      kinematicModes = std::max(kinematicModes, modes);
      it = cache.emplace(fixed, std::make_pair(freeDofs, solver)).first;
    }
    const std::vector<int>& freeDofs = it->second.first;

    // loads
    LCResult& res = results[lc];
    res = LCResult();
    res.f = VecX::Zero(nd);
    VecX fg = VecX::Zero(nd);
    for (const auto& n : nodes)
      for (const AppliedLoad& al : n->loads) {
        auto* lp = dynamic_cast<LoadPoint*>(al.load.get());
        if (al.lc != lc || !lp) continue;
        // local loads act along the node's axes
        Mat3 Rt = lp->orient == LocalOri && n->hasCs ? Mat3(n->cs.R.transpose()) : Mat3::Identity();
        res.f.segment<3>(6 * n->ind) += al.fac * Rt * lp->f;
        res.f.segment<3>(6 * n->ind + 3) += al.fac * Rt * lp->m;
      }
    for (const auto& bc : bcs)
      if (bc->type == BoundaryCondition::force && bc->appliesTo(lc) && bc->node < (int)nodes.size())
        res.f[6 * bc->node + bc->dof] += bc->val;
    for (const auto& e : elems) {
      if (!e->counts()) continue;
      VecX fe = e->nodalLoads(lc, gravity[lc]);
      if (extraLoads) fe += extraLoads(*e, lc);
      for (size_t a = 0; a < e->nodes.size(); a++) res.f.segment<6>(6 * e->nodes[a]) += fe.segment<6>(6 * a);
      if (gravity[lc].norm() > 0) {
        Vec3 w = gravity[lc] * e->weight();
        for (size_t a = 0; a < e->nodes.size(); a++) fg.segment<3>(6 * e->nodes[a]) += w / e->nodes.size();
      }
    }
    if (local) res.f = T.transpose() * res.f;
    res.u = VecX::Zero(nd);
    for (auto& p : prescribed) res.u[p.first] = p.second;
    VecX rhs(freeDofs.size());
    VecX Kuc = K * res.u;
    for (size_t i = 0; i < freeDofs.size(); i++) rhs[i] = res.f[freeDofs[i]] - Kuc[freeDofs[i]];
    if (freeDofs.size()) {
      VecX x = it->second.second->solve(rhs);
      for (size_t i = 0; i < freeDofs.size(); i++) res.u[freeDofs[i]] = x[i];
    }
    VecX Ku = K * res.u;
    res.r = VecX::Zero(nd);
    for (auto& p : prescribed) res.r[p.first] = Ku[p.first] - res.f[p.first];
    for (const auto& bc : bcs)
      if (bc->type == BoundaryCondition::stiffness && bc->node < (int)nodes.size() && !prescribed.count(6 * bc->node + bc->dof))
        res.r[6 * bc->node + bc->dof] -= bc->val * res.u[6 * bc->node + bc->dof];
    res.compliance = res.u.dot(Ku);
    if (local) {
      res.u = T * res.u;
      res.f = T * res.f;
    }
    for (const auto& n : nodes) res.resultant += res.f.segment<3>(6 * n->ind);
    Vec3 gsum = Vec3::Zero();
    for (const auto& n : nodes) gsum += fg.segment<3>(6 * n->ind);
    res.deadWeight = gsum.norm();
    res.ready = true;
  }
  return kinematicModes;
}

double Model::maxDisplacement(int lc, int nInteriorSamples, const Vec3dProjector* projector) const {
  Vec3dProjector all;
  const Vec3dProjector& pr = projector ? *projector : all;
  if (lc < 0 || lc >= (int)results.size() || !results[lc].ready) return 0;
  double m = 0;
  std::vector<bool> used(nodes.size(), false);
  for (const auto& e : elems) {
    if (!e->counts()) continue;
    for (int n : e->nodes) used[n] = true;
    auto* l = dynamic_cast<ElementStraightLine*>(e.get());
    if (l && nInteriorSamples > 1)
      for (int k = 1; k < nInteriorSamples; k++) m = std::max(m, pr.dir(l->state(lc, l->length() * k / nInteriorSamples).dt).norm());
  }
  for (size_t i = 0; i < nodes.size(); i++)
    if (used[i]) m = std::max(m, pr.dir(results[lc].u.segment<3>(6 * i)).norm());
  return m;
}

double BoundaryCondition::reaction(int lcInd) const {
  if (!model || !appliesTo(lcInd) || lcInd < 0 || lcInd >= (int)model->results.size()) return 0;
  const LCResult& r = model->results[lcInd];
  int i = 6 * node + dof;
  return r.ready && i < r.r.size() ? r.r[i] : 0.0;
}

TriMembrane3D* ShellMesh::elem(int i) const {
  if (i < 0) throw std::out_of_range("index out of range");
  if (!pending.empty()) return pending.at(i);
  return static_cast<TriMembrane3D*>(model->elems.at(elems.at(i)).get());
}

// ---------------------------------------------------------------- calculation steps

VectIndexes CalculationStep::loadCaseInds(const Model& m) const {
  VectIndexes out;
  for (int c : lccInds)
    if (c >= 0 && c < (int)m.lccs.size())
      for (int lc : m.lccs[c]->lcs)
        if (std::find(out.begin(), out.end(), lc) == out.end()) out.push_back(lc);
  return out;
}

bool CalculationStep::tryMerge(CalculationStep* other) {
  if (!other || typeid(*other) != typeid(*this)) return false;
  auto* a = dynamic_cast<DeformThIStep*>(this);
  auto* b = dynamic_cast<DeformThIStep*>(other);
  if (a && b && a->useInitialNII != b->useInitialNII) return false;
  for (int c : other->lccInds)
    if (std::find(lccInds.begin(), lccInds.end(), c) == lccInds.end()) lccInds.push_back(c);
  nSamples = std::max(nSamples, other->nSamples);
  return true;
}

bool CalculationStep::tryExecute(CalculationContext* ctx, const std::vector<Vec3dProjector*>& projectors) {
  Model& m = *ctx->model;
  VectIndexes lcs = loadCaseInds(m);
  messages.clear();
  int modes = solve(m, lcs);
  if (modes > 0) messages.push_back(modes);
  maxDisp.assign(std::max<size_t>(projectors.size(), 1), VectReal());
  resultants.clear();
  compliances.clear();
  for (int lc : lcs) {
    for (size_t p = 0; p < maxDisp.size(); p++)
      maxDisp[p].push_back(m.maxDisplacement(lc, nSamples, p < projectors.size() ? projectors[p] : nullptr));
    resultants.push_back(m.results[lc].resultant);
    compliances.push_back(m.results[lc].compliance);
  }
  return true;
}

bool CalculationFlow::tryMerge(CalculationStep* other) {
  if (!other) return true;
  for (auto& s : steps)
    if (s->tryMerge(other)) {
      delete other;
      return true;
    }
  steps.emplace_back(other);
  return true;
}

bool CalculationFlow::tryExecute(CalculationContext* ctx, const std::vector<Vec3dProjector*>& projectors) {
  bool ok = true;
  maxDisp.assign(std::max<size_t>(projectors.size(), 1), VectReal());
  resultants.clear();
  compliances.clear();
  messages.clear();
  for (auto& s : steps) {
    ok = s->tryExecute(ctx, projectors) && ok;
    for (size_t p = 0; p < maxDisp.size(); p++) maxDisp[p].insert(maxDisp[p].end(), s->maxDisp[p].begin(), s->maxDisp[p].end());
    resultants.insert(resultants.end(), s->resultants.begin(), s->resultants.end());
    compliances.insert(compliances.end(), s->compliances.begin(), s->compliances.end());
    messages.insert(messages.end(), s->messages.begin(), s->messages.end());
  }
  return ok;
}

VectIndexes CalculationFlow::loadCaseInds(const Model& m) const {
  VectIndexes out;
  for (const auto& s : steps) {
    VectIndexes i = s->loadCaseInds(m);
    out.insert(out.end(), i.begin(), i.end());
  }
  return out;
}

// ---------------------------------------------------------------- point tree

int NKDTree::nearestNode(const Vec3& x, double* dist) const {
  int best = -1;
  double bd = 1e300;
  for (size_t i = 0; i < nodesPos.size(); i++) {
    double d = (nodesPos[i] - x).squaredNorm();
    if (d < bd) {
      bd = d;
      best = (int)i;
    }
  }
  if (dist) *dist = std::sqrt(bd);
  return best;
}

VectIndexes NKDTree::order(double limitDist, int doNotSnapFirstN) {
  limit = limitDist;
  nodesPos.clear();
  snap.assign(pts.size(), -1);
  VectIndexes rep;
  // grid of cells of size limit for the search of close nodes
  double h = limit > 0 ? limit : 1.0;
  auto key = [h](const Vec3& p, int dx, int dy, int dz) {
    long long ix = (long long)std::floor(p.x() / h) + dx, iy = (long long)std::floor(p.y() / h) + dy,
              iz = (long long)std::floor(p.z() / h) + dz;
    return (ix * 73856093LL) ^ (iy * 19349663LL) ^ (iz * 83492791LL);
  };
  std::unordered_map<long long, std::vector<int>> grid;
  for (size_t i = 0; i < pts.size(); i++) {
    int found = -1;
    if ((int)i >= doNotSnapFirstN && limit > 0) {
      double bd = limit;
      for (int dx = -1; dx <= 1; dx++)
        for (int dy = -1; dy <= 1; dy++)
          for (int dz = -1; dz <= 1; dz++) {
            auto g = grid.find(key(pts[i], dx, dy, dz));
            if (g == grid.end()) continue;
            for (int n : g->second) {
              double d = (nodesPos[n] - pts[i]).norm();
              if (d <= bd) {
                bd = d;
                found = n;
              }
            }
          }
    }
    if (found < 0) {
      found = (int)nodesPos.size();
      nodesPos.push_back(pts[i]);
      rep.push_back((int)i);
      grid[key(pts[i], 0, 0, 0)].push_back(found);
    }
    snap[i] = found;
  }
  connections.assign(nodesPos.size(), 0);
  return rep;
}

int NKDTreeDupli::snapMinConnect(const Vec3& x, double limitDist) {
  if (nodesPos.empty()) return -1;
  int best = -1;
  double bd = 1e300;
  for (size_t i = 0; i < nodesPos.size(); i++) {
    double d = (nodesPos[i] - x).norm();
    if (d > limitDist) continue;
    if (best < 0 || connections[i] < connections[best] || (connections[i] == connections[best] && d < bd)) {
      best = (int)i;
      bd = d;
    }
  }
  if (best >= 0) connections[best]++;
  return best;
}

}  // namespace feb
