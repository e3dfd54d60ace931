/*
 * Loads the page's XAML layout, then makes the supplied view model the source for its data
 * bindings.
 */
using Lanromex.DiagNow.Maui.TemplatesViewModels;

namespace Lanromex.DiagNow.Maui.Templates;

public partial class NASTFLoginView : ContentPage
{
	public NASTFLoginView(NASTFLoginViewModel viewModel)
	{
		this.InitializeComponent();
		BindingContext = viewModel;
	}
}
