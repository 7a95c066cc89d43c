using System;

namespace DotNetApiInterface
{
    public class PathsDoNotExistContinueOrErrorEventArgs : RequestEventArgs<bool, GarrimexErrorEventArgs>
    {
        public String[] PathsDoNotExist { get; protected set; }
    }
}
