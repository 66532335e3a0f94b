/*
 * Computes the deformed shape of a model for display: straight-line elements become polylines
 * sampled along their length, and membranes and shells become copies of their meshes with moved
 * vertices. The constructor splits the 1D and 2D state selectors into min and max selectors, and
 * each visited element gets one curve or mesh per selector. Each visit records the element's
 * largest unscaled displacement in _maxDisps, its curves in _resCurves or its meshes in
 * res_meshes_, and writes node displacement vectors into _displacements. After the visit, result
 * collects the meshes with normals computed, the curves, and the displaced node positions. Until
 * displacements are ready, elements are drawn undeformed.
 */
using Quadaria.Elements.States.Selectors;

namespace Quadaria.Results;

using Elements;
using Elements.Geometry;
using Elements.States;
using Geometry;
using Loads.Combination;
using Models;
using Nodes;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Utilities;


public class ElementDisplacedGeometryVisitorParallel : MeshResultsVisitorParallel
{
    /// <summary>
    /// Largest unscaled displacement magnitude per element; 0 for elements drawn undeformed.
    /// </summary>
    public IReadOnlyDictionary<ModelElement, double> maxDisps => _maxDisps;
    /// <summary>
    /// Maximum over all elements, or 0 when none has been visited, because Max on an empty sequence
    /// would throw.
    /// </summary>
    public double maxResDisp => _maxDisps.Count > 0
                              ? _maxDisps.AsParallel().Select(i => i.Value).Max() 
                              : 0;
    public IReadOnlyDictionary<ModelElement, List<PolyLine3>> resCurves => _resCurves;

    protected ConcurrentDictionary<ModelElement, double> _maxDisps = new();
    protected ConcurrentDictionary<ModelElement, List<PolyLine3>> _resCurves = new();

    /// <summary>
    /// Holds the min and max variants of the set's selector; visits loop over them in list order.
    /// </summary>
    protected List<IStateElement1DSelector> _stateElement1DSelectors;
    protected List<IStateElement2DSelector> _stateElement2DSelectors;
    /// <summary>
    /// Indexed by node ind and sized to the node count; holds scaled displacement vectors so that
    /// result can add them to node positions.
    /// </summary>
    protected List<Vector3> _displacements;

    public ElementDisplacedGeometryVisitorParallel(
        Model model,
        StateSelectorSet stateSelectorSet,
        int layer_ind = 0) : base(model, layer_ind)
    {
        // Reads the selectors from the stateSelectorSet argument; each is
        // split into min and max selectors, giving one curve or mesh per selector for every
        // element.
        IStateElement1DSelector sel0 = stateSelectorSet.StateElement1DSelector;
        _stateElement1DSelectors = sel0.splitToMinMaxSelector();

        IStateElement2DSelector sel2 = stateSelectorSet.StateElement2DSelector;
        _stateElement2DSelectors = sel2.splitToMinMaxSelector();

        Vector3 zeroDisplacement = new();
        // Every node starts with a zero vector, so a node that no visit touches stays at its
        // original position in result.
        _displacements = model.nodes.Select(i => zeroDisplacement).ToList();
    }

    public virtual void result(
        List<PolyLine3> curves,
        List<IMesh> meshes,
        out IReadOnlyList<Point3> nodeDispPositions)
    {
        // Normals are computed once per mesh, after the visit has moved all vertices; null meshes
        // are skipped.
        Parallel.ForEach(res_meshes_.Values, (resItem) =>
        {
            foreach (var mesh in resItem)
            {
                mesh?.ComputeNormals();
            }
        });

        // Walks elements in res_elements_ order; an element with meshes contributes only its
        // meshes, otherwise its curves, and an element with neither adds nothing.
        foreach (var resElement in res_elements_)
        {
            if (res_meshes_.TryGetValue(resElement, out var meshes_list))
            {
                meshes.AddRange(meshes_list);
                continue;
            }
            if (_resCurves.TryGetValue(resElement, out var curves_list))
            {
                curves.AddRange(curves_list);
                continue;
            }
        }
        // Each node's position plus its stored vector, e.g. a node at (1,0,0) with stored
        // (0,0,-0.2) gives (1,0,-0.2).
        nodeDispPositions = model.nodes.Select(i => i.pos + _displacements[i.ind]).ToList();
    }

    public override void VisitBeam(ModelBeam beam) => VisitElementStraightLine(beam);
    
