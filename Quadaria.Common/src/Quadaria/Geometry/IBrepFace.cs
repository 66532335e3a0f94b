/*
 * Brep face that is also an ISurface, adding indexes, orientation, loops, domain setting and the
 * underlying surface.
 */
namespace Quadaria.Geometry {
  public interface IBrepFace : ISurface {
    int FaceIndex { get;  }
    bool OrientationIsReversed { get; }
    int SurfaceIndex { get; }
    IBrepLoop OuterLoop {get;}
    IBrepLoopList Loops { get; }

    bool SetDomain(int direction, IInterval domain);
    ISurface UnderlyingSurface();
  }
}
