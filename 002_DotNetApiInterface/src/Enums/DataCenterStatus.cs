namespace DotNetApiInterface.Enums
{
    // Data center status possible values.
    //  - Not allowed indicates DataCenter is not allowed to be used with a license type.
    //  - Allowed indicates DataCenter is allowed (== paid licence).
    //  - DefaultAllowed indicates DataCenter is free and default (free licence).
    public enum DataCenterStatus : byte
    {
        /// <summary>
        /// NotAllowed is 0, so an unset status denies the data center instead of allowing it.
        /// </summary>
        NotAllowed = 0,       // dcNotAllowed,
        Allowed = 1,          // dcAllowed,
        DefaultAllowed = 2    // dcDefaultAllowed,
    };
}
