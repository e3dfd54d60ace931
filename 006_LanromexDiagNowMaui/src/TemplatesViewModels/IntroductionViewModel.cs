/*
 * Backs an introduction page with a title and procedure text, each raising PropertyChanged when
 * set. Only ExitClicked is created here, and it pops the Shell stack back to its root page;
 * ContinueClicked is left for the creator to assign.
 */
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.TemplatesViewModels;

public class IntroductionViewModel : BaseViewModel
{
    private string _procedureText;
    private string _title;
    public Command ExitClicked { get; set; }
    public Command ContinueClicked { get; set; }

    public string ProcedureText
    {
        get => _procedureText;
        set
        {
            _procedureText = value;
            OnPropertyChanged("ProcedureText");
        }
    }

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public IntroductionViewModel()
    {
        ExitClicked = new Command(OnExitClicked);
    }

    public void OnExitClicked()
    {
        Shell.Current.Navigation.PopToRootAsync();
    }
}
