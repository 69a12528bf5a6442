/*
 * Counts the app's non-trial launches in the settings and asks the user to rate the app on
 * launches 5, 20 and 100 until they accept once. These thresholds are public static fields. The
 * constructor loads, increments and saves the count. TryShowRateDialog checks the thresholds and
 * the completion flag. ShowRateDialog shows the prompt, and on OK it records completion and opens
 * the Marketplace review page. CurrentLaunchNum is static, so all instances share it.
 */
using Kernel.Resources;
using Microsoft.Phone.Tasks;
using System.Windows;

namespace Kernel
{
    public class RateApp
    {
        private static readonly string RateAppLaunchNumKey = "RateAppLaunchNum";
        private static readonly string RateAppCompletedKey = "RateAppCompleted";
        
        public static int RateOnLaunchNum = 5;
        public static int RateOnLaunchNum2 = 20;
        public static int RateOnLaunchNum3 = 100;
        public static int CurrentLaunchNum;

        /// <summary>
        /// In trial mode the count is set to 0 and is not saved, so no threshold matches, the
        /// stored count stays as it was, and tryShowRateDialog is ignored.
        /// </summary>
        public RateApp(bool isTrial, bool tryShowRateDialog)
        {
            if (isTrial)
            {
                CurrentLaunchNum = 0;
                return;
            }

            // On the first launch the key is missing, so the count starts at 0 and 1 is saved. The
            // cast needs the stored value to be a boxed int.
            CurrentLaunchNum = (int)AppSettings.Load(RateAppLaunchNumKey, 0);
            CurrentLaunchNum++;

            AppSettings.Save(RateAppLaunchNumKey, CurrentLaunchNum);

            if (tryShowRateDialog)
            {
                TryShowRateDialog();
            }
        }

        public bool TryShowRateDialog()
        {
            // The check is exact equality, so if the user dismisses the prompt on launch 5, launch
            // 6 shows nothing and the next chance is launch 20.
            if (CurrentLaunchNum == RateOnLaunchNum ||
                CurrentLaunchNum == RateOnLaunchNum2 ||
                CurrentLaunchNum == RateOnLaunchNum3)
            {
                bool isRateCompleted = (bool)AppSettings.Load(RateAppCompletedKey, false);

                if (!isRateCompleted)
                {
                    ShowRateDialog();
                    return true;
                }
                    return false;
            }
            else
                return false;
        }
        
        public void ShowRateDialog()
        {
            if (MessageBox.Show(string.Format("{0} {1}", string.Format(KernelResources.LaunchCountMessage, CurrentLaunchNum), KernelResources.RateMessage), "", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The flag is saved before the review page opens, so no further prompts appear
                // even if the user leaves without rating.
                AppSettings.Save(RateAppCompletedKey, true);

                MarketplaceReviewTask marketPlaceReviewTask = new MarketplaceReviewTask();
                marketPlaceReviewTask.Show();
            }
        }
    }
}
