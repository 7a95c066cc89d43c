/*
 * Separator entry in the tresor list that reports its kind as Separator and keeps its construction
 * text in SeparatorText. The constructor passes the text, host and id to the base, then clears Id.
 */
using DotNetApiInterface;
using System;

namespace WinGuiV4.ViewModel
{
    public class SeparatorTresorViewModel : CommonTresorViewModel
    {
        public override TresorVmType getTresorVmType()
        {
            return TresorVmType.Separator;
        }

        public string SeparatorText
        {
            get { return this.separatorText; }
            set
            {
                if ((string.Equals(this.separatorText, value, StringComparison.Ordinal)) == false)
                {
                    this.separatorText = value;
                    NotifyPropertyChanged("SeparatorText");
                }
            }
        }

        string separatorText;

        public SeparatorTresorViewModel(string separatorText, MainWindowViewModel host, IRuntimeId id)
            : base(separatorText, host, id)
        {
            SeparatorText = separatorText;
            // Id is cleared after the base constructor has run, so it ends as null whatever id was
            // passed.
            Id = null;
        }

        public override void Dispose()
        {
            // Disposing only drops the reference to the host.
            Host = null;
        }
    }
}
