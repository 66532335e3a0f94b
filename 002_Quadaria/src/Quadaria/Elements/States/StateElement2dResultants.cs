namespace Quadaria.Elements.States
{
	/// <summary>
	/// Holds three vector resultants N, M and V for a 2D element state.
	/// </summary>
	public struct StateElement2DResultants
	{
		public Geometry.Vector3 N;
		public Geometry.Vector3 M;
		public Geometry.Vector3 V;

		public StateElement2DResultants(
			Geometry.Vector3 _N,
			Geometry.Vector3 _M,
			Geometry.Vector3 _V
			)
		{
			N = _N; M = _M; V = _V;
		}
	}
}
