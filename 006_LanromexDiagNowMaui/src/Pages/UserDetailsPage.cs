/*
 * Shows the signed-in user's ID, name and type and a sign-out button, all bound by property name
 * to a UserDetailsPageViewModel that the page makes for itself. Close pops the page from the modal
 * stack.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.Pages
{
    /// <summary>
    /// The account page, from the shell's footer.
    /// </summary>
    public class UserDetailsPage : ContentPage
    {
        public UserDetailsPage()
        {
            Title = "Account";
            BindingContext = new UserDetailsPageViewModel();
            var signOut = new PrimaryButton { Text = "Sign out" };
            // The command is bound rather than assigned, so it is read from the page's
            // BindingContext.
            signOut.SetBinding(Button.CommandProperty, nameof(UserDetailsPageViewModel.SignOutCommand));
            var close = new TertiaryButton { Text = "Close" };
            close.Clicked += async (s, e) => await Navigation.PopModalAsync();
            Content = new VerticalStackLayout
            {
                Padding = 20,
                Spacing = 10,
                Children = { new Title2 { Text = "Account" }, Row("User", nameof(UserDetailsPageViewModel.UserId)),
                    Row("Name", nameof(UserDetailsPageViewModel.Name)), Row("User type", nameof(UserDetailsPageViewModel.UserType)), signOut, close },
            };
        }

        /// <summary>
        /// Makes a caption label and a value label. The value binds to path on the BindingContext
        /// it inherits from the page, so it follows the view model's changes.
        /// </summary>
        private static View Row(string caption, string path)
        {
            var value = new Body1();
            value.SetBinding(Label.TextProperty, path);
            return new HorizontalStackLayout { Spacing = 10, Children = { new Body2 { Text = caption + ":" }, value } };
        }
    }
}
