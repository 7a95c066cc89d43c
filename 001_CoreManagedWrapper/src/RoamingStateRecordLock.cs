/*
 * Read-lock wrapper over a roaming-profile state record. Its forced dispose decrements the
 * read-lock count in Converters first, then hands over to RoamingStateRecordWrapper for the actual
 * release.
 */
#pragma warning disable 1591

using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WConstRoamingProfileHandlerReadLock_ObjectCounted
/// </summary>
internal unsafe partial class RoamingStateRecordLock : RoamingStateRecordWrapper, ILockedObject<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>>
{
  /// <summary>
  /// The owner field has the same interface type that RoamingProfileSharedOwner implements.
  /// </summary>
  private IConstSharedOwner<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>> owner;
  public override void forceDispose ()
   {
    Converters.DecrementReadLockCount();
    base.forceDispose();
   }
  
}
}
