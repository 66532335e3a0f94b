// Stand-in of the native finite-element engine (libquadaria): entry points of vectors, nodes, the model and its states.
#include <mutex>
#include <stdexcept>

#include "swig.h"

using namespace feb;
using swig::B;
using swig::P;

namespace {

Model* M(void* p) { return swig::ref<Model>(p, "Model"); }

template <class T> T& at(std::vector<std::unique_ptr<T>>& v, int i) {
  if (i < 0 || i >= (int)v.size()) throw std::out_of_range("index out of range");
  return *v[i];
}

}  // namespace

// ---------------------------------------------------------------- Vec3d

API void* CSharp_new_Vec3d__SWIG_0() { return new Vec3(Vec3::Zero()); }
API void* CSharp_new_Vec3d__SWIG_1(void* o) { return new Vec3(*P<Vec3>(o)); }
API void* CSharp_new_Vec3d__SWIG_4(double x, double y, double z) { return new Vec3(x, y, z); }
API void CSharp_delete_Vec3d(void* p) { delete P<Vec3>(p); }
API unsigned CSharp_Vec3d_size_get() { return 3; }
API double CSharp_Vec3d_x__SWIG_0(void* p) { return P<Vec3>(p)->x(); }
API double CSharp_Vec3d_y__SWIG_0(void* p) { return P<Vec3>(p)->y(); }
API double CSharp_Vec3d_z__SWIG_0(void* p) { return P<Vec3>(p)->z(); }
API double CSharp_Vec3d_x__SWIG_1(void* p, double v) { return P<Vec3>(p)->x() = v; }
API double CSharp_Vec3d_y__SWIG_1(void* p, double v) { return P<Vec3>(p)->y() = v; }
API double CSharp_Vec3d_z__SWIG_1(void* p, double v) { return P<Vec3>(p)->z() = v; }
API double CSharp_Vec3d_Length(void* p) { return P<Vec3>(p)->norm(); }
API double CSharp_Vec3d_squaredLength(void* p) { return P<Vec3>(p)->squaredNorm(); }
API void CSharp_Vec3d_add(void* p, void* o) { *P<Vec3>(p) += *P<Vec3>(o); }
API void CSharp_Vec3d_scale(void* p, double s) { *P<Vec3>(p) *= s; }
API void CSharp_Vec3d_unitize(void* p) {
  if (P<Vec3>(p)->norm() > 0) P<Vec3>(p)->normalize();
}
API double CSharp_Vec3d_dot(void* p, void* o) { return P<Vec3>(p)->dot(*P<Vec3>(o)); }
API void* CSharp_Vec3d_cross(void* p, void* o) { return new Vec3(P<Vec3>(p)->cross(*P<Vec3>(o))); }

// ---------------------------------------------------------------- DeepCloneable

API void CSharp_delete_DeepCloneable(void* p) { delete P<DeepCloneable>(p); }
API void* CSharp_DeepCloneable_deepclone__SWIG_0(void* p) { return P<DeepCloneable>(p)->clone(); }
API void* CSharp_Model_deepclone(void* p) { return M(p)->clone(); }
API void* CSharp_Model_clone__SWIG_1(void* p) { return M(p)->clone(); }

// ---------------------------------------------------------------- vertices and nodes

API void* CSharp_Vertex_SWIGUpcast(void* p) { return static_cast<DeepCloneable*>(P<Vertex>(p)); }
API void* CSharp_Node_SWIGUpcast(void* p) { return static_cast<Vertex*>(P<Node>(p)); }
API void* CSharp_Model_SWIGUpcast(void* p) { return static_cast<DeepCloneable*>(P<Model>(p)); }
API void* CSharp_Vertex_pos__SWIG_0(void* p) { return &P<Vertex>(p)->p; }
API void CSharp_Vertex_pos__SWIG_1(void* p, void* v) { P<Vertex>(p)->p = *P<Vec3>(v); }
API double CSharp_Vertex_x(void* p) { return P<Vertex>(p)->p.x(); }
API double CSharp_Vertex_y(void* p) { return P<Vertex>(p)->p.y(); }
API double CSharp_Vertex_z(void* p) { return P<Vertex>(p)->p.z(); }
API int CSharp_Vertex_ind__SWIG_0(void* p, int i) { return P<Vertex>(p)->ind = i; }
API int CSharp_Vertex_ind__SWIG_1(void* p) { return P<Vertex>(p)->ind; }
API void CSharp_delete_Vertex(void* p) { delete P<Vertex>(p); }

