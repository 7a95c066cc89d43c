/*
 * Exposes one native permission-change activity through ADetailedPermissionActivity. It has the
 * same email, action, category, change stamp and timestamp getters as the file activity wrapper.
 * It adds the subject user's email and the from and to permission values. Each getter looks up the
 * native record through Module1.GetNativeActivity(real()) on every call and converts or casts a
 * single field.
 */
using System;
using Garrimex.API;
using Garrimex.Util;
using DotNetApiInterface;

using ActivityAction = DotNetApiInterface.Enums.ActivityAction;
using ActivityCategory = DotNetApiInterface.Enums.ActivityCategory;
using PermissionType = DotNetApiInterface.Enums.PermissionType;

namespace CoreManagedWrapper
{
    unsafe class WDetailedPermissionActivity : NativePermissionActivityHolder, ADetailedPermissionActivity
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
        public System.DateTime Timestamp
        {
            get
            {
                return Module1.ToManagedDateTime(&Module1.GetNativeActivity(real())->timestamp_);
            }
        }
        public string SubjectUserEmail
        {
            get
            {
                return Module1.ToManagedString(&Module1.GetNativeActivity(real())->subject_user_email_);
            }
        }
        public PermissionType FromPermission
        {
            get
            {
                // Both permission casts are unchecked, so a native code outside PermissionType's
                // members passes through as an undefined value rather than throwing.
                return (PermissionType)Module1.GetNativeActivity(real())->from_permission_;
            }
        }
        public PermissionType ToPermission
        {
            get
            {
                return (PermissionType)Module1.GetNativeActivity(real())->to_permission_;
            }
        }

        public WDetailedPermissionActivity(PermissionActivityPtr* f) : base(f) { }
    }
}
