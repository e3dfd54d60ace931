namespace Lanromex.DiagNow.Design
{
    /// <summary>
    /// Enumeration of the style of input, either default or an error
    /// </summary>
    public enum InputType
    {
        /// <summary>
        /// The input is the default style
        /// </summary>
        Default,

        /// <summary>
        /// The input is an error state
        /// </summary>
        Error
    }
}
