/*
 * Hosts a clickable link whose command opens a string through ProcessLauncher. The constructor
 * loads the control's markup once and then stores a RelayCommand wrapping Open in
 * HyperlinkCommand. Invoking that command with a string parameter opens that string. HyperlinkText
 * and HyperlinkParameter are plain string dependency properties that can be set or bound.
 */
using System.Windows;

namespace App.Widgets
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;


    public sealed class HyperlinkControl : UserControl, IComponentConnector
    {
        /// <summary>
        /// Guards InitializeComponent so the markup loads at most once per instance. Connect also
        /// sets it.
        /// </summary>
        private bool _contentLoaded;
        /// <summary>
        /// The CLR getter casts to RelayCommand, so any value stored here must be a
        /// RelayCommand. Another ICommand type makes the getter throw.
        /// </summary>
        public static readonly DependencyProperty HyperlinkCommandProperty = DependencyProperty.Register(StringLookup.Get(-1834261059),

            typeof(ICommand), typeof(HyperlinkControl), new PropertyMetadata((object)null));

        /// <summary>
        /// Defaults to an empty string, so HyperlinkText reads "" rather than null until it is set.
        /// </summary>
        public static readonly DependencyProperty HyperlinkTextProperty = DependencyProperty.Register(StringLookup.Get(-1834261084),

            typeof(string), typeof(HyperlinkControl), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Defaults to null. A null parameter that reaches Open opens nothing.
        /// </summary>
        public static readonly DependencyProperty HyperlinkParameterProperty = DependencyProperty.Register(StringLookup.Get(-1834261176),

            typeof(string), typeof(HyperlinkControl), new PropertyMetadata((object)null));

        public RelayCommand HyperlinkCommand
        {
            get => (RelayCommand)GetValue(HyperlinkCommandProperty);
            set => SetValue(HyperlinkCommandProperty, value);
        }
        public string HyperlinkText
        {
            get => (string)GetValue(HyperlinkTextProperty);
            set => SetValue(HyperlinkTextProperty, value);
        }

        public string HyperlinkParameter
        {
            get => (string)GetValue(HyperlinkParameterProperty);
            set => SetValue(HyperlinkParameterProperty, value);
        }
        public HyperlinkControl()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so this local value replaces any value the
            // loaded markup gave the property on this control.
            HyperlinkCommand = new RelayCommand(Open, null);
        }
        /// <summary>
        /// Only a string parameter is passed on. Null or any other type makes the command do
        /// nothing.
        /// </summary>
        private void Open(object param)
        {
            if (param is string s)
            {
                ProcessLauncher.Open(s);
            }
        }
        /// <summary>
        /// Later calls return early because _contentLoaded is already true. The first call loads
        /// the markup at the relative URI from StringLookup.Get into this instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;

            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834261135), System.UriKind.Relative);
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        /// <summary>
        /// Every connection id just marks the content loaded, because this control has no named
        /// elements to wire up.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int tmpConnection, object target)
        {
            this._contentLoaded = true;
        }
    }
}
