namespace Lanromex.DiagNow.Design
{
    /// <summary>
    /// Enumeration of the size of a loader.
    /// </summary>
    public enum LoaderSize
    {
        /// <summary>
        /// The default loader size
        /// </summary>
        Default,

        /// <summary>
        /// A large loader size
        /// </summary>
        Large,

        /// <summary>
        /// A small loader size
        /// </summary>
        Small,

        /// <summary>
        /// An extra large loader size
        /// </summary>
        ExtraLarge,

        /// <summary>
        /// An extra small loader size
        /// </summary>
        ExtraSmall,
    }
}
