namespace Quadaria.Algorithms
{
    /// <summary>
    /// Identifies an element, optionally with a face index inside it.
    /// </summary>
    public class ElementSubSelectionIndex
    {
        private int elemInd_ = -1;
        private int faceInd_ = -1;

        public ElementSubSelectionIndex(int elemInd)
        {
            elemInd_ = elemInd;
        }

        public ElementSubSelectionIndex(int elemInd, int faceInd)
        {
            elemInd_ = elemInd;
            faceInd_ = faceInd;
        }

        public override string ToString()
        {
            // faceInd stays -1 unless given, so ToString returns "5" for an element and "5/2" for
            // face 2 of element 5.
            if (faceInd_ >= 0)
            {
                return $"{elemInd_}/{faceInd_}";
            }
            else
            {
                return $"{elemInd_}";
            }
        }
    }
}
