/*
 * Declares a panel hosting a ListView that code reaches through ItemsList. The constructor loads
 * the markup once, and the loader hands the list to Connect.
 */
namespace App.Widgets
{
    using System.Windows.Controls;
    using System.Windows.Markup;

    
    public sealed class ListViewPanel : UserControl, IComponentConnector
    {

        /// <summary>
        /// Null until Connect receives connection id 1, which happens during construction.
        /// </summary>
        internal ListView ItemsList;
        private bool _contentLoaded;

        public ListViewPanel()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// A repeat call returns at once because _contentLoaded is already true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
                return;

            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringLookup.Get(-1834262536), System.UriKind.Relative);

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
            // Only id 1 is a named element. It is stored and the method returns early, while every
            // other id marks the content loaded.
            if (tmpConnection == 1) 
            {
                this.ItemsList = (global::System.Windows.Controls.ListView)(target);
                return;
            }
            this._contentLoaded = true;
        }
    }
}
