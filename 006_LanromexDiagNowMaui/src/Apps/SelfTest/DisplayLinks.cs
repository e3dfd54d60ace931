/*
 * Builds the article page once, when it is constructed: a heading, one line per article in the
 * view model, and an Exit button. Because the loop reads Links only here, articles added later do
 * not appear.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest
{
    /// <summary>
    /// The articles (TSB/SSM) of a trouble code, shown over the results; Exit closes it.
    /// </summary>
    public class DisplayLinks : ContentPage
    {
        public DisplayLinks(DisplayLinksViewModel viewModel)
        {
            Title = Translations.Articles.Translate();
            BindingContext = viewModel;
            var list = new VerticalStackLayout { Padding = 10, Spacing = 10, Children = { new Title2 { Text = Title } } };
            foreach (var article in viewModel.Links)
                list.Add(new Body1 { Text = $"{article.Type} {article.Id} ({article.Date}): {article.Title}" });
            var close = new TertiaryButton { Text = Translations.Exit.Translate() };
            // PopModalAsync closes the page, so it has to be opened as a modal.
            close.Clicked += async (sender, e) => await Navigation.PopModalAsync();
            list.Add(close);
            Content = new ScrollView { Content = list };
        }
    }
}
