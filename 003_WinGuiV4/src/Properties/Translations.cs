namespace WinGuiV4.Properties.Translations {
    // AuthHandlerModel, IRmsModel and VersionSentinelViewModel import this namespace;
    // none of them uses a member of it yet. A namespace exists only through a type.
    internal static class Translations {
    }
}
