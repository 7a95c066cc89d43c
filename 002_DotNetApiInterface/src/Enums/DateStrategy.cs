namespace DotNetApiInterface.Enums
{
    // Configures the priority of the modified dates of the modified files.
    //  - Inherit means that the strategy of a higher level of the hierarchy will be effective.
    //  - Remote means that the service sets the modified date of the files based on the modified dates returned by the server (i.e. ignores local date changes).
    //  - Local means that the client sets the modified dates of the files based on the local modified dates.
    public enum DateStrategy : byte
    {
        /// <summary>
        /// Inherit is 0, so an unset strategy defers to a higher level of the hierarchy instead of
        /// choosing Remote or Local.
        /// </summary>
        Inherit = 0,    // psInherit
        Remote = 1,     // psRemote
        Local = 2,      // psLocal
    };
}
