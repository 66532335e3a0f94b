namespace Quadaria.Utilities
{
	/// <summary>
	/// The six degrees of freedom of a beam in space.
	/// </summary>
	enum BeamDofs : int
	{
		/// <summary>
		/// Translation in global X-direction.
		/// </summary>
		t_x = 0,

		/// <summary>
		/// Translation in global Y-direction.
		/// </summary>
		t_y,

		/// <summary>
		/// Translation in global Z-direction.
		/// </summary>
		t_z,

		/// <summary>
		/// Rotaion about global X-axis.
		/// </summary>
		r_x,

		/// <summary>
		/// Rotation about global Y-axis.
		/// </summary>
		r_y,

		/// <summary>
		/// Rotation about global Z-axis.
		/// </summary>
		r_z
	}
}
