namespace Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels
{
    /// <summary>
    /// One row of a module's trouble codes (TroubleCodesViewModel): the code and its description.
    /// </summary>
    public class TroubleCodeViewModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
