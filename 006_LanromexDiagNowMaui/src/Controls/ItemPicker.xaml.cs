using Lanromex.DiagNow.Design;
using System.Collections;
using System.Collections.ObjectModel;

namespace Lanromex.DiagNow.Maui.Controls;

public partial class ItemPicker : StackLayout
{
    public ItemPicker()
	{
		InitializeComponent();
		// The Items binding on the next lines resolves against this control.
		BindingContext = this;

		Items = new ObservableCollection<string>();
		Picker.SetBinding(Microsoft.Maui.Controls.Picker.ItemsSourceProperty, nameof(Items));

		// Transparent so the frame's background shows through; UpdateIsEnabled recolours the
		// frame, not the picker.
		Picker.BackgroundColor = Color.FromRgba(0, 0, 0, 0);
		Picker.SelectedIndexChanged += Picker_SelectedIndexChanged;

        // With no caption, the frame spans both columns and takes the label's 150-wide column.
        if (string.IsNullOrEmpty(Text))
        {
            Grid.SetColumn(PickerFrame, 0);
            Grid.SetColumnSpan(PickerFrame, 2);
        }
        else
        {
            Grid.SetColumn(PickerFrame, 1);
            Grid.SetColumnSpan(PickerFrame, 1);
        }
    }

	public static readonly BindableProperty TextProperty = BindableProperty.Create(
	propertyName: "Text",
	typeof(string),
	typeof(ItemPicker),
	string.Empty, BindingMode.TwoWay, propertyChanged: TextPropertyChanged);

	public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }

	private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var control = (ItemPicker)bindable;
		string newText = (string)newValue;

        control.Label.Text = newText;

        if (string.IsNullOrEmpty(newText))
        {
            Grid.SetColumn(control.PickerFrame, 0);
            Grid.SetColumnSpan(control.PickerFrame, 2);
        }
        else
        {
            Grid.SetColumn(control.PickerFrame, 1);
            Grid.SetColumnSpan(control.PickerFrame, 1);
        }
    }

	bool _isEnabled;
	public bool IsEnabled
	{
		get
		{
			return _isEnabled;
		}
		set
		{
			_isEnabled = value;
			UpdateIsEnabled(_isEnabled);
		}
	}

	private void UpdateIsEnabled(bool enabled)
	{
		// Marshalled to the main thread, so IsEnabled may be set from any thread.
		MainThread.BeginInvokeOnMainThread(() =>
		{
			if (enabled)
			{
				Picker.IsEnabled = enabled;
				// Any theme other than Light, including Unspecified, picks the dark resources.
				// These values replace the XAML theme bindings.
				PickerFrame.BackgroundColor = Application.Current.UserAppTheme == AppTheme.Light ? Application.Current.GetResource<Color>("SurfaceHighlight") : Application.Current.GetResource<Color>("SurfaceHighlight_Dark");
				Picker.TextColor = Application.Current.UserAppTheme == AppTheme.Light ? Application.Current.GetResource<Color>("PrimaryInfo") : Application.Current.GetResource<Color>("PrimaryInfo_Dark");
			}
			else
			{
				Picker.IsEnabled = enabled;
				PickerFrame.BackgroundColor = Application.Current.UserAppTheme == AppTheme.Light ? Application.Current.GetResource<Color>("Surface") : Application.Current.GetResource<Color>("Surface_Dark");
				Picker.TextColor = Application.Current.UserAppTheme == AppTheme.Light ? Application.Current.GetResource<Color>("SecondaryInfo") : Application.Current.GetResource<Color>("SecondaryInfo_Dark");
			}
		});
	}    

	public IList Items { get; }

	public int SelectedIndex
	{
		get
		{
			return Picker.SelectedIndex;
		}
		set
		{
			Picker.SelectedIndex = value;
		}
	}

	public event EventHandler<EventArgs> SelectedIndexChanged;

	void Picker_SelectedIndexChanged(object sender, EventArgs e)
	{
		// The sender is the inner picker, not this control.
		SelectedIndexChanged?.Invoke(sender, e);
	}

    void ItempickerTapped(object sender, TappedEventArgs e)
    {
        if (Picker.IsEnabled)
        {
            Picker.Focus();

            // Handler is null until the native view exists. PerformClick opens the native list,
            // which Focus alone may not do.
#if ANDROID
            var handler = Picker.Handler as Microsoft.Maui.Handlers.PickerHandler;
            if (handler != null)
            {
                handler.PlatformView.PerformClick();
            }
#endif
        }
    }

}
