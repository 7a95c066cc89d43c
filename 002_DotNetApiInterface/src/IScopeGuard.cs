/*
 * Disposable guard that can be switched on and off and asked for its current setting.
 */
using System;

namespace DotNetApiInterface
{
    public interface IScopeGuard : ICoreObject, IDisposable
    {
        void Enable();
        void Disable();
        bool IsEnabled();
    }
}
