/*
 * Builds the window for the update check. It loads its markup, collapses itself, and replaces any
 * markup content with an UpdatePanel whose DataContext is a new UpdateDialogViewModel.
 * MainApplication's startup does not call Show on this window, so it stays hidden unless other
 * code changes its visibility.
 */
using System.Windows;

namespace App.Widgets
{
    using System.Windows.Markup;

    /// <summary>
    /// Window that starts collapsed and hosts an UpdatePanel bound to an UpdateDialogViewModel,
    /// which receives the window itself.
    /// </summary>
    public sealed class UpdateWindow : BaseWindow, IComponentConnector
    {
        private bool _contentLoaded;

        public UpdateWindow()
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so a visibility assigned in the markup cannot
            // override it.
            base.Visibility = System.Windows.Visibility.Collapsed;
            UpdateDialogViewModel viewModel = new UpdateDialogViewModel(this);
            // Subscribed in the constructor, so the view model sees every Closing event this
            // window raises.
            base.Closing += viewModel.OnWindowClosing;
            UpdatePanel panel = new UpdatePanel
            {
                DataContext = viewModel
            };
            // Assigning Content here discards whatever content the loaded markup set.
            base.Content = panel;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            
            _contentLoaded = true;
            
            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834262449), System.UriKind.Relative);
            
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        internal global::System.Delegate CreateEventDelegate(global::System.Type delegateType, string handler)
        {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        /// <summary>
        /// There are no named elements, so every connection id just marks the markup loaded.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int tmpConnection, object target)
        {
            this._contentLoaded = true;
        }
    }
}
