/*
 * Builds a row of tappable options inside a frame, with one option selected by index. Every change
 * to Options, or assigning a new collection, builds a fresh grid that puts each option in its own
 * star column with a divider between neighbours. All options share one tap recognizer. A tap looks
 * up the tapped option's index and sets SelectedIndex, whose change callback queues the flag
 * update on the main thread and raises SelectedIndexChanged.
 */
using Lanromex.DiagNow.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanromex.DiagNow.Design
{
    public class HorizontalSelector : Frame, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler SelectedIndexChanged;
        ObservableCollection<Option> _options;
        /// <summary>
        /// Created lazily; a collection assigned through the setter takes over the
        /// CollectionChanged handler from the old one, and the grid is rebuilt from it.
        /// </summary>
        public ObservableCollection<Option> Options
        {
            get
            {
                if (_options == null)
                    _options = new ObservableCollection<Option>();
                return _options;
            }
            set
            {
                Options.CollectionChanged -= Options_CollectionChanged!;
                _options = value;
                Options.CollectionChanged += Options_CollectionChanged!;
                Options_CollectionChanged(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// The selection logic lives in the change callback, so it runs only when the stored value
        /// actually changes; setting the current index again raises no event.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(HorizontalSelector), null, propertyChanged: OnSelectedIndexChanged);

        /// <summary>
        /// One recognizer is shared by every option, and the tapped option arrives as the sender,
        /// which is how the handler knows which one was tapped.
        /// </summary>
        private readonly TapGestureRecognizer _tapGestureRecognizer;

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public HorizontalSelector()
        {
            // Subscribes to the lazily created collection, so options added before any collection
            // is assigned also rebuild the grid.
            Options.CollectionChanged += Options_CollectionChanged!;
            _tapGestureRecognizer = new TapGestureRecognizer();
            _tapGestureRecognizer.Tapped += _tapGestureRecognizer_Tapped;
        }

        static void OnSelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Selection flags are updated on the main thread, while the event below fires right
            // away, before those flags change. An index with no option there (none added yet, or
            // removed) has no flag to change; a rebuild selects it once the option is there.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                HorizontalSelector control = (HorizontalSelector)bindable;
                if (oldValue != null && control.Options.ElementAtOrDefault((int)oldValue) is Option oldOption)
                    oldOption.Selected = false;
                if (newValue != null && control.Options.ElementAtOrDefault((int)newValue) is Option newOption)
                    newOption.Selected = true;
            });
            ((HorizontalSelector)bindable).SelectedIndexChanged?.Invoke(bindable, new System.ComponentModel.PropertyChangedEventArgs(nameof(SelectedIndex)));
        }

        private void _tapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (sender != null)
            {
                Option option = (Option)sender;
                // An option not found in Options gives -1, which matches no option, so the
                // callback sets no flag.
                SelectedIndex = Options.IndexOf(option);
            }
        }

        private void Options_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Rebuilds from scratch for every kind of change. With n options the grid has 2n-1
            // columns: for 3 options they are Star, Auto, Star, Auto, Star, with options in
            // columns 0, 2 and 4 and dividers in 1 and 3.
            Grid grid = new Grid();
            grid.ColumnDefinitions = new ColumnDefinitionCollection();
            int column;
            for (int i = 0; i < Options.Count(); i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                if (Options.Count()>i+1)
                    grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
            }

            column = 0;
            for (int i = 0; i < Options.Count(); i++)
            {
                // Marks the option at the current index, which covers an index set before its
                // option existed; flags on the other options are left as they are.
                if (i == SelectedIndex)
                    Options[i].Selected = true;

                CornerRadius corner = new CornerRadius(0);
                // The first option rounds its left corners and the last its right ones; a single
                // option is both and takes the first option's corners.
                if (i == 0 || i == Options.Count()-1)
                    corner = i == 0 ? new CornerRadius(10, 0, 10, 0) : new CornerRadius(0, 10, 0, 10);
                Options[i].StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = corner };
                Options[i].GestureRecognizers.Add(_tapGestureRecognizer);

                grid.Add(Options[i], column, 0);
                column++;
                if (Options.Count() > i+1)
                {
                    grid.Add(new VerticalDivider(), column, 0);
                    column++;
                }
            }
            Content = grid;
        }
    }
}
