/*
 * Resource dictionary whose entries are loaded from its XAML by InitializeComponent.
 */
namespace Lanromex.DiagNow.Design
{
    public partial class DarkTheme : ResourceDictionary
    {
        public DarkTheme()
        {
            InitializeComponent();
        }
    }
}
