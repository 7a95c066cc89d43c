using DotNetApiInterface.Enums;
using System;
using System.Collections.Generic;

namespace DotNetApiInterface
{
    public class ALocalProfileData
    {
        public string LocalMountPath { get; protected set; }
        public string PendingMountPath { get; protected set; }
        public IController Controller { get; protected set; }
        public uint PermittedOperations { get; protected set; }
        public String ProtectedStorageRoot { get; protected set; }
        public Dictionary<String, IAdditionalData> AdditionalUserData { get; protected set; }
    }
}
