/*
 * Shows a progress bar that fills over a time from its view model, and confirms before the back
 * button returns to the root page.
 */
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.DiagNow.Maui.Templates;

public partial class ProgressView : ContentPage
{
    readonly ProgressViewModel _viewModel;

	public ProgressView(ProgressViewModel viewModel)
	{
		InitializeComponent();

		// One view model serves as the binding source and also gives the animation length.
		BindingContext = _viewModel = viewModel;
    }
        
    protected async override void OnAppearing()
    {
        base.OnAppearing();

        // Fills the bar over Time milliseconds each time the page appears.
        await progress.ProgressTo(1, (uint)_viewModel.Time);
    }

    protected override bool OnBackButtonPressed()
    {
        bool result = false;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            result = await Application.Current.MainPage.DisplayAlert(
                LocalizationExtensions.Translate(Translations.Confirmation),
                LocalizationExtensions.Translate(Translations.SuretoExitTool),
                LocalizationExtensions.Translate(Translations.Yes),
                LocalizationExtensions.Translate(Translations.No));
            if (result)
            {
                await Shell.Current.Navigation.PopToRootAsync();
            }
        });
        // Always consumes the back press; the root page is reached only after a yes in the queued
        // dialog.
        return true;
    }
}
