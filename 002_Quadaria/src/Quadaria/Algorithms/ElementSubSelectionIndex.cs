namespace Quadaria.Algorithms
{
    /// <summary>
    /// Identifies an element, optionally with a face index inside it.
    /// </summary>
    public class ElementSubSelectionIndex
    {
        private int ind1_ = -1;
        private int ind2_ = -1;

        public ElementSubSelectionIndex(int ind1)
        {
            ind1_ = ind1;
        }

        public ElementSubSelectionIndex(int ind1, int ind2)
        {
            ind1_ = ind1;
            ind2_ = ind2;
        }

        public override string ToString()
        {
            // ind2 stays -1 unless given, so ToString returns "5" for an element and "5/2" for
            // face 2 of element 5.
            if (ind2_ >= 0)
            {
                return $"{ind1_}/{ind2_}";
            }
            else
            {
                return $"{ind1_}";
            }
        }
    }
}
