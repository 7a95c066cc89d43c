namespace WinGuiV4.Controls
{
    /// <summary>
    /// State that is provided as a parameter to the power indicator control. Dictates how it should behave.
    /// </summary>
    public enum ValidationStates
    {
        /// <summary>
        /// Valid is 0, so default(ValidationStates) is Valid.
        /// </summary>
        Valid,    
        Invalid
    }
}
