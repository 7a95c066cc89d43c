/*
 * Shared owner of a roaming profile, exposed as a const shared owner of its state record.
 * Construction simply forwards the native pointer to RoamingProfileWrapper.
 */
#pragma warning disable 1591

using Enums = DotNetApiInterface.Enums;
using System.Runtime.ExceptionServices;
using System.Security;
using DotNetApiInterface;
namespace CoreManagedWrapper
{
/// <summary>
/// C++: Garrimex::WConstRoamingProfileHandler_OwnerWrapper
/// </summary>
public unsafe partial class RoamingProfileSharedOwner : RoamingProfileWrapper, IConstSharedOwner<IStateRecord<Enums.RoamingProfileState, ARoamingProfileData>>
{
  public	RoamingProfileSharedOwner (Garrimex.Util.NativeRoamingProfile* p) : base(p)
  {
  }
}
}
