using System.Collections.Generic;
using Quadaria.Geometry;

namespace Quadaria.Results.ShellSection
{
    /// <summary>
    /// Finds where a section cuts the shell mesh: the section polylines, for each the indices of
    /// the mesh faces it crosses and the normals of those faces.
    /// </summary>
    public interface IIntersectionRetriever
    {
        void FindSection(out IList<PolyLine3> allPolylines,
                         out IList<IList<int>> allCrossedFaces,
                         out IList<IList<Vector3>> allNormals);
    }

    /// <summary>
    /// The mesh a section is cut from, with its search tree, and the length tolerance of the cut.
    /// </summary>
    public interface IIntersectionRetrieverInfo
    {
        feb.ShellMesh MeshGroup { get; }
        feb.AABBTree AabbTree { get; }
        double Tolerance { get; }
    }

    /// <summary>
    /// Turns a shell section state into drawable data, as its display options ask.
    /// </summary>
    public interface IRenderer
    {
        void Render(ShellSectionState state, ShellSectionRendererInfo arg);
    }

    /// <summary>
    /// Draws what a renderer prepared; the renderer registers itself when it is made and calls
    /// DrawView when its data are ready.
    /// </summary>
    public interface IDrawViewBehaviour
    {
        void RegisterRenderer(IRenderer renderer);
        void DrawView();
    }
}
