/*
 * Supplies the title and question for a yes/no page and notifies bindings when either changes.
 * Answering No goes back to the Shell's root page; YesClicked is not assigned in this class, so
 * the code that builds the model provides it.
 */
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.TemplatesViewModels;

public class QuestionViewModel : BaseViewModel
{
    private string _title;
    private string _question;

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            OnPropertyChanged("Title");
        }
    }

    public string Question
    {
        get => _question;
        set
        {
            _question = value;
            OnPropertyChanged("Question");
        }
    }

    public Command YesClicked { get; set; }

    public Command NoClicked { get; set; }

    public QuestionViewModel()
    {
        NoClicked = new Command(OnNoClicked);
    }

    public void OnNoClicked()
    {
        Shell.Current.Navigation.PopToRootAsync();
    }
}
