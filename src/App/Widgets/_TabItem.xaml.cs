using System.Windows;
using System.Windows.Controls;

namespace App.Widgets
{
    /// <summary>
    /// Interaction logic for TabItem.xaml.
    /// </summary>
    public sealed partial class TabItemView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TabItemView"/> class.
        /// </summary>
        public TabItemView()
        {
            // Loads the XAML-defined content, so the named parts and bindings exist only after
            // this call; keep it first in the constructor.
            this.InitializeComponent();
        }

        #endregion Constructors

        #region DependencyProperties

        /// <summary>
        /// The tab text dependency property.
        /// </summary>
        public static readonly DependencyProperty TabTextProperty =
            DependencyProperty.Register(StringLookup.Get(-1834261394), typeof(string), typeof(TabItemView), new PropertyMetadata(string.Empty));

        /// <summary>
        /// The Tab Command dependency property.
        /// </summary>
        public static readonly DependencyProperty TabCommandProperty =
            DependencyProperty.Register(StringLookup.Get(-1834261480), typeof(System.Windows.Input.ICommand), typeof(TabItemView), new PropertyMetadata(null));

        /// <summary>
        /// The Tab Command Parameter dependency property.
        /// </summary>
        public static readonly DependencyProperty TabCommandParameterProperty =
            DependencyProperty.RegisterAttached(StringLookup.Get(-1834261495), typeof(object), typeof(TabItemView), new PropertyMetadata(null));

        /// <summary>
        /// The Tab Icon dependency property.
        /// </summary>
        public static readonly DependencyProperty TabIconProperty =
            DependencyProperty.Register(StringLookup.Get(-1834261449), typeof(System.Windows.Style), typeof(TabItemView), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="TabSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TabSelectedProperty =
            DependencyProperty.Register(StringLookup.Get(-1834261471), typeof(bool), typeof(TabItemView), new PropertyMetadata(false));

        /// <summary>
        /// The Tab Orientation dependency property.
        /// </summary>
        public static readonly DependencyProperty TabOrientationProperty =
            DependencyProperty.Register(StringLookup.Get(-1834260521), typeof(Orientation), typeof(TabItemView), new PropertyMetadata(Orientation.Vertical));

        /// <summary>
        /// The Has Limited Functionality dependency property.
        /// </summary>
        public static readonly DependencyProperty HasLimitedFunctionalityProperty =
            DependencyProperty.Register(StringLookup.Get(-1834262833), typeof(bool), typeof(TabItemView), new PropertyMetadata(false));

        #endregion DependencyProperties

        #region Properties

        /// <summary>
        /// Gets or sets the tab text.
        /// </summary>
        public string TabText
        {
            get { return (string)this.GetValue(TabTextProperty); }
            set { this.SetValue(TabTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets Command .
        /// </summary>
        public RelayCommand TabCommand
        {
            // TabCommandProperty is registered as ICommand but read here as RelayCommand, so
            // the cast throws if a binding supplies any other ICommand type.
            get { return (RelayCommand)this.GetValue(TabCommandProperty); }
            // The setter accepts only a RelayCommand, while XAML bindings write through the
            // ICommand-typed property and bypass this wrapper.
            set { this.SetValue(TabCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Tab Command Parameter.
        /// </summary>
        public object TabCommandParameter
        {
            // This property is registered as attached, but it is read and written here like an
            // ordinary instance property on this control.
            get { return this.GetValue(TabCommandParameterProperty); }
            set { this.SetValue(TabCommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Tab Icon.
        /// </summary>
        public Style TabIcon
        {
            // The icon is supplied as a Style rather than an image, so the default of null leaves
            // the icon with no style applied.
            get { return (Style)this.GetValue(TabIconProperty); }
            set { this.SetValue(TabIconProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Tab highlight.
        /// </summary>
        public bool TabSelected
        {
            // Defaults to false from its metadata, so a tab shows as unselected until the binding
            // sets it.
            get { return (bool)this.GetValue(TabSelectedProperty); }
            set { this.SetValue(TabSelectedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Tab Orientation.
        /// </summary>
        public Orientation TabOrientation
        {
            // Defaults to Vertical from its metadata, so a tab that does not set this value lays
            // out vertically.
            get { return (Orientation)this.GetValue(TabOrientationProperty); }
            set { this.SetValue(TabOrientationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Has Limited Functionality value.
        /// </summary>
        public bool HasLimitedFunctionality
        {
            // Defaults to false, so a tab is treated as fully functional unless this is set
            // explicitly.
            get { return (bool)this.GetValue(HasLimitedFunctionalityProperty); }
            set { this.SetValue(HasLimitedFunctionalityProperty, value); }
        }

        #endregion Properties
    }
}
