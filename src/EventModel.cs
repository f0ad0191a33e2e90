/*
 * Exposes an enabled flag for WPF data binding. The backing field is static, so every instance
 * shares one value, but PropertyChanged is raised only on the instance whose setter was used.
 */
using System.ComponentModel;

namespace SLR_surface_calculator
{
    public class EventModel : INotifyPropertyChanged
    {
        public static bool m_okEnabled = false;
        public bool IsEnabled
        {
            get { return m_okEnabled; }
            set
            {
                m_okEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string p)
        {
            // Raising is skipped when no handler has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
        #endregion
    }
}
