using System;

namespace DotNetApiInterface.Enums
{
    public enum CertificateVerificationPolicy : UInt32
    {
        /// <summary>
        /// Basic is 0, so an unset policy applies only the standard checks. CRL and extension
        /// checks come only from values 1 to 4.
        /// </summary>
        Basic = 0, //cvpBasic,                  // Standard validation
        CRL = 1, //cvpCRL,                    // Standard validation, than check CRL.
        LegacyZenlavoExtensions = 2, //cvpLegacyZenlavoExtenstions,           // Standard validation and validate Tresor specific extensions.
        ZenlavoExtensions = 3, //cvpZenlavoExtenstions,           // Standard validation and validate Tresor specific extensions.
        ZenlavoExtensionsWithCRL = 4, //cvpZenlavoExtenstionsWithCRL      // Standard validation, incl. CRL, than Tresor specific extensions.
    }
}
