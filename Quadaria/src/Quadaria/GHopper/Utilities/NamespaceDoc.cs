namespace Quadaria.GHopper.Utilities
{
	/// <summary>
	/// Namespace for Quadaria associated library (analysis) components utilities (GUI function, container components etc.)
	/// </summary>
	internal class NamespaceDoc {}
}
