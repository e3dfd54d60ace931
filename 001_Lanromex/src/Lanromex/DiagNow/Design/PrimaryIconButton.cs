#if ANDROID
using Google.Android.Material.ImageView;
#endif
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;

namespace Lanromex.DiagNow.Design;

/// <summary>
/// Icon button that starts with a raised black shadow and sinks it while pressed, then raises it
/// again on release.
/// </summary>
public class PrimaryIconButton : ImageButton
{
    private float _offset;

    private bool _isPressed;
    private ButtonSize _size;

    public PrimaryIconButton()
    {
        // Shadow offset and radius in device-independent units; the press animation runs from this
        // value down toward zero, and release runs back up to it.
        _offset = 5;
        _size = ButtonSize.Large;
            
        // The shadow starts fully raised, so an unpressed button always shows offset 5 and radius
        // 5.
        Shadow = new Shadow
        {
            Brush = new SolidColorBrush(Color.FromArgb("#FF000000")),
            Offset = new Point(0, _offset),
            Radius = _offset,
            Opacity = 0.5f,
        };
        
        Pressed += PrimaryIconButton_Pressed;
        Released += PrimaryIconButton_Released;
    }

    public ButtonSize Size { get => (ButtonSize)GetValue(SizeProperty); set => SetValue(SizeProperty, value); }
    /// <summary>
    /// The default is null, so SizePropertyChanged only runs once Size is set explicitly; until
    /// then no padding, corner radius or size request is applied.
    /// </summary>
    public static readonly BindableProperty SizeProperty = BindableProperty.Create(
        nameof(Size), 
        typeof(ButtonSize),
        typeof(PrimaryIconButton),
        null,
        BindingMode.TwoWay,
        propertyChanged: SizePropertyChanged
    );
    
    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        
#if ANDROID
        // The padding is pushed to the native ShapeableImageView as content padding, converted
        // from device-independent units to pixels. Post delays this until the view has been
        // attached.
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
        var button = (PrimaryIconButton)bindable;
        button._size = (ButtonSize)newValue;

        // Padding is a quarter of the side for Large (16 of 64) and Extra Large (22 of 88), and a
        // fifth for Small (8 of 40). The corner radius is half the side, which makes each button a
        // circle.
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
    
    /// <summary>
    /// Each step lowers the offset by 0.1 every 3 ms, so 5 to 0 takes about 50 steps, roughly 150
    /// ms or longer. The loop stops early once Released clears _isPressed.
    /// </summary>
    private async void PrimaryIconButton_Pressed(object? sender, EventArgs e)
    {
        _isPressed = true;
        
        await Task.Run(async () =>
        {
            var offset = _offset;

            while (offset >= 0 && _isPressed)
            {
                offset -= 0.1f;
                    
                // Shadow is a UI object, so the value is marshalled to the main thread; each
                // closure captures that step's local copy of offset.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Shadow.Offset = new Point(0, offset);
                    Shadow.Radius = offset;
                });
                    
                await Task.Delay(3);
            }
        });
    }
        
    private async void PrimaryIconButton_Released(object? sender, EventArgs e)
    {
        _isPressed = false;
        
        // The rise always restarts from 0 instead of from where the sink stopped, so a short tap
        // jumps the shadow to zero first. A new press halts the rise.
        await Task.Run(async () =>
        {
            var offset = 0f;

            while (offset < _offset && !_isPressed)
            {
                offset += 0.1f;
                    
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Shadow.Offset = new Point(0, offset);
                    Shadow.Radius = offset;
                });
                    
                await Task.Delay(3);
            }
        });
    }
}
