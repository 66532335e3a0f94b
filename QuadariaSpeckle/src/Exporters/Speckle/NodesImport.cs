/*
 * Turns Speckle nodes and restraints into Quadaria points, supports and joint stiffness arrays;
 * each restraint code character maps to one degree of freedom, with 'F' handled apart from all
 * other characters.
 */
using System;
using System.Collections.Generic;
using Quadaria.Geometry;
using Quadaria.Supports;
using Objects.Structural.Geometry;

namespace Quadaria.Exporters.Speckle
{
	public static class NodesImport
	{
		/// <summary>
		/// A support needs an 'F' in its code and all six stiffnesses zero; any non-zero stiffness
		/// makes it a joint instead.
		/// </summary>
		public static bool IsSupport(this Restraint restraint) => restraint.code.Contains("F") && !IsJoint(restraint);

		public static bool IsJoint(this Restraint restraint) => restraint.stiffnessX != 0 || restraint.stiffnessY != 0 || restraint.stiffnessZ != 0 ||
		                                                        restraint.stiffnessXX != 0 || restraint.stiffnessYY != 0 || restraint.stiffnessZZ != 0;


		public static Point3 Convert(Node node) => GeometryImport.ToQuadaria3D(node.basePoint);


		public static Support Convert(Node node, Restraint restraint)
		{
			// One flag per code character, true for 'F': code "FFFRRR" gives true, true, true,
			// false, false, false.
			List<bool> freedom = new List<bool>();
			foreach (var r in restraint.code)
			{
				if (r == 'F')
					freedom.Add(true);
				else
					freedom.Add(false);
			}

			// Without a constraint axis the support uses the world XY plane.
			return new Support(GeometryImport.ToQuadaria3D(node.basePoint), freedom, node.constraintAxis == null ? Plane3.WorldXY : GeometryImport.ToQuadaria3D(node.constraintAxis.definition));
		}

		public static double?[] Convert(Restraint restraintStart, Restraint restraintEnd)
		{
			var stiffnesses = new double?[12];
			// Start and end codes are joined, so indices 0-5 are the start's degrees of freedom
			// and 6-11 the end's; 'F' gives null, any other character its stiffness, and more than
			// 12 characters overflow the array.
			var restraint = restraintStart.code + restraintEnd.code;
			var index = 0;
			foreach (var r in restraint)
			{
				if (r == 'F')
					stiffnesses[index] = null;
				else
					stiffnesses[index] = GetJointStiffness(index, restraintStart, restraintEnd);

				index++;
			}

			return stiffnesses;
		}

		private static double GetJointStiffness(int index, Restraint restraintStart, Restraint restraintEnd)
		{
			switch (index)
			{
				case 0:
					return restraintStart.stiffnessX;
				case 1:
					return restraintStart.stiffnessY;
				case 2:
					return restraintStart.stiffnessZ;
				case 3:
					return restraintStart.stiffnessXX;
				case 4:
					return restraintStart.stiffnessYY;
				case 5:
					return restraintStart.stiffnessZZ;
				case 6:
					return restraintEnd.stiffnessX;
				case 7:
					return restraintEnd.stiffnessY;
				case 8:
					return restraintEnd.stiffnessZ;
				case 9:
					return restraintEnd.stiffnessXX;
				case 10:
					return restraintEnd.stiffnessYY;
				case 11:
					return restraintEnd.stiffnessZZ;
				default:
					throw new IndexOutOfRangeException();
			}
		}
	}
}
