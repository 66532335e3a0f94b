/*
 * Speckle carrier for a beam gap load: the constructor stores name, load case, elements, position,
 * gap vector, axis type and projection flag, and LoadsImport turns it into a Quadaria
 * TranslationalGap or, for the rotational subclass, a RotationalGap.
 */
using System.Collections.Generic;
using Quadaria.Utilities;
using Objects;
using Objects.Geometry;
using Objects.Structural;
using Objects.Structural.Loading;
using Objects.Structural.Materials;
using Speckle.Core.Api;
using Speckle.Core.Models;

namespace Quadaria.Exporters.Speckle
{
	/// <summary>
	/// Speckle-side carrier for Quadaria translational gaps; elements are detached and stored in
	/// chunks of 5000.
	/// </summary>
	public class LoadTranslationalGap : Load
	{
		public double Position { get; set; }
		
		[DetachProperty]
		[Chunkable(5000)]
		public List<Base> Elements { get; set; }

		public Vector Gaps { get; set; }

		public LoadAxisType LoadAxisType { get; set; }

		/// <summary>
		/// On import, true replaces LoadAxisType with the projected orientation.
		/// </summary>
		public bool IsProjected { get; set; }

		public LoadTranslationalGap()
		{
		}

		public LoadTranslationalGap(
			string name,
			double position,
			Vector gaps,
			LoadAxisType axisType,
			bool isProjected,
			LoadCase loadcase = null,
			List<Base> elements = null
		)
		{
			this.name = name;
			loadCase = loadcase;
			Elements = elements;

			this.Gaps = gaps;
			this.LoadAxisType = axisType;
			this.IsProjected = isProjected;
			this.Position = position;
		
		
			// Sets the translational-gap ID only when none is present; LoadRotationalGap
			// overwrites it after this constructor returns.
			if(string.IsNullOrEmpty(applicationId))
				applicationId = Utilities.CreateApplicationID(typeof(Quadaria.Loads.Beam.TranslationalGap), string.Empty);
			
			units = IniConfigData.IniConfig.UnitLength;
		}
	}
}
