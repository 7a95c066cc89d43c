using DotNetApiInterface;
using WinGuiV4.ViewModel;

namespace WinGuiV4.Utilities
{
    public static class CloudInfoExtensionMethods
    {
        /// <summary>The user's subscription, as CommonUtils reads it from the cloud info's subscription text.</summary>
        public static SubscriptionType GetSubscription(this CloudInfo cloudInfo)
        {
            return CommonUtils.GetSubscriptionFromString(cloudInfo.SubscriptionInfo);
        }
    }
}