API void* CSharp_new_Node__SWIG_1(double x, double y, double z, int) {
  Node* n = new Node();
  n->p = Vec3(x, y, z);
  return n;
}
API void* CSharp_new_Node__SWIG_2(double x, double y, double z) { return CSharp_new_Node__SWIG_1(x, y, z, 0); }
API void CSharp_delete_Node(void* p) { delete P<Node>(p); }

// the node takes over the load (C# gave up its ownership)
static void addNodeLoad(Node* n, void* load, const VectIndexes& lcs, const VectReal& facs) {
  std::shared_ptr<Load> l(static_cast<Load*>(P<LoadPoint>(load)));
  for (size_t i = 0; i < lcs.size() && i < facs.size(); i++) n->loads.push_back({l, lcs[i], facs[i]});
}
API void CSharp_Node_add__SWIG_0(void* p, void* load, int lc) { addNodeLoad(P<Node>(p), load, {lc}, {1.0}); }
API void CSharp_Node_add__SWIG_1(void* p, void* load) { addNodeLoad(P<Node>(p), load, {0}, {1.0}); }
API void CSharp_Node_add__SWIG_2(void* p, void* load, void* lcs, void* facs) {
  addNodeLoad(P<Node>(p), load, *P<VectIndexes>(lcs), *P<VectReal>(facs));
}
API void CSharp_Node_addMass__SWIG_0(void* p, double m) { P<Node>(p)->mass_ += m; }
API void CSharp_Node_addMass__SWIG_1(void* p, double m, void* dir) {
  P<Node>(p)->mass_ += m;
  P<Node>(p)->massDir = *P<Vec3>(dir);
}
API double CSharp_Node_mass__SWIG_0(void* p) { return P<Node>(p)->mass_; }
API double CSharp_Node_mass__SWIG_1(void* p, double m) { return P<Node>(p)->mass_ = m; }
API unsigned CSharp_Node_isActive(void* p) { return B(P<Node>(p)->active); }

// ---------------------------------------------------------------- node states

namespace feb {
// the state of a whole model in one load case, as handed to C#
class ModelState : public DeepCloneable {
public:
  DeepCloneable* clone() const override { return nullptr; }
  Model* model = nullptr;
  int lc = 0;
  std::map<int, std::unique_ptr<NodeState>> nodeStates;
  NodeState* nodeState(int n);
};
class ModelStateCollection : public DeepCloneable {
public:
  DeepCloneable* clone() const override { return nullptr; }
  Model* model = nullptr;
};
}  // namespace feb

namespace {
// the results classes ask for states from several threads
std::recursive_mutex viewsLock;
}  // namespace

namespace feb {
NodeState* ModelState::nodeState(int n) {
  std::lock_guard<std::recursive_mutex> guard(viewsLock);
  auto& s = nodeStates[n];
  if (!s) s.reset(new NodeState());
  const LCResult& r = model->results.at(lc);
  if (r.ready && n >= 0 && 6 * n + 5 < r.u.size()) {
    s->dt = r.u.segment<3>(6 * n);
    s->dr = r.u.segment<3>(6 * n + 3);
  }
  return s.get();
}
}  // namespace feb

namespace {
// state views of the models, keyed by model
std::map<const Model*, std::map<int, std::unique_ptr<ModelState>>> stateViews;
std::map<const Model*, std::unique_ptr<ModelStateCollection>> collectionViews;

ModelState* stateOf(Model* m, int lc) {
  std::lock_guard<std::recursive_mutex> guard(viewsLock);
  if (lc < 0 || lc >= (int)m->results.size()) throw std::out_of_range("load case index out of range");
  auto& s = stateViews[m][lc];
  if (!s) {
    s.reset(new ModelState());
    s->model = m;
    s->lc = lc;
  }
  return s.get();
}
}  // namespace

