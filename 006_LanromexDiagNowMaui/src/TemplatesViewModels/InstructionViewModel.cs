/*
 * Holds the text for an instruction step page: title, instruction and button label each raise
 * PropertyChanged when set, so bound controls refresh. The exit command is wired here and returns
 * the Shell to its root page, while ContinueClicked is not assigned in this class, so the code
 * that creates the model supplies it.
 */
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.TemplatesViewModels;

public class InstructionViewModel : BaseViewModel
{
    private string _instruction;
    private string _buttontext;
    public Command ExitClicked { get; set; }
    private string _title;
    public Command ContinueClicked { get; set; }

    public string Instruction
    {
        get => _instruction;
        set
        {
            _instruction = value;
            OnPropertyChanged("Instruction");
        }
    }

    public string ButtonText
    {
        get => _buttontext;
        set
        {
            _buttontext = value;
            OnPropertyChanged("ButtonText");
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

    /// <summary>
    /// Plain auto-property: setting it raises no change notification.
    /// </summary>
    public string InstructionType { get; set; }

    public InstructionViewModel()
    {
        ExitClicked = new Command(OnExitClicked);
    }

    public void OnExitClicked()
    {
        Shell.Current.Navigation.PopToRootAsync();
    }
}
