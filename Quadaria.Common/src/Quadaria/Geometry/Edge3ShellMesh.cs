

/*
 * Holds a directed edge between two vertex indices of a shell mesh, and caches both endpoint
 * coordinates as Point3 values read through the mesh's vertex accessor. The two-argument
 * ChangeEdge reads the positions again from the stored mesh.
 */
namespace Quadaria.Geometry {
  public class Edge3ShellMesh {
    private readonly feb.ShellMesh _shellMesh;

    public Edge3ShellMesh(int a, int b, feb.ShellMesh shellMesh) {
      A = a;
      B = b;
      _shellMesh = shellMesh;
      PointA = new Point3(shellMesh.vertex(a).x(), shellMesh.vertex(a).y(), shellMesh.vertex(a).z());
      PointB = new Point3(shellMesh.vertex(b).x(), shellMesh.vertex(b).y(), shellMesh.vertex(b).z());
    }

    /// <summary>
    /// Used only by the object initializer in Opposite, which sets the four properties but not the
    /// mesh reference.
    /// </summary>
    private Edge3ShellMesh() { }

    public int A { get; private set; }
    public int B { get; private set; }

    public Point3 PointA { get; private set; }
    public Point3 PointB { get; private set; }

    public void ChangeEdge(int a, int b) {
      A = a;
      B = b;
      PointA = new Point3(_shellMesh.vertex(a).x(), _shellMesh.vertex(a).y(), _shellMesh.vertex(a).z());
      PointB = new Point3(_shellMesh.vertex(b).x(), _shellMesh.vertex(b).y(), _shellMesh.vertex(b).z());
    }

    /// <summary>
    /// Positions are stored exactly as given and are not checked against the mesh.
    /// </summary>
    public void ChangeEdge(int a, int b, Point3 aPos, Point3 bPos) {
      A = a;
      B = b;
      PointA = aPos;
      PointB = bPos;
    }

    /// <summary>
    /// Reverses direction, so edge (3,7) becomes (7,3) with PointA and PointB swapped to match.
    /// </summary>
    public Edge3ShellMesh Opposite() {
      return new Edge3ShellMesh {
                                    A = B,
                                    B = A,
                                    PointA = PointB,
                                    PointB = PointA
                                  };
    }
  }
}