API void* CSharp_ModelState_SWIGUpcast(void* p) { return static_cast<DeepCloneable*>(P<ModelState>(p)); }
API void* CSharp_ModelStateCollection_SWIGUpcast(void* p) { return static_cast<DeepCloneable*>(P<ModelStateCollection>(p)); }
API void* CSharp_Model_state(void* p, int lc) { GUARD(return stateOf(M(p), lc), nullptr) }
API void* CSharp_Model_const_state(void* p, int lc) { GUARD(return stateOf(M(p), lc), nullptr) }
API void* CSharp_ModelState_nodeState(void* p, int n) { GUARD(return P<ModelState>(p)->nodeState(n), nullptr) }
API void* CSharp_ModelState_const_nodeState(void* p, int n) { GUARD(return P<ModelState>(p)->nodeState(n), nullptr) }
API int CSharp_ModelState_numberOfNodeStates(void* p) { return (int)P<ModelState>(p)->model->nodes.size(); }
API void CSharp_delete_ModelState(void*) {}
API void* CSharp_Node_nodeState(void* p, void* model, int lc) {
  GUARD(return stateOf(M(model), lc)->nodeState(P<Node>(p)->ind), nullptr)
}
API void* CSharp_Model_states_collection(void* p) {
  std::lock_guard<std::recursive_mutex> guard(viewsLock);
  auto& c = collectionViews[M(p)];
  if (!c) {
    c.reset(new ModelStateCollection());
    c->model = M(p);
  }
  return c.get();
}
API void* CSharp_Model_const_states_collection(void* p) { return CSharp_Model_states_collection(p); }
API int CSharp_ModelStateCollection_size(void* p) {
  Model* m = P<ModelStateCollection>(p)->model;
  for (const auto& r : m->results)
    if (r.ready) return (int)m->results.size();
  return 0;
}
API void CSharp_delete_ModelStateCollection(void*) {}

API void* CSharp_new_NodeState__SWIG_0(int, int) { return new NodeState(); }
API void CSharp_delete_NodeState(void* p) { delete P<NodeState>(p); }
API void* CSharp_NodeState_disp_trans_global__SWIG_0(void* p) { return new Vec3(P<NodeState>(p)->dt); }
API void* CSharp_NodeState_disp_trans_global__SWIG_1(void* p, double f) { return new Vec3(P<NodeState>(p)->dt * f); }
API void* CSharp_NodeState_disp_rotat_global(void* p) { return new Vec3(P<NodeState>(p)->dr); }
API double CSharp_NodeState_disp_trans_squared(void* p) { return P<NodeState>(p)->dt.squaredNorm(); }

// ---------------------------------------------------------------- the model