    /// <summary>
    /// A fresh curve dictionary before each visit ensures that curves from an earlier visit do not
    /// remain in the result.
    /// </summary>
    public override void VisitElements(List<string> ids = null)
    {
        // re-instantiate dictionary holding element curves
        _resCurves = new ConcurrentDictionary<ModelElement, List<PolyLine3>>();
        base.VisitElements(ids);
    }

    public void VisitElementStraightLine(
        ModelElementStraightLine elementStraightLine)
    {
        if (!elementStraightLine.is_visible || !elementStraightLine.IsActive) return;

        var curves = new List<PolyLine3>();
        double maxDisp = 0;

        if (model.displacementsReady())
        {
            feb.Element elem = model.febmodel.element(elementStraightLine.fe_id);

            // Calculate representative positions along the beam element
            double beamLength = elementStraightLine.elementLength(elem);
            double sectionMaxLength = model.dp.basic.maxSectLength;
            int sectionNumber = model.dp.beam.elementSectNumber;
            double scaleFactor = model.dp.basic.DisplacementScale;
            feb.Vec3dProjector vecProjector = model.dp.basic.dispProjector.febProjector;

            // Sample positions along the element from 0 to its length, bounded by the maximum
            // section length and the section count; every selector reuses the same positions.
            var positions = Interval3.Create(0, beamLength).Split(sectionMaxLength, sectionNumber);

            foreach (IStateElement1DSelector stateSelector in _stateElement1DSelectors)
            {
                var pts_num = positions.Count();
                var dispPositions = new List<Point3>(pts_num);
                var dispVecs = new List<Vector3>(pts_num);
                // Always 0 because the list was just created, so it picks the first sample as the
                // start node's displacement.
                int ind0 = dispPositions.Count();

                double maxDispAtPositons = 0;
                foreach (double pos in positions)
                {
                    IStateElement1D state = elementStraightLine.GetState1D(pos, model, stateSelector, false, out LoadCase loadCase, out int subElementIndex);
                    
                    // Calculate the displaced position of the point.
                    if (scaleFactor == 0)
                    {
                        // When scale factor is 0 node pos doesn't move
                        Point3 undisplacedPos = state.DisplacedPosition(out Vector3 disp, 1, vecProjector) - disp;
                        // Scale 1 is requested so disp is the real displacement, which is
                        // subtracted to give the undeformed point; its length still feeds the
                        // maximum, while a zero vector is stored for the nodes.
                        dispPositions.Add(undisplacedPos);
                        maxDispAtPositons = disp.Length;

                        dispVecs.Add(Vector3.Zero);
                    }
                    else
                    {
                        // disp comes back scaled by scaleFactor, which is why the next steps
                        // divide by it.
                        Point3 displacedPos = state.DisplacedPosition(out Vector3 disp, scaleFactor, vecProjector);
                        dispPositions.Add(displacedPos);
                        dispVecs.Add(disp);
                        // Dividing by the scale gives the true magnitude, e.g. a drawn
                        // displacement of 0.5 at scale 50 counts as 0.01.
                        maxDispAtPositons = disp.Length / scaleFactor;
                    }
                    // Running maximum across all positions and all selectors of this element.
                    maxDisp = maxDisp > maxDispAtPositons ? maxDisp : maxDispAtPositons;
                }
                curves.Add(new PolyLine3(dispPositions));
                // The first and last samples become the end nodes' displacements; with several
                // selectors, the last selector's vectors are the ones that remain.
                _displacements[model.nodes[elementStraightLine.node_inds[0]].ind] = dispVecs[ind0];
                _displacements[model.nodes[elementStraightLine.node_inds[1]].ind] = dispVecs[dispPositions.Count - 1];
            }
        }
        else
        {
            // Without results the element is drawn as the straight segment between its end nodes,
            // and its maximum displacement stays 0.
            var pts = new List<Point3>()
                {
                    model.nodes[elementStraightLine.node_inds[0]].pos,
                    model.nodes[elementStraightLine.node_inds[1]].pos
                };
            curves.Add(new PolyLine3(pts));
        }

        // Replaces any curves and maximum stored for this element by an earlier call.
        _resCurves[elementStraightLine] = curves;
        _maxDisps[elementStraightLine] = maxDisp;
    }
    
    public override void VisitMembrane(ModelMembrane membrane) => VisitSurface(membrane);
    public override void VisitShell(ModelShell shell) => VisitSurface(shell);
    public override void VisitSpring(ModelSpring spring) => VisitElementStraightLine(spring);
    public override void VisitTruss(ModelTruss truss) => VisitElementStraightLine(truss);
    
