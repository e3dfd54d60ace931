#if ANDROID
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
#endif
using Microsoft.Maui.Controls;

namespace Lanromex.DiagNow.Maui.Controls
{
    /// <summary>
    /// Picker whose Android view is drawn with no underline, border, background or padding. Styling
    /// is applied only when the platform view is an AppCompatEditText; other platform views keep
    /// their defaults.
    /// </summary>
    public class DisabledPicker : Picker
    {
        public DisabledPicker()
        {
        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
#if ANDROID

            // Runs after each handler change, so a recreated native view is restyled; a null
            // handler skips it.
            if (Handler?.PlatformView is AppCompatEditText editTextView)
            {
                // Remove border
                editTextView.Background = null;
                editTextView.SetBackgroundColor(Android.Graphics.Color.Transparent);

                editTextView.SetPadding(0, 0, 0, 0);
                // Replaces the background with a transparent drawable with no stroke, so no
                // default underline drawable is shown.
                var grad = new GradientDrawable();
                grad.SetStroke(0, Android.Graphics.Color.Transparent); // Transparent border
                grad.SetColor(Android.Graphics.Color.Transparent.ToArgb());
                editTextView.Background = grad;
            }
#endif
        }
    }
}
