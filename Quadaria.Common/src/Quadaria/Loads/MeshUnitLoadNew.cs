using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Models;
using System.Runtime.Serialization;
using static Quadaria.report.ErrorTextResource;
using static Quadaria.Utilities.MessageManager;
using Quadaria.Utilities;
using Convert = Quadaria.Utilities.Convert;

namespace Quadaria.Loads
{
    [Serializable]
    [DataContract]
    public class MeshUnitLoadNew : MeshUnitLoad, ISerializable
    {
        public MeshUnitLoadNew(IMesh mesh, LoadOrientation ldType,
                            List<Vector3> unitDistLoad,
                            IReadOnlyList<bool> genType)
            : base(mesh, ldType, unitDistLoad, genType) { }

        protected MeshUnitLoadNew(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        public override Vector3[] localCoordinateSystemShell(Vector3 n)
        {
            // Returns the local coordinate system of Shells in the mesh
            // n .. normal vector of the shell
            // x and y are placed in the plane.
            // Normal vector n defines the local z direction
            // direction of x is 'arbitrarily' chosen; it depends on the normal vector n
            // y is orthogonal to x and z.
            // y ist the cross product of z and x
            Vector3[] cs = new Vector3[3];

            double fac = n.Length;
            // A zero-length normal is replaced by global x with unit length, so the basis stays
            // defined for degenerate shells.
            if (fac <= 4.94e-322)
            {
                n = new Vector3(1.0, 0.0, 0.0);
                fac = 1.0;
            }

            n.Unitize();

            // if n is vertical, x shall be global. else x is horizontal
            if (Math.Abs(n.X) >= 1.0 / Utils.verticality_tol)
                cs[0].Y = 1.0;
            else
                cs[0].X = 1.0;

            // cross product of n and x yields y
            cs[1] = Vector3.CrossProduct(n, cs[0]);

            // cross product of y and n yields the "correct" x
            cs[0] = Vector3.CrossProduct(cs[1], n);

            // local z should point out "inside" the shell.
            cs[2] = -n;

            return cs;
        }
    }
}
