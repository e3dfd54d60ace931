using System.Collections.ObjectModel;
using Lanromex.Jalrenor.Data.Zentanix.Models;

namespace Lanromex.DiagNow.Maui.Apps.SelfTest.ViewModels
{
    /// <summary>
    /// The articles (TSB/SSM) of a trouble code, as DisplayLinks lists them.
    /// </summary>
    public class DisplayLinksViewModel
    {
        public ObservableCollection<Article> Links { get; set; } = new ObservableCollection<Article>();
    }
}
