/*
 * Empty marker attribute allowed on constructors, methods and properties.
 */
namespace Quadaria.Geometry
{
	[System.AttributeUsage(
		System.AttributeTargets.Constructor
		| System.AttributeTargets.Method
		| System.AttributeTargets.Property)]
	internal class JitIntrinsicAttribute : System.Attribute
	{
	}
}
