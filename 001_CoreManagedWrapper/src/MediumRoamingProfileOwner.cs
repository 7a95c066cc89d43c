/*
 * A roaming-profile owner built on MediumRoamingProfileHandle. Its constructor only passes the brk
 * pointer to the base constructor.
 */
namespace CoreManagedWrapper
{
    public unsafe partial class MediumRoamingProfileOwner : MediumRoamingProfileHandle, DotNetApiInterface.ISharedOwner<DotNetApiInterface.IConstRoamingProfile, DotNetApiInterface.IRoamingProfile>
    {
        public MediumRoamingProfileOwner(Garrimex.Util.brk* p) : base(p)
        {
        }
    }
}
