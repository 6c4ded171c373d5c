/*
 * Declares the window that lists scan results. The constructor loads the markup and builds a
 * ScanResultsViewModel from its arguments and this window. It then routes Closing to the view
 * model and shows an ItemListControl bound to that view model.
 */
namespace App.Widgets
{
    using System;
    using System.Windows;
    using System.Windows.Markup;

    public sealed class ScanResultsWindow : BaseWindow, IComponentConnector
    {
        private bool _contentLoaded;

        /// <summary>
        /// All four arguments go unchanged to ScanResultsViewModel, and this constructor does not
        /// check them.
        /// </summary>
        public ScanResultsWindow(ResourceNames moduleType, bool quietMode, int limit, string title)
        {
            this.InitializeComponent();
            ScanResultsViewModel viewModel = new ScanResultsViewModel(this, moduleType, quietMode, limit, title);
            // Subscribed in the constructor, so the view model receives every Closing event raised
            // by this window.
            base.Closing += viewModel.OnWindowClosing;
            ItemListControl listControl = new ItemListControl
            {
                DataContext = viewModel
            };
            // Content set in code replaces any markup content. Unlike UpdateWindow, this window is
            // not collapsed here.
            base.Content = listControl;
        }
        /// <summary>
        /// Returns at once when _contentLoaded is already set, so the markup loads only once per
        /// window.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;

            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834263039), System.UriKind.Relative);

            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        internal global::System.Delegate CreateEventDelegate(global::System.Type delegateType, string handler)
        {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        /// <summary>
        /// There are no named elements, so each connection id only marks the content loaded.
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
