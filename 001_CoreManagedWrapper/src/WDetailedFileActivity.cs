/*
 * Exposes one native file activity record through ADetailedFileActivity. Each getter passes real()
 * to Module1.GetNativeActivity and reads one field of the result, converting strings, timestamps
 * and the relative path with Module1 helpers. No value is cached, so each read calls into Module1
 * again.
 */
using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Garrimex.API;

namespace CoreManagedWrapper
{
    unsafe class WDetailedFileActivity : NativeFileActivityHolder, ADetailedFileActivity
    {
        public virtual string ModifierUserEmail
        {
            get
            {
                return Module1.ToManagedString(&Module1.GetNativeActivity(real())->modifier_user_email_);
            }
        }
        public virtual ActivityAction Action
        {
            get
            {
                // The enum cast does no range check, so an unknown native action code comes
                // through as an undefined ActivityAction value.
                return (ActivityAction)Module1.GetNativeActivity(real())->action_;
            }
        }
        public virtual ActivityCategory Category
        {
            get
            {
                return Module1.GetActivityCategory(Module1.GetNativeActivity(real()));
            }
        }
        public long ChangeStamp
        {
            get
            {
                return Module1.GetNativeActivity(real())->change_stamp_;
            }
        }
        public DateTime Timestamp
        {
            get
            {
                return Module1.ToManagedDateTime(&Module1.GetNativeActivity(real())->timestamp_);
            }
        }
        public string FilePath
        {
            get
            {
                // The path takes two steps: GetRelPathString first, then ToManagedString.
                return Module1.ToManagedString(Module1.GetRelPathString(&Module1.GetNativeActivity(real())->rel_path_));
            }
        }
        public long Version
        {
            get
            {
                return Module1.GetNativeActivity(real())->version_;
            }
        }

        public WDetailedFileActivity(Garrimex.Util.FileActivityPtr* f) : base(f) { }
    }
}
