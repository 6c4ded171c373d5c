/*
 * Declares a panel with two text boxes that code reaches as FirstTextBox and SecondTextBox.
 * Connect fills both fields while InitializeComponent, called from the constructor, loads the
 * markup.
 */
using System.Windows;

namespace App.Widgets
{
    using System.Windows.Controls;
    using System.Windows.Markup;

        public sealed class TextInputPanel : UserControl, IComponentConnector
        {
            /// <summary>
            /// Assigned for connection id 1. It is null before InitializeComponent has loaded the
            /// markup.
            /// </summary>
            internal TextBox FirstTextBox;
            /// <summary>
            /// Assigned for connection id 2, in the same way as FirstTextBox.
            /// </summary>
            internal TextBox SecondTextBox;
            private bool _contentLoaded;

            public TextInputPanel()
            {
                this.InitializeComponent();
            }
            /// <summary>
            /// Marks the markup loaded before calling LoadComponent, so any second call returns at
            /// once.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "10.0.12.0")]
            public void InitializeComponent()
            {
                if (_contentLoaded)
                    return;

                _contentLoaded = true;
                
                global::System.Uri resourceLocater = new global::System.Uri(StringLookup.Get(-1834263701), global::System.UriKind.Relative);
                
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
                // Ids 1 and 2 each store their TextBox and return, and any other id falls through
                // to set _contentLoaded. A target that is not a TextBox makes the cast throw.
                switch (tmpConnection)
                {

                case 1:
                    this.FirstTextBox = ((global::System.Windows.Controls.TextBox)(target));
                    return;
                case 2:
                    this.SecondTextBox = ((global::System.Windows.Controls.TextBox)(target));
                    return;
                }
                this._contentLoaded = true;
            }
        }
    }
