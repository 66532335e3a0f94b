/*
 * Groups three Vector3 values, N, M and V, into one mutable struct whose public fields can be set
 * directly or through the constructor.
 */
namespace Quadaria.Elements.States
{
	public struct StateElement2DResultants
	{
		public Quadaria.Geometry.Vector3 N;
		public Quadaria.Geometry.Vector3 M;
		public Quadaria.Geometry.Vector3 V;

		public StateElement2DResultants(
			Quadaria.Geometry.Vector3 _N,
			Quadaria.Geometry.Vector3 _M,
			Quadaria.Geometry.Vector3 _V
			)
		{
			// Each argument goes straight into the field with the same letter.
			N = _N; M = _M; V = _V;
		}
	}
}
