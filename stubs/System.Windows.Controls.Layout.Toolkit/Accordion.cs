// Stand-in for the WPF Toolkit's Accordion, which no registry here serves: a plain items control
// whose items keep their selection and raise Selected when they become selected.
namespace System.Windows.Controls
{
    public enum AccordionSelectionMode { One, OneOrMore, ZeroOrOne, ZeroOrMore }

    public class Accordion : ItemsControl
    {
        public AccordionSelectionMode SelectionMode { get; set; }
    }

    public class AccordionItem : HeaderedContentControl
    {
        private bool _isSelected;

        public event RoutedEventHandler Selected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                bool becomesSelected = value && !_isSelected;
                _isSelected = value;
                if (becomesSelected && Selected != null)
                    Selected(this, new RoutedEventArgs());
            }
        }
    }
}
