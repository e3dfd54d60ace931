/*
 * Drives a progress page: title, text, status text, progress value and a duration, all bindable. A
 * CancellationTokenSource is created with each instance and exposed so running work can watch its
 * token. The cancel command cancels it and then returns the main page's navigation to its root.
 */
using System.Threading;
using Lanromex.DiagNow.Maui.ViewModels;

namespace Lanromex.DiagNow.Maui.TemplatesViewModels;

public class ProgressViewModel : BaseViewModel
{
    private CancellationTokenSource _cancellationTokenSourceObject;
    public Command OnCancelButtonClickedCommand { get; private set; }
    private int _time;
    private string _title;
    private float _progress;
    private string _text;
    private string _progressScreenStatusText;

    public CancellationTokenSource CancellationTokenSourceObject
    {
        get => _cancellationTokenSourceObject;
        set => _cancellationTokenSourceObject = value;
    }

    public ProgressType Type { get; set; }

    /// <summary>
    /// An unset or zero value reads as 5000, so a model built with Time = 3000 reports 3000, while
    /// one left alone reports 5000.
    /// </summary>
    public int Time
    {
        get
        {
            if (_time == 0)
            {
                return 5000;
            }
            else
            {
                return _time;
            }
        }
        set
        {
            _time = value;
            OnPropertyChanged("Time");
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

    public float Progress
    {
        get => _progress;
        set
        {
            _progress = value;
            OnPropertyChanged("Progress");
        }
    }

    /// <summary>
    /// A null text is replaced on first read with a default message through the setter, so that
    /// read also raises PropertyChanged.
    /// </summary>
    public string Text
    {
        get
        {
            if (_text == null)
            {
                Text = "Procedure in progress";
            }
            return _text;
        }
        set
        {
            _text = value;
            OnPropertyChanged("Text");
        }
    }

    public string ProgressScreenStatusText
    {
        get => _progressScreenStatusText;
        set
        {
            _progressScreenStatusText = value;
            OnPropertyChanged("ProgressScreenStatusText");
        }
    }

    public ProgressViewModel()
    {
        this.CancellationTokenSourceObject = new CancellationTokenSource();
        this.OnCancelButtonClickedCommand = new Command(() => { this.OnCancelClicked(); });
    }

    /// <summary>
    /// Cancellation comes before navigation, so work watching the token is signalled before the
    /// pages are popped.
    /// </summary>
    public async void OnCancelClicked()
    {
        this.CancellationTokenSourceObject.Cancel();
        await Application.Current.MainPage.Navigation.PopToRootAsync();
    }
}