// a new model holds the default eccentricity (none) at index 0
static Model* newModel(int lc) {
  Model* m = new Model();
  m->setNumberOfLoadCases(lc);
  m->eccs.emplace_back(new Eccentricity());
  m->eccs.back()->ind = 0;
  return m;
}
API void* CSharp_new_Model__SWIG_0() { return newModel(0); }
API void* CSharp_new_Model__SWIG_1(int lc) { return newModel(lc); }
API void CSharp_delete_Model(void* p) {
  std::lock_guard<std::recursive_mutex> guard(viewsLock);
  stateViews.erase(P<Model>(p));
  collectionViews.erase(P<Model>(p));
  delete P<Model>(p);
}
API int CSharp_Model_numberOfLoadCases__SWIG_0(void* p) { return M(p)->numLC; }
// sets the number of load cases and starts them afresh: no loads, no gravity, no results
API int CSharp_Model_numberOfLoadCases__SWIG_1(void* p, int n) {
  Model* m = M(p);
  for (auto& node : m->nodes) node->loads.clear();
  for (auto& e : m->elems) e->loads.clear();
  m->gravity.clear();
  m->results.clear();
  m->setNumberOfLoadCases(n);
  return n;
}
API int CSharp_Model_numberOfLoadCaseCombinations(void* p) { return (int)M(p)->lccs.size(); }
API void* CSharp_Model_lc_combination(void* p, int i) { GUARD(return &at(M(p)->lccs, i), nullptr) }
API int CSharp_Model_add__SWIG_0(void* p, void* lcc) {
  M(p)->lccs.emplace_back(P<LoadCaseCombination>(lcc));
  return (int)M(p)->lccs.size() - 1;
}
API int CSharp_Model_add__SWIG_1(void* p, void* n) { return M(p)->add(P<Node>(n)); }
API int CSharp_Model_add__SWIG_2(void* p, void* v) {
  GUARD(for (void* n : *P<std::vector<Node*>>(v)) M(p)->add(P<Node>(n)); return (int)M(p)->nodes.size(), 0)
}
API int CSharp_Model_add__SWIG_3(void* p, void* e) { return M(p)->add(P<Element>(e)); }
API int CSharp_Model_add__SWIG_4(void* p, void* v) {
  GUARD(int last = -1; for (Element* e : *P<std::vector<Element*>>(v)) last = M(p)->add(e); return last, -1)
}
API int CSharp_Model_add__SWIG_5(void* p, void* mesh) {
  ShellMesh* s = P<ShellMesh>(mesh);
  for (TriMembrane3D* e : s->pending) s->elems.push_back(e->ind_);
  s->pending.clear();
  s->ind = (int)M(p)->meshes.size();
  s->model = M(p);
  M(p)->meshes.emplace_back(s);
  return s->ind;
}
API int CSharp_Model_add__SWIG_7(void* p, void* cs) {
  ElementCroSec* c = P<ElementCroSec>(cs);
  c->ind = (int)M(p)->crosecs.size();
  M(p)->crosecs.emplace_back(c);
  return c->ind;
}
// sections given to elements are copied into the model when given (Element::crosec), so the model
// owns every section its elements use already
API void CSharp_Model_acquire_cross_sections_ownership(void*) {}
API int CSharp_Model_add__SWIG_8(void* p, void* mat) {
  Material* m = P<Material>(mat);
  m->ind = (int)M(p)->materials.size();
  M(p)->materials.emplace_back(m);
  return m->ind;
}
API int CSharp_Model_add__SWIG_9(void* p, void* bc) {
  BoundaryCondition* b = P<BoundaryCondition>(bc);
  b->ind = (int)M(p)->bcs.size();
  b->model = M(p);
  M(p)->bcs.emplace_back(b);
  return b->ind;
}
API int CSharp_Model_add__SWIG_10(void* p, void* ecc) {
  Eccentricity* e = P<Eccentricity>(ecc);
  e->ind = (int)M(p)->eccs.size();
  M(p)->eccs.emplace_back(e);
  return e->ind;
}
API int CSharp_Model_add__SWIG_11(void* p, void* v) {
  for (Joint* j : *P<std::vector<Joint*>>(v)) M(p)->joints.emplace_back(j);
  return (int)M(p)->joints.size();
}
API int CSharp_Model_add__SWIG_12(void* p, void* j) {
  M(p)->joints.emplace_back(P<Joint>(j));
  return (int)M(p)->joints.size() - 1;
}

