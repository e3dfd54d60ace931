using Microsoft.Maui.Controls.Shapes;


namespace Lanromex.DiagNow.Design.Components.Notifications;


/// <summary>
/// A modal <see cref="ContentPage"/> used to display contextual information (title, description, icon, buttons).
/// </summary>
/// <param name="title">The text to use as the title of the modal.</param>
/// <param name="description">The text to use as description of the modal.</param>
/// <param name="accept">The text to use for the modal's accept button.</param>
/// <param name="cancel">The text to use for the modal's cancel button.</param>
/// <param name="buttonOne">The text to use for the modal's softkey 1 button.</param>
/// <param name="buttonTwo">The text to use for the modal's softkey 2 button.</param>
/// <param name="buttonThree">The text to use for the modal's softkey 3 button.</param> 
/// <param name="buttonFour">The text to use for the modal's softkey 4 button.</param>
/// <param name="buttonFive">The text to use for the modal's softkey 5 button.</param>
/// <param name="buttonSix">The text to use for the modal's softkey 6 button.</param>
/// <param name="type">The type of modal.</param>
public class FunctionModal : ContentPage
{
	readonly string _title;
	readonly string _description;
	readonly string _accept;
	readonly string _cancel;
	readonly string _buttonOne;
	readonly string _buttonTwo;
	readonly string _buttonThree;
	readonly string _buttonFour;
	readonly string _buttonFive;
	readonly string _buttonSix;
	readonly string _icon;
	readonly string _color;

	Grid _layout;


    /// <summary>
	/// Gets a <see cref="PageExtensions.MaskKeyType"/> designating which button the user tapped.
	/// </summary>
    public PageExtensions.MaskKeyType Result { get; private set; }


    /// <summary>
    /// Instanciates a new instance of the <see cref="FunctionModal"/> class with the specified properties.
    /// </summary>
    /// <param name="title">The text to use as the title of the modal.</param>
    /// <param name="description">The text to use as description of the modal.</param>
    /// <param name="accept">The text to use for the modal's accept button.</param>
    /// <param name="cancel">The text to use for the modal's cancel button.</param>
    /// <param name="buttonOne">The text to use for the modal's softkey 1 button.</param>
    /// <param name="buttonTwo">The text to use for the modal's softkey 2 button.</param>
    /// <param name="buttonThree">The text to use for the modal's softkey 3 button.</param> 
    /// <param name="buttonFour">The text to use for the modal's softkey 4 button.</param>
    /// <param name="buttonFive">The text to use for the modal's softkey 5 button.</param>
    /// <param name="buttonSix">The text to use for the modal's softkey 6 button.</param>
    /// <param name="type">The type of modal.</param>
    public FunctionModal(string title, string description, string accept = null, string cancel = null, string buttonOne = null, string buttonTwo = null, string buttonThree = null, string buttonFour = null, string buttonFive = null, string buttonSix = null, ModalType type = ModalType.Default)
	{
		_title = title;
		_description = description;
		_accept = accept;
		_cancel = cancel;
		_buttonOne = buttonOne;
		_buttonTwo = buttonTwo;
		_buttonThree = buttonThree;
		_buttonFour = buttonFour;
		_buttonFive = buttonFive;
		_buttonSix = buttonSix;
        // The icon and colour are picked once here, from the theme in effect at construction, so a
        // theme change while the sheet is open does not swap them.
        _icon = getIconSource(type);
		// This holds a resource key, not a colour. It is applied through SetDynamicResource below,
		// so the border follows later changes to that resource.
		_color = getColor(type);
		
        InitializeComponent();
	}

