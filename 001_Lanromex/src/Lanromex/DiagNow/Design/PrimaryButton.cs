/*
 * A button with a half-opacity black shadow that starts at offset and radius 5, sinks while held
 * and rises again on release. The Pressed and Released handlers share _isPressed. Each handler
 * sets the flag, then runs a background loop that steps the value by 0.1 every 3 ms and posts each
 * step to the main thread. Each loop stops once the other handler flips the flag.
 */
namespace Lanromex.DiagNow.Design;

public class PrimaryButton : Button
{
    private readonly float _offset;

    private bool _isPressed;
    
    public PrimaryButton()
    {
        _offset = 5;
            
        Shadow = new Shadow
        {
            Brush = new SolidColorBrush(Microsoft.Maui.Graphics.Color.FromArgb("#FF000000")),
            Offset = new Point(0, _offset),
            Radius = _offset,
            Opacity = 0.5f,
        };
        
        Pressed += PrimaryButton_Pressed;
        Released += PrimaryButton_Released;
    }

    /// <summary>
    /// When the button is disabled, the animation is skipped entirely and the shadow stays as it
    /// was.
    /// </summary>
    private async void PrimaryButton_Pressed(object? sender, EventArgs e)
    {
        if (IsEnabled)
        {
            _isPressed = true;
        
            await Task.Run(async () =>
            {
                var offset = _offset;
                
                while (offset >= 0 && _isPressed)
                {
                    offset -= 0.1f;
                    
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
        
    private async void PrimaryButton_Released(object? sender, EventArgs e)
    {
        if (IsEnabled)
        {
            _isPressed = false;
        
            await Task.Run(async () =>
            {
                // The rise counts up from 0, not from where the sink stopped, so a quick tap snaps
                // the shadow flat before it rises.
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
}
