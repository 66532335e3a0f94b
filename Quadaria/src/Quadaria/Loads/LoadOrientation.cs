using System;
using System.Runtime.Serialization;

namespace Quadaria.Loads
{
	using Quadaria.Geometry;
	using Quadaria.Models;

	/// <summary>
	///  Orientation of a load.
	/// </summary>
	[Serializable]
	[DataContract]
	public enum LoadOrientation
	{
		/// <summary>
		/// The force vector is given w.r.t. a beam's local coordinates.
		/// </summary>
		[EnumMember]
		local,

		/// <summary>
		/// The force vector is given w.r.t. global coordinates. 
		/// </summary>
		[EnumMember]
		global,

		/// <summary>
		/// Third orientation, for which no description is given here; the serialized member name
		/// must stay unchanged for stored data.
		/// </summary>
		[EnumMember]
		proj,

		/// <summary>
		/// Global orientation drawn at the element's positions with unprojected arrows.
		/// </summary>
		[EnumMember]
		glob_proj,

		// Names under which callers of this version use the members above.
		Local = local,
		loc = local,
		Global = global,
		Projected = proj,
		GlobalProjected = proj
	}
}