    /// <summary>
    /// Builds only the sheet shell. A star row on top and an auto row at the bottom push the
    /// rounded border to the bottom of the page. The visible content is added in OnAppearing.
    /// </summary>
    private void InitializeComponent()
    {
        var newGrid = new Grid
        {
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star),
                new RowDefinition(GridLength.Auto)
            }
        };

        var border = new Border
        {
            StrokeThickness = 0,
            StrokeShape = new RoundRectangle
            {
                CornerRadius = new CornerRadius(10, 10, 0, 0)
            }
        };

        border.SetDynamicResource(BackgroundColorProperty, _color);

        var contentGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Star),
            }
        };

        border.Content = contentGrid;

        _layout = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(20)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(20))
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            Margin = new(0, 8, 0, 0),
            Padding = new(0, 0, 0, 24),
            Background = Application.Current.GetResource<Brush>("ModalBrush")
        };

        contentGrid.Add(_layout, 0, 1);

        newGrid.Add(border, 0, 1);

        Content = newGrid;
    }

    /// <summary>
    /// Fills the eight auto rows of _layout: icon (0), title (1), description (2), accept (3),
    /// cancel (4), each across both middle columns, then softkeys in pairs side by side, one/two
    /// in row 5, three/four in row 6, five/six in row 7. A button whose text is null is not added,
    /// and its auto row collapses to nothing. What an earlier appearing added is cleared first.
    /// </summary>
    protected override void OnAppearing()
	{
		base.OnAppearing();

        _layout.Clear();

        _layout.AddWithSpan(new Image
        {
            Source = ImageSource.FromFile(_icon),
            HorizontalOptions = LayoutOptions.Center,
            Margin = 24,
            WidthRequest = 48,
            HeightRequest = 48,
        }, row: 0, column: 1, columnSpan: 2);

		_layout.AddWithSpan(new Title3
		{
			Text = _title,
			Margin = new(0, 0, 0, 24),
			HorizontalTextAlignment = TextAlignment.Center,
		}, row: 1, column: 1, columnSpan: 2);

		_layout.AddWithSpan(new Body1
        {
			Text = _description,
			Margin = new (0, 0, 0, 32),
			HorizontalTextAlignment = TextAlignment.Center
        }, row: 2, column: 1, columnSpan: 2);

        // A null text leaves the button out. An empty string still shows it, with the default "OK"
        // label.
        if (_accept is not null)
        {
            _layout.AddWithSpan(new PrimaryButton
            {
                Text = string.IsNullOrEmpty(_accept) ? "OK" : _accept,
                Margin = new(0, 0, 0, 16),
                Command = new Command(async () =>
                {
                    // Result is set before the pop so a caller reading it once the modal is gone
                    // sees the tapped button. If the sheet is dismissed without a tap, Result
                    // keeps its default value.
                    Result = PageExtensions.MaskKeyType.Trigger;
                    await Navigation.PopModalAsync();
                })
            }, 
            row: 3, column: 1, columnSpan: 2);
        }

        // As with accept: null hides the button, while an empty string shows "Cancel".
        if (_cancel is not null)
        {
            _layout.AddWithSpan(new SecondaryButton
            {
                Text = string.IsNullOrEmpty(_cancel) ? "Cancel" : _cancel,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Cancel;
                    await Navigation.PopModalAsync();
                })
            }, 
            row: 4, column: 1, columnSpan: 2);
        }
        // Softkeys have no default label, so an empty string gives a button with no text.
        if (_buttonOne is not null)
        {
            _layout.Add(new SecondaryButton
            {
                Text = _buttonOne,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Softkey01;
                    await Navigation.PopModalAsync();
                })
            }, 
            1, 5);
        }
        // Even-numbered softkeys share the row of the preceding odd one and differ only by column.
        if (_buttonTwo is not null)
        {
            _layout.Add(new SecondaryButton
            {
                Text = _buttonTwo,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Softkey02;
                    await Navigation.PopModalAsync();
                })
            }, 
            2, 5);
        }
        if (_buttonThree is not null)
        {
            _layout.Add(new SecondaryButton
            {
                Text = _buttonThree,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Softkey03;
                    await Navigation.PopModalAsync();
                })
            }, 
            1, 6);
        }
        if (_buttonFour is not null)
        {
            _layout.Add(new SecondaryButton
            {
                Text = _buttonFour,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Softkey04;
                    await Navigation.PopModalAsync();
                })
            }, 
            2, 6);
        }
        if (_buttonFive is not null)
        {
            _layout.Add(new SecondaryButton
            {
                Text = _buttonFive,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Softkey05;
                    await Navigation.PopModalAsync();
                })
            }, 
            1, 7);
        }
        if (_buttonSix is not null)
        {
            _layout.Add(new SecondaryButton
            {
                Text = _buttonSix,
                Margin = new(0, 0, 0, 24),
                Command = new Command(async () =>
                {
                    Result = PageExtensions.MaskKeyType.Softkey06;
                    await Navigation.PopModalAsync();
                })
            }, 
            2, 7);
        }
    }

    /// <summary>
    /// Gets the color used to represent a modal based on it's <see cref="ModalType"/>.
    /// </summary>
    /// <param name="type">The <see cref="ModalType"/> of modal.</param>
    /// <returns>The color name to use.</returns>
    private string getColor(ModalType type)
    {
        // The theme is read at call time, so the result depends on when the modal is constructed.
        var theme = Application.Current.RequestedTheme;

        // Default and any other unlisted ModalType fall back to the PrimaryBlue keys.
        return type switch
        {
            ModalType.Success => theme == AppTheme.Dark ? "Success_Dark" : "Success",
            ModalType.Warning => theme == AppTheme.Dark ? "Warning_Dark" : "Warning",
            ModalType.Error => theme == AppTheme.Dark ? "Error_Dark" : "Error",
            _ => theme == AppTheme.Dark ? "PrimaryBlue_Dark" : "PrimaryBlue",
        };
    }

    /// <summary>
    /// Gets the source of the icon to display at the top of a modal based on it's <see cref="ModalType"/>.
    /// </summary>
    /// <param name="type">The <see cref="ModalType"/> of modal.</param>
    /// <returns>The source of the icon as a <see cref="string"/>.</returns>
    private string getIconSource(ModalType type)
    {
        // This uses the same theme split and fallback as getColor, so the icon and background
        // always come from the same type.
        var theme = Application.Current.RequestedTheme;

        return type switch
        {
            ModalType.Success => theme == AppTheme.Dark ? "secondary_checkmark_dark.png" : "secondary_checkmark_light.png",
            ModalType.Warning => theme == AppTheme.Dark ? "secondary_warning_dark.png" : "secondary_warning_light.png",
            ModalType.Error => theme == AppTheme.Dark ? "secondary_error_dark.png" : "secondary_error_light.png",
            _ => theme == AppTheme.Dark ? "secondary_info_dark.png" : "secondary_info_light.png",
        };
    }
}
