using Mibetix.Common.Wpf.Core.Language;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;

namespace App.Widgets
{
    public sealed class CopyPasteButton : System.Windows.Controls.UserControl, IComponentConnector
    {
        internal Button copyButton;
        internal Path copyIcon;
        internal Path pasteIcon;
        private bool contentLoaded;

        public CopyPasteButton()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.HandleLoaded);
        }

        public static readonly DependencyProperty CopyPasteCommandProperty = DependencyProperty.Register(StringLookup.Get(-1834261843), typeof(ICommand), typeof(CopyPasteButton), new PropertyMetadata((PropertyChangedCallback)null));

        public RelayCommand CopyPasteCommand
        {
            get => (RelayCommand)this.GetValue(CopyPasteCommandProperty);
            set => this.SetValue(CopyPasteCommandProperty, value);
        }

        public static readonly DependencyProperty CopyPasteCommandParameterProperty = DependencyProperty.Register(StringLookup.Get(-1834261932), typeof(object), typeof(CopyPasteButton), new PropertyMetadata((PropertyChangedCallback)null));

        public object CopyPasteCommandParameter
        {
            get => this.GetValue(CopyPasteCommandParameterProperty);
            set => this.SetValue(CopyPasteCommandParameterProperty, value);
        }

        public static readonly DependencyProperty CopyPasteCommandTargetProperty = DependencyProperty.Register(StringLookup.Get(-1834261900), typeof(IInputElement), typeof(CopyPasteButton), new PropertyMetadata((PropertyChangedCallback)null));

        public IInputElement CopyPasteCommandTarget
        {
            get => (IInputElement)this.GetValue(CopyPasteCommandTargetProperty);
            set => this.SetValue(CopyPasteCommandTargetProperty, value);
        }

        public static readonly DependencyProperty IsPasteModeProperty = DependencyProperty.Register(StringLookup.Get(-1834261999), typeof(bool), typeof(CopyPasteButton), new PropertyMetadata(false, new PropertyChangedCallback(CopyPasteButton.OnIsPasteModeChanged)));

        public bool IsPasteMode
        {
            get => (bool)this.GetValue(IsPasteModeProperty);
            set => this.SetValue(IsPasteModeProperty, value);
        }

        private static void OnIsPasteModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CopyPasteButton copyPasteButton)
                copyPasteButton.UpdateMode();
        }

        private void UpdateMode()
        {
            string styleKey = this.IsPasteMode ? StringLookup.Get(-1834261973) : StringLookup.Get(-1834262009);
            if (System.Windows.Application.Current.TryFindResource(styleKey) is Style style)
                this.copyIcon.Style = style;
            if (this.copyButton == null || !(this.copyButton.ToolTip is ToolTip toolTip))
                return;
            toolTip.Content = this.IsPasteMode ? Global.Paste : Global.Copy;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e) => this.UpdateMode();

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
                return;
            this.contentLoaded = true;
            Uri resourceLocator = new Uri(StringLookup.Get(-1834261028), UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.copyButton = (Button)target;
                    break;
                case 2:
                    this.copyIcon = (Path)target;
                    break;
                case 3:
                    this.pasteIcon = (Path)target;
                    break;
                default:
                    this.contentLoaded = true;
                    break;
            }
        }
    }
}
