// Stand-in for the Windows Phone SDK's Microsoft.Phone.Tasks.MarketplaceReviewTask, which opens
// the phone store's review page; the store is not rebuilt, so Show only says that the page opens.
using System;

namespace Microsoft.Phone.Tasks
{
    public class MarketplaceReviewTask
    {
        public void Show()
        {
            Console.WriteLine("The store's review page opens.");
        }
    }
}
