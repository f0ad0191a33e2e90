/*
 * View model whose properties, apart from SelectedItemVM, wrap static fields, so every instance
 * shares the combo-box enabled flag, background brush, selected index and clipped DEM name.
 * Setters store the value and raise PropertyChanged with the property's name. Only the instance
 * whose setter ran raises it, so other instances bound to the same value are not notified.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace SLR_surface_calculator
{
    public class ViewModel : INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// These public statics can be assigned directly, which bypasses the properties and raises
        /// no PropertyChanged.
        /// </summary>
        public static bool _cbxIsEnabled;
        public static LinearGradientBrush cbxGradBrush;
        private ComboBoxItem _selectedItemVM;
        public static int _cbxClipSelectedIndex;
        public static string _clippedDEMName;
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// The null check skips raising when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string p)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        #region ViewModel Properties
        public bool cbxClipIsEnabled
        {
            get { return _cbxIsEnabled; }
            set
            {
                _cbxIsEnabled = value;
                OnPropertyChanged("cbxClipIsEnabled");
            }
        }

        public LinearGradientBrush cbxClipBackground
        {
            get { return cbxGradBrush; }
            set
            {
                cbxGradBrush = value;
                OnPropertyChanged("cbxClipBackground");
            }
        }

        public ComboBoxItem SelectedItemVM
        {
            get { return _selectedItemVM; }
            set
            {
                _selectedItemVM = value;
                OnPropertyChanged("SelectedItemVM");
            }
        }

        public int cbxClipSelectedIndex
        {
            get { return _cbxClipSelectedIndex; }
            set
            {
                _cbxClipSelectedIndex = value;
                OnPropertyChanged("cbxClipSelectedIndex");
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
                // Unlike the other setters, an equal string returns early, so re-assigning the
                // same name raises no event; == compares string contents.
                if (value == _clippedDEMName) return;
                _clippedDEMName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("clippedDEMName"));
                }
            }
        }
        #endregion

    }
}
