// Stand-in of the native finite-element engine (libquadaria): the object model shared by every source file.
//
// The C# wrappers hold pointers to these objects; the entry points (api_*.cpp, swig.cpp) cast them
// back. Everything a model owns lives in the Model's vectors and is referred to by index, so a deep
// clone is a plain copy. Every node has 6 dofs (translations, rotations); each element gives its
// global stiffness and equivalent nodal loads (fe.cpp), Model::solve assembles them and stores the
// displacements and reactions of each load case in Model::results, from which all results are read.
// Further analyses add their own .cpp files and reuse Element::stiffness() and the results.
#pragma once

#include <Eigen/Dense>
#include <Eigen/Sparse>
#include <cmath>
#include <functional>
#include <map>
#include <memory>
#include <set>
#include <string>
#include <vector>

namespace feb {

using Vec3 = Eigen::Vector3d;
using Mat3 = Eigen::Matrix3d;
using VecX = Eigen::VectorXd;
using MatX = Eigen::MatrixXd;
using VectReal = std::vector<double>;
using VectIndexes = std::vector<int>;

class Model;
class Node;
class Element;

// Base of every object that the C# side handles as DeepCloneable.
class DeepCloneable {
public:
  virtual ~DeepCloneable() = default;
  virtual DeepCloneable* clone() const = 0;
};

// ---------------------------------------------------------------- materials, cross sections

enum StrengthCriteria { Mises = 0, Tresca = 1, Rankine = 2 };

class Material : public DeepCloneable {
public:
  // direction 0 and 1 (1 only differs for orthotropic materials)
  double E[2] = {0, 0}, Gtr[2] = {0, 0}, ft[2] = {0, 0}, fc[2] = {0, 0}, alphaT_[2] = {0, 0}, eps_[2] = {1, 1};
  double Gip = 0, nue = 0, gamma = 0, t12 = 0, f12 = 0, phi = 0, c = 0;
  int strengthCrit = 0;
  bool ortho = false;
  int ind = -1;
  DeepCloneable* clone() const override { return new Material(*this); }
  double young(int i = 0) const { return E[ortho ? i : 0]; }
  double alphaT() const { return alphaT_[0]; }
  // Poisson's ratio in the plane (isotropic: from E and G)
  double nu() const { return ortho ? nue : (Gip > 0 ? E[0] / (2 * Gip) - 1 : 0.0); }
  // plane-stress elasticity matrix in the material's own axes
  Mat3 planeStress() const;
};

class ElementCroSec : public DeepCloneable {
public:
  std::shared_ptr<Material> mat;
  Vec3 ecc = Vec3::Zero();
  int family = 0;
  int ind = -1;
  Material* material() const { return mat.get(); }
};

// Cross sections of trusses and beams (the section values come from the caller).
class Beam3DCroSec : public ElementCroSec {
public:
  double A = 0, Iyy = 0, Izz = 0, Iyz = 0, Ipp = 0, zpos = 1, zneg = 1, Ay = 0, Az = 0, Cw = 0;
  // elastic and plastic section moduli and buckling-curve imperfection factors, for design (design.cpp)
  double Wely = 0, Welz = 0, Wply = 0, Wplz = 0, alphaY = 0.49, alphaZ = 0.49;
  DeepCloneable* clone() const override { return new Beam3DCroSec(*this); }
};

struct ShellLayer {
  std::shared_ptr<Material> mat;
  double height = 0, eccent = 0, direct = 0;
  bool bending = true;
};

class Surface3DCroSec : public ElementCroSec {
public:
  std::vector<ShellLayer> layers;
  DeepCloneable* clone() const override { return new Surface3DCroSec(*this); }
  double thickness() const;
  bool bending() const;
  // membrane (A), bending (D) stiffness in element axes rotated by alpha from the material axes
  void stiffness(double alpha, Mat3& A, Mat3& D) const;
};

class Surface3DCroSecLayer : public DeepCloneable {
public:
  ShellLayer layer;
  DeepCloneable* clone() const override { return new Surface3DCroSecLayer(*this); }
};

class Spring3DCroSec : public ElementCroSec {
public:
  double c[6] = {0, 0, 0, 0, 0, 0};
  DeepCloneable* clone() const override { return new Spring3DCroSec(*this); }
};

class Eccentricity : public DeepCloneable {
public:
  Vec3 global = Vec3::Zero(), local = Vec3::Zero();
  int ind = -1;
  DeepCloneable* clone() const override { return new Eccentricity(*this); }
};

// ---------------------------------------------------------------- loads

enum LoadOrientation { LocalOri = 0, GlobalOri = 1, ProjOri = 2 };

class Load : public DeepCloneable {
public:
  int orient = GlobalOri;
};

class LoadPoint : public Load {
public:
  Vec3 f = Vec3::Zero(), m = Vec3::Zero();
  DeepCloneable* clone() const override { return new LoadPoint(*this); }
};

// A load on a line element that starts at 'pos' (length along the element) and runs to its end.
// Line loads have the intensity dir * sum(vals[k] * (x - pos)^k); point loads act at pos with dir.
class LoadOnLine : public Load {
public:
  // Imperfection: initial inclination eps0 and bow curvature kapa0 (about local y, z: the y parts bend in x-z), acting in second order theory only (dyn.cpp)
  // TransGap, RotGap: a jump dir of the displacements or rotations at pos
  enum Kind { TransLine, RotLine, TransPoint, RotPoint, Strain, Imperfection, TransGap, RotGap };
  Kind kind = TransLine;
  Vec3 dir = Vec3::Zero();
  VectReal vals;
  double pos = 0;
  // initial strain: eps0 (axial / membrane) and kapa0 (curvatures)
  Vec3 eps0 = Vec3::Zero(), kapa0 = Vec3::Zero();
  bool scalarEps = false;
  DeepCloneable* clone() const override { return new LoadOnLine(*this); }
  double value(double x) const;
};

struct AppliedLoad {
  std::shared_ptr<Load> load;
  int lc;
  double fac;
};

// ---------------------------------------------------------------- nodes, supports

// coordinate system: rows of R are the local x, y, z axes
class CooSys : public DeepCloneable {
public:
  Mat3 R = Mat3::Identity();
  DeepCloneable* clone() const override { return new CooSys(*this); }
};

// axes of a line from a to b turned by theta (radians) about its x axis; xdir replaces b - a if given
Mat3 lineAxes(const Vec3& a, const Vec3& b, const Vec3& xdir, double theta);

class Vertex : public DeepCloneable {
public:
  Vec3 p = Vec3::Zero();
  int ind = -1;
  CooSys cs;            // the node's axes; supports at the node act along them
  bool hasCs = false;
  DeepCloneable* clone() const override { return new Vertex(*this); }
};

class Node : public Vertex {
public:
  std::vector<AppliedLoad> loads;
  double mass_ = 0;
  Vec3 massDir = Vec3(1, 1, 1);
  bool active = true;
  DeepCloneable* clone() const override { return new Node(*this); }
};

class BoundaryCondition : public DeepCloneable {
public:
  enum Type { force = 0, disp = 1, stiffness = 2 };
  int node = 0, dof = 0, type = disp, lc = -1, ind = -1;
  double val = 0;
  Model* model = nullptr;
  // reaction force or moment of the support in load case lcInd
  double reaction(int lcInd) const;
  DeepCloneable* clone() const override { return new BoundaryCondition(*this); }
  bool appliesTo(int lcInd) const { return lc < 0 || lc == lcInd; }
};

class LoadCaseCombination : public DeepCloneable {
public:
  VectIndexes lcs;
  DeepCloneable* clone() const override { return new LoadCaseCombination(*this); }
};

// released degree of freedom of a joint: index (0..5, in the element's axes) and the stiffness of
// the spring that still couples it (0: free)
struct JointDOF {
  int dof = 0;
  double c = 0, gap = 0;
};

// ---------------------------------------------------------------- results of a point

// State of a point of an element (or a node) in one load case: position, displacements and
// section forces (N, Vy, Vz, Mt, My, Mz) in the local axes, which here are the principal ones:
// N > 0 in tension, My > 0 stretches the fibres at +z, Mz > 0 those at +y.
class PointState : public DeepCloneable {
public:
  Vec3 p = Vec3::Zero();
  Vec3 ex = Vec3::UnitX(), ey = Vec3::UnitY(), ez = Vec3::UnitZ();
  Vec3 dt = Vec3::Zero(), dr = Vec3::Zero();
  double f[6] = {0, 0, 0, 0, 0, 0};
  DeepCloneable* clone() const override { return new PointState(*this); }
};

class NodeState : public DeepCloneable {
public:
  Vec3 dt = Vec3::Zero(), dr = Vec3::Zero();
  DeepCloneable* clone() const override { return new NodeState(*this); }
};

// Resultants of a shell element in one load case: forces nx, ny, nxy, moments mx, my, mxy,
// transverse shears vx, vy, in the element's local axes (per unit length).
class Surface3DResultants : public DeepCloneable {
public:
  double n[3] = {0, 0, 0}, m[3] = {0, 0, 0}, v[2] = {0, 0};
  Vec3 ex = Vec3::UnitX(), ey = Vec3::UnitY(), ez = Vec3::UnitZ(), center = Vec3::Zero();
  DeepCloneable* clone() const override { return new Surface3DResultants(*this); }
};

// projection of displacements: all components (the default) or those on a plane or along a direction
class Vec3dProjector {
public:
  virtual ~Vec3dProjector() = default;
  virtual Vec3 dir(const Vec3& v) const { return v; }
};

class Vec3DProjectorOnPlane : public Vec3dProjector {
public:
  Vec3 n = Vec3::UnitZ();
  Vec3 dir(const Vec3& v) const override { return v - v.dot(n) * n; }
};

class Vec3DProjectorOnVec3d : public Vec3dProjector {
public:
  Vec3 d = Vec3::UnitZ();
  Vec3 dir(const Vec3& v) const override { return v.dot(d) * d; }
};

// strains and stresses (x, y, xy) at one height of a shell element, and the strength they are measured by
class Surface3DSigEps {
public:
  Vec3 eps = Vec3::Zero(), sig = Vec3::Zero();
  double ft = 1;
};

// strain of a beam's cross section: eps.x along the axis, curvatures kapa.y, kapa.z; at (y, z) the strain is
// eps.x + kapa.y z - kapa.z y
class CroSecStrain {
public:
  Vec3 eps = Vec3::Zero(), kapa = Vec3::Zero();
};

// ---------------------------------------------------------------- elements

class Element : public DeepCloneable {
public:
  Model* model = nullptr;
  std::vector<int> nodes;     // model node indexes
  int cs = 0;                 // model cross section index
  int ind_ = -1, id = -1;
  int splitNext = 0;          // the next piece of this element after splits (api_mapping.cpp), 0 for none
  bool active_ = true, softkilled = false;
  std::vector<AppliedLoad> loads;
  VectReal nII0;
  double nII = 0;             // normal force of the last second order analysis (dyn.cpp)

