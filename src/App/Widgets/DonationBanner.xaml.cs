using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace App.Widgets
{
    public sealed class DonationBanner : UserControl, IComponentConnector
    {
        private bool contentLoaded;
        public DonationBanner()
        {
            this.InitializeComponent();
        }

        public static readonly DependencyProperty DonationPathVisibilityProperty = DependencyProperty.Register(StringLookup.Get(-1834260569), typeof(bool), typeof(DonationBanner), new PropertyMetadata(false));

        public bool DonationPathVisibility
        {
            get => (bool)this.GetValue(DonationPathVisibilityProperty);
            set => this.SetValue(DonationPathVisibilityProperty, value);
        }

        public static readonly DependencyProperty DonationPathMarginProperty = DependencyProperty.Register(StringLookup.Get(-1834260672), typeof(Thickness), typeof(DonationBanner), new PropertyMetadata(new Thickness(0.0d)));

        public Thickness DonationPathMargin
        {
            get => (Thickness)this.GetValue(DonationPathMarginProperty);
            set => this.SetValue(DonationPathMarginProperty, value);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
                return;
            this.contentLoaded = true;
            Uri resourceLocator = new Uri(StringLookup.Get(-1834260631), UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "10.0.12.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            this.contentLoaded = true;
        }
    }
}
