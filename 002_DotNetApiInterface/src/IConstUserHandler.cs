using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Container for UserHandler invariants (safety or logic invariants but not TS (thread safety)).
    /// By design only const methods are callable on UserHandler or its sub-objects.
    public interface IConstUserHandler : ICoreObjectReference
    {
        /// Gets a list of contact ids in the user's "My Contacts", i.e. the logged in user 
        /// has granted access to everything they have access to. (Information about these tresors can be obtained via IUserHandler.GetTresorStates().)
        IConstStateRecordMapWithEvent<IRuntimeId, IStateRecord<ContactState, AUserInfo>> GetContacts();
    }
}
