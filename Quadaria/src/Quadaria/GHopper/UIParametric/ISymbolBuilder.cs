using System.Collections.Generic;
using Grasshopper.Kernel.Types;
using Quadaria.Supports;
using Rhino.Geometry;

namespace Quadaria.GHopper.UIParametric {
    /// <summary>
    /// Implements abstract methods for drawing static symbols into the Rhino viewport.
    /// </summary>
    public interface ISymbolBuilder {
        /// <summary>
        /// Global scaling factor for all joint symbols
        /// </summary>
        double JointScale { get; set; }

        /// <summary>
        /// Global scaling factor for all loads
        /// </summary>
        double LoadScale { get; set; }

        /// <summary>
        /// Global scaling factor for supports
        /// </summary>
        double SupportScale { get; set; }

        /// <summary>
        /// Global scaling factor for reactions
        /// </summary>
        double ReactionScale { get; set; }

        /// <summary>
        /// Create a symbol for displaying an arrowlike shape.
        /// </summary>
        List<IGH_GeometricGoo> BuildArrowSymbol(Point3d point, Vector3d force,
                                                double scale);

        /// <summary>
        /// Create a support symbol for boundary conditions.
        /// </summary>
        List<IGH_GeometricGoo>
            BuildJointSymbol(Point3d p0, bool[] condition, Plane localCoSys);

        /// <summary>
        /// Create a symbol for displaying a line load.
        /// </summary>
        List<IGH_GeometricGoo> BuildLineLoadSymbol(Point3d p0, Point3d p1,
                                                   Vector3d q0, Vector3d q1,
                                                   double lPerSeg);

        /// <summary>
        /// Create a symbol for displaying a moment load.
        /// </summary>
        List<IGH_GeometricGoo> BuildMomentSymbol(Point3d p0, Vector3d m,
                                                 double scale);

        /// <summary>
        /// Create a symbol for displaying a support boundary condition.
        /// </summary>
        List<IGH_GeometricGoo> BuildSupportSymbol(Support support);
    }
}
