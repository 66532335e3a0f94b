namespace Quadaria.Results.ShellSection
{
  /// <summary>
  /// The results a shell section shows: displacements, resultant forces and moments in the
  /// section's t/n frame, stresses and strains.
  /// </summary>
  public enum ShellSecResult
  {
    X,
    Y,
    Z,
    DispLen,
    N_tt,
    N_nn,
    N_tn,
    M_tt,
    M_nn,
    M_tn,
    V_t,
    V_n,
    Sig_tt,
    Sig_nn,
    Sig_tn,
    Eps_tt,
    Eps_nn,
    Eps_tn
  }

  /// <summary>
  /// What a section result value belongs to: a mesh element (face) or a vertex.
  /// </summary>
  public enum ShellSectionBaseObject
  {
    Element,
    Vertex
  }

  /// <summary>
  /// Draws one kind of shell-section output (mesh, numbers, local axes) from a section state.
  /// </summary>
  public interface IRenderer
  {
    void Render(ShellSectionState state, ShellSectionRendererInfo arg);
  }

  /// <summary>
  /// The host's part of drawing a renderer's output.
  /// </summary>
  public interface IDrawViewBehaviour
  {
    void RegisterRenderer(IRenderer renderer);
    void DrawView();
  }

  /// <summary>
  /// Finds where a shell model is cut: the section polylines, the faces each crosses and their normals.
  /// </summary>
  public interface IIntersectionRetriever
  {
    void FindSection(out System.Collections.Generic.IList<Geometry.PolyLine3> allPolylines,
      out System.Collections.Generic.IList<System.Collections.Generic.IList<int>> allCrossedFaces,
      out System.Collections.Generic.IList<System.Collections.Generic.IList<Geometry.Vector3>> allNormals);
  }

  /// <summary>
  /// The input an intersection retriever works from.
  /// </summary>
  public interface IIntersectionRetrieverInfo
  {
  }
}
