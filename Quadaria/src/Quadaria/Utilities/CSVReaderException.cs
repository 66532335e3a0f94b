/*
 * An exception type that carries only a message and derives from ApplicationException.
 */
namespace Quadaria.Utilities
{
    using System;

    public class CSVReaderException : ApplicationException
    {
        public CSVReaderException(string msg) : base(msg)
        {
        }
    }
}
