/*
 * Presents a tresor that the user was fired from, or that was deleted or erased, as a
 * CommonTresorViewModel of the FiredOrDeleted type. The constructor stores the two status flags
 * and wires two commands. The leave command hands this view-model to the host's
 * LeaveBecauseOfFireOrDeleteTresor command, and the support command opens a web page.
 * CanBeLeftTheFiredOrDeleted is derived from both flags, so each flag setter raises a notification
 * for it as well as for itself.
 */
using System.Windows.Input;
using DotNetApiInterface;
using WinGuiV4;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
  public class FiredOrDeletedTresorViewModel : CommonTresorViewModel
  {
    public override TresorVmType TresorVmType
    {
      get { return TresorVmType.FiredOrDeleted; }
    }

    ICommand _leaveBecauseOfFireOrDeleteTresor;
    public ICommand LeaveBecauseOfFireOrDeleteTresor
    {
      get { return _leaveBecauseOfFireOrDeleteTresor; }
      set
      {
        if (_leaveBecauseOfFireOrDeleteTresor == value) return;
        _leaveBecauseOfFireOrDeleteTresor = value;
        NotifyPropertyChanged("LeaveBecauseOfFireOrDeleteTresor");
      }
    }
    ICommand _contactSupportCommand;
    public ICommand ContactSupportCommand
    {
      get { return _contactSupportCommand; }
      set
      {
        if (_contactSupportCommand == value) return;
        _contactSupportCommand = value;
        NotifyPropertyChanged("ContactSupportCommand");
      }
    }

    public FiredOrDeletedTresorViewModel(string name, TresorsViewModel host, IRuntimeId id, bool isFiredOrDeleted, bool isErased)
      : base(name, host, id)
    {
      IconType = TresorIconTypes.Init;

      IsFiredOrDeleted = isFiredOrDeleted;
      IsErased = isErased;
      
      // Host is read each time the command executes, not when the command is built, so Host must
      // still be set then (Dispose clears it); passing this tells the host which tresor to leave.
      LeaveBecauseOfFireOrDeleteTresor = new DelegateCommand(a => Host.LeaveBecauseOfFireOrDeleteTresor.Execute(this));

      ContactSupportCommand = new DelegateCommand((a) => CommonUtils.NavigateToWebsite(@"https://support.vendor.example/requests/anonymous/new"));    
    }


    bool _IsFiredOrDeleted;
    public bool IsFiredOrDeleted
    {
      get { return _IsFiredOrDeleted; }
      set
      {
        if (_IsFiredOrDeleted == value) return;
        _IsFiredOrDeleted = value;
        // The computed property has no backing field, so without this notification bound views
        // would keep showing its old value.
        NotifyPropertyChanged("CanBeLeftTheFiredOrDeleted");
        NotifyPropertyChanged("IsFiredOrDeleted");
      }
    }
    
    bool _IsErased;
    public bool IsErased
    {
      get { return _IsErased; }
      set
      {
        if (_IsErased == value) return;
        _IsErased = value;
        NotifyPropertyChanged("CanBeLeftTheFiredOrDeleted");
        NotifyPropertyChanged("IsErased");
      }
    }
    
    /// <summary>
    /// True when either flag is set; for example, fired false and erased true gives true.
    /// </summary>
    public bool CanBeLeftTheFiredOrDeleted
    {
      get { return IsFiredOrDeleted || IsErased; }
    }

    public override void Dispose()
    {
      // Only drops the host reference, which the leave command reads at execution time.
      Host = null;
    }
  }
}
