/*
 * Copies the state of a Quadaria MessageLogger onto a Grasshopper component as one runtime
 * message, mapping info to Remark, warning to Warning and error to Error and reading the matching
 * text from the logger.
 */
using Grasshopper.Kernel;
using Quadaria.Utilities;

namespace Quadaria.GHopper.Utilities
{
  public static class MessageLoggerExtension
  {
    public static void AddRuntimeMessage(this MessageLogger logger, GH_Component component)
    {
      string message = null;
      GH_RuntimeMessageLevel level = GH_RuntimeMessageLevel.Blank;
      switch (logger.ErrorLevel)
      {
        case ErrorLevel.info:
          message = logger.message();
          level = GH_RuntimeMessageLevel.Remark;
          break;
        case ErrorLevel.warning:
          level = GH_RuntimeMessageLevel.Warning;
          message = logger.Warnings();
          break;
        case ErrorLevel.error:
          level = GH_RuntimeMessageLevel.Error;
          message = logger.Errors();
          break;
        // Any other error level adds no message to the component.
        default:
          return;
      }
      // A level with no text still shows a message, so a warning or error is never silent.
      if (string.IsNullOrEmpty(message))
        message = "An unknown error occured.";
      component.AddRuntimeMessage(level, message);
    }
  }
}
