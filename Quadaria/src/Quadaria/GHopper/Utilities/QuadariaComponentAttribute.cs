using System;

namespace Quadaria.GHopper.Utilities
{
    /// <summary>
    /// Marks a component class with an identifier of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class QuadariaComponentAttribute : Attribute
    {
        public QuadariaComponentAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
