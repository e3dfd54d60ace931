/*
 * Turns a module into display data: its acronym, its color, and one row per trouble code holding
 * the display id and title. A module that reports no trouble codes gets a single placeholder row
 * with the translated "none" text and no description.
 */
using Lanromex.Jalrenor.Comms.Domain.Models;
using Microsoft.Maui.ApplicationModel;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using System.Collections.Generic;
using MetroLog;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels
{
    public class TroubleCodesViewModel
    {
        private static readonly ILogger Log = LoggerFactory.GetLogger(nameof(TroubleCodesViewModel));

        public string Acronym { get; set; }
        public List<TroubleCodeViewModel> TroubleCodes { get; set; }
        public Color Color { get; set; }

        public TroubleCodesViewModel(Module module)
        {
            Acronym = module.Acronym;
            Color = module.Color();
            TroubleCodes = new List<TroubleCodeViewModel>();

            if (module.HasTroubleCodes)
            {
                // Rows follow the enumeration order of AllTroubleCodes.
                foreach (var dtc in module.AllTroubleCodes)
                {
                    TroubleCodes.Add(new TroubleCodeViewModel { Code = dtc.DisplayId, Description = dtc.Title });
                }
            }
            else
            {
                // A placeholder row, so the list shows "none" instead of appearing blank.
                TroubleCodes.Add(new TroubleCodeViewModel { Code = Translations.None.Translate() });
            }
        }
    }
}
