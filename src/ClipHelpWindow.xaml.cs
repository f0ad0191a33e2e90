/*
 * WPF window that stores its newest instance statically when built; its cancel-event handler nulls
 * the shared Variables help-window reference.
 */
using System.Windows;

namespace SLR_surface_calculator
{
    public partial class ClipHelpWindow : Window
    {
        public static ClipHelpWindow AClipHelpWindow;
        public ClipHelpWindow()
        {
            InitializeComponent();
            AClipHelpWindow = this;
        }

        private void ClearHelpDialogGlobal(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Variables.CliphelpWindowInstance = null;
        }
    }
}
