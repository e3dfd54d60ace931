/*
 * Shows a title and a description in a content view: each of the two bindable string properties
 * has a change callback that copies the new value into its matching label, so the labels follow
 * both bindings and direct assignments.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanromex.DiagNow.Design
{
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:Fields should be private")]
    public partial class VehicleDetailTile : ContentView
    {
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(
            nameof(TitleText),
            typeof(string),
            typeof(VehicleDetailTile),
            propertyChanged: OnTitleTextChanged);

        public static readonly BindableProperty DescriptionTextProperty = BindableProperty.Create(
            nameof(DescriptionText),
            typeof(string),
            typeof(VehicleDetailTile),
            propertyChanged: OnDescriptionTextChanged);

        public VehicleDetailTile()
        {
            // Must run before any callback can fire, since the callbacks write into titleLabel and
            // descriptionLabel, which this call creates.
            InitializeComponent();
        }

        public string? TitleText
        {
            get => (string?)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }

        public string? DescriptionText
        {
            get => (string?)GetValue(DescriptionTextProperty);
            set => SetValue(DescriptionTextProperty, value);
        }

        private static void OnTitleTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VehicleDetailTile tile)
            {
                // The as cast turns null or any non-string value into null, which leaves the label
                // empty.
                tile.titleLabel.Text = newValue as string;
            }
        }

        private static void OnDescriptionTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is VehicleDetailTile tile)
            {
                // As with the title, a non-string value clears the text.
                tile.descriptionLabel.Text = newValue as string;
            }
        }
    }
}