  mutable CooSys csLoc;       // local axes, as last handed out
  Node* node(int i) const;
  ElementCroSec* crosec() const;
  Vec3 pos(int i) const;
  bool counts() const { return active_ && !softkilled; }

  virtual bool isLine() const { return false; }
  virtual double volume() const = 0;
  virtual double weight() const;
  // global stiffness (6 dofs per node, nodes() order)
  virtual MatX stiffness() const = 0;
  // global equivalent nodal loads of the element loads and gravity of load case lc
  virtual VecX nodalLoads(int lc, const Vec3& gravity) const = 0;
  // global element displacement vector of load case lc
  VecX displacements(int lc) const;
};

class ElementStraightLine : public Element {
public:
  double theta = 0;
  Vec3 xdir = Vec3::Zero();   // springs: given local x direction
  int ecc[2] = {0, 0};
  double bkl[3] = {0, 0, 0};
  std::vector<JointDOF> releases;   // released local dofs of the element's ends (0..11)
  bool isLine() const override { return true; }
  // rigid offset of end i from its node (eccentricities of the element and of its section)
  Vec3 offset(int i) const;
  Vec3 endPos(int i) const { return pos(i) + offset(i); }
  double length() const { return (endPos(1) - endPos(0)).norm(); }
  // rows: local x, y, z axes in global coordinates
  Mat3 axes() const;
  Mat3 axesBetween(const Vec3& a, const Vec3& b) const;
  // end displacements from node displacements (12 x 12)
  MatX offsetMatrix() const;
  virtual bool bending() const { return true; }
  Beam3DCroSec* beamcs() const;
  double volume() const override;
  MatX stiffness() const override;
  VecX nodalLoads(int lc, const Vec3& gravity) const override;
  virtual MatX localStiffness() const;
  // local stiffness K and loads f condensed over the released dofs (between node and element end)
  void condensed(MatX& K, VecX& f) const;
  // local displacements of the element's ends from those of its nodes (un), loads f
  VecX endDisplacements(const VecX& un, const VecX& f) const;
  // local end forces acting on the element at both ends (12), load case lc
  VecX endForces(int lc) const;
  // local line loads of load case lc, gravity included
  std::vector<LoadOnLine> localLoads(int lc, const Vec3& gravity) const;
  PointState state(int lc, double x) const;
  // elastic energy of load case lc stored by the normal force (axial) and by the other section forces
  virtual void energies(int lc, double& axial, double& bend) const;
};

class Truss3D : public ElementStraightLine {
public:
  DeepCloneable* clone() const override { return new Truss3D(*this); }
  bool bending() const override { return false; }
};

class Beam3D : public Truss3D {
public:
  DeepCloneable* clone() const override { return new Beam3D(*this); }
  bool bending() const override { return true; }
};

class Spring3D : public ElementStraightLine {
public:
  DeepCloneable* clone() const override { return new Spring3D(*this); }
  double volume() const override { return 0; }
  double weight() const override { return 0; }
  MatX localStiffness() const override;
  VecX nodalLoads(int lc, const Vec3& gravity) const override;
  void energies(int lc, double& axial, double& bend) const override;
};

class TriMembrane3D : public Element {
public:
  Vec3 xori = Vec3::UnitX(), zori = Vec3::Zero();
  DeepCloneable* clone() const override { return new TriMembrane3D(*this); }
  virtual bool bending() const { return false; }
  Surface3DCroSec* surfcs() const;
  Mat3 axes() const;                 // rows: local x, y, z
  double area() const;
  double volume() const override;
  MatX stiffness() const override;
  VecX nodalLoads(int lc, const Vec3& gravity) const override;
  Surface3DResultants resultants(int lc) const;
  // strains and stresses (x, y, xy in local axes) at height z over the middle surface
  void sigEps(int lc, double z, Vec3& eps, Vec3& sig) const;
  // elastic energy of load case lc stored by the membrane forces (axial) and by bending
  void energies(int lc, double& axial, double& bend) const;
};

class TriShell3D : public TriMembrane3D {
public:
  DeepCloneable* clone() const override { return new TriShell3D(*this); }
  bool bending() const override;
};

class ShellMesh : public DeepCloneable {
public:
  std::vector<int> elems;  // model element indexes
  std::vector<TriMembrane3D*> pending;  // elements added before they got their model index
  int ind = -1;
  Model* model = nullptr;
  TriMembrane3D* elem(int i) const;
  // model node indexes of the mesh's vertexes, in the order the elements first name them (the
  // order in which the model numbers the vertexes of a shell's mesh)
  const std::vector<int>& vertexes() const;
  std::shared_ptr<DeepCloneable> topology;  // faces, edges and vertexes (geom.h), built when asked for
  DeepCloneable* clone() const override { return new ShellMesh(*this); }

private:
  mutable std::vector<int> vertexes_;
  mutable size_t vertexesOf_ = 0;   // number of elements the vertexes were collected from
};

class Edge : public DeepCloneable {
public:
  Vec3 a = Vec3::Zero(), b = Vec3::UnitX();
  double theta = 0;
  CooSys cs;
  DeepCloneable* clone() const override { return new Edge(*this); }
};

// joint of an element end at a node
class Joint : public DeepCloneable {
public:
  int node = -1;
  std::vector<JointDOF> dofs;
  DeepCloneable* clone() const override { return new Joint(*this); }
};

// ---------------------------------------------------------------- the model

struct LCResult {
  VecX u;      // displacements, 6 per node
  VecX r;      // reactions, 6 per node
  VecX f;      // applied nodal loads (equivalent), 6 per node
  double compliance = 0, deadWeight = 0;
  Vec3 resultant = Vec3::Zero();
  bool ready = false;
  bool touched = false;  // the model changed since: the next update solves again, until then these stay readable
  VectReal nII;  // second order theory: normal force per element that the end forces take in (dyn.cpp)
  std::vector<VecX> endForces;  // large displacements: local end forces per line element in the state found (dyn.cpp)
};

// local (12 x 12) geometric stiffness of a line element of length L under the normal force n (dyn.cpp)
MatX localGeometricStiffness(double n, double L, bool bending);

class Model : public DeepCloneable {
public:
  std::vector<std::unique_ptr<Node>> nodes;
  std::vector<std::unique_ptr<Element>> elems;
  std::vector<std::unique_ptr<Material>> materials;
  std::vector<std::unique_ptr<ElementCroSec>> crosecs;
  std::map<const ElementCroSec*, int> assignedCrosecs;  // copies of sections given to elements that the model does not hold
  std::vector<std::unique_ptr<BoundaryCondition>> bcs;
  std::vector<std::unique_ptr<Eccentricity>> eccs;
  std::vector<std::unique_ptr<ShellMesh>> meshes;
  std::vector<std::unique_ptr<Joint>> joints;
  std::vector<std::unique_ptr<LoadCaseCombination>> lccs;
  std::vector<Vec3> gravity;        // per load case
  std::vector<LCResult> results;    // per load case
  int numLC = 0;
  double forceToMass = 1;
  int kinematicModes = 0;
  double softKill = 0;              // stiffness factor of soft-killed elements (design.cpp: BESO); 0 leaves them out
  // further global stiffness of an element that solve() adds to Element::stiffness() (dyn.cpp: geometric stiffness)
  std::function<MatX(const Element&)> extraStiffness;
  // further global nodal loads of an element in a load case that solve() adds (dyn.cpp: imperfections)
  std::function<VecX(const Element&, int)> extraLoads;

