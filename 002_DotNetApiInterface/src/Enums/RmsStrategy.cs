namespace DotNetApiInterface.Enums
{
    /// <summary>
    /// The RMS encryption strategy of a tresor
    /// </summary>
    public enum RmsStrategy : byte
    {
        /// <summary>
        /// The rms encryption strategy is inherited from it's environment.
        /// This is the default value.
        /// Wenn used to specify validation requirements then this one is
        /// equal to data type bool = null or setting any other property to null
        /// </summary>
        Inherit = 0,
        /// <summary>
        /// The rms encryption of this tresor is on and completely handeled by RMS
        /// </summary>
        On = 1,
        /// <summary>
        /// The rms encryption for this tresor is switched off
        /// </summary>
        Off = 2
    }
}
