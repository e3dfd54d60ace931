using Microsoft.Maui.Controls.Shapes;


namespace Lanromex.DiagNow.Design.Components.Notifications;


/// <summary>
/// A modal <see cref="ContentPage"/> used to display a loading bar with contextual information (title, description, icon).
/// </summary>
/// <param name="progress">Percentage representing the completion status of this modal (a value between 0.0-1.0).</param>
/// <param name="description">Text that describes the action being performed as part of this modal.</param>
/// <param name="length">The dimensions of the image.</param>
/// <param name="ok">Text for the OK button.</param>
/// <param name="cancel">Text for the Cancel button.</param>
/// <param name="cancelling">Text for the Cancelling button.</param>
/// <param name="cancellationToken">Token used to halt the current operation.</param>
public class ProgressBarModal : ContentPage
{
	ProgressBarLoader _progressBar;
	bool _isViewAppeared;
	Body1 _DescriptionContainer;
	string _description;
	float _progress;
	CancellationTokenSource _cancellationToken;
	/// <summary>
	/// This holds work that needs the drawn view, such as redrawing after the token is set. It is
	/// run and emptied in OnAppearing.
	/// </summary>
	List<Action> _queuedActions = new();

	readonly string _ok;
	readonly string _cancel;
	readonly string _cancelling;

	Grid _layout;

	Button _cancelButton;

	Button _okButton;


	/// <summary>
	/// Gets or sets the semantic text that's used to represent the status of this modal.
	/// These values are convenience properties to keep the actual text in far fewer locations. 
	/// </summary>
	Title3 _titleContainer { get; set; }


	/// <summary>
	/// Gets or sets the semantic text that's used to represent the status of this modal.
	/// These values are convenience properties to keep the actual text in far fewer locations. 
	/// </summary>
	public Title3 TitleContainer
	{
        get => _titleContainer;
		set
		{
			_titleContainer = value;
			OnPropertyChanged();
		}
	}

	/// <summary>
	/// Gets or sets the title of this modal.
	/// </summary>
	string _title { get; set; }

	/// <summary>
	/// Gets or sets the title of this modal.
	/// </summary>
	public string title
	{
        get => _title;
        set
        {
            _title = value;
            OnPropertyChanged();
        }
    }

	/// <summary>
	/// Gets or sets the semantic text that's used to describe the action being taken as part of this modal.
	/// </summary>
	public Body1 DescriptionContainer
	{
		get => _DescriptionContainer;
		set
		{
			_DescriptionContainer = value;
			OnPropertyChanged();
		}
	}

	/// <summary>
	/// Gets or sets the text that's used to describe the action being taken as part of this modal.
	/// </summary>
	public string Description
	{
        get => _description;
        set
        {
            _description = value;
            OnDescriptionChanged(value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Gets or sets a percentage representing the completion status of this modal (a value between 0.0-1.0).
    /// </summary>
    public float Progress
	{
        get => _progress;
        set
        {
            _progress = value;
            // This is not awaited, so the setter returns before the bar animates. Successive sets
            // can start overlapping animations.
            Task.Run( async () => await OnProgressChangedAsync(value));
            OnPropertyChanged();
        }
    }

	/// <summary>
	///  Gets or sets the cancellation token for this modal.
	/// </summary>
    public CancellationTokenSource CancellationToken
    {
		get => _cancellationToken;
        set
        {
			_cancellationToken = value;

			// Setting null stores it but triggers no redraw, so buttons already drawn stay.
			if(value != null)
			{
				OnCancellationTokenChanged(value);
            }
        }
    }

    /// <summary>
    /// Gets or sets the dimensions of the image.
    /// </summary>
    public uint Length { get; set; }


    /// <summary>
    /// Instanciates a new instance of the <see cref="ProgressBarModal"/> class with the specified properties.
    /// </summary>
    /// <param name="progress">Percentage representing the completion status of this modal (a value between 0.0-1.0).</param>
    /// <param name="description">Text that describes the action being performed as part of this modal.</param>
    /// <param name="length">The dimensions of the image.</param>
    /// <param name="ok">Text for the OK button.</param>
    /// <param name="cancel">Text for the Cancel button.</param>
    /// <param name="cancelling">Text for the Cancelling button.</param>
    /// <param name="cancellationToken">Token used to halt the current operation.</param>
    public ProgressBarModal(float progress, string description = null, uint length = 0, string ok = null, string cancel = null, string cancelling = null, CancellationTokenSource cancellationToken = null)
	{
		// Progress and Description are set before any view exists. OnDescriptionChanged then does
		// nothing, and DrawView reads Description when the modal appears.
		Progress = progress;
		Length = length;
		Description = description;
		_ok = ok;
		_cancel = cancel;
		_cancelling = cancelling;
		CancellationToken = cancellationToken;

		InitializeComponent();
	}

	private void InitializeComponent()
	{
		var resource = Application.Current.RequestedTheme == AppTheme.Dark ? "PrimaryBlue_Dark" : "PrimaryBlue";
		
		var newGrid = new Grid
		{
			RowDefinitions =
			{
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto),
            }
		};

		var border = new Border
        {
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle {
				CornerRadius = new CornerRadius(10, 10, 0, 0)
			}
        };
		
		border.SetDynamicResource(BackgroundColorProperty, resource);

		var contentGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star)
            }
        };

