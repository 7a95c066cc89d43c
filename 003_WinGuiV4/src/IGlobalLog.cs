namespace WinGuiV4
{
    /// <summary>
    /// The GUI's global log, as the base of IGlobalVersionSentinel (the version sentinel logs through the global objects; GlobalObjects.Log).
    /// No member is called through this interface.
    /// </summary>
    public interface IGlobalLog
    {
    }
}
