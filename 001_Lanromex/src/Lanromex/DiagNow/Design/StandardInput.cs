/*
 * Builds a labelled text field in three grid rows: a header with a title and an info icon, the
 * input itself, and a helper line and an error line that share the last row. The inner controls
 * bind to this control's own properties, and Text is bound two-way so typing writes back to Text.
 * Property-changed callbacks keep visibility and the icon in step. InputType decides whether the
 * helper or the error line shows and which description the icon's tooltip opens. The callbacks
 * work on the inner controls, so they depend on the constructor having built them.
 */
using System.ComponentModel;

namespace Lanromex.DiagNow.Design
{
    public class StandardInput : Grid, INotifyPropertyChanged
    {
        Input _input;
        Grid _header;
        Body2 _titleLabel;
        Image _icon;
        Body2 _helper;
        Body2 _error;

        /// <summary>
        /// Text has no callback and reaches the inner Input only through the two-way binding set up
        /// in InitializeComponent.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                "Text",
                typeof(string),
                typeof(StandardInput)
                );


        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(
                "IsPassword",
                typeof(bool),
                typeof(StandardInput),
                propertyChanged: IsPasswordChanged
                );

        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(
                "Placeholder",
                typeof(string),
                typeof(StandardInput),
                propertyChanged: OnPlaceholderChanged
                );

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                "Title",
                typeof(string),
                typeof(StandardInput),
                propertyChanged: OnTitleChanged
                );

        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(
                "Description",
                typeof(string),
                typeof(StandardInput),
                propertyChanged: OnDescriptionChanged
                );

        public static readonly BindableProperty HelperTextProperty =
            BindableProperty.Create(
                "HelperText",
                typeof(string),
                typeof(StandardInput),
                propertyChanged: OnHelperTextChanged
                );

        /// <summary>
        /// ErrorText has no callback. Its value reaches the error label by binding, but after
        /// construction the label's visibility changes only with InputType.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create(
                "ErrorText",
                typeof(string),
                typeof(StandardInput)
                );

        public static readonly BindableProperty ErrorDescriptionProperty =
            BindableProperty.Create(
                "ErrorDescription",
                typeof(string),
                typeof(StandardInput),
                propertyChanged: OnErrorDescriptionChanged
                );

        public static readonly BindableProperty InputTypeProperty =
            BindableProperty.Create(
                "InputType",
                typeof(InputType),
                typeof(StandardInput),
                propertyChanged: OnInputTypeChanged
                );

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set => SetValue(IsPasswordProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        public string HelperText
        {
            get => (string)GetValue(HelperTextProperty);
            set => SetValue(HelperTextProperty, value);
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public string ErrorDescription
        {
            get => (string)GetValue(ErrorDescriptionProperty);
            set => SetValue(ErrorDescriptionProperty, value);
        }

        public InputType InputType
        {
            get => (InputType)GetValue(InputTypeProperty);
            set => SetValue(InputTypeProperty, value);
        }

        public StandardInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds every child once, from the property values at that moment. Header, icon, helper
        /// and error visibility start from whether their strings are empty. The header row is 48
        /// high, with an auto-width title column and a 48-wide icon column. In the tap handler
        /// &amp;&amp; binds tighter than ||, so the tooltip opens either for Default with a
        /// Description or for Error with an ErrorDescription, and it is passed the tapped Image.
        /// Helper and error colours are chosen once, from the theme current at build time.
        /// </summary>
        public void InitializeComponent()
        {
            RowDefinitions =
            [
                new(GridLength.Auto),
                new(GridLength.Auto),
                new(GridLength.Auto)
            ];

            _header = new()
            {
                RowDefinitions =
                [
                    new(48)
                ],
                ColumnDefinitions =
                [
                    new(GridLength.Auto),
                    new(48)
                ],
                IsVisible = !string.IsNullOrEmpty(Title)
            };

            _titleLabel = new()
            {
                Text = Title,
                VerticalOptions = LayoutOptions.Center,
                BindingContext = this
            };

            _titleLabel.SetBinding(Label.TextProperty, nameof(Title));

            _header.Add(_titleLabel, 0, 0);

            _icon = new()
            {
                Source = GetIcon(),
                HeightRequest = 28,
                IsVisible = !string.IsNullOrEmpty(Description) || !string.IsNullOrEmpty(ErrorDescription)
            };

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                if (InputType == InputType.Default && !string.IsNullOrEmpty(Description) || InputType == InputType.Error && !string.IsNullOrEmpty(ErrorDescription))
                {
                    Navigation.PushModalAsync(new Tooltip(s as Image, InputType == InputType.Default ? Description : ErrorDescription), false);
                }
            };

            _icon.GestureRecognizers.Add(tapGestureRecognizer);

            _header.Add(_icon, 1, 0);
            this.Add(_header, 0, 0);



            _input = new()
            {
                Placeholder = Placeholder,
                Margin = 0,
                BindingContext = this
            };

            _input.SetBinding(Input.TextProperty, nameof(Text), BindingMode.TwoWay);
            _input.SetBinding(Input.PlaceholderProperty, nameof(Placeholder));

            this.Add(_input, 0, 1);

            _helper = new()
            {
                TextColor = (Application.Current.RequestedTheme == AppTheme.Light ?
                    Application.Current.GetResource<Color>("PrimaryInfo") :
                    Application.Current.GetResource<Color>("PrimaryInfo_Dark")),
                Margin = new(0, 8, 0, 0),
                IsVisible = !string.IsNullOrEmpty(HelperText),
                BindingContext = this
            };

            _helper.SetBinding(Label.TextProperty, nameof(HelperText));

            _error = new()
            {
                TextColor = (Application.Current.RequestedTheme == AppTheme.Light ?
                    Application.Current.GetResource<Color>("Error") :
                    Application.Current.GetResource<Color>("Error_Dark")),
                Margin = new(0, 8, 0, 0),
                IsVisible = !string.IsNullOrEmpty(ErrorText),
                BindingContext = this
            };

            _error.SetBinding(Label.TextProperty, nameof(ErrorText));


            this.Add(_helper, 0, 2);
            this.Add(_error, 0, 2);
        }

        /// <summary>
        /// Picks the error or the info image by InputType, each in a light or dark variant from the
        /// current theme. Any type other than Error gets the info image.
        /// </summary>
        private string GetIcon()
        {
            if (InputType == InputType.Error)
            {
                return Application.Current.RequestedTheme == AppTheme.Light ?
                    "secondary_error_light.png" :
                    "secondary_error_dark.png";
            }

            return Application.Current.RequestedTheme == AppTheme.Light ?
                "primary_info_light.png" :
                "primary_info_dark.png";
        }

        static void IsPasswordChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            standardInput._input.IsPassword = (bool)newValue;
        }

        static void OnPlaceholderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            standardInput._input.Placeholder = newValue != null ? (string)newValue : string.Empty;
        }

        static void OnTitleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            // Hides the whole header, icon included, when the title is null or empty.
            standardInput._header.IsVisible = newValue is string title && !string.IsNullOrEmpty(title);
        }

        /// <summary>
        /// As at construction, the icon shows while either Description or ErrorDescription is
        /// set, so clearing one keeps the other's tooltip reachable.
        /// </summary>
        static void OnDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            standardInput._icon.IsVisible = !string.IsNullOrEmpty(standardInput.Description) || !string.IsNullOrEmpty(standardInput.ErrorDescription);
        }

        static void OnHelperTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            // The helper shows only for non-empty text while InputType is Default, so an error
            // state keeps it hidden even when text arrives.
            if (newValue != null && !string.IsNullOrEmpty(newValue.ToString()))
            {
                standardInput._helper.IsVisible = standardInput.InputType == InputType.Default;
                return;
            }

            standardInput._helper.IsVisible = false;
        }

        /// <summary>
        /// Mirror of OnDescriptionChanged: the icon shows while either of the two is set.
        /// </summary>
        static void OnErrorDescriptionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            standardInput._icon.IsVisible = !string.IsNullOrEmpty(standardInput.Description) || !string.IsNullOrEmpty(standardInput.ErrorDescription);
        }

        /// <summary>
        /// Swaps the icon to match the new type. Default shows the helper, Error shows the error
        /// line, and any other value hides both. Helper visibility here follows the type alone, not
        /// whether HelperText is set.
        /// </summary>
        static void OnInputTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            StandardInput standardInput = (StandardInput)bindable;

            standardInput._icon.Source = standardInput.GetIcon();
            standardInput._helper.IsVisible = (InputType)newValue == InputType.Default;
            standardInput._error.IsVisible = (InputType)newValue == InputType.Error;
        }
    }
}
