using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Quadaria.Models
{
    /// <summary>
    /// Exception emitted by the Model class
    /// </summary>
    public class ModelException : Exception
    {
        public ModelException (string message)
          : base(message)
        {
        }

        public ModelException(String message, Exception inner)
          : base(message, inner)
        {
        }

        // a constructor needed for serialization
        // when exception propagates from a remoting server to the client
        protected ModelException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
