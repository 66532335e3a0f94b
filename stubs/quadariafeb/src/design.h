// Stand-in of the native finite-element engine (libquadaria): design and optimisation (BESO, EC3 checks, cross-section optimisation).
//
// BESO (bi-directional evolutionary structural optimisation) removes and re-adds groups of elements
// by the strain energy they carry per volume, until the volume of the groups reaches the target
// ratio of their initial volume. Removed elements are soft-killed: they stay in the model with
// their stiffness scaled by Model::softKill (left out when 0), and their energy is measured from
// the displacements of their nodes, so that they can come back.
#pragma once

#include "dyn.h"
#include "engine.h"

namespace feb {

class BESOElem {
public:
  Element* elem = nullptr;
  double w = 0;  // weight (strain energy per volume) of the last analysis
  explicit BESOElem(Element* e) : elem(e) {}
  bool isActive() const { return !elem->softkilled; }
  void isActive(bool a) { elem->softkilled = !a; }
  double mass() const { return elem->volume(); }
  // strain energy per volume over the load cases lcs: axial energy by the factor of tension
  // (ten) or compression (com), the energy of bending and shear by mom
  double weight(const VectIndexes& lcs, double ten, double com, double mom);
  Vec3 center() const;
};

class BESOGroup {
public:
  std::vector<BESOElem*> members;
  double w = 0, wOld = -1;
  bool active = true;
  double volume() const;
  void isActive(bool a);
  // the weight of the volume-weighted mean of the members, averaged with the one of the previous
  // iteration (which damps the oscillation of the design)
  void updateWeight(const VectIndexes& lcs, double ten, double com, double mom);
  Vec3 center() const;
};

class Response;
class BESODesigner {
public:
  Model* model = nullptr;
  Response* response = nullptr;
  VectIndexes lcs;
  double ten = 1, com = 1, she = 1, mom = 1, massRatio = 1;
  int nMassIter = 1, nMaxIter = 1;
  double stepFac = 1;     // largest share of the groups' initial volume added back per iteration
  double minDist = 0;     // radius of the filter that smooths the weights of neighbouring groups
  double cutRate = 0;     // groups weighing less than this ratio of the largest are removed at last
  std::vector<BESOGroup*> groups;
  std::vector<std::vector<bool>> histories;   // active state of every model element per iteration
  VectReal weights;                            // final weight of each active group, in descending order
  double maxDisp = 0;
  ~BESODesigner();
  // 0 when done, 51 when the groups have no volume, else the error of the analysis
  int optimize();
};

// ---------------------------------------------------------------- cross-section checks (EN 1993-1-1)
//
// The checker takes the section forces of an element at nSamples points of each load case of a
// CSForceCollection and measures them against the resistances of a cross section (the element's or
// a candidate's): stresses N/A + M/W against f_y (elastic) or the plastic interaction, shear
// against the plastic shear resistance, and, for elements in compression with a buckling length,
// flexural buckling about y and z (buckling curves of the section). The largest one counts.
// Shells: the von Mises stress against f_y.

class CSForceCollection {
public:
  Model* model = nullptr;
  VectIndexes lcs;
  int nSamples = 2;
  double fac = 1;
};

struct UtilBendingBeam {
  double fac_N = 0, fac_My = 0, fac_Mz = 0;
  double util() const { return fac_N + fac_My + fac_Mz; }
};
struct UtilShearBeam {
  double fac_Vy = 0, fac_Vz = 0, fac_Mt = 0;
  double util() const { return std::max(fac_Vy, std::max(fac_Vz, fac_Mt)); }
};
struct StressesBeam {
  double sig_xx_max = 0, sig_xx_min = 0, tau_max = 0;
};
struct UtilDetailsEC3 {
  UtilBendingBeam bending_Y, bending_Z;  // interaction with buckling about y (z)
  UtilShearBeam shear;
  StressesBeam stresses;
  double section = 0;                    // resistance of the section without buckling
  double util() const { return std::max(std::max(section, shear.util()), std::max(bending_Y.util(), bending_Z.util())); }
};
struct CalcDetailsEC3 {
  int crosec_class = 3, sample_point_ind = 0;
  double N_Rd = 0, Vy_Rd = 0, Vz_Rd = 0, Mt_Rd = 0, My_Rd = 0, Mz_Rd = 0, Mcr = 0, Ncr_y = 0, Ncr_z = 0, psi_y = 1, Cmy = 1,
         Cmz = 1, CmLT = 1, chi_y = 1, chi_z = 1, chi_LT_mod = 1, kyy = 1, kzz = 1, kyz = 1, kzy = 1;
};

class UtilCheckerEC3 {
public:
  const BucklingLength* bkl = nullptr;  // no buckling without
  double gammaM0 = 1, gammaM1 = 1;
  bool sway = true, plastic = false, unsignedValues = false;
  UtilDetailsEC3 util;
  CalcDetailsEC3 calc;
  double utilization = 0;
  bool compressive = false;
  // the largest utilisation of the element with the cross section cs over the collection's load cases
  double visit(const Element& e, const ElementCroSec& cs, const CSForceCollection& forces);
  double visitShell(const TriMembrane3D& e, const Surface3DCroSec& cs, const CSForceCollection& forces);
};

struct UtilCheckerVisitorEC3 {
  UtilDetailsEC3 util;
  CalcDetailsEC3 calc;
};

// ---------------------------------------------------------------- cross-section optimisation
//
// Each optimisation element (a group of elements that share one section) takes from its family the
// lightest member whose utilisation under the forces of the last analysis stays within the target;
// the model is analysed again and the choice repeated until no section changes (ULS). Then, with a
// displacement target (or a target of the virtual work of the displacements against the loads of
// virtual load cases), the members whose strain energy per weight is largest grow one step at a time
// until the target is met (SLS).

class CSFamily {
public:
  std::vector<std::pair<ElementCroSec*, int>> items;  // section and its uid, lightest first
  void add(ElementCroSec* cs, int uid);
};

class CSOptiElement {
public:
  std::vector<Element*> elems;
  CSFamily* family = nullptr;
  UtilCheckerEC3* checker = nullptr;
  double target = 1;
  int chosen = -1, uid = 0, minSLS = 0;
  bool changed = false;
  double mass(int item) const;
  double utilization(int item, const CSForceCollection& forces) const;
};

class CSOptiModelLCC {
public:
  Model* model = nullptr;
  CalculationStep *uls = nullptr, *sls = nullptr, *virt = nullptr;
  int nSamples = 2, ulsIter = 0, slsIter = 0, slsIncs = 0;
  double targetDeform = 0, tol = 0, violation = 0;
  std::vector<Vec3> dirs, planes;
  VectReal work;
  std::vector<CSOptiElement*> elems;
  std::vector<const CSOptiElement*> insufficientULS, unconvergedULS, insufficientSLS;
  // number of sections that need to be larger than their family's largest
  int optimize();

private:
  std::map<ElementCroSec*, int> inModel_;
  void assign(CSOptiElement& e, int item);
};

// the older optimisation of given load cases, analysed by a Deform (of the Response): one step that
// serves the ULS and, with a target, the SLS design
class DeformStep : public CalculationStep {
public:
  Deform* deform = nullptr;
  VectIndexes lcs;
  VectIndexes loadCaseInds(const Model&) const override { return lcs; }
  int solve(Model& m, const VectIndexes& l) override { return deform ? deform->analyze(-1) : m.solve(l); }
};

class CSOptiModel : public CSOptiModelLCC {
public:
  DeformStep step;
};

}  // namespace feb
