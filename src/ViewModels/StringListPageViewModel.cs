using System.Collections.ObjectModel;

namespace Kernel.ViewModels
{
    public class StringListPageViewModel : PageViewModel
    {
        /// <summary>
        /// Starts empty so bindings never see null; replacing the whole collection raises
        /// Items, while adding or removing items relies on the collection's own notices.
        /// </summary>
        ObservableCollection<StringViewModel> _items = new ObservableCollection<StringViewModel>();
        public ObservableCollection<StringViewModel> Items
        {
            get { return _items; }
            set
            {
                if (value != _items)
                {
                    _items = value;
                    NotifyPropertyChanged("Items");
                }
            }
        }
    }
}
