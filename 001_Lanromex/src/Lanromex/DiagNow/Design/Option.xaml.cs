/*
 * A selectable choice drawn as a Border that wraps one Body2 label, which shows the text and
 * colours of the choice. The Text and Selected bindable properties forward their changes to that
 * label on the main thread. Selection swaps the label between two pairs of light and dark colours
 * taken from the application's resources, so those resource keys must exist before an Option is
 * built or changed.
 */
using Lanromex.DiagNow.Design;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanromex.DiagNow.Design;

public class Option : Border
{
    private readonly Body2 _label;

    public Option()
    {
        // The label is the only child; it holds both the text and the background colour, so the
        // Border itself is never recoloured.
        _label = new Body2
        {
            Text = Text,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            Margin = 0,
            Padding = new Thickness(0, 8),
            HeightRequest = 28,
        };

        // Starts in the unselected colours, the same pair that OnSelectedChanged sets back when
        // Selected becomes false.
        _label.SetAppThemeColor(Label.TextColorProperty, Application.Current.GetResource<Color>("SecondaryInfo"), Application.Current.GetResource<Color>("SecondaryInfo_Dark"));
        _label.SetAppThemeColor(BackgroundColorProperty, Application.Current.GetResource<Color>("Surface"), Application.Current.GetResource<Color>("Surface_Dark"));

        Content = _label;
    }

    /// <summary>
    /// Although the field name ends in PropertyChanged, it is the identifier of the bindable
    /// property registered as "Text"; bindings and GetValue or SetValue go through it.
    /// </summary>
    public static readonly BindableProperty TextPropertyChanged =
        BindableProperty.Create("Text", typeof(string), typeof(Option), defaultValue: null, propertyChanged: OnTextChanged);
    public string Text
    {
        get => (string)GetValue(TextPropertyChanged);
        set => SetValue(TextPropertyChanged, value);
    }

    private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Marshals to the main thread so that setting Text from a background binding still updates
        // the label on the UI thread.
        MainThread.BeginInvokeOnMainThread(() => ((Option)bindable)._label.Text = (string?)newValue);
    }

    public static readonly BindableProperty SelectedPropertyChanged =
        BindableProperty.Create("Selected", typeof(bool), typeof(Option), defaultValue: null, propertyChanged: OnSelectedChanged);
    public bool Selected
    {
        get => (bool)GetValue(SelectedPropertyChanged);
        set => SetValue(SelectedPropertyChanged, value);
    }

    /// <summary>
    /// Applies the selected pair (PrimaryInfo on SurfaceHighlight) when true and the default pair
    /// (SecondaryInfo on Surface) when false, always with a light and a dark variant for each.
    /// </summary>
    private static void OnSelectedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            var option = (Option)bindable;
            if ((bool)newValue)
            {
                option._label.SetAppThemeColor(Label.TextColorProperty, Application.Current.GetResource<Color>("PrimaryInfo"), Application.Current.GetResource<Color>("PrimaryInfo_Dark"));
                option._label.SetAppThemeColor(BackgroundColorProperty, Application.Current.GetResource<Color>("SurfaceHighlight"), Application.Current.GetResource<Color>("SurfaceHighlight_Dark"));
            }
            else
            {
                option._label.SetAppThemeColor(Label.TextColorProperty, Application.Current.GetResource<Color>("SecondaryInfo"), Application.Current.GetResource<Color>("SecondaryInfo_Dark"));
                option._label.SetAppThemeColor(BackgroundColorProperty, Application.Current.GetResource<Color>("Surface"), Application.Current.GetResource<Color>("Surface_Dark"));
            }
        });
    }

    /// <summary>
    /// A plain property rather than a bindable one, so XAML bindings cannot target it and changing
    /// it does not update the view.
    /// </summary>
    public string Value { get; set; }
}
