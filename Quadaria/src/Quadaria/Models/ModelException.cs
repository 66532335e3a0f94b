/*
 * Defines an Exception subclass whose single constructor passes a message to its base.
 */
using System;

namespace Quadaria.Models
{
  class ModelException : Exception
  {
    public ModelException(string msg)
      : base(msg)
    {
    }
  }
}
