namespace Lanromex.DiagNow.Maui.Apps.Contracts
{
    /// <summary>
    /// Tools are started only through Run, which takes no arguments and returns nothing.
    /// </summary>
    public interface ITool
    {
        /// <summary>
        /// Starts the execution of the selected Tool
        /// </summary>
        void Run();
        
    }
}
