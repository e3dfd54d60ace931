/*
 * Wraps a SecondaryIconButton in a transparent AbsoluteLayout so a loading overlay can sit on top
 * of it. The bindable Source, Size, Command and CommandParameter properties pass every change
 * straight through to the inner button, and the Clicked event subscribes handlers on that button.
 * Turning Loading on creates a transparent GraphicsView, drawn by a ButtonLoaderDrawable, at the
 * layout's origin. Turning Loading off removes that view and clears the field.
 */
using System.Windows.Input;
using Lanromex.DiagNow.Design.Components.Buttons.Icons;
using Lanromex.DiagNow.Design.Extensions;

namespace Lanromex.DiagNow.Design;

public class SecondaryLoadingIconButton : AbsoluteLayout
{
    /// <summary>
    /// Assigned by InitializeComponent from the constructor, before any callback or Clicked
    /// accessor can use it.
    /// </summary>
    private SecondaryIconButton _button;
    /// <summary>
    /// Holds the overlay only while Loading is true and is null otherwise.
    /// </summary>
    private GraphicsView? _graphicsView;
    
    /// <summary>
    /// Handlers live on the inner button's Clicked event, not on this layout.
    /// </summary>
    public event EventHandler Clicked
    {
        add => _button.Clicked += value;
        remove => _button.Clicked -= value;
    }
    
    public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    public static readonly BindableProperty SourceProperty = BindableProperty.Create(
        nameof(Source), typeof(ImageSource),
        typeof(SecondaryLoadingIconButton),
        default(ImageSource),
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var secondaryLoadingIconButton = (SecondaryLoadingIconButton)bindable;
            // The image is displayed by the inner button, so each new value is handed to it.
            secondaryLoadingIconButton._button.Source = (ImageSource)newValue;
        }
    );
    
    public ButtonSize Size { get => (ButtonSize)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
    public static readonly BindableProperty SizeProperty = BindableProperty.Create(
        nameof(Size), typeof(ButtonSize),
        typeof(SecondaryLoadingIconButton),
        null,
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var secondaryLoadingIconButton = (SecondaryLoadingIconButton)bindable;
            // Setting Size on the inner button runs that button's callback, which applies padding,
            // a circular corner radius and width and height requests.
            secondaryLoadingIconButton._button.Size = (ButtonSize)newValue;
        }
    );
    
    public bool Loading { get => (bool)GetValue(LoadingProperty); set => SetValue(LoadingProperty, value); }
    public static readonly BindableProperty LoadingProperty = BindableProperty.Create(
        nameof(Loading), 
        typeof(bool),
        typeof(SecondaryLoadingIconButton),
        null,
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var secondaryLoadingIconButton = (SecondaryLoadingIconButton)bindable;
            var value = (bool)newValue;
            
            // Callbacks run only on a real change, so two trues in a row cannot stack a second
            // overlay.
            switch (value)
            {
                case true:
                {
                    // The overlay's size is taken from Size at this moment; it does not follow
                    // later Size changes.
                    secondaryLoadingIconButton._graphicsView = new GraphicsView
                    {
                        WidthRequest = secondaryLoadingIconButton.Size.GetWidth(),
                        HeightRequest = secondaryLoadingIconButton.Size.GetHeight(),
                        BackgroundColor = Colors.Transparent,
                    };
                    
                    secondaryLoadingIconButton._graphicsView.Drawable = new ButtonLoaderDrawable(secondaryLoadingIconButton._graphicsView);
                    // AutoSize keeps the overlay at its requested size at the top-left, where the
                    // button also sits; being added last places it above the button.
                    AbsoluteLayout.SetLayoutBounds(
                        secondaryLoadingIconButton._graphicsView,
                        new Rect(0, 0, AutoSize, AutoSize)
                    );
                        
                    secondaryLoadingIconButton.Children.Add(secondaryLoadingIconButton._graphicsView);
                    break;
                }
                case false:
                {
                    // The same instance created on true is removed, and the null lets a later true
                    // start fresh.
                    secondaryLoadingIconButton.Children.Remove(secondaryLoadingIconButton._graphicsView);
                    secondaryLoadingIconButton._graphicsView = null;
                    break;
                }
            }
        }
    );
    
    public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(
        nameof(Command), typeof(ICommand),
        typeof(SecondaryLoadingIconButton),
        default(Command),
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var secondaryLoadingIconButton = (SecondaryLoadingIconButton)bindable;
            // Executed by the inner ImageButton on its own click, together with the forwarded
            // CommandParameter.
            secondaryLoadingIconButton._button.Command = (ICommand)newValue;
        }
    );
    
    public object? CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
    public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
        nameof(CommandParameter), typeof(object),
        typeof(SecondaryLoadingIconButton),
        default(object),
        BindingMode.TwoWay, 
        propertyChanged: (bindable, oldValue, newValue) =>
        {
            var secondaryLoadingIconButton = (SecondaryLoadingIconButton)bindable;
            secondaryLoadingIconButton._button.CommandParameter = newValue;
        }
    );

    public SecondaryLoadingIconButton()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs during construction while Source and Size still hold their defaults, so values set
    /// later arrive through the property callbacks instead.
    /// </summary>
    private void InitializeComponent()
    {
        Children.Clear();
        
        BackgroundColor = Colors.Transparent;

        _button = new SecondaryIconButton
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
