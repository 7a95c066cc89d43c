using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    /// Members of the tresor under the names the GUI's old tresor model uses.
    public partial interface IConstTresor
    {
        Dictionary<string, AUserData> GetReadyUserList();
        uint GetReadyUserListCount();
        PermissionType GetMyPermission();
        IConnection OnReadyUserListChanged(TEventDelegate<IConstTresor> deleg);
    }

    /// Transactions of the old (legacy) tresor that the GUI migrates.
    public partial interface ITresorTransactions
    {
        IGarrimexError Refresh(IProgressProvider icp);
        IGarrimexError RefreshTresorMetadata(IProgressProvider pp);
        IGarrimexError StartMigration(IProgressProvider icp, IUserHandlerTransactions userHandler);
    }

    /// Tresor data under the names the GUI's old tresor model uses; the same values as ID, Type and SizeInBytes.
    public abstract partial class ATresorData
    {
        public IRuntimeId Id {
            get { return ID; } protected set { ID = value; }
        }

        public SpecialTresorType TresorType {
            get { return Type; } protected set { Type = value; }
        }

        public ulong TresorSize {
            get { return SizeInBytes; } protected set { SizeInBytes = value; }
        }

        public string Name {
            get; protected set;
        }

        public string Alias {
            get; protected set;
        }

        public PermissionType MyPermission {
            get; protected set;
        }

        public string TresorURI {
            get; protected set;
        }
    }
}
