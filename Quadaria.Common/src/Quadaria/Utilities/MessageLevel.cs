namespace Quadaria.Utilities {
    /// <summary>
    /// Level of the message a check hands back to the component that shows it.
    /// </summary>
    public enum MessageLevel {
        Blank = 0,
        Remark,
        Warning,
        Error,

        // Names under which callers use the levels above.
        None = Blank,
        none = Blank,
        NoMsg = Blank,
        noErr = Blank,
        Okay = Blank,
        DoNothing = Blank,
        // The notice a check gives on input it still takes (CheckedLCInput's warnings).
        hint = Warning,
        lmInfo = Warning,
        mlRemark = Warning,
        Msg = Warning,
        msg = Warning,
        Warn = Warning,
        warning = Warning,
        msg_warning = Warning,
        error = Error,
        Fail = Error,
        Exception = Error,
        lmError = Error,
        mlError = Error,
        msg_error = Error,
        severe = Error
    }
}
