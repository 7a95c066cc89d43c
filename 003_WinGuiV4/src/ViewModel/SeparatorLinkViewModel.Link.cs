using DotNetApiInterface;

namespace WinGuiV4.ViewModel
{
    /// <summary>
    /// A separator in a list of links: no link of its own, equal only to itself.
    /// </summary>
    public partial class SeparatorLinkViewModel
    {
        public bool IsHighlighted { get; set; }
        public bool IsInvitationLink { get { return false; } }
        public IRuntimeId TresorId { get; set; }
        public IRuntimeId Id { get; set; }
        public LinkTypes LinkType { get; set; }

        public SelectedContentType GetContentType()
        {
            return SelectedContentType.None;
        }

        public bool Equals(ILinkViewModel other)
        {
            return ReferenceEquals(this, other);
        }
    }
}
