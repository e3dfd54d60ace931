/*
 * Shows one trouble code from its view model and decides at construction which sections are
 * visible, adding a shadow and fixed width for self-test cards on desktop. The pass flag, read
 * once here, keeps passing cards collapsed and makes both the tap toggle and the more-info link do
 * nothing for them.
 */
using Lanromex.DiagNow.Maui.Apps.SelfTest;
using Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.Controls;

public partial class DiagnosticTroubleCodeCard : StackLayout
{
    private readonly bool _pass;
    private readonly DiagnosticTroubleCodeCardViewModel _viewModel;

    public DiagnosticTroubleCodeCard(DiagnosticTroubleCodeCardViewModel viewModel)
    {
        InitializeComponent();
        _viewModel = viewModel;
        // Pass is captured once, so later changes to the view model's Pass do not affect
        // visibility or either handler.
        _pass = _viewModel.Pass;

        if (_viewModel.Specification == "GGDS")
        {
            FailureTypeStack.IsVisible = true;
        }

        if (_viewModel.IsOnDemand)
        {
            StatusByteStack.IsVisible = false;
        }

        if (_viewModel.IsSelfTest && DeviceInfo.Idiom == DeviceIdiom.Desktop)
        {
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Color.FromArgb("#ff000000")),
                Offset = new Point(0, 5),
                Radius = 5,
                Opacity = 0.1f,
            };

            DTCFrame.HasShadow = true;
            DTCFrame.Shadow = Shadow;
            DTCFrame.Margin = 10;
            DTCFrame.WidthRequest = 380;
        }

        // Failing codes start expanded and passing codes start collapsed.
        BodyStack.IsVisible = !_pass;

        if (!_pass && _viewModel.Articles != null && _viewModel.Articles.Count > 0)
        {
            // Only opacity changes here, so the dimmed link can still be tapped, and
            // OnMoreInfoClicked repeats this check and returns early.
            More.Opacity = 1;
        }

        BindingContext = _viewModel;
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!_pass)
        {
            BodyStack.IsVisible = !BodyStack.IsVisible;
        }
    }

    public async void OnMoreInfoClicked(object sender, EventArgs e)
    {
        if (_pass || _viewModel.Articles == null || _viewModel.Articles.Count == 0)
        {
            return;
        }

        // The articles are copied into a new ObservableCollection and shown in an animated modal
        // page.
        await Shell.Current.Navigation.PushModalAsync(new DisplayLinks(new DisplayLinksViewModel
        {
            Links = new System.Collections.ObjectModel.ObservableCollection<Jalrenor.Data.Zentanix.Models.Article>(_viewModel.Articles),
        }), true);
    }
}
