/*
 * Holds five long changestamps, one per activity kind, and gives them value equality: two
 * instances are equal only when all five stamps match, and the hash code mixes the same five
 * fields, so equal instances always hash alike.
 */
namespace DotNetApiInterface
{
	public abstract class AActivityChangestamps
	{
		public long FileChangestamp { get; protected set; }
		public long PermissionChangestamp { get; protected set; }
		public long EncryptedLinkChangestamp { get; protected set; }
		public long InvitationLinkChangestamp { get; protected set; }
		public long LiveLinkChangestamp { get; protected set; }
		
		
		/// <summary>
		/// Any AActivityChangestamps subclass passes the type test, so instances of two different
		/// derived types with the same stamps compare equal; a null argument fails the test and
		/// yields false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is AActivityChangestamps))
			{
				return false;
			}
			AActivityChangestamps otherChangestamps = (AActivityChangestamps)obj;
			return
				otherChangestamps.EncryptedLinkChangestamp.Equals(EncryptedLinkChangestamp) &&
				otherChangestamps.PermissionChangestamp.Equals(PermissionChangestamp) &&
				otherChangestamps.FileChangestamp.Equals(FileChangestamp) &&
				otherChangestamps.InvitationLinkChangestamp.Equals(InvitationLinkChangestamp) &&
				otherChangestamps.LiveLinkChangestamp.Equals(LiveLinkChangestamp);
		}

		/// <summary>
		/// Same five-field comparison as the override, but other is dereferenced directly, so
		/// callers must pass a non-null instance.
		/// </summary>
		protected bool Equals(AActivityChangestamps other)
		{
			return FileChangestamp == other.FileChangestamp && PermissionChangestamp == other.PermissionChangestamp && EncryptedLinkChangestamp == other.EncryptedLinkChangestamp && InvitationLinkChangestamp == other.InvitationLinkChangestamp && LiveLinkChangestamp == other.LiveLinkChangestamp;
		}

		public override int GetHashCode()
		{
			// Unchecked lets the multiply-and-xor chain wrap on overflow instead of throwing; each
			// step multiplies the running value by 397 before xoring in the next stamp, so the
			// order of the stamps affects the result.
			unchecked
			{
				var hashCode = FileChangestamp.GetHashCode();
				hashCode = (hashCode * 397) ^ PermissionChangestamp.GetHashCode();
				hashCode = (hashCode * 397) ^ EncryptedLinkChangestamp.GetHashCode();
				hashCode = (hashCode * 397) ^ InvitationLinkChangestamp.GetHashCode();
				hashCode = (hashCode * 397) ^ LiveLinkChangestamp.GetHashCode();
				return hashCode;
			}
		}
	}
}
