using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.DiagNow.Maui.Templates;

public partial class InstructionView : ContentPage
{
    public InstructionView(InstructionViewModel viewModel)
    {
        InitializeComponent();
        // Title, Instruction, ButtonText and the two commands bind to this view model.
        BindingContext = viewModel;
    }
}
