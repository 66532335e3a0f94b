/*
 * Collects the undeformed geometry of the model: a line between the end nodes of each beam, truss
 * and spring, and a copy of the mesh of each membrane and shell. Inactive elements are always
 * skipped; hidden ones are skipped only while visibleOnly is true, which the constructor sets.
 * After the visit, result appends the collected meshes and lines to the caller's lists without
 * clearing those lists.
 */
using Quadaria.Loads;

namespace Quadaria.Results;

using System.Collections.Generic;
using Elements;
using Elements.Geometry;
using Geometry;
using Loads.Combination;
using Models;
using Utilities;


public class ElementGeometryVisitor : MeshResultsVisitor
{
    protected List<Line3> _lines = new();
    
    public ElementGeometryVisitor(
        Model model,
        int layerInd = 0) : base(model, layerInd)
    {
        visibleOnly = true;
    }

    public bool visibleOnly { get; set; }
    public virtual void result(
          List<Line3> lines
        , List<IMesh> meshes)
    {
        foreach (var mesh in Meshes)
        {
            meshes.Add(mesh);
        }

        foreach (var line in _lines)
        {
            lines.Add(line);
        }
    }

    public override void VisitBeam(ModelBeam beam) => VisitElementStraightLine(beam);
    public void VisitElementStraightLine(ModelElementStraightLine sl_elem)
    {
        if (!sl_elem.IsActive) return;
        if (!sl_elem.is_visible && visibleOnly) return;
        
        // Lines use the node positions stored in the model, without any displacement.
        Point3 start_pos = model.nodes[sl_elem.node_inds[0]].pos, end_pos = model.nodes[sl_elem.node_inds[1]].pos;
        _lines.Add(new Line3(start_pos, end_pos));
     }
     
    public override void VisitMembrane(ModelMembrane membrane) => VisitSurface(membrane);
    public override void VisitShell(ModelShell shell) => VisitSurface(shell);

    /// <summary>
    /// Skips inactive and, with visibleOnly, hidden elements like the lines; a copy of the
    /// element's mesh is added.
    /// </summary>
    void VisitSurface(ModelMembrane membrane)
    {
        if (!membrane.IsActive) return;
        if (!membrane.is_visible && visibleOnly) return;
        Meshes.Add(membrane.mesh.DuplicateMesh());
    }
    public override void VisitSpring(ModelSpring spring) => VisitElementStraightLine(spring);
    public override void VisitTruss(ModelTruss truss) => VisitElementStraightLine(truss);
}
