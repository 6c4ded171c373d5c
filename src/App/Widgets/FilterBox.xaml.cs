using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace App.Widgets
{
    public sealed partial class FilterBox : UserControl, IComponentConnector
    {
        private readonly DispatcherTimer filterTimer;
        private bool contentLoaded;
        private TextBox filterTextBox = new TextBox();
        private TextBlock placeholderText = new TextBlock();
        private Button clearButton = new Button();
        private Path searchIcon = new Path();
        private Border unfocusedBorder = new Border();
        private Border focusedBorder = new Border();

        public FilterBox()
        {
            this.InitializeComponent();
            this.filterTimer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromMilliseconds(333.33)
            };
            this.filterTimer.Tick += new EventHandler(this.HandleTimerTick);
        }

        public static readonly DependencyProperty FilterTextProperty = DependencyProperty.Register(StringLookup.Get(-1834260934), typeof(string), typeof(FilterBox), new PropertyMetadata(string.Empty));

        public string FilterText
        {
            get => (string)this.GetValue(FilterTextProperty);
            set => this.SetValue(FilterTextProperty, value);
        }

        public static readonly DependencyProperty PlaceholderProperty = DependencyProperty.Register(StringLookup.Get(-1834260949), typeof(string), typeof(FilterBox), new PropertyMetadata(string.Empty));

        public string Placeholder
        {
            get => (string)this.GetValue(PlaceholderProperty);
            set => this.SetValue(PlaceholderProperty, value);
        }

        public static readonly DependencyProperty TargetControlProperty = DependencyProperty.Register(StringLookup.Get(-1834260007), typeof(ItemsControl), typeof(FilterBox), new PropertyMetadata((PropertyChangedCallback)null));

        public ItemsControl TargetControl
        {
            get => (ItemsControl)this.GetValue(TargetControlProperty);
            set => this.SetValue(TargetControlProperty, value);
        }

        public static readonly DependencyProperty TargetColumnsProperty = DependencyProperty.Register(StringLookup.Get(-1834260019), typeof(string), typeof(FilterBox), new PropertyMetadata(string.Empty));

        public string TargetColumns
        {
            get => (string)this.GetValue(TargetColumnsProperty);
            set => this.SetValue(TargetColumnsProperty, value);
        }

        public static readonly DependencyProperty ExternalFilterProperty = DependencyProperty.Register(StringLookup.Get(-1834259983), typeof(Predicate<object>), typeof(FilterBox), new PropertyMetadata((object)null, new PropertyChangedCallback(FilterBox.OnExternalFilterChanged)));

        public Predicate<object> ExternalFilter
        {
            get => (Predicate<object>)this.GetValue(ExternalFilterProperty);
            set => this.SetValue(ExternalFilterProperty, value);
        }

        private static void OnExternalFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((FilterBox)d).ApplyFilter();

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.placeholderText = (TextBlock)this.GetTemplateChild(StringLookup.Get(-1834260949));
            this.filterTextBox = (TextBox)this.GetTemplateChild(StringLookup.Get(-1834260070));
            this.filterTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.HandleTextBoxLostFocus);
            this.filterTextBox.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(this.HandleTextBoxGotFocus);
            this.filterTextBox.TextChanged += new TextChangedEventHandler(this.HandleTextChanged);
            this.clearButton = (Button)this.GetTemplateChild(StringLookup.Get(-1834260086));
            this.clearButton.Click += new RoutedEventHandler(this.HandleClearClick);
            this.searchIcon = (Path)this.GetTemplateChild(StringLookup.Get(-1834260040));
            this.unfocusedBorder = (Border)this.GetTemplateChild(StringLookup.Get(-1834260055));
            this.focusedBorder = (Border)this.GetTemplateChild(StringLookup.Get(-1834260132));
            this.KeyDown += new KeyEventHandler(this.HandleKeyDown);
            this.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(this.HandleGotKeyboardFocus);
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape || string.IsNullOrEmpty(this.FilterText))
                return;
            this.ClearFilter();
        }

        private void HandleGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) => Keyboard.Focus(this.filterTextBox);

        private void HandleTextBoxGotFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.FilterText))
                this.placeholderText.Visibility = Visibility.Collapsed;
            else if (string.IsNullOrEmpty(this.FilterText))
                this.placeholderText.Visibility = Visibility.Visible;
            this.unfocusedBorder.Visibility = Visibility.Collapsed;
            this.focusedBorder.Visibility = Visibility.Visible;
        }

        private void HandleTextBoxLostFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.FilterText))
            {
                this.placeholderText.Visibility = Visibility.Collapsed;
                this.unfocusedBorder.Visibility = Visibility.Visible;
                this.focusedBorder.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (!string.IsNullOrEmpty(this.FilterText))
                    return;
                this.placeholderText.Visibility = Visibility.Visible;
                this.unfocusedBorder.Visibility = Visibility.Visible;
                this.focusedBorder.Visibility = Visibility.Collapsed;
            }
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            this.filterTimer.Stop();
            if (!string.IsNullOrEmpty(this.FilterText))
            {
                this.placeholderText.Visibility = Visibility.Collapsed;
                this.searchIcon.Visibility = Visibility.Collapsed;
                this.clearButton.Visibility = Visibility.Visible;
            }
            else if (string.IsNullOrEmpty(this.FilterText))
            {
                this.placeholderText.Visibility = Visibility.Visible;
                this.searchIcon.Visibility = Visibility.Visible;
                this.clearButton.Visibility = Visibility.Collapsed;
            }
            this.filterTimer.Start();
        }

        private void HandleTimerTick(object sender, EventArgs e)
        {
            this.filterTimer.Stop();
            this.ApplyFilter();
        }

        private void HandleClearClick(object sender, RoutedEventArgs e) => this.ClearFilter();

        private void ClearFilter()
        {
            this.filterTimer.Stop();
            this.FilterText = string.Empty;
            Keyboard.Focus(this.filterTextBox);
            this.searchIcon.Visibility = Visibility.Visible;
            this.clearButton.Visibility = Visibility.Collapsed;
            this.placeholderText.Visibility = Visibility.Visible;
            this.ApplyExternalFilter();
        }

        private void ApplyFilter()
        {
            FilterContext context = new FilterContext();
            context.Owner = this;
            if (this.TargetControl == null || this.TargetControl.ItemsSource == null)
                return;
            ICollectionView view = CollectionViewSource.GetDefaultView(this.TargetControl.ItemsSource) ?? throw new InvalidOperationException(StringLookup.Get(-1834260156));
            context.Columns = this.TargetColumns.Split(StringLookup.Get(-1834236386));
            view.Filter = new Predicate<object>(context.Accepts);
        }

        private void ApplyExternalFilter()
        {
            if (this.TargetControl == null || this.TargetControl.ItemsSource == null)
                return;
            (CollectionViewSource.GetDefaultView(this.TargetControl.ItemsSource) ?? throw new InvalidOperationException(StringLookup.Get(-1834260156))).Filter = this.ExternalFilter;
        }

        private static T GetPropertyValue<T>(object source, string path)
        {
            foreach (string name in path.Split('.'))
            {
                if (source == null)
                    return default(T);
                PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(source)[name];
                if (propertyDescriptor == null)
                    return default(T);
                source = propertyDescriptor.GetValue(source);
            }
            return (T)source;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
                return;
            this.contentLoaded = true;
            Uri resourceLocator = new Uri(StringLookup.Get(-1834260166), UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            this.contentLoaded = true;
        }

        private sealed partial class FilterContext
        {
            public FilterBox Owner;
            public string[] Columns;
            public FilterContext()
            {
            }

            /// <summary>
            /// An item passes when the external filter, if set, accepts it and the filter text is
            /// empty or found, ignoring case, in the text of one of its columns (dotted paths).
            /// </summary>
            public bool Accepts(object item)
            {
                if (this.Owner.ExternalFilter != null && !this.Owner.ExternalFilter(item))
                    return false;
                string filterText = this.Owner.FilterText;
                return string.IsNullOrEmpty(filterText) || this.Columns.Any(column =>
                    FilterBox.GetPropertyValue<object>(item, column)?.ToString()?.Contains(filterText, StringComparison.CurrentCultureIgnoreCase) == true);
            }
        }
    }
}
