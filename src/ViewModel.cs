using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace SLR_surface_calculator
{
    /// <summary>
    /// Clip-control state lives in static fields, so every instance reads and writes the same
    /// values.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        #region Fields
        public static bool _cbxIsEnabled;
        public static LinearGradientBrush cbxGradBrush;
        private ComboBoxItem _selectedIndexVM;
        public static int _cbxClipSelectedIndex;
        public static string _clippedDEMName;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        private void OnPropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        #region ViewModel Properties
        /// <summary>
        /// Raises the change under "IsEnabled", not this property's name, so a binding to
        /// cbxClipIsEnabled is not refreshed by it.
        /// </summary>
        public bool cbxClipIsEnabled
        {
            get { return _cbxIsEnabled; }
            set
            {
                _cbxIsEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        public LinearGradientBrush cbxClipBackground
        {
            get { return cbxGradBrush; }
            set
            {
                cbxGradBrush = value;
                OnPropertyChanged("Background");
            }
        }

        /// <summary>
        /// Shares the "SelectedIndex" notification with cbxClipSelectedIndex.
        /// </summary>
        public ComboBoxItem SelectedItemVM
        {
            get { return _selectedIndexVM; }
            set
            {
                _selectedIndexVM = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        public int cbxClipSelectedIndex
        {
            get { return _cbxClipSelectedIndex; }
            set
            {
                _cbxClipSelectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        public string clippedDEMName
        {
            get
            {
                return _clippedDEMName;
            }
            set
            {
                // Setting the same name again raises no change event.
                if (value == _clippedDEMName) return;
                _clippedDEMName = value;
                if (PropertyChanged != null)
                {
                    // Notifies under "Text" rather than the property's own name.
                    PropertyChanged(this, new PropertyChangedEventArgs("Text"));
                }
            }
        }
        #endregion

    }
}
