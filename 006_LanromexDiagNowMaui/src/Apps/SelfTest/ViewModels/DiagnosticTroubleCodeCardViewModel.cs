using Lanromex.DiagNow.Design;
using Lanromex.DiagNow.Maui.Extensions;
using Lanromex.DiagNow.Maui.Localizations;
using Lanromex.DiagNow.Maui.Resources.Localizations;
using Lanromex.Jalrenor.Comms.Domain.Models;
using Article = Lanromex.Jalrenor.Data.Zentanix.Models.Article;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels
{
    /// <summary>
    /// One card of a module's results (DiagnosticTroubleCodeCard): a trouble code with its
    /// descriptions from the base data and its articles, or the module passing, with no code.
    /// </summary>
    public class DiagnosticTroubleCodeCardViewModel
    {
        /// <summary>
        /// A trouble code, in the warning colour.
        /// </summary>
        public DiagnosticTroubleCodeCardViewModel(DiagnosticTroubleCode dtc, bool isSelfTest)
        {
            IsSelfTest = isSelfTest;
            IsOnDemand = dtc.IsOnDemand;
            Specification = dtc.Specification;
            Articles = dtc.Articles ?? new List<Article>();
            DtcColor = Themed("WarningText");
            DtcDisplayName = dtc.DisplayId ?? dtc.Id;
            Title = dtc.Title;
            Code = dtc.Name;
            CodeDescription = dtc.Title;
            FailureType = dtc.FailureType;
            FailureTypeDescription = dtc.FailureTypeDescription;
            StatusByte = dtc.StatusByte;
            StatusByteDescription = dtc.StatusByteDescription;
        }

        /// <summary>
        /// The module passing: no code, in its colour.
        /// </summary>
        public DiagnosticTroubleCodeCardViewModel(Module module, bool isSelfTest)
        {
            Pass = true;
            IsSelfTest = isSelfTest;
            Articles = new List<Article>();
            DtcColor = module.Color();
            DtcDisplayName = module.Acronym;
            Title = Translations.None.Translate();
        }

        public bool Pass { get; }
        public bool IsOnDemand { get; }
        public bool IsSelfTest { get; }
        public string Specification { get; }
        public List<Article> Articles { get; }
        public Color DtcColor { get; }
        public string DtcDisplayName { get; }
        public string Title { get; }
        public string Code { get; }
        public string CodeDescription { get; }
        public string FailureType { get; }
        public string FailureTypeDescription { get; }
        public string StatusByte { get; }
        public string StatusByteDescription { get; }

        private static Color Themed(string key) =>
            Application.Current.GetResource<Color>(Application.Current.UserAppTheme != AppTheme.Light ? key + "_Dark" : key);
    }
}
