/*
 * WCF contract for the pipe: one request maps a path to label-to-command pairs, and one one-way
 * call runs a command.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace RenveTo
{
    [ServiceContract]
    public interface IShellCommunicator
    {
        [OperationContract]
        Dictionary<string, string> GetCommandsForPath(string path);

        [OperationContract(IsOneWay = true)]
        void ExecuteCommandForPath(string path, string command);
    }
}
