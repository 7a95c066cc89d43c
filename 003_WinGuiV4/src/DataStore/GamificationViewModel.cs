namespace WinGuiV4.DataStore
{
    //general envelope for a bit of text that is displayed to enrich the users experience, eg. marketing blurbs in several dialogues
    public enum GeneralPopupType
    {
        Nothing,
        ZenlavoTwo,
        TwoStepUnlink,
        EncryptedLinkCenter,
        Ssel,
        BiggerLinks,
        May,
        Juli, // these are numbered enums, I think we can stack them in the very distant future and reset the view only, if everyone really logges out.
        /// <summary>
        /// Keep GenericWhatsNewLastEnum last as the end marker; new popup types go above it.
        /// </summary>
        GenericWhatsNewLastEnum
    }

    /// <summary>
    /// The frequency of the 2 step gamification notification z popup instances
    /// </summary>
    public enum GamificatonNotificationInterval
    {
        /// <summary>
        /// None is 0, so an unset interval means no notification.
        /// </summary>
        None,
        Short,
        Long,
        Week
    }
}
