/*
 * Link view model contract: selectable content that compares through IEquatable, with settable
 * IRuntimeId identifiers and a settable link type.
 */
using DotNetApiInterface;
using System;

namespace WinGuiV4.ViewModel {
    public interface ILinkViewModel : ISelectedContentOperator, IEquatable<ILinkViewModel> {
        bool IsHighlighted { get; set; }
        bool IsInvitationLink { get; }
        IRuntimeId TresorId { get; set; }
        IRuntimeId Id { get; set; }
        LinkTypes LinkType { get; set; }
    }
}
