#if ANDROID
using Google.Android.Material.ImageView;
#endif
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;

namespace Lanromex.DiagNow.Design;

/// <summary>
/// Icon button whose shadow starts transparent. Pressing makes it black and grows it upward with a
/// negative Y offset; releasing shrinks it and hides it again.
/// </summary>
public class SecondaryIconButton : ImageButton
{
    private readonly float _offset;
    
    private bool _isPressed;
    private ButtonSize _size;
    
    public ButtonSize Size { get => (ButtonSize)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
    /// <summary>
    /// With a null default, padding and size are applied only after Size is explicitly set.
    /// </summary>
    public static readonly BindableProperty SizeProperty = BindableProperty.Create(
        nameof(Size), 
        typeof(ButtonSize),
        typeof(SecondaryIconButton),
        null,
        BindingMode.TwoWay,
        propertyChanged: SizePropertyChanged
    );

    public SecondaryIconButton()
    {
        _offset = 5;
        _size = ButtonSize.Large;
            
        Shadow = new Shadow
        {
            Brush = new SolidColorBrush(Color.FromArgb("#00000000")),
            Offset = new Point(0, 0),
            Radius = 0,
            Opacity = 0.5f,
        };
        
        Pressed += SecondaryIconButton_Pressed;
        Released += SecondaryIconButton_Released;
    }

    /// <summary>
    /// Converts the MAUI padding into pixel content padding on the native view once it has been
    /// posted to the view's queue.
    /// </summary>
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        
#if ANDROID
        var platformButton = Handler?.PlatformView as ShapeableImageView;

        platformButton?.Post(() =>
        {
            platformButton.SetContentPadding(
                (int)platformButton.Context.ToPixels(Padding.Left),
                (int)platformButton.Context.ToPixels(Padding.Top),
                (int)platformButton.Context.ToPixels(Padding.Right),
                (int)platformButton.Context.ToPixels(Padding.Bottom)
            );
        });   
#endif
    }
    
    public static void SizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var button = (SecondaryIconButton)bindable;
        button._size = (ButtonSize)newValue;

        // Large is 64 with padding 16, Small is 40 with padding 8, and Extra Large is 88 with
        // padding 22. The radius is half the side, which makes the button circular.
        switch (button.Size)
        {
            case ButtonSize.Large:
            {
                button.Padding = new Thickness(16);
                button.CornerRadius = 32;
                    
                button.HeightRequest = 64;
                button.WidthRequest = 64;
                break;
            }
            case ButtonSize.Small:
            {
                button.Padding = new Thickness(8);
                button.CornerRadius = 20;
                    
                button.HeightRequest = 40;
                button.WidthRequest = 40;
                break;
            }
            case ButtonSize.ExtraLarge:
            {
                button.Padding = new Thickness(22);
                button.CornerRadius = 44;
                    
                button.HeightRequest = 88;
                button.WidthRequest = 88;
                break;
            }
        }
    }
    
    private async void SecondaryIconButton_Pressed(object? sender, EventArgs e)
    {
        _isPressed = true;
        
        // The brush turns opaque before the grow loop so the shadow is visible as it animates.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Shadow.Brush = new SolidColorBrush(Color.FromArgb("#FF000000"));
        });
        
        await Task.Run(async () =>
        {
            var offset = 0f;

            // Grows from 0 in steps of 0.1 every 3 ms until it passes 5, about 50 steps. Release
            // stops it by clearing _isPressed.
            while (offset <= _offset && _isPressed)
            {
                offset += 0.1f;
                    
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The negative offset moves the shadow above the button rather than below.
                    Shadow.Offset = new Point(0, -offset);
                    Shadow.Radius = offset;
                });
                    
                await Task.Delay(3);
            }
        });
    }
        
    private async void SecondaryIconButton_Released(object? sender, EventArgs e)
    {
        _isPressed = false;
        
        await Task.Run(async () =>
        {
            // The shrink starts from the size the press reached.
            var offset = Shadow.Radius;

            while (offset > 0 && !_isPressed)
            {
                offset -= 0.1f;
                    
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Shadow.Offset = new Point(0, -offset);
                    Shadow.Radius = offset;
                });
                    
                await Task.Delay(3);
            }
        });
        
        // Runs after the shrink loop finishes or is cut short; a new press that ended the loop
        // keeps the black brush it set.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (!_isPressed)
                Shadow.Brush = new SolidColorBrush(Color.FromArgb("#00000000"));
        });
    }
}
