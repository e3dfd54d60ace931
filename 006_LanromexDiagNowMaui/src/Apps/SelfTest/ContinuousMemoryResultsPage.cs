/*
 * Reads each module's continuous-memory trouble codes on the page's first appearance, then
 * replaces the "reading" text with the results. The modules are asked one after another. A read
 * that throws is only logged, and that module is still listed. Each module gets a heading in its
 * colour, followed by one line per code.
 */
using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.Jalrenor.Comms.Domain.Models;
using MetroLog;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest
{
    /// <summary>
    /// The continuous-memory trouble codes of the modules: each module is asked for them again,
    /// then listed in its colour with its codes and their descriptions.
    /// </summary>
    public class ContinuousMemoryResultsPage : ContentPage
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(ContinuousMemoryResultsPage));

        private readonly List<Module> _modules;
        private readonly VerticalStackLayout _list = new VerticalStackLayout { Padding = 10, Spacing = 5 };
        /// <summary>
        /// OnAppearing runs again whenever the page comes back into view, for example after a page
        /// above it is closed. This flag makes the modules be read only once.
        /// </summary>
        private bool _shown;

        public ContinuousMemoryResultsPage(List<Module> modules, string appId)
        {
            _modules = modules;
            Title = Translations.ContinuousMemoryDtcs.Translate();
            _list.Add(new Body1 { Text = Translations.ReadingTroubleCodes.Translate() });
            Content = new ScrollView { Content = _list };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (_shown)
                return;
            _shown = true;
            var results = new List<TroubleCodesViewModel>();
            foreach (var module in _modules)
            {
                // A failing module does not stop the loop: its error is logged, and its row is
                // still built from whatever codes it holds.
                try
                {
                    await module.RequestContinuousMemoryTroubleCodesAsync();
                }
                catch (Exception ex)
                {
                    Log.Warn($"Continuous-memory codes of {module.Acronym} not read: {ex.GetType().Name} {ex.Message}");
                }
                results.Add(new TroubleCodesViewModel(module));
            }

            // Clearing removes the "reading trouble codes" text that the constructor added, so
            // only the results remain.
            _list.Children.Clear();
            foreach (var result in results)
            {
                _list.Add(new Title3 { Text = result.Acronym, TextColor = result.Color });
                foreach (var code in result.TroubleCodes)
                    _list.Add(new Body1 { Text = string.IsNullOrEmpty(code.Description) ? code.Code : $"{code.Code}  {code.Description}" });
            }
        }
    }
}
