/*
 * Exception that the CSV reader throws for unknown keys, columns out of range, duplicate keys and
 * failed conversions; its protected constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Quadaria.Utilities {
  public class CSVReaderException : ApplicationException {
    public CSVReaderException(string message) : base(message) {
    }

    public CSVReaderException(string message, Exception inner) : base(message, inner) {
    }

    protected CSVReaderException(SerializationInfo info, StreamingContext context) : base(info, context) {
    }
  }
}
