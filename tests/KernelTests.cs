using System.Collections.Generic;
using System.Collections.ObjectModel;
using Kernel.ViewModels;
using Xunit;

namespace Kernel.Tests
{
    // AppSettings and RateApp.CurrentLaunchNum are static: the tests that use them share this one
    // class, so they never run in parallel.
    public class SettingsTests
    {
        [Fact]
        public void NamedSettingSavesReplacesAndDefaults()
        {
            AppSettings.Save("Colour", "red");
            Assert.Equal("red", AppSettings.Load("Colour", "none"));
            AppSettings.Save("Colour", "blue");
            Assert.Equal("blue", AppSettings.Load("Colour", "none"));
            Assert.Equal("none", AppSettings.Load("Unknown", "none"));
        }

        [Fact]
        public void ByteListSavesOverwritesAndDefaults()
        {
            AppSettings.Save("Bytes", new List<byte> { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, AppSettings.Load("Bytes", 4, 0));
            AppSettings.Save("Bytes", new List<byte> { 9 });
            Assert.Equal(new byte[] { 9 }, AppSettings.Load("Bytes", 4, 0));
            Assert.Equal(new byte[] { 7, 7, 7 }, AppSettings.Load("NeverSaved", 3, 7));
        }

        [Fact]
        public void PaidLaunchesAreCountedAndTrialLaunchesAreNot()
        {
            AppSettings.Save("RateAppLaunchNum", 7);
            new RateApp(true, false);
            Assert.Equal(0, RateApp.CurrentLaunchNum);
            Assert.Equal(7, AppSettings.Load("RateAppLaunchNum", 0));

            AppSettings.Save("RateAppLaunchNum", 0);
            for (int i = 1; i <= 3; i++)
            {
                new RateApp(false, false);
                Assert.Equal(i, RateApp.CurrentLaunchNum);
            }
        }
    }

    public class ViewModelTests
    {
        [Fact]
        public void PageTitlesAreCasedAndRaisedOnlyOnChange()
        {
            var page = new PageViewModel();
            var raised = new List<string>();
            page.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            page.ApplicationTitleText = "My App";
            page.PageTitleText = "Main Page";
            page.ApplicationTitleText = "my app";
            page.PageTitleText = "MAIN PAGE";

            Assert.Equal("MY APP", page.ApplicationTitleText);
            Assert.Equal("main page", page.PageTitleText);
            Assert.Equal(new[] { "ApplicationTitleText", "PageTitleText" }, raised);
        }

        [Fact]
        public void StringListRaisesItemsAndValueUntilUnsubscribed()
        {
            var list = new StringListPageViewModel();
            var item = new StringViewModel();
            var raised = new List<string>();
            System.ComponentModel.PropertyChangedEventHandler handler = (sender, e) => raised.Add(e.PropertyName);
            list.PropertyChanged += handler;
            item.PropertyChanged += handler;

            list.Items = new ObservableCollection<StringViewModel> { item };
            item.Value = "one";
            item.PropertyChanged -= handler;
            item.Value = "two";

            Assert.Equal(new[] { "Items", "Value" }, raised);
        }
    }
}