API int CSharp_Model_numberOfNodes(void* p) { return (int)M(p)->nodes.size(); }
API void* CSharp_Model_node(void* p, int i) { GUARD(return &at(M(p)->nodes, i), nullptr) }
API void* CSharp_Model_const_node(void* p, int i) { GUARD(return &at(M(p)->nodes, i), nullptr) }
API int CSharp_Model_numberOfElements(void* p) { return (int)M(p)->elems.size(); }
API void* CSharp_Model_element(void* p, int i) { GUARD(return &at(M(p)->elems, i), nullptr) }
API void* CSharp_Model_const_element(void* p, int i) { GUARD(return &at(M(p)->elems, i), nullptr) }
API int CSharp_Model_numberOfEccentricities(void* p) { return (int)M(p)->eccs.size(); }
API void* CSharp_Model_eccentricity(void* p, int i) { GUARD(return &at(M(p)->eccs, i), nullptr) }
API int CSharp_Model_numberOfBoundaryConditions(void* p) { return (int)M(p)->bcs.size(); }
API void* CSharp_Model_boundaryCondition(void* p, int i) { GUARD(return &at(M(p)->bcs, i), nullptr) }
API int CSharp_Model_numberOfCroSecs(void* p) { return (int)M(p)->crosecs.size(); }
API void* CSharp_Model_elemCroSec(void* p, int i) { GUARD(return &at(M(p)->crosecs, i), nullptr) }
API int CSharp_Model_numberOfMaterials(void* p) { return (int)M(p)->materials.size(); }
API void* CSharp_Model_material(void* p, int i) { GUARD(return &at(M(p)->materials, i), nullptr) }
API int CSharp_Model_numberOfTriMeshes(void* p) { return (int)M(p)->meshes.size(); }
API void* CSharp_Model_triMesh(void* p, int i) { GUARD(return &at(M(p)->meshes, i), nullptr) }
API int CSharp_Model_numberOfTriShells(void* p) {
  int n = 0;
  for (const auto& e : M(p)->elems) n += dynamic_cast<TriMembrane3D*>(e.get()) != nullptr;
  return n;
}
API int CSharp_Model_numberOfJoints(void* p) { return (int)M(p)->joints.size(); }

API void* CSharp_Model_clear_states_collection(void* p) {
  Model* m = new Model(*M(p));
  m->clearResults();
  return m;
}
API void* CSharp_Model_clear_load_case_combinations(void* p) {
  Model* m = new Model(*M(p));
  m->lccs.clear();
  return m;
}
API void CSharp_Model_clear_boundary_conditions(void* p) { M(p)->bcs.clear(); }

static void addGravity(Model* m, const Vec3& g, int lc, double fac) {
  if (lc < 0 || lc >= m->numLC) throw std::out_of_range("load case index out of range");
  m->gravity[lc] += g * fac;
}
API void CSharp_Model_gravity__SWIG_0(void* p, void* g, int lc) { GUARD(addGravity(M(p), *P<Vec3>(g), lc, 1), ) }
API void CSharp_Model_gravity__SWIG_1(void* p, void* g) { GUARD(addGravity(M(p), *P<Vec3>(g), 0, 1), ) }
API void CSharp_Model_gravity__SWIG_2(void* p, void* g, void* lcs, void* facs) {
  GUARD(auto& l = *P<VectIndexes>(lcs); auto& f = *P<VectReal>(facs);
        for (size_t i = 0; i < l.size() && i < f.size(); i++) addGravity(M(p), *P<Vec3>(g), l[i], f[i]), )
}
API void CSharp_Model_gravity__SWIG_3(void* p, double x, double y, double z, int lc) {
  GUARD(addGravity(M(p), Vec3(x, y, z), lc, 1), )
}
API void CSharp_Model_gravity__SWIG_4(void* p, double x, double y, double z) { GUARD(addGravity(M(p), Vec3(x, y, z), 0, 1), ) }
API void CSharp_Model_remove_gravity(void* p) {
  for (auto& g : M(p)->gravity) g.setZero();
}
API double CSharp_Model_weight__SWIG_1(void* p) {
  double w = 0;
  for (const auto& e : M(p)->elems)
    if (e->counts()) w += e->weight();
  return w;
}
API double CSharp_Model_weight__SWIG_0(void* p, int) { return CSharp_Model_weight__SWIG_1(p); }

