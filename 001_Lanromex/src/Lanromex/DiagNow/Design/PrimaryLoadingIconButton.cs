/*
 * Wraps a PrimaryIconButton in a transparent AbsoluteLayout so a loader can be layered over it.
 * Source, Size, Command and CommandParameter each forward new values to the inner button, and
 * Clicked handlers are attached to that button directly. Setting Loading to true adds a
 * transparent GraphicsView, drawn by a ButtonLoaderDrawable, at the same origin as the button.
 * Setting it to false removes that view and drops the reference.
 */
using System.Windows.Input;
using Lanromex.DiagNow.Design.Components.Buttons.Icons;
using Lanromex.DiagNow.Design.Extensions;

namespace Lanromex.DiagNow.Design;

public class PrimaryLoadingIconButton : AbsoluteLayout
{
    /// <summary>
    /// Built in InitializeComponent during construction, so the property callbacks and Clicked
    /// accessors can reach it without a null check.
    /// </summary>
    private PrimaryIconButton _button;
    /// <summary>
    /// Non-null only while Loading is true.
    /// </summary>
    private GraphicsView? _graphicsView;
    
    public event EventHandler Clicked
    {
        add => _button.Clicked += value;
        remove => _button.Clicked -= value;
    }
    
    public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        nameof(Source), typeof(ImageSource),
        typeof(PrimaryLoadingIconButton),
        default(ImageSource),
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var primaryLoadingIconButton = (PrimaryLoadingIconButton)bindable;
            // Each new Source is copied onto the inner button, which is what actually shows the
            // image.
            primaryLoadingIconButton._button.Source = (ImageSource)newValue;
        }
    );
    
    public ButtonSize Size { get => (ButtonSize)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
    public static readonly BindableProperty SizeProperty = BindableProperty.Create(
        nameof(Size), typeof(ButtonSize),
        typeof(PrimaryLoadingIconButton),
        null,
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var primaryLoadingIconButton = (PrimaryLoadingIconButton)bindable;
            // The inner button's own Size callback then sets its padding, corner radius and size
            // requests.
            primaryLoadingIconButton._button.Size = (ButtonSize)newValue;
        }
    );
    
    public bool Loading { get => (bool)GetValue(LoadingProperty); set => SetValue(LoadingProperty, value); }
    public static readonly BindableProperty LoadingProperty = BindableProperty.Create(
        nameof(Loading), 
        typeof(bool),
        typeof(PrimaryLoadingIconButton),
        null,
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var primaryLoadingIconButton = (PrimaryLoadingIconButton)bindable;
            var value = (bool)newValue;
            
            // A bindable property callback fires only when the value actually changes, so true
            // cannot run twice in a row and at most one overlay is present at a time.
            switch (value)
            {
                case true:
                {
                    // Width and height are read from Size when loading starts, so a later Size
                    // change leaves an overlay that is already visible unchanged.
                    primaryLoadingIconButton._graphicsView = new GraphicsView
                    {
                        WidthRequest = primaryLoadingIconButton.Size.GetWidth(),
                        HeightRequest = primaryLoadingIconButton.Size.GetHeight(),
                        BackgroundColor = Colors.Transparent,
                    };
                    
                    primaryLoadingIconButton._graphicsView.Drawable = new ButtonLoaderDrawable(primaryLoadingIconButton._graphicsView);
                    AbsoluteLayout.SetLayoutBounds(
                        primaryLoadingIconButton._graphicsView,
                        new Rect(0, 0, AutoSize, AutoSize)
                    );
                        
                    // The view is added after the button at the same origin, so it draws on top of
                    // the button.
                    primaryLoadingIconButton.Children.Add(primaryLoadingIconButton._graphicsView);
                    break;
                }
                case false:
                {
                    // Clearing the reference lets the next true build a fresh view.
                    primaryLoadingIconButton.Children.Remove(primaryLoadingIconButton._graphicsView);
                    primaryLoadingIconButton._graphicsView = null;
                    break;
                }
            }
        }
    );
    
    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand),
        typeof(PrimaryLoadingIconButton),
        default(Command),
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var primaryLoadingIconButton = (PrimaryLoadingIconButton)bindable;
            // The inner ImageButton executes this command, with CommandParameter, when it is
            // clicked.
            primaryLoadingIconButton._button.Command = (ICommand)newValue;
        }
    );
    
    public object? CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter), typeof(object),
        typeof(PrimaryLoadingIconButton),
        default(object),
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var primaryLoadingIconButton = (PrimaryLoadingIconButton)bindable;
            primaryLoadingIconButton._button.CommandParameter = newValue;
        }
    );

    public PrimaryLoadingIconButton()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs before any bindable value is set, so Source and Size here are still defaults; later
    /// values reach the button only through the property callbacks.
    /// </summary>
    private void InitializeComponent()
    {
        Children.Clear();
        
        BackgroundColor = Colors.Transparent;

        _button = new PrimaryIconButton
        {
            Source = Source,
            Size = Size
        };

        AbsoluteLayout.SetLayoutBounds(
            _button,
            new Rect(0, 0, AutoSize, AutoSize)
        );
        
        Children.Add(_button);
    }
}
