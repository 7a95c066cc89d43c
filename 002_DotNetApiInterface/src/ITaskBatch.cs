/*
 * Disposable batch of tasks that can be interrupted and awaited, with or without a timeout.
 */
using System;

namespace DotNetApiInterface
{
    public interface ITaskBatch : ICoreObject, IDisposable
    {
        void Interrupt();
        bool IsFinished();
        IConnection OnFinished(VoidDelegate eventHandler);
        bool Join(TimeSpan timeOut);
        void Join();
    }
}
