using System;

namespace Kernel.ViewModels
{
    public class PageViewModel : ViewModel
    {
        string _applicationTitleText = "APPLICATION TITLE";

        public string ApplicationTitleText
        {
            get { return _applicationTitleText; }
            set
            {
                // Titles are stored upper-cased, so comparing and reading back yields the
                // upper-case form; a null value throws here.
                var hackedValue = value.ToUpper();
                if (hackedValue != _applicationTitleText)
                {
                    _applicationTitleText = hackedValue;
                    NotifyPropertyChanged("ApplicationTitleText");
                }
            }
        }

        string _pageTitleText = "page name";

        public string PageTitleText
        {
            get { return _pageTitleText; }
            set
            {
                // Page titles are stored lower-cased; a null value throws here.
                var hackedValue = value.ToLower();
                if (hackedValue != _pageTitleText)
                {
                    _pageTitleText = hackedValue;
                    NotifyPropertyChanged("PageTitleText");
                }
            }
        }

    }
}
