/*
 * Gives the user interface typed, static access to localized text stored as an embedded resource
 * in this assembly. The first read of any string creates one ResourceManager and caches it in a
 * static field. After that, every string property asks that manager for the entry whose key equals
 * the property's own name, passing the shared culture override. Setting Culture before reading
 * changes which localized variant every later read returns; leaving it null lets the manager use
 * the calling thread's UI culture. The properties hold no state of their own, so callers may read
 * them in any order and as often as they like.
 */
namespace WinGuiV4.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        /// <summary>
        /// Lazily filled cache for the manager. It stays null until the ResourceManager getter
        /// first runs. After that the same instance is handed out for the life of the process,
        /// because nothing in this class resets it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Culture override passed to every GetString call in this class. It starts null, which
        /// makes ResourceManager fall back to the calling thread's CurrentUICulture. Because the
        /// field is static, a value set here applies to every caller in the process, not just one
        /// window or thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        /// <summary>
        /// The constructor is internal and empty because every member is static. Code outside the
        /// assembly therefore cannot create instances. The attribute keeps the
        /// uncalled-private-code analysis rule from flagging a constructor nothing invokes.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        /// <summary>
        /// Exposes the shared manager for code that needs an entry with no typed property, for
        /// example a key name built at runtime. EditorBrowsable Advanced hides it from default
        /// completion lists, but it stays public and callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // This null check makes creation lazy: building the manager and locating the
                // embedded resource happen on the first string read, not when the type loads.
                // ReferenceEquals tests identity directly, so no overloaded equality operator can
                // affect the check.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the manifest name of the embedded neutral
                    // resources, namespace plus class name. If it differs, the first GetString
                    // throws MissingManifestResourceException instead of returning a string. The
                    // assembly holding this class is where the neutral entries are read, and the
                    // anchor from which culture-specific satellite assemblies are located.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WinGuiV4.Properties.Resources", typeof(Resources).Assembly);
                    // The field is assigned only after the constructor has returned, through the
                    // local, so it never points at a partly built manager.
                    resourceMan = temp;
                }
                // Later reads skip construction and reuse the cached instance, which keeps its own
                // per-culture cache of loaded resource sets between calls.
                return resourceMan;
            }
        }

        /// <summary>
        /// Read/write culture used by every string property below. EditorBrowsable Advanced keeps
        /// it out of the default completion list without restricting access.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the raw field, so a null result means no override has been set, not that
                // the culture is unknown.
                return resourceCulture;
            }
            set {
                // No validation or notification happens here. Strings fetched earlier keep their
                // old language, so text that should follow the new culture must be read again.
                // Example: with this set to fr-FR, a lookup tries fr-FR, then fr, then the neutral
                // resources, and stops at the first level holding the key.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Every string property follows this shape: a key literal equal to the property name,
        /// passed with resourceCulture to GetString. GetString walks the culture fallback chain and
        /// returns null when no level holds the key. Lookup is by exact, case-sensitive name, so
        /// changing the literal without renaming the stored entry gives null at runtime rather than
        /// a build error.
        /// </summary>
        public static string AccountPortal_FailedToGetUrl {
            get {
                // Each read performs a fresh lookup and caches nothing in a field, which is why a
                // Culture change shows up on the very next read.
                return ResourceManager.GetString("AccountPortal_FailedToGetUrl", resourceCulture);
            }
        }
        /// <summary>
        /// Like every getter here, this one returns null if the entry is absent from every culture
        /// in the chain. Passing that null as the format string to string.Format throws
        /// ArgumentNullException, so formatting callers meet a missing entry as an exception.
        /// </summary>
        public static string AccountPortal_NetworkError {
            get {
                return ResourceManager.GetString("AccountPortal_NetworkError", resourceCulture);
            }
        }
        /// <summary>
        /// Each AccountPortal_ key is a separate entry, so translations can diverge per key even
        /// where the neutral wording is close.
        /// </summary>
        public static string AccountPortal_SignIn {
            get {
                return ResourceManager.GetString("AccountPortal_SignIn", resourceCulture);
            }
        }
        public static string AccountPortal_SigningIn {
            get {
                return ResourceManager.GetString("AccountPortal_SigningIn", resourceCulture);
            }
        }
        /// <summary>
        /// The Admin and non-Admin header keys are distinct entries. Picking between them is left
        /// to the caller, since this class contains no logic beyond the lookup.
        /// </summary>
        public static string AccountPortal_SigningInAdminHeader {
            get {
                return ResourceManager.GetString("AccountPortal_SigningInAdminHeader", resourceCulture);
            }
        }
        public static string AccountPortal_SigningInHeader {
            get {
                return ResourceManager.GetString("AccountPortal_SigningInHeader", resourceCulture);
            }
        }
        /// <summary>
        /// The AccountPortalLoader_ prefix is just part of the key text. Keys with this prefix and
        /// with AccountPortal_ go through the same manager and culture, so the split affects naming
        /// only, not where the text comes from.
        /// </summary>
        public static string AccountPortalLoader_AdminDescription {
            get {
                return ResourceManager.GetString("AccountPortalLoader_AdminDescription", resourceCulture);
            }
        }
        public static string AccountPortalLoader_Description {
            get {
                return ResourceManager.GetString("AccountPortalLoader_Description", resourceCulture);
            }
        }
        /// <summary>
        /// Any placeholder tokens inside the stored text are returned untouched. Filling them is
        /// the caller's job, with arguments that match the stored pattern.
        /// </summary>
        public static string AccountPortalLoader_LoadingMore {
            get {
                return ResourceManager.GetString("AccountPortalLoader_LoadingMore", resourceCulture);
            }
        }
        public static string AccountPortalLoader_LoggingIn {
            get {
                return ResourceManager.GetString("AccountPortalLoader_LoggingIn", resourceCulture);
            }
        }
        public static string AccountPortalLoader_VisitAdminCenter {
            get {
                return ResourceManager.GetString("AccountPortalLoader_VisitAdminCenter", resourceCulture);
            }
        }
        public static string AccountPortalLoader_VisitMyAccount {
            get {
                return ResourceManager.GetString("AccountPortalLoader_VisitMyAccount", resourceCulture);
            }
        }
        /// <summary>
        /// Activity_ keys live in the same neutral resource set as the ActivityWall_ keys further
        /// down. No prefix maps to a different manager, file or culture.
        /// </summary>
        public static string Activity_File_Added {
            get {
                return ResourceManager.GetString("Activity_File_Added", resourceCulture);
            }
        }
        public static string Activity_File_Deleted {
            get {
                return ResourceManager.GetString("Activity_File_Deleted", resourceCulture);
            }
        }
        public static string Activity_File_Edited {
            get {
                return ResourceManager.GetString("Activity_File_Edited", resourceCulture);
            }
        }
        public static string Activity_File_GetLink {
            get {
                return ResourceManager.GetString("Activity_File_GetLink", resourceCulture);
            }
        }
        /// <summary>
        /// Returns whatever text is stored under this exact key. Nothing here substitutes it for
        /// another key when a different lookup fails; any such choice happens in calling code.
        /// </summary>
        public static string Activity_File_Unknown {
            get {
                return ResourceManager.GetString("Activity_File_Unknown", resourceCulture);
            }
        }
        /// <summary>
        /// Download and Downloading are independent keys. Nothing here links them, so changing one
        /// entry leaves the other as it was.
        /// </summary>
        public static string Activity_FileVersion_Download {
            get {
                return ResourceManager.GetString("Activity_FileVersion_Download", resourceCulture);
            }
        }
        public static string Activity_FileVersion_Downloading {
            get {
                return ResourceManager.GetString("Activity_FileVersion_Downloading", resourceCulture);
            }
        }
        public static string Activity_FileVersion_ModifiedBy {
            get {
                return ResourceManager.GetString("Activity_FileVersion_ModifiedBy", resourceCulture);
            }
        }
        /// <summary>
        /// A key ending in _You is a stand-alone entry, not derived from the key without that
        /// suffix. The getter adds and removes nothing, so choosing between the two variants
        /// happens entirely in calling code.
        /// </summary>
        public static string Activity_FileVersion_ModifiedOrCreatedBy {
            get {
                return ResourceManager.GetString("Activity_FileVersion_ModifiedOrCreatedBy", resourceCulture);
            }
        }
        public static string Activity_FileVersion_ModifiedOrCreatedBy_You {
            get {
                return ResourceManager.GetString("Activity_FileVersion_ModifiedOrCreatedBy_You", resourceCulture);
            }
        }
        /// <summary>
        /// Permission texts are fetched as raw stored patterns, with the same culture fallback and
        /// null-on-missing behaviour as the other getters.
        /// </summary>
        public static string Activity_Permission_ChangeContinue {
            get {
                return ResourceManager.GetString("Activity_Permission_ChangeContinue", resourceCulture);
            }
        }
        public static string Activity_Permission_Changed {
            get {
                return ResourceManager.GetString("Activity_Permission_Changed", resourceCulture);
            }
        }
        /// <summary>
        /// The key text is passed verbatim, including the word Tresor as it stands, so the stored
        /// entry must carry the same spelling and casing.
        /// </summary>
        public static string Activity_Permission_CreatedTresor {
            get {
                return ResourceManager.GetString("Activity_Permission_CreatedTresor", resourceCulture);
            }
        }
        public static string Activity_Permission_Declined {
            get {
                return ResourceManager.GetString("Activity_Permission_Declined", resourceCulture);
            }
        }
        public static string Activity_Permission_Invited {
            get {
                return ResourceManager.GetString("Activity_Permission_Invited", resourceCulture);
            }
        }
        public static string Activity_Permission_InvitedContinue {
            get {
                return ResourceManager.GetString("Activity_Permission_InvitedContinue", resourceCulture);
            }
        }
        public static string Activity_Permission_Joined {
            get {
                return ResourceManager.GetString("Activity_Permission_Joined", resourceCulture);
            }
        }
        public static string Activity_Permission_Left {
            get {
                return ResourceManager.GetString("Activity_Permission_Left", resourceCulture);
            }
        }
        public static string Activity_Permission_Removed {
            get {
                return ResourceManager.GetString("Activity_Permission_Removed", resourceCulture);
            }
        }
        /// <summary>
        /// ActivityWall_ keys make up most of the class. Their getters all follow the one pattern,
        /// so the notes here on lookup, fallback and null apply to each of them.
        /// </summary>
        public static string ActivityWall_CreatedTresorGeneral {
            get {
                return ResourceManager.GetString("ActivityWall_CreatedTresorGeneral", resourceCulture);
            }
        }
        /// <summary>
        /// Part1 and Part2 are separate entries returned one at a time. Joining them, and deciding
        /// what goes between them, is done by whoever reads both.
        /// </summary>
        public static string ActivityWall_EmptyState_Part1 {
            get {
                return ResourceManager.GetString("ActivityWall_EmptyState_Part1", resourceCulture);
            }
        }
        public static string ActivityWall_EmptyState_Part2 {
            get {
                return ResourceManager.GetString("ActivityWall_EmptyState_Part2", resourceCulture);
            }
        }
        /// <summary>
        /// The Enum_ keys are plain string lookups. This class holds no table from values to keys,
        /// so any code choosing one of these by name has to use exactly the spelling written here.
        /// </summary>
        public static string ActivityWall_Enum_AllActivity {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_AllActivity", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_AllFileActivity {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_AllFileActivity", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_AllMemberActivity {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_AllMemberActivity", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_FilesAdded {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_FilesAdded", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_FilesDeleted {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_FilesDeleted", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_FilesEdited {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_FilesEdited", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_MembersJoined {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_MembersJoined", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_MembersLeft {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_MembersLeft", resourceCulture);
            }
        }
        public static string ActivityWall_Enum_MembersRoleChanged {
            get {
                return ResourceManager.GetString("ActivityWall_Enum_MembersRoleChanged", resourceCulture);
            }
        }
        /// <summary>
        /// The export keys resolve the same way as every other key, with no special handling for
        /// dialog titles or file extensions.
        /// </summary>
        public static string ActivityWall_ExportDialogTitle {
            get {
                return ResourceManager.GetString("ActivityWall_ExportDialogTitle", resourceCulture);
            }
        }
        /// <summary>
        /// The lowercase f in ExportfileExtension is part of the key. Lookup is case-sensitive, so
        /// the property name, the literal and the stored entry must keep that casing in step.
        /// </summary>
        public static string ActivityWall_ExportfileExtension {
            get {
                return ResourceManager.GetString("ActivityWall_ExportfileExtension", resourceCulture);
            }
        }
        public static string ActivityWall_ExportHistory {
            get {
                return ResourceManager.GetString("ActivityWall_ExportHistory", resourceCulture);
            }
        }
        public static string ActivityWall_ExportingHistory {
            get {
                return ResourceManager.GetString("ActivityWall_ExportingHistory", resourceCulture);
            }
        }
        /// <summary>
        /// Error texts such as this one are fetched on demand. If read while handling a failure,
        /// they still go through the manager, which on first use may itself need to load the
        /// resource set.
        /// </summary>
        public static string ActivityWall_ExportLocationOpenFailed {
            get {
                return ResourceManager.GetString("ActivityWall_ExportLocationOpenFailed", resourceCulture);
            }
        }
        public static string ActivityWall_FailedToExport {
            get {
                return ResourceManager.GetString("ActivityWall_FailedToExport", resourceCulture);
            }
        }
        /// <summary>
        /// File actions here come as four keys each: plain, _Unresolved, _Unresolved_You and _You.
        /// Suffixes are not combined at runtime; every combination is its own stored entry and its
        /// own property. Example: the Added action reads ActivityWall_File_Added,
        /// ActivityWall_File_Added_Unresolved, ActivityWall_File_Added_Unresolved_You and
        /// ActivityWall_File_Added_You.
        /// </summary>
        public static string ActivityWall_File_Added {
            get {
                return ResourceManager.GetString("ActivityWall_File_Added", resourceCulture);
            }
        }
        public static string ActivityWall_File_Added_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Added_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Added_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Added_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Added_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Added_You", resourceCulture);
            }
        }
        /// <summary>
        /// The Copied set repeats the four-key pattern. A new file action that should match the
        /// existing layout needs four stored entries and four getters like these.
        /// </summary>
        public static string ActivityWall_File_Copied {
            get {
                return ResourceManager.GetString("ActivityWall_File_Copied", resourceCulture);
            }
        }
        public static string ActivityWall_File_Copied_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Copied_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Copied_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Copied_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Copied_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Copied_You", resourceCulture);
            }
        }
        /// <summary>
        /// Deleted follows the same four-variant layout, each key resolving independently through
        /// the shared culture.
        /// </summary>
        public static string ActivityWall_File_Deleted {
            get {
                return ResourceManager.GetString("ActivityWall_File_Deleted", resourceCulture);
            }
        }
        public static string ActivityWall_File_Deleted_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Deleted_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Deleted_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Deleted_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Deleted_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Deleted_You", resourceCulture);
            }
        }
        /// <summary>
        /// Edited keeps the same layout. A translation missing for one variant falls back to the
        /// neutral text for that variant only, so the other three may still come back localized.
        /// </summary>
        public static string ActivityWall_File_Edited {
            get {
                return ResourceManager.GetString("ActivityWall_File_Edited", resourceCulture);
            }
        }
        public static string ActivityWall_File_Edited_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Edited_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Edited_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Edited_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Edited_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Edited_You", resourceCulture);
            }
        }
        /// <summary>
        /// Moved and Renamed below use identical getters. Any difference between their texts lives
        /// only in the stored entries.
        /// </summary>
        public static string ActivityWall_File_Moved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Moved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Moved_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Moved_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Moved_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Moved_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Moved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Moved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Renamed {
            get {
                return ResourceManager.GetString("ActivityWall_File_Renamed", resourceCulture);
            }
        }
        public static string ActivityWall_File_Renamed_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Renamed_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Renamed_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Renamed_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Renamed_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Renamed_You", resourceCulture);
            }
        }
        /// <summary>
        /// Restored closes the four-variant file-action keys; the keys that follow use other
        /// shapes.
        /// </summary>
        public static string ActivityWall_File_Restored {
            get {
                return ResourceManager.GetString("ActivityWall_File_Restored", resourceCulture);
            }
        }
        public static string ActivityWall_File_Restored_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_File_Restored_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_File_Restored_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Restored_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_File_Restored_You {
            get {
                return ResourceManager.GetString("ActivityWall_File_Restored_You", resourceCulture);
            }
        }
        /// <summary>
        /// Single keys like this one have no suffix variants and return one text for all callers.
        /// </summary>
        public static string ActivityWall_FilesHidden {
            get {
                return ResourceManager.GetString("ActivityWall_FilesHidden", resourceCulture);
            }
        }
        /// <summary>
        /// Filter labels share the culture override with everything else, so switching Culture
        /// changes them on their next read too.
        /// </summary>
        public static string ActivityWall_Filter_Everyone {
            get {
                return ResourceManager.GetString("ActivityWall_Filter_Everyone", resourceCulture);
            }
        }
        public static string ActivityWall_FilterByModifier {
            get {
                return ResourceManager.GetString("ActivityWall_FilterByModifier", resourceCulture);
            }
        }
        public static string ActivityWall_FilterByType {
            get {
                return ResourceManager.GetString("ActivityWall_FilterByType", resourceCulture);
            }
        }
        /// <summary>
        /// Group_Files_ keys come in pairs, plain and _You, without the _Unresolved variants used
        /// by the single-file keys above.
        /// </summary>
        public static string ActivityWall_Group_Files_Added {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Added", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Added_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Added_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Copied {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Copied", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Copied_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Copied_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Deleted {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Deleted", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Deleted_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Deleted_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Edited {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Edited", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Edited_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Edited_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Moved {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Moved", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Moved_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Moved_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Renamed {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Renamed", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Renamed_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Renamed_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Restored {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Restored", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Files_Restored_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Files_Restored_You", resourceCulture);
            }
        }
        /// <summary>
        /// InvitationLinks_ group keys resolve through the same manager. Their suffix layout is
        /// whatever the stored entries and these getters define, since no variant is built at
        /// runtime.
        /// </summary>
        public static string ActivityWall_Group_InvitationLinks_Accepted {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Accepted", resourceCulture);
            }
        }
        public static string ActivityWall_Group_InvitationLinks_Created {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Created", resourceCulture);
            }
        }
        public static string ActivityWall_Group_InvitationLinks_Created_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Created_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_InvitationLinks_Modified {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Modified", resourceCulture);
            }
        }
        public static string ActivityWall_Group_InvitationLinks_Modified_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Modified_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_InvitationLinks_Revoked {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Revoked", resourceCulture);
            }
        }
        public static string ActivityWall_Group_InvitationLinks_Revoked_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_InvitationLinks_Revoked_You", resourceCulture);
            }
        }
        /// <summary>
        /// Group_Links_ keys are distinct from the Group_InvitationLinks_ keys above. Sharing a
        /// word in the name does not make one a fallback for the other.
        /// </summary>
        public static string ActivityWall_Group_Links_Created {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Created", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Created_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Created_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Downloaded {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Downloaded", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Downloaded_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Downloaded_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Extended {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Extended", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Extended_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Extended_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Removed_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Removed_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Links_Revoked {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Links_Revoked", resourceCulture);
            }
        }
        /// <summary>
        /// Group_Members_ keys are fetched one per call. Nothing here counts members or chooses
        /// singular or plural forms; that is done by whoever reads them.
        /// </summary>
        public static string ActivityWall_Group_Members_Declined {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Declined", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_Invited {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Invited", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_Invited_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Invited_You", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_Joined {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Joined", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_Left {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Left", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_PermissionChanged {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_PermissionChanged", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_Removed {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Removed", resourceCulture);
            }
        }
        public static string ActivityWall_Group_Members_Removed_You {
            get {
                return ResourceManager.GetString("ActivityWall_Group_Members_Removed_You", resourceCulture);
            }
        }
        /// <summary>
        /// Header_Activity and Header_Versions are separate entries, each localized on its own.
        /// </summary>
        public static string ActivityWall_Header_Activity {
            get {
                return ResourceManager.GetString("ActivityWall_Header_Activity", resourceCulture);
            }
        }
        public static string ActivityWall_Header_Versions {
            get {
                return ResourceManager.GetString("ActivityWall_Header_Versions", resourceCulture);
            }
        }
        /// <summary>
        /// The InvitationLink keys without a Group_ prefix are independent of the grouped keys
        /// above, even where the rest of the name matches.
        /// </summary>
        public static string ActivityWall_InvitationLinkAccepted {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkAccepted", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkAccepted_You {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkAccepted_You", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkCreated {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkCreated", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkInvited {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkInvited", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkInvited_You {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkInvited_You", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkModified {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkModified", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkModified_You {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkModified_You", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkMoreInvited {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkMoreInvited", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkRevoke {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkRevoke", resourceCulture);
            }
        }
        public static string ActivityWall_InvitationLinkRevoke_You {
            get {
                return ResourceManager.GetString("ActivityWall_InvitationLinkRevoke_You", resourceCulture);
            }
        }
        /// <summary>
        /// The period labels, such as LastMonth, LastWeek and LastYear here, and Today, ThisWeek,
        /// ThisMonth, ThisYear and Older further down, are plain lookups. Deciding which label fits
        /// a given date happens outside this class.
        /// </summary>
        public static string ActivityWall_LastMonth {
            get {
                return ResourceManager.GetString("ActivityWall_LastMonth", resourceCulture);
            }
        }
        public static string ActivityWall_LastWeek {
            get {
                return ResourceManager.GetString("ActivityWall_LastWeek", resourceCulture);
            }
        }
        public static string ActivityWall_LastYear {
            get {
                return ResourceManager.GetString("ActivityWall_LastYear", resourceCulture);
            }
        }
        /// <summary>
        /// This text is fetched like any other. Any limit it refers to is enforced elsewhere, not
        /// by this getter.
        /// </summary>
        public static string ActivityWall_LimitReached {
            get {
                return ResourceManager.GetString("ActivityWall_LimitReached", resourceCulture);
            }
        }
        /// <summary>
        /// Link_ keys, with an underscore, repeat the four-variant layout of the file actions. They
        /// are different keys from the LinkCreated-style names below, because the underscore is
        /// part of the exact lookup name.
        /// </summary>
        public static string ActivityWall_Link_Created {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Created", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Created_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Created_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Created_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Created_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Created_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Created_You", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Downloaded {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Downloaded", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Downloaded_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Downloaded_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Downloaded_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Downloaded_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Downloaded_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Downloaded_You", resourceCulture);
            }
        }
        /// <summary>
        /// Modified follows the same four-variant layout, each variant resolved on its own.
        /// </summary>
        public static string ActivityWall_Link_Modified {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Modified", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Modified_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Modified_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Modified_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Modified_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Modified_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Modified_You", resourceCulture);
            }
        }
        /// <summary>
        /// Revoked completes the four-variant Link_ keys, with the same null-on-missing behaviour
        /// as the rest.
        /// </summary>
        public static string ActivityWall_Link_Revoked {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Revoked", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Revoked_Unresolved {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Revoked_Unresolved", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Revoked_Unresolved_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Revoked_Unresolved_You", resourceCulture);
            }
        }
        public static string ActivityWall_Link_Revoked_You {
            get {
                return ResourceManager.GetString("ActivityWall_Link_Revoked_You", resourceCulture);
            }
        }
        /// <summary>
        /// LinkCreated, LinkDownloaded, LinkModified and LinkRevoked have no underscore after Link.
        /// Swapping one spelling for the other in calling code silently reads a different entry.
        /// </summary>
        public static string ActivityWall_LinkCreated {
            get {
                return ResourceManager.GetString("ActivityWall_LinkCreated", resourceCulture);
            }
        }
        public static string ActivityWall_LinkDownloaded {
            get {
                return ResourceManager.GetString("ActivityWall_LinkDownloaded", resourceCulture);
            }
        }
        public static string ActivityWall_LinkModified {
            get {
                return ResourceManager.GetString("ActivityWall_LinkModified", resourceCulture);
            }
        }
        public static string ActivityWall_LinkRevoked {
            get {
                return ResourceManager.GetString("ActivityWall_LinkRevoked", resourceCulture);
            }
        }
        /// <summary>
        /// Loading_ keys are separate per stage. Nothing here advances or tracks a loading state;
        /// the caller reads whichever key fits its own state.
        /// </summary>
        public static string ActivityWall_Loading_Done {
            get {
                return ResourceManager.GetString("ActivityWall_Loading_Done", resourceCulture);
            }
        }
        public static string ActivityWall_Loading_Initializing {
            get {
                return ResourceManager.GetString("ActivityWall_Loading_Initializing", resourceCulture);
            }
        }
        public static string ActivityWall_Loading_Loading {
            get {
                return ResourceManager.GetString("ActivityWall_Loading_Loading", resourceCulture);
            }
        }
        /// <summary>
        /// The key keeps the spelling VerisonsDone exactly as the property name does. Changing only
        /// the literal or only the stored entry makes this getter return null.
        /// </summary>
        public static string ActivityWall_Loading_VerisonsDone {
            get {
                return ResourceManager.GetString("ActivityWall_Loading_VerisonsDone", resourceCulture);
            }
        }
        /// <summary>
        /// Member_ keys add a _TargetYou variant next to _You. PermissionChanged_You_TargetYou
        /// below carries both, and as with every suffix, each combination is a separate stored
        /// entry rather than one built at runtime.
        /// </summary>
        public static string ActivityWall_Member_ChangedPermission {
            get {
                return ResourceManager.GetString("ActivityWall_Member_ChangedPermission", resourceCulture);
            }
        }
        public static string ActivityWall_Member_ChangedPermission_TargetYou {
            get {
                return ResourceManager.GetString("ActivityWall_Member_ChangedPermission_TargetYou", resourceCulture);
            }
        }
        public static string ActivityWall_Member_CreatedTheTresor {
            get {
                return ResourceManager.GetString("ActivityWall_Member_CreatedTheTresor", resourceCulture);
            }
        }
        public static string ActivityWall_Member_CreatedTheTresor_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_CreatedTheTresor_You", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Declined {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Declined", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Declined_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Declined_You", resourceCulture);
            }
        }
        /// <summary>
        /// Invited has three keys: plain, _TargetYou and _You. Each resolves on its own, so a
        /// translation present for one does not imply the others exist in that culture.
        /// </summary>
        public static string ActivityWall_Member_Invited {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Invited", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Invited_TargetYou {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Invited_TargetYou", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Invited_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Invited_You", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Joined {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Joined", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Joined_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Joined_You", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Left {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Left", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Left_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Left_You", resourceCulture);
            }
        }
        public static string ActivityWall_Member_PermissionChanged_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_PermissionChanged_You", resourceCulture);
            }
        }
        /// <summary>
        /// This key carries both suffixes in one name, and lookup treats it as one opaque string
        /// like every other key.
        /// </summary>
        public static string ActivityWall_Member_PermissionChanged_You_TargetYou {
            get {
                return ResourceManager.GetString("ActivityWall_Member_PermissionChanged_You_TargetYou", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Removed {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Removed", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Removed_TargetYou {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Removed_TargetYou", resourceCulture);
            }
        }
        public static string ActivityWall_Member_Removed_You {
            get {
                return ResourceManager.GetString("ActivityWall_Member_Removed_You", resourceCulture);
            }
        }
        /// <summary>
        /// Older resolves like the other period labels. Placing it among them is up to the caller.
        /// </summary>
        public static string ActivityWall_Older {
            get {
                return ResourceManager.GetString("ActivityWall_Older", resourceCulture);
            }
        }
        /// <summary>
        /// Status texts like this one are read on demand, so they reflect Culture as it is at the
        /// moment of the call.
        /// </summary>
        public static string ActivityWall_ResolvingGroup {
            get {
                return ResourceManager.GetString("ActivityWall_ResolvingGroup", resourceCulture);
            }
        }
        public static string ActivityWall_ThisMonth {
            get {
                return ResourceManager.GetString("ActivityWall_ThisMonth", resourceCulture);
            }
        }
        public static string ActivityWall_ThisWeek {
            get {
                return ResourceManager.GetString("ActivityWall_ThisWeek", resourceCulture);
            }
        }
        public static string ActivityWall_ThisYear {
            get {
                return ResourceManager.GetString("ActivityWall_ThisYear", resourceCulture);
            }
        }
        /// <summary>
        /// Today is read the same way as ThisWeek, ThisMonth and ThisYear just above, through the
        /// shared manager and culture override.
        /// </summary>
        public static string ActivityWall_Today {
            get {
                return ResourceManager.GetString("ActivityWall_Today", resourceCulture);
            }
        }
        /// <summary>
        /// Getter order in this class has no effect on lookup, because each getter names its key
        /// directly. New entries can go anywhere, provided the property name, the literal and the
        /// stored entry agree exactly.
        /// </summary>
        public static string ActivityWall_UnresolvedFile {
            get {
                return ResourceManager.GetString("ActivityWall_UnresolvedFile", resourceCulture);
            }
        }
    }
}
