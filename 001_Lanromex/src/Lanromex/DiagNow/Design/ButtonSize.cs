namespace Lanromex.DiagNow.Design
{
    /// <summary>
    /// Enumeration of the size of the button. Will affect the width, height, margin, and padding
    /// </summary>
    public enum ButtonSize
    {
        /// <summary>
        /// An unknown size 
        /// </summary>
        Unkown = 0,

        /// <summary>
        /// Small
        /// </summary>
        Small,

        /// <summary>
        /// Large
        /// </summary>
        Large,

        /// <summary>
        /// Extra Large
        /// </summary>
        ExtraLarge,
    }
}