    /// <summary>
    /// Shells and membranes both come through here as ModelMembrane.
    /// </summary>
    protected void VisitSurface(ModelMembrane shell)
    {
        if (!shell.is_visible || !shell.IsActive)
            return;

        Color? element2DColor = null;

        // The color cases only pick a vertex color and then jump to ColorNone, which holds the
        // shared mesh-building code; ColorNone on its own leaves meshes uncolored, and an unknown
        // setting throws.
        switch (model.dp.basic.structureColor)
        {
            case StructureColorType.ColorElements:
                element2DColor = shell.color;
                goto case StructureColorType.ColorNone;

            case StructureColorType.ColorCrossSection:
                element2DColor = shell.crosec.color;
                goto case StructureColorType.ColorNone;

            case StructureColorType.ColorMaterials:
                element2DColor = shell.crosec.material.color;
                goto case StructureColorType.ColorNone;

            case StructureColorType.ColorNone:
                var dispMeshes = new List<IMesh>();
                double maxDisp = 0;

                if (model.displacementsReady())
                {
                    double scaleFactor = model.dp.basic.DisplacementScale;
                    feb.Vec3dProjector projector = model.dp.basic.dispProjector.febProjector;
                    // One deformed copy of the element mesh per selector; the element's own mesh
                    // is not changed.
                    foreach (IStateElement2DSelector stateSelector in _stateElement2DSelectors)
                    {
                        // Create another mesh for storing the displacements mesh
                        IMesh dispMesh = shell.mesh.DuplicateMesh();

                        if (element2DColor.HasValue)
                        {
                            // One vertex color per vertex, all the same.
                            for (int ivi = 0; ivi < dispMesh.Vertices.Count; ++ivi)
                            {
                                dispMesh.AddVertexColor(element2DColor.Value);
                            }
                        }

                        // vertexId counts node states up from 0 and is used both as mesh vertex
                        // index and as position in node_inds, so node states must come in mesh
                        // vertex order.
                        IStateElement2D stateElement2D = stateSelector.GetStateNodal(shell, model, out List<List<int>> sortedMultiElementLookup, ValueDistributionType);

                        // Update the mesh based on the new positions of the vertexes
                        int vertexId = 0;
                        double maxDispAtVertex = 0;
                        foreach (IStateNode node in stateElement2D.nodeStates())
                        {
                            // At scale 0 the vertex gets its undeformed position and
                            // _displacements is not written, so that node keeps whatever vector it
                            // already had.
                            if (scaleFactor == 0)
                            {
                                // When scale factor is 0 node pos doesn't move
                                Point3 undisplacedPos = node.DisplacedPosition(out int _,     out Vector3 nodeDisp,      1, projector) - nodeDisp;
                                dispMesh.SetVertex(vertexId++, undisplacedPos);
                                maxDispAtVertex = nodeDisp.Length;
                            }
                            else
                            {
                                Point3 displacedPos = node.DisplacedPosition(out int _,     out Vector3 nodeDisp,     scaleFactor, projector);
                                // Here _displacements is indexed through shell.node_inds directly,
                                // and the stored vector is the scaled one.
                                _displacements[shell.node_inds[vertexId]] = nodeDisp;
                                dispMesh.SetVertex(vertexId++, displacedPos);
                                maxDispAtVertex = nodeDisp.Length / scaleFactor;
                            }

                            maxDisp = maxDisp > maxDispAtVertex ? maxDisp : maxDispAtVertex;
                        }
                        // Trimming to visible sub-elements comes after all vertices are set, so
                        // vertexId still indexes the full mesh.
                        if (shell.partialVisibility)
                        {
                            dispMesh = dispMesh.Partial(shell.visibleSubelementIds);
                        }
                        dispMeshes.Add(dispMesh);
                    }
                }
                else
                {
                    // Create another mesh for storing the displacements mesh
                    IMesh dispMesh = shell.mesh.DuplicateMesh();

                    // Without results a single undeformed copy is stored, colored and trimmed the
                    // same way.
                    if (element2DColor.HasValue)
                    {
                        for (int ivi = 0; ivi < dispMesh.Vertices.Count; ++ivi)
                        {
                            dispMesh.AddVertexColor(element2DColor.Value);
                        }
                    }
                    if (shell.partialVisibility)
                    {
                        dispMesh = dispMesh.Partial(shell.visibleSubelementIds);
                    }
                    dispMeshes.Add(dispMesh);
                }

                // Also stored when no results exist, then as 0.
                _maxDisps[shell] = maxDisp;
                res_meshes_[shell] = dispMeshes;
                return;

            default:
                throw new ArgumentOutOfRangeException();
        }
    }
}