		border.Content = contentGrid;

		_layout = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(new GridLength(20)),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(new GridLength(20))
			},
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)
			},
			RowSpacing = 24,
			Margin = new(0, 8, 0, 0),
			Padding = new(0, 0, 0, 24),
			Background = Application.Current.GetResource<Brush>("ModalBrush")
		};
		
		contentGrid.Add(_layout, 0, 1);

		newGrid.Add(border, 0, 1);

		Content = newGrid;
	}

    /// <summary>
    /// Draws the current state of the modal to the page.
    /// </summary>
    protected override void OnAppearing()
    {
		base.OnAppearing();

		DrawView();

		// The flag is set only after DrawView, so queued actions and later token changes run
		// against a populated layout.
		_isViewAppeared = true;

		foreach (var action in _queuedActions)
		{
			action.Invoke();
		}

		// The queue is cleared so the same actions do not run again on a later appearing.
		_queuedActions.Clear();
	}

	private void DrawView()
	{
		// Each draw replaces the views of an earlier one, so a queued redraw or a later appearing
		// shows them once.
		_layout.Clear();

		TitleContainer = new()
		{
			Text = "Flash Status",
			HorizontalTextAlignment = TextAlignment.Center
		};

		_layout.Add(TitleContainer, 1, 0);

		DescriptionContainer = new()
		{
			Text = Description,
			HorizontalTextAlignment = TextAlignment.Center
		};

		_layout.Add(DescriptionContainer, 1, 1);

		_progressBar = new ProgressBarLoader
		{
			WidthRequest = _layout.WidthRequest,
			HorizontalOptions = LayoutOptions.Fill,
			Progress = Progress
		};

		_layout.Add(_progressBar, 1, 2);

		// A token takes precedence. With one, only the OK button is shown and it cancels the
		// operation. Without one, a cancel text shows a button that sends a disconnect message and
		// leaves the modal open.
		if (_cancellationToken != null)
		{
			_okButton = new PrimaryButton
            {
                Text = _ok,
                Margin = 5,
                Command = new Command(() =>
				{
					// The button is disabled first so a second tap cannot cancel and pop again
					// while the pop is in progress.
					_okButton.IsEnabled = false;
					_cancellationToken.Cancel();
					Navigation.PopModalAsync();
				}
			)};

            _layout.Add(_okButton, 1, 3);
		}
		else if (_cancel != null)
		{
			_cancelButton = new PrimaryButton
            {
                Text = _cancel,
                Margin = 5,
                Command = new Command(() =>
                {
					// This button does not close the modal. Closing it is left to whoever receives
					// "disconnect_bluetooth".
					CommunityToolkit.Mvvm.Messaging.WeakReferenceMessenger.Default.Send(this, "disconnect_bluetooth");
				}
			)};

            _layout.Add(_cancelButton, 1, 4);
		}
	}

	private async Task OnProgressChangedAsync(float newProgress)
	{
		// The value is a fraction, as the bar takes it. For example, Progress 0.5 animates the bar
		// to half.
		if (_progressBar != null) await _progressBar.ProgressTo(newProgress, Length);
	}

	private void OnDescriptionChanged(string newDescription)
	{
		// A null description is ignored and the shown text is kept. Before DrawView runs, the
		// container is null and only _description is stored.
		if(DescriptionContainer != null && newDescription != null)
			DescriptionContainer.Text = newDescription;
	}

	private void OnCancellationTokenChanged(CancellationTokenSource value)
    {
        // Before the first appearing, _layout is still empty, so the redraw is queued rather than
        // run.
        if (_isViewAppeared)
        {
			DrawView();
        }
        else
        {
			_queuedActions.Add(DrawView);
        }
    }
}
