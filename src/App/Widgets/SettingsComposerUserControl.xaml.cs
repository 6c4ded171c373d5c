/*
 * Declares a panel with no code-side state beyond its load flag. The constructor loads its markup
 * once.
 */
namespace App.Widgets
{
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Panel that UpdateWindow uses as its content. It has no named elements and takes its
    /// DataContext from whoever creates it.
    /// </summary>
    public sealed class UpdatePanel : UserControl, IComponentConnector
    {

        /// <summary>
        /// Becomes true on the first InitializeComponent or Connect call and is never reset.
        /// </summary>
        private bool _contentLoaded;

        public UpdatePanel()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Sets the flag before LoadComponent, so calling this again after a failed load does not
        /// retry it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834262298), System.UriKind.Relative);

            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        /// <summary>
        /// Looks up an event handler by method name on this panel. CreateDelegate throws if no
        /// method matches delegateType.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        internal global::System.Delegate CreateEventDelegate(global::System.Type delegateType, string handler)
        {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        /// <summary>
        /// Every connection id is treated the same way: the content is marked loaded.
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
