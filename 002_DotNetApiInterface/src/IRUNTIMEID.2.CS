using System;

namespace DotNetApiInterface
{
    public interface IRuntimeId
    {
        int GetIdLength();
        byte[] GetRawRuntimeId();
        string Base64EncodedId();
        Guid[] GetParts();
    }
}
