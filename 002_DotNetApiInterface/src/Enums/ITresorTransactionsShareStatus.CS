namespace DotNetApiInterface.Enums
{
       //tresori shuold always submit a *Expired* and  *Revoked* and not *Deleted*
    //in this case the ShareRecord is defined so that only a singel, non-expired, non-revoked record can exists
    public enum ITresorTransactionsShareStatus : byte
    {
        /// <summary>
        /// Transaction 
        /// </summary>
        OnlyValidShares,
        /// <summary>
        /// Transaction Valid and Expired Exceeded Shares
        /// </summary>
        ValidAndExpiredExceededShares,
        /// <summary>
        /// Transaction Valid, Expired, Exceeded and Revoked Shares
        /// </summary>
        ValidExpiredExceededAndRevokedShares
    }
}
