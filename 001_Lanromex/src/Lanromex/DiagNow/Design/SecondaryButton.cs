using Microsoft.Maui.Graphics;

namespace Lanromex.DiagNow.Design
{
    /// <summary>
    /// Button whose shadow grows upward while pressed and shrinks back when released, animated in
    /// 0.1 steps about every 3 ms.
    /// </summary>
    public class SecondaryButton : Button
    {
        private readonly float _offset;

        private bool _isPressed;

        public SecondaryButton()
        {
            // Maximum shadow offset and radius reached while held; at 0.1 per step that is about
            // 50 steps.
            _offset = 5;
            // Starts with zero offset and radius so the shadow is invisible until pressed, while
            // opacity stays at 0.5.
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Color.FromArgb("#FF000000")),
                Offset = new Point(0, 0),
                Radius = 0f,
                Opacity = 0.5f
            };

            Pressed += SecondaryButton_Pressed;
            Released += SecondaryButton_Released;
        }

        /// <summary>
        /// Ignored while disabled so a disabled button never animates.
        /// </summary>
        private async void SecondaryButton_Pressed(object sender, System.EventArgs e)
        {
            if (IsEnabled)
            {
                // Set before the loop starts; a release clears it, which stops the growing loop
                // mid-way.
                _isPressed = true;

                await Task.Run(
                    async () =>
                    {
                        //Increment Shadow offset to SecondaryButton while isPressed is true and stop after reaching _offset distance        
                        float i = 0;
                        // The step counter is a float, so accumulated 0.1 steps may stop just
                        // short of or just past 5.
                        while (i <= _offset && _isPressed == true)
                        {
                            i = i + 0.1f;
                            // Shadow properties are view state and must be set on the main thread;
                            // the loop itself runs off it.
                            MainThread.BeginInvokeOnMainThread(
                                () =>
                                {
                                    Shadow.Offset = new Point(0, -i);
                                    Shadow.Radius = i;
                                });

                            // Delay added here for shadow to be properly applied to View
                            await Task.Delay(3);
                        }
                    });
            }
        }

        /// <summary>
        /// Shrinks from the size the press reached, so a short tap does not jump the shadow to
        /// full size first.
        /// </summary>
        private async void SecondaryButton_Released(object sender, System.EventArgs e)
        {
            if (IsEnabled)
            {
                _isPressed = false;

                await Task.Run(
                    async () =>
                    {
                        //Decrement Shadow offset to SecondaryButton while isPressed is false and stop after reaching 0
                        float i = Shadow.Radius;
                        // A new press sets the flag again and ends this loop, letting the grow
                        // animation take over.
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
                    });
            }
        }
    }
}