API unsigned CSharp_Model_displacementsReady__SWIG_1(void* p) { return B(M(p)->displacementsReady()); }
API unsigned CSharp_Model_memberForcesReady__SWIG_1(void* p) { return B(M(p)->displacementsReady()); }
API unsigned CSharp_Model_displacementsReady__SWIG_0(void* p, unsigned flg) {
  if (!flg) M(p)->clearResults();
  return B(M(p)->displacementsReady());
}
API unsigned CSharp_Model_memberForcesReady__SWIG_0(void* p, unsigned flg) { return CSharp_Model_displacementsReady__SWIG_0(p, flg); }
API double CSharp_Model_force_to_mass_conversion_factor__SWIG_0(void* p) { return M(p)->forceToMass; }
API double CSharp_Model_force_to_mass_conversion_factor__SWIG_1(void* p, double v) { return M(p)->forceToMass = v; }
API double CSharp_Model_line_element_length(void* p) { return M(p)->lineElementLength(); }
API double CSharp_Model_characteristicLength(void* p) {
  Model* m = M(p);
  if (m->nodes.empty()) return 1;
  Vec3 lo = m->nodes[0]->p, hi = lo;
  for (const auto& n : m->nodes) {
    lo = lo.cwiseMin(n->p);
    hi = hi.cwiseMax(n->p);
  }
  double d = (hi - lo).norm();
  return d > 0 ? d : 1;
}
API void CSharp_Model_touch(void* p) { M(p)->touch(); }
API void CSharp_Model_updateReactions(void*) {}
API void CSharp_Model_updatePosition__SWIG_4(void* p, void* v) {
  GUARD(auto& pos = *P<std::vector<Vec3>>(v);
        for (size_t i = 0; i < pos.size() && i < M(p)->nodes.size(); i++) M(p)->nodes[i]->p = pos[i], )
}

// ---------------------------------------------------------------- rotations of nodes

namespace feb {
class Quaternion : public DeepCloneable {
public:
  Eigen::Quaterniond q = Eigen::Quaterniond::Identity();
  DeepCloneable* clone() const override { return new Quaternion(*this); }
};
}  // namespace feb

// the rotation by the rotation vector r
static Quaternion* rotationOf(const Vec3& r) {
  Quaternion* q = new Quaternion();
  if (r.norm() > 0) q->q = Eigen::Quaterniond(Eigen::AngleAxisd(r.norm(), r.normalized()));
  return q;
}
API void* CSharp_Quaternion_SWIGUpcast(void* p) { return static_cast<DeepCloneable*>(P<Quaternion>(p)); }
API void CSharp_delete_Quaternion(void* p) { delete P<Quaternion>(p); }
API void* CSharp_Quaternion_rotatedVector(void* p, void* v) { return new Vec3(P<Quaternion>(p)->q * *P<Vec3>(v)); }
API void* CSharp_NodeState_rotation__SWIG_1(void* p, double fac) { return rotationOf(fac * P<NodeState>(p)->dr); }
API void* CSharp_Node_rotation__SWIG_1(void* p, void* model, int lc, double fac) {
  GUARD(const LCResult& r = M(model)->results.at(lc);
        return rotationOf(r.ready ? Vec3(fac * r.u.segment<3>(6 * P<Node>(p)->ind + 3)) : Vec3::Zero()), nullptr)
}

// ---------------------------------------------------------------- connected parts

// the parts of a model that its active elements join through shared nodes: per node the index of its
// part, numbered in the order of the parts' first nodes; nodes of no active element come last, one part each
struct ReorderHandler {
  VectIndexes part;
  explicit ReorderHandler(const Model& m) {
    std::vector<int> root(m.nodes.size());
    for (size_t i = 0; i < root.size(); i++) root[i] = (int)i;
    std::function<int(int)> find = [&](int i) { return root[i] == i ? i : root[i] = find(root[i]); };
    std::vector<bool> used(m.nodes.size(), false);
    for (const auto& e : m.elems) {
      if (!e->counts()) continue;
      for (int n : e->nodes) {
        used[n] = true;
        root[find(n)] = find(e->nodes[0]);
      }
    }
    part.assign(m.nodes.size(), -1);
    std::map<int, int> partOf;
    for (int pass = 0; pass < 2; pass++)
      for (size_t i = 0; i < part.size(); i++)
        if (used[i] == (pass == 0)) partOf.emplace(find((int)i), (int)partOf.size());
    for (size_t i = 0; i < part.size(); i++) part[i] = partOf[find((int)i)];
  }
};

