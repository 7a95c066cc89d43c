/*
 * Generic delegates with one to three arguments, plus a parameterless one, used as the callback
 * types for events across the API.
 */
namespace DotNetApiInterface
{
    public delegate void TEventDelegate<T>(T obj);

    public delegate void TEventDelegate<T, U>(T obj1, U obj2);

    public delegate void TEventDelegate<T, U, V>(T obj1, U obj2, V obj3);

    public delegate void VoidDelegate();
}
