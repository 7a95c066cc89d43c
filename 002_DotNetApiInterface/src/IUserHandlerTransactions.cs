/*
 * User handler transactions with a state record. They expose the user's name and email, survey
 * calls, and the device profile, roaming profile and DRM transactions. They also cover contacts,
 * account language, cloud info and A/B test events. Networked calls take a progress provider and
 * return an error value.
 */
using System;
using System.Security;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public partial interface IUserHandlerTransactions : ITransactionBridge<IConstUserHandler, IUserHandler>, IStateRecordedObject<UserHandlerState, AUserHandlerData>
    {
        string GetEmail();

        string GetFirstName();

        string GetLastName();

        IGarrimexError RequestNpsSurvey(IProgressProvider pp, out bool result);

        IGarrimexError CompleteNpsSurvey(IProgressProvider pp, UInt32 score, string comment);

        IGarrimexError CancelNpsSurvey(IProgressProvider pp);

        IDeviceProfileTransactions GetDeviceProfile();

        IRoamingProfileTransactions GetRoamingProfile();

        IDrmTransactions GetDrm();

        /// <summary>
        /// Returns a scope guard rather than an error value, so the caller can enable, disable and
        /// dispose it.
        /// </summary>
        IScopeGuard DisableGamification();

        IGarrimexError GenerateMissingEntities(IProgressProvider icp);

        IGarrimexError RefreshContacts(IProgressProvider pp);

        IGarrimexError SetAccountLanguage(IProgressProvider icp, string languageCode);


        /// Cloud Info
        IGarrimexError RefreshCloudInfo(IProgressProvider icp, CloudInfoRefreshMode refreshMode);

        IGarrimexError DeleteContact(IProgressProvider icp, IRuntimeId contactId);

        // A/B Test

        IGarrimexError SendABTestEvent(IProgressProvider icp, string aBTestKey, string aBTestVariant, string testEvent);
    }
}
