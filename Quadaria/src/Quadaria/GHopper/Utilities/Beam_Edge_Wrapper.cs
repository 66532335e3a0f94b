/*
 * Holds a mutable record of three public integers, all of them set by its only constructor.
 */
namespace Quadaria.GHopper.Utilities
{
    public class Beam_Edge_Wrapper
    {
        public int id;
        public int to_vertex;
        public int index_to_change = -1;

        public Beam_Edge_Wrapper(int ind, int to_vert, int ind_to_c)
        {
            id = ind;
            to_vertex = to_vert;
            index_to_change = ind_to_c;
        }
    }
}
