// Stand-in of the native finite-element engine (libquadaria): design and optimisation (BESO).
//
// BESO (bi-directional evolutionary structural optimisation) removes and re-adds groups of elements
// by the strain energy they carry per volume, until the volume of the groups reaches the target
// ratio of their initial volume. Removed elements are soft-killed: they stay in the model with
// their stiffness scaled by Model::softKill (left out when 0), and their energy is measured from
// the displacements of their nodes, so that they can come back.
#pragma once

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
  VectReal weights;                            // final weight of every model element
  double maxDisp = 0;
  ~BESODesigner();
  // 0 when done, 51 when the groups have no volume, else the error of the analysis
  int optimize();
};

}  // namespace feb
