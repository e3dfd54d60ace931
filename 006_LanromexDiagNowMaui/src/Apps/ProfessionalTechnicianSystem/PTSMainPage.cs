namespace Lanromex.DiagNow.Maui.Apps.ProfessionalTechnicianSystem
{
    /// <summary>
    /// The PTS tab's page. The shell opens the portal in the browser instead of showing it.
    /// </summary>
    public class PTSMainPage : ContentPage
    {
        public PTSMainPage()
        {
            Title = "PTS";
            Content = new Label { Text = "PTS opens in the browser.", Margin = 20 };
        }
    }
}
