using Microsoft.Maui.Graphics;

namespace Lanromex.DiagNow.Design
{
    /// <summary>
    /// Like SecondaryButton, but the shadow is fully hidden at rest and shown only while pressed.
    /// </summary>
    public class TertiaryButton : Button
    {
        private readonly float _offset;

        private bool _isPressed;

        public TertiaryButton()
        {
            // Maximum shadow offset and radius reached while held.
            _offset = 5;
            // Opacity 0 and the smallest positive radius keep the resting button looking flat.
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Color.FromArgb("#FF000000")),
                Offset = new Point(0, 0),
                Radius = float.Epsilon,
                Opacity = 0
            };

            Pressed += TertiaryButton_Pressed;
            Released += TertiaryButton_Released;
        }

        private async void TertiaryButton_Pressed(object sender, System.EventArgs e)
        {
            if (IsEnabled)
            {
                // Set first so a release during the animation stops the growing loop.
                _isPressed = true;

                await Task.Run(
                    async () =>
                    {
                        // Force Shadow attributes to align with TertiaryButton (excluding Radius as not to clip View boundaries)
                        MainThread.BeginInvokeOnMainThread(() => Shadow.Opacity = 0.5f);

                        //Increment Shadow offset to TertiaryButton while isPressed is true and stop after reaching _offset distance     
                        float i = 0;
                        // Grows offset and radius together by 0.1 until 5 or until released.
                        while (i <= _offset && _isPressed == true)
                        {
                            i = i + 0.1f;
                            MainThread.BeginInvokeOnMainThread(
                                () =>
                                {
                                    Shadow.Offset = new Point(0, -i);
                                    Shadow.Radius = i;
                                });

                            //Delay added here for shadow to be properly applied to View
                            await Task.Delay(3); 
                        }
                    });
            }
        }

        /// <summary>
        /// Ignored while disabled, so the shadow state set by a press is left as is.
        /// </summary>
        private async void TertiaryButton_Released(object sender, System.EventArgs e)
        {
            if (IsEnabled)
            {
                _isPressed = false;

                // Hide Shadow so it is not applied to foreground Views
                MainThread.BeginInvokeOnMainThread(() => Shadow.Opacity = 0);

                await Task.Run(
                    async () =>
                    {
                        //Decrement Shadow offset to TertiaryButton while isPressed is false and stop after reaching 0
                        float i = _offset;
                        // Stops early if the button is pressed again, leaving the shadow to the
                        // grow loop.
                        while (i > 0 && _isPressed == false)
                        {
                            i = i - 0.1f;
                            MainThread.BeginInvokeOnMainThread(
                                () =>
                                {
                                    Shadow.Offset = new Point(0, -i);
                                    Shadow.Radius = i;
                                });

                            // Delay added here for shadow to be properly applied to View
                            await Task.Delay(3);
                        }

                        // Reset Shadow Radius to its smallest positive value to create the effect of View being "in" original bounds
                        MainThread.BeginInvokeOnMainThread(() => Shadow.Radius = float.Epsilon);
                    });
            }
        }
    }
}
