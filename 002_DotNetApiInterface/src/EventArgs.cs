using System;

namespace DotNetApiInterface
{
    public class RequestEventArgs<ResponseT, RequestT> : EventArgs
    {
    }

    public class GarrimexErrorEventArgs : EventArgs
    {
    }

    public class RMSActionEventArgs : EventArgs
    {
    }
}