API void* CSharp_new_ReorderHandler__SWIG_1(void* m) { GUARD(return new ReorderHandler(*M(m)), nullptr) }
API void CSharp_delete_ReorderHandler(void* p) { delete P<ReorderHandler>(p); }
API void* CSharp_ReorderHandler_connectedNodes(void* p) { return new VectIndexes(P<ReorderHandler>(p)->part); }

// ---------------------------------------------------------------- displaced positions

// nodes move to those of the other model displaced by fac times the (projected) displacements of load case lc
static void updatePosition(Model* m, Model* other, double fac, const Vec3dProjector* projector, int lc) {
  const LCResult& r = other->results.at(lc);
  for (size_t i = 0; i < m->nodes.size() && i < other->nodes.size(); i++) {
    Vec3 d = r.ready ? Vec3(r.u.segment<3>(6 * i)) : Vec3::Zero();
    m->nodes[i]->p = other->nodes[i]->p + fac * (projector ? projector->dir(d) : d);
  }
}
API void CSharp_Model_updatePosition__SWIG_0(void* p, void* o, double fac, int lc) {
  GUARD(updatePosition(M(p), M(o), fac, nullptr, lc), )
}
API void CSharp_Model_updatePosition__SWIG_1(void* p, void* o, double fac) { GUARD(updatePosition(M(p), M(o), fac, nullptr, 0), ) }
API void CSharp_Model_updatePosition__SWIG_2(void* p, void* o, double fac, void* pr, int lc) {
  GUARD(updatePosition(M(p), M(o), fac, P<Vec3dProjector>(pr), lc), )
}
API void CSharp_Model_updatePosition__SWIG_3(void* p, void* o, double fac, void* pr) {
  GUARD(updatePosition(M(p), M(o), fac, P<Vec3dProjector>(pr), 0), )
}

// ---------------------------------------------------------------- states and end forces of line elements

namespace {
// a line element's state in a load case, as the old section force component reads it
struct ElementStateView {
  const ElementStraightLine* elem;
  int lc;
};
std::mutex elementStatesLock;
std::map<std::pair<const Element*, int>, std::unique_ptr<ElementStateView>> elementStates;

const ElementStraightLine* lineElement(void* p, int lc) {
  auto* l = dynamic_cast<const ElementStraightLine*>(swig::ref<Element>(p, "Element"));
  if (!l) throw std::invalid_argument("the element has no state of line forces");
  if (lc < 0 || lc >= (int)l->model->results.size()) throw std::out_of_range("load case index out of range");
  return l;
}
}  // namespace

API void* CSharp_Element_const_state(void* p, void* state) {
  GUARD(ModelState* s = swig::ref<ModelState>(state, "ModelState"); const ElementStraightLine* l = lineElement(p, s->lc);
        std::lock_guard<std::mutex> guard(elementStatesLock);
        auto& v = elementStates[std::make_pair(static_cast<const Element*>(l), s->lc)];
        if (!v) v.reset(new ElementStateView{l, s->lc});
        return static_cast<void*>(v.get()), nullptr)
}
// the normal force, tension positive
API double CSharp_ElementState_force_axial(void* p) {
  GUARD(auto* v = P<ElementStateView>(p); return -v->elem->endForces(v->lc)(0), 0.0)
}
// the local forces acting on the element at its end node_ind (0 or 1): three forces, three moments
API void* CSharp_Element_SWIG_localForceState(void* p, void*, int lc, int node_ind) {
  GUARD(if (node_ind < 0 || node_ind > 1) throw std::out_of_range("end index out of range");
        VecX f = lineElement(p, lc)->endForces(lc);
        return new VectReal(f.data() + 6 * node_ind, f.data() + 6 * node_ind + 6), nullptr)
}
