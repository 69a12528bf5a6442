using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Kernel.Resources;
using Kernel.ViewModels;
using Xunit;

namespace Kernel.Tests
{
    // AppSettings, RateApp.CurrentLaunchNum and the console are static: the tests that use them
    // share one collection, so they never run in parallel.
    [Collection("Static state")]
    public class SettingsTests
    {
        [Fact]
        public void NamedSettingSavesReplacesAndDefaults()
        {
            AppSettings.Save("Colour", "red");
            Assert.Equal("red", AppSettings.Load("Colour", "none"));
            // Saving an existing key replaces its value rather than failing, and a key never saved
            // yields the given default.
            AppSettings.Save("Colour", "blue");
            Assert.Equal("blue", AppSettings.Load("Colour", "none"));
            Assert.Equal("none", AppSettings.Load("Unknown", "none"));
        }

        [Fact]
        public void ByteListSavesOverwritesAndDefaults()
        {
            AppSettings.Save("Bytes", new List<byte> { 1, 2, 3 });
            // The whole saved list comes back even though the count asks for 4; only an unsaved
            // key uses count and fill, giving three copies of 7.
            Assert.Equal(new byte[] { 1, 2, 3 }, AppSettings.Load("Bytes", 4, 0));
            AppSettings.Save("Bytes", new List<byte> { 9 });
            Assert.Equal(new byte[] { 9 }, AppSettings.Load("Bytes", 4, 0));
            Assert.Equal(new byte[] { 7, 7, 7 }, AppSettings.Load("NeverSaved", 3, 7));
        }

        [Fact]
        public void PaidLaunchesAreCountedAndTrialLaunchesAreNot()
        {
            // A trial start leaves CurrentLaunchNum at 0 and does not touch the stored counter of
            // 7.
            AppSettings.Save("RateAppLaunchNum", 7);
            new RateApp(true, false);
            Assert.Equal(0, RateApp.CurrentLaunchNum);
            Assert.Equal(7, AppSettings.Load("RateAppLaunchNum", 0));

            // From a stored 0, each paid start adds one, so the loop sees 1, 2 and 3.
            AppSettings.Save("RateAppLaunchNum", 0);
            for (int i = 1; i <= 3; i++)
            {
                new RateApp(false, false);
                Assert.Equal(i, RateApp.CurrentLaunchNum);
            }
        }
    }

    [Collection("Static state")]
    public class RateDialogTests
    {
        // Starts the paid app the given number of times with the answer on standard input and
        // returns what the prompt and the review page wrote.
        static string Launch(int times, string answer)
        {
            // A fresh writer on each call makes the returned text cover only these starts. The
            // answer is read once, so any later prompt in the same call finds no input and gets
            // Cancel.
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(answer));
            for (int i = 0; i < times; i++)
            {
                new RateApp(false, true);
            }
            return output.ToString();
        }

        [Fact]
        public void LocalizedStringsAreThere()
        {
            Assert.False(string.IsNullOrEmpty(KernelResources.BuyMessage));
            Assert.False(string.IsNullOrEmpty(KernelResources.RateMessage));
            // LaunchCountMessage must be a format string that places the count.
            Assert.Contains("42", string.Format(KernelResources.LaunchCountMessage, 42));
        }

        [Fact]
        public void OkOnTheFifthLaunchRatesAndOpensTheReviewPage()
        {
            AppSettings.Save("RateAppLaunchNum", 0);
            AppSettings.Save("RateAppCompleted", false);

            Assert.Equal("", Launch(4, "OK\n"));
            var shown = Launch(1, "ok\n");
            Assert.Contains(string.Format(KernelResources.LaunchCountMessage, 5), shown);
            Assert.Contains(KernelResources.RateMessage, shown);
            Assert.Contains("review page", shown);
            Assert.True((bool)AppSettings.Load("RateAppCompleted", false));
            // Once rating is completed, starts 6 to 100 print no prompt.
            Assert.Equal("", Launch(95, "OK\n"));
        }

        [Fact]
        public void OtherAnswerSavesNothingAndAsksAgainOnTheTwentiethLaunch()
        {
            AppSettings.Save("RateAppLaunchNum", 0);
            AppSettings.Save("RateAppCompleted", false);

            Launch(4, "");
            // Any answer but OK opens no review page and leaves the completed flag false.
            var shown = Launch(1, "later\n");
            Assert.Contains(KernelResources.RateMessage, shown);
            Assert.DoesNotContain("review page", shown);
            Assert.False((bool)AppSettings.Load("RateAppCompleted", false));
            Assert.Equal("", Launch(14, "OK\n"));
            // Starts 6 to 19 stay silent, and the 20th start prompts again and shows the count 20.
            Assert.Contains(string.Format(KernelResources.LaunchCountMessage, 20), Launch(1, "OK\n"));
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
            // These values differ only in case, so after casing the stored values are unchanged
            // and no second event is raised.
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
            // One handler listens to both objects. The list raises no event for a change inside an
            // item, and after unsubscribing, the item's second change adds nothing.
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
