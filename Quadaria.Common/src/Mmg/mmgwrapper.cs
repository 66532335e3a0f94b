/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
using Mmg;

namespace Mmg
{
    public class mmgwrapper
    {
        public mmgwrapper()
        { }
    }
}
