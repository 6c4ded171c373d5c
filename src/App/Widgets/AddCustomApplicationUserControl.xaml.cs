/*
 * Declares a panel with no named elements and no code-side logic. Constructing it loads its markup
 * once.
 */
namespace App.Widgets
{
    using System.Windows.Controls;
    using System.Windows.Markup;

    public sealed class StatusPanel : UserControl, IComponentConnector
    {
        private bool _contentLoaded;
        public StatusPanel()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// The flag is set before LoadComponent runs, so a later call returns without reloading the
        /// markup. This holds even if the first load threw.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;

            _contentLoaded = true;
            
            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834264529), System.UriKind.Relative);
            
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        /// <summary>
        /// Resolves a handler name to an instance method on this panel. Delegate.CreateDelegate
        /// throws when no method of that name matches delegateType.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        internal global::System.Delegate CreateEventDelegate(global::System.Type delegateType, string handler)
        {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        /// <summary>
        /// No connection id is handled, so every call only marks the content loaded.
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
