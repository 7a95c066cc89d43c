/*
 * Trace categories as a uint: Network 0, Task 1, SQL 2, FileSystem 3.
 */
namespace DotNetApiInterface.Enums
{
    public enum TraceCategory : uint
    {
        Network,
        Task,
        SQL,
        FileSystem
    }
}