  Model() = default;
  Model(const Model& o);
  DeepCloneable* clone() const override { return new Model(*this); }

  void setNumberOfLoadCases(int n);
  int add(Node* n);
  int add(Element* e);
  bool displacementsReady() const;
  void clearResults();
  void touch();  // marks the results for a new solution
  double lineElementLength() const;
  // solves the load cases lcs (linear elastic, first order); returns the number of kinematic modes
  int solve(const VectIndexes& lcs);
  double maxDisplacement(int lc, int nInteriorSamples, const Vec3dProjector* projector = nullptr) const;
};

// ---------------------------------------------------------------- calculation

class CalculationContext {
public:
  Model* model = nullptr;
};

class CalculationStep {
public:
  virtual ~CalculationStep() = default;
  VectIndexes lccInds;            // model load case combination indexes
  int nSamples = 1;
  std::vector<VectReal> maxDisp;  // per projector (or one without), per load case
  std::vector<Vec3> resultants;   // per load case
  VectReal compliances;           // per load case
  VectIndexes messages;
  virtual bool tryMerge(CalculationStep* other);
  virtual bool tryExecute(CalculationContext* ctx, const std::vector<Vec3dProjector*>& projectors);
  virtual VectIndexes loadCaseInds(const Model& m) const;
  // the analysis of the load cases lcs (first order here); returns the number of kinematic modes
  virtual int solve(Model& m, const VectIndexes& lcs) { return m.solve(lcs); }
};

class DeformThIStep : public CalculationStep {
public:
  bool useInitialNII = false;
};

class CalculationFlow : public CalculationStep {
public:
  std::vector<std::unique_ptr<CalculationStep>> steps;
  bool tryMerge(CalculationStep* other) override;
  bool tryExecute(CalculationContext* ctx, const std::vector<Vec3dProjector*>& projectors) override;
  VectIndexes loadCaseInds(const Model& m) const override;
};

class Deform {
public:
  Model* model = nullptr;
  int modes = 0;
  virtual ~Deform() = default;
  // analyses the load cases of load case combination lcc (all load cases if lcc < 0); dyn.cpp
  virtual int analyze(int lcc);
};

class Response {
public:
  Deform* deform = nullptr;
};

// point search tree that keeps duplicates; order() merges points into nodes
class NKDTree : public DeepCloneable {
public:
  std::vector<Vec3> pts;
  std::vector<Vec3> nodesPos;       // snapped node positions after order()
  std::vector<int> snap;            // point -> node
  std::vector<int> connections;     // per node
  double limit = 0;
  DeepCloneable* clone() const override { return new NKDTree(*this); }
  virtual VectIndexes order(double limitDist, int doNotSnapFirstN);
  int nearestNode(const Vec3& x, double* dist) const;
};

class NKDTreeDupli : public NKDTree {
public:
  DeepCloneable* clone() const override { return new NKDTreeDupli(*this); }
  int snapMinConnect(const Vec3& x, double limitDist);
};

}  // namespace feb
