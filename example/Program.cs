/*
 * Drives the Kernel library once from the console: it starts RateApp in trial mode and then paid
 * mode, saves and reads back a string and a byte list through AppSettings, and fills a string list
 * page view model while printing each property change it raises.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Kernel;
using Kernel.Resources;
using Kernel.ViewModels;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            // A trial start is not counted.
            new RateApp(true, true);
            Console.WriteLine(KernelResources.BuyMessage);

            // Paid starts are counted; the 5th asks for a rating.
            for (int i = 0; i < 5; i++)
            {
                new RateApp(false, true);
                Console.WriteLine("Launch {0}", RateApp.CurrentLaunchNum);
            }

            AppSettings.Save("UserName", "Ann");
            AppSettings.Save("Scores", new List<byte> { 3, 1, 4 });
            Console.WriteLine("UserName: {0}", AppSettings.Load("UserName", ""));
            // The three saved bytes come back whatever the count asks for, because the count and
            // fill value only shape the result for a key that was never saved.
            Console.WriteLine("Scores: {0}", string.Join(", ", AppSettings.Load("Scores", 0, 0)));

            var page = new StringListPageViewModel();
            page.PropertyChanged += (sender, e) => Console.WriteLine("Changed: {0}", e.PropertyName);
            page.ApplicationTitleText = "Kernel example";
            page.PageTitleText = "Fruit";
            page.Items = new ObservableCollection<StringViewModel>
            {
                new StringViewModel { Value = "apple" },
                new StringViewModel { Value = "pear" }
            };
            // The view model stores the titles cased, so this prints "KERNEL EXAMPLE / fruit", as
            // the view model tests expect.
            Console.WriteLine("{0} / {1}", page.ApplicationTitleText, page.PageTitleText);
            foreach (var item in page.Items)
            {
                Console.WriteLine(item.Value);
            }
        }
    }
}
