/*
 * Wraps one string as a bindable Value and raises PropertyChanged only when the new value differs.
 */
namespace Kernel.ViewModels
{
    public class StringViewModel : ViewModel 
    {
        string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                if (value != _value)
                {
                    _value = value;
                    NotifyPropertyChanged("Value");
                }
            }
        }
    }
}
