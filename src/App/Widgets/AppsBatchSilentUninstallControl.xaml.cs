/*
 * Declares a panel whose markup holds a ScrollViewer that code reaches as ContentScroller. The
 * constructor loads the markup, and Connect stores the element when the loader reports it.
 */
namespace App.Widgets
{
    using System.Windows.Controls;
    using System.Windows.Markup;

    public sealed class ScrollablePanel : UserControl, IComponentConnector
    {
        /// <summary>
        /// Null until Connect receives connection id 1 during InitializeComponent. Read it only
        /// after construction has finished.
        /// </summary>
        internal ScrollViewer ContentScroller;
        private bool _contentLoaded;

        public ScrollablePanel()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Loads the markup at most once. The ContentScroller assignment happens inside
        /// LoadComponent, through Connect.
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
            
            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834267538), System.UriKind.Relative);
            global::System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        internal global::System.Delegate CreateEventDelegate(global::System.Type delegateType, string handler)
        {
            return global::System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int tmpConnection, object target)
        {
            // Id 1 is the ScrollViewer and returns early without touching _contentLoaded. Any
            // other id only marks the content loaded. A target for id 1 that is not a ScrollViewer
            // makes the cast throw.
            if (tmpConnection == 1)
            {
                this.ContentScroller = (global::System.Windows.Controls.ScrollViewer)(target);
                return;
            }
            this._contentLoaded = true;
        }
    }
}
