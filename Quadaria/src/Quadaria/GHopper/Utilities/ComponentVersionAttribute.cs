using System;

namespace Quadaria.GHopper.Utilities
{
    /// <summary>
    /// Marks a component class with the program version that introduced it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ComponentVersionAttribute : Attribute
    {
        public ComponentVersionAttribute(string introduced)
        {
            Introduced = introduced;
        }

        public string Introduced { get; }
    }
}
