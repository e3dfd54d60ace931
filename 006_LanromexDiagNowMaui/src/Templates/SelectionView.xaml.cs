using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.DiagNow.Maui.Templates;

public partial class SelectionView : ContentPage
{
    private SelectionViewModel _viewModel;
    public SelectionView(SelectionViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = _viewModel = viewModel;
    }

    /// <summary>
    /// Shows one button per entry in SelectionItems, anew at each appearance, so SelectionItems
    /// must be set before the page appears. Each button is App.Width - 40 wide to fit inside the grid's 20-unit padding on each
    /// side.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();

        SelectionLayout.Children.Clear();
        foreach (var item in _viewModel.SelectionItems)
        {
            PrimaryButton button = new PrimaryButton();
            button.Text = item;
            button.WidthRequest = App.Width - 40;
            button.HorizontalOptions = LayoutOptions.Center;
            button.Clicked += Button_Clicked;
            SelectionLayout.Children.Add(button);
        }
    }

    /// <summary>
    /// Item is set to the tapped button's text before SelectClicked runs. SelectClicked must be
    /// assigned before any button can be tapped.
    /// </summary>
    private void Button_Clicked(object sender, EventArgs e)
    {
        var button = (Button)sender;
        _viewModel.Item = button.Text;
        if (_viewModel.SelectClicked.CanExecute(null))
        {
            _viewModel.SelectClicked.Execute(null);
        }
    }

    /// <summary>
    /// Returning true stops the default back navigation at once. The alert shows afterwards, and
    /// only a Yes goes back to the root page.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        bool accepted = false;

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            accepted = await DisplayAlert(Translations.Confirmation.Translate(), Translations.SuretoExitTool.Translate(), Translations.Yes.Translate(), Translations.No.Translate());

            if (accepted)
            {
                await Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.PopToRootAsync();
            }
        });

        return true;
    }
}
