/*
 * Exposes a native group of file activities through ADetailedFileActivityGroup, reading each
 * property on demand from the record that Module1.GetNativeActivity returns for real(). Unlike the
 * single-activity wrapper it has no change stamp, timestamp or version. Per-occurrence detail
 * comes from the occurrences field instead.
 */
using Enums = DotNetApiInterface.Enums;
using System;
using Garrimex.API;
using DotNetApiInterface;

namespace CoreManagedWrapper
{
    unsafe class WDetailedFileActivityGroup : NativeFileActivityGroupHolder, ADetailedFileActivityGroup
    {
        public virtual string ModifierUserEmail
        {
            get
            {
                return Module1.ToManagedString(&Module1.GetNativeActivity(real())->modifier_user_email_);
            }
        }

        public virtual Enums.ActivityAction Action
        {
            get
            {
                return (Enums.ActivityAction)Module1.GetNativeActivity(real())->action_;
            }
        }
        public virtual Enums.ActivityCategory Category
        {
            get
            {
                return Module1.GetActivityCategory(Module1.GetNativeActivity(real()));
            }
        }
        public string FilePath
        {
            get
            {
                return Module1.ToManagedString(Module1.GetRelPathString(&Module1.GetNativeActivity(real())->rel_path_));
            }
        }
        public virtual AActivityOccurrence[] Occurrences
        {
            get
            {
                // ToOccurrenceArray is called on every read of this property, so a caller that
                // iterates should store the result once.
                return Module1.ToOccurrenceArray(&Module1.GetNativeActivity(real())->occurrences_);
            }
        }

        public WDetailedFileActivityGroup(Garrimex.Util.FileActivityGroupPtr* f) : base(f) { }
    }
}
