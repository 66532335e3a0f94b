namespace Quadaria.Utilities {
    /// <summary>
    /// Severity of the messages in a <see cref="MessageLogger"/>; a higher value is more severe.
    /// </summary>
    public enum ErrorLevel {
        None = 0,
        Message,
        Remark,
        Warning,
        Error,

        // Names under which callers use the levels above.
        Info = Message,
        info = Message,
        mild = Warning,
        warning = Warning,
        error = Error,
        mError = Error,
        severe = Error,
        Exception = Error
    }
}
