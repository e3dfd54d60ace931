/*
 * A MAUI page that binds its XAML to the question view model passed to its constructor.
 */
using Microsoft.Maui.Controls;
using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.DiagNow.Maui.Templates;

public partial class QuestionView : ContentPage
{
    public QuestionView(QuestionViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
