using System.CodeDom;

namespace Quadaria.GHopper.CrossSections
{
    /// <summary>
    /// Cross sections do contain data like materials, dimensions etc. of a physical beam
    /// (trusses etc.) or cross sections of shells to calculate a structure with the
    /// Quadaria analysis, optimizing or shape optimizing algorithms.
    /// Cross sections can be grouped to a specific family of cross sections whereas a
    /// material can be assigned. In the beam-optimizing algorithms cross sections can
    /// be optimized for stresses or sizes regarding to cross section items definded family-
    /// like.
    /// </summary>
    internal class NamespaceDoc
    {
    }
}
