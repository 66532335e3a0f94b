// Replacement of the Speckle connector's goo (ConnectorGrasshopper.Extras): a Speckle object carried through the host's data trees.
using Grasshopper.Kernel.Types;
using Speckle.Core.Models;

namespace ConnectorGrasshopper.Extras
{
    public class GH_SpeckleBase : GH_Goo<Base>
    {
        public GH_SpeckleBase() { }
        public GH_SpeckleBase(Base value) : base(value) { }

        public override string TypeName => "Speckle Base Object";
        public override string TypeDescription => "A Speckle object";
        public override IGH_Goo Duplicate() => new GH_SpeckleBase(m_value);
        public override string ToString() => m_value == null ? "<null>" : $"Speckle {m_value.speckle_type}";
    }
}
