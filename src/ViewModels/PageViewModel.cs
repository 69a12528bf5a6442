/*
 * Base for page view models that holds two title strings. The setters change their case: the
 * application title to upper case and the page title to lower case. PropertyChanged is raised only
 * when the changed value differs from the stored one.
 */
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
                // The comparison uses the upper-case value, so setting "Home" when "HOME" is
                // stored raises nothing; a null value throws on ToUpper.
                var upperValue = value.ToUpper();
                if (upperValue != _applicationTitleText)
                {
                    _applicationTitleText = upperValue;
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
                // Uses the current culture's lower-casing; setting "Main" when "main" is stored
                // raises no notification.
                var lowerValue = value.ToLower();
                if (lowerValue != _pageTitleText)
                {
                    _pageTitleText = lowerValue;
                    NotifyPropertyChanged("PageTitleText");
                }
            }
        }

    }
}
