/*
 * Page whose XAML bindings resolve against the view model passed to its constructor.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Helpers;
using Lanromex.DiagNow.Maui.TemplatesViewModels;
using Microsoft.Maui.Controls;
namespace Lanromex.DiagNow.Maui.Templates;

public partial class IntroductionView : ContentPage
{
    public IntroductionView(IntroductionViewModel viewModel)
    {
        InitializeComponent();
        // Set after InitializeComponent, so the elements built from XAML already exist and inherit
        // this context.
        BindingContext = viewModel;
    }
}
