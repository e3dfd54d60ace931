/*
 * Shows one module's results the first time the page appears. First it shows a "reading" text. If
 * the module responds and follows GGDS, it runs the on-demand self-test. It then replaces the text
 * with cards built from all of the module's codes. A failing self-test is only logged, and the
 * cards are built anyway.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels;
using Lanromex.DiagNow.Maui.Controls;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.Jalrenor.Comms.Domain.Enumerations;
using Lanromex.Jalrenor.Comms.Domain.Models;
using MetroLog;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest
{
    /// <summary>
    /// One module's results: it runs the module's on-demand self-test where its specification
    /// has one (GGDS), then shows a card per trouble code, continuous-memory and on-demand, or
    /// one card of the module passing.
    /// </summary>
    public class OnDemandResultsPage : ContentPage
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(OnDemandResultsPage));

        private readonly Module _module;
        private readonly bool _isSelfTest;
        private readonly VerticalStackLayout _cards = new VerticalStackLayout { Padding = 10, Spacing = 10 };
        /// <summary>
        /// Stops the self-test from running again each time the page reappears.
        /// </summary>
        private bool _shown;

        public OnDemandResultsPage(Module module, bool isSelfTest, string appId)
        {
            _module = module;
            _isSelfTest = isSelfTest;
            Title = module?.Acronym;
            _cards.Add(new Body1 { Text = Translations.ReadingTroubleCodes.Translate() });
            Content = new ScrollView { Content = _cards };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // With a null module, the page keeps its "reading" text and runs nothing.
            if (_shown || _module == null)
                return;
            _shown = true;
            // Modules that do not respond, or that use another specification, are not tested;
            // their codes are shown as already held.
            if (_module.IsResponding && _module.Specification == Specification.GGDS)
            {
                try
                {
                    await _module.RequestOnDemandTroubleCodesAsync();
                }
                catch (Exception ex)
                {
                    Log.Warn($"On-demand self-test of {_module.Acronym} failed: {ex.Message}");
                }
            }

            _cards.Children.Clear();
            var codes = _module.AllTroubleCodes;
            // With no codes, a single pass card in the module's colour is shown. Otherwise there
            // is one warning card per code, and no pass card.
            if (codes.Count == 0)
                _cards.Add(new DiagnosticTroubleCodeCard(new DiagnosticTroubleCodeCardViewModel(_module, _isSelfTest)));
            foreach (var dtc in codes)
                _cards.Add(new DiagnosticTroubleCodeCard(new DiagnosticTroubleCodeCardViewModel(dtc, _isSelfTest)));
        }
    }
}
