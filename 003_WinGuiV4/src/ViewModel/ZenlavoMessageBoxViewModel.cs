/*
 * Holds the state of a custom message box: main and second-line text, button captions, which
 * buttons show, the icon, an optional tick-box caption with its state, and flags for a support
 * line. Each setter ignores an unchanged value, comparing strings ordinally, and otherwise raises
 * a change notification for the bound view. Both constructors assign through these setters. Only
 * the parameterised constructor wires the contact-support command to open a support web page.
 */
using System;
using System.Windows.Input;
using WinGuiV4.GuiModel;
using WinGuiV4.Utilities;

namespace WinGuiV4.ViewModel
{
  public class ZenlavoMessageBoxViewModel : ViewModelBase
  {
    string   _okText;
    string   _cancelText;
    bool     _isOnlyOk;
    bool    _isOnlyCancel;
    string   _messageBoxText;
    MessageBoxIconTypes _messageBoxIconType;
    ICommand _contactSupportCommand;
    string   _secondLineText;
    string _tickText;
    bool   _ticked;
    bool _showSupportLine;
    bool _thirdLineIsShowSupport;

    public string OkText
    {
      get { return _okText; }
      set
      {
        // Ordinal equality treats null and the empty string as different, so replacing null with
        // "" still notifies.
        if (string.Equals(_okText, value, StringComparison.Ordinal)) return;
        _okText = value;
        NotifyPropertyChanged("OkText");
      }
    }

    public string CancelText
    {
      get { return _cancelText; }
      set
      {
        if (string.Equals(_cancelText, value, StringComparison.Ordinal)) return;
        _cancelText = value;
        NotifyPropertyChanged("CancelText");
      }
    }

    /// <summary>
    /// Set independently of IsOnlyCancel; the view reads both flags to choose which buttons appear.
    /// </summary>
    public bool IsOnlyOk
    {
      get { return _isOnlyOk; }
      set
      {
        if (_isOnlyOk == value) return;
        _isOnlyOk = value;
        NotifyPropertyChanged("IsOnlyOk");
      }
    }

    public bool IsOnlyCancel
    {
      get { return _isOnlyCancel; }
      set
      {
        if (_isOnlyCancel == value) return;
        _isOnlyCancel = value;
        NotifyPropertyChanged("IsOnlyCancel");
      }
    }

    public string MessageBoxText
    {
      get { return _messageBoxText; }
      set
        {
            if(string.Equals(_messageBoxText, value, StringComparison.Ordinal)) return;
            _messageBoxText = value;
            NotifyPropertyChanged("MessageBoxText");
        }
    }

    public MessageBoxIconTypes MessageBoxIconType
    {
      get { return _messageBoxIconType; }
      set
      {
        if (_messageBoxIconType == value) return;
        _messageBoxIconType = value;
        NotifyPropertyChanged("MessageBoxIconType");
      }
    }

    /// <summary>
    /// Stays null after the parameterless constructor, so a support link bound to it has no action
    /// until a caller assigns a command.
    /// </summary>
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

    public string SecondLineText
    {
      get { return _secondLineText; }
      set
      {
        if (string.Equals(_secondLineText, value, StringComparison.Ordinal)) return;
        _secondLineText = value;
        NotifyPropertyChanged("SecondLineText");
      }
    }

    public string TickText
    {
      get { return _tickText; }
      set
      {
        if (string.Equals(_tickText, value, StringComparison.Ordinal)) return;
        _tickText = value;
        NotifyPropertyChanged("TickText");
      }
    }

    /// <summary>
    /// State of the tick box captioned by TickText; neither constructor sets it, so it starts
    /// false.
    /// </summary>
    public bool Ticked
    {
      get { return _ticked; }
      set
      {
        if (_ticked == value) return;
        _ticked = value;
        NotifyPropertyChanged("Ticked");
      }
    }

    /// <summary>
    /// Neither support-line flag is enabled by either constructor; callers must set it after
    /// construction for a support line to show.
    /// </summary>
    public bool ShowSupportLine
    {
      get { return _showSupportLine; }
      set
      {
        if (_showSupportLine == value) return;
        _showSupportLine = value;
        NotifyPropertyChanged("ShowSupportLine");
      }
    }
    public bool ThirdLineIsShowSupport
    {
      get { return _thirdLineIsShowSupport; }
      set
      {
        if (_thirdLineIsShowSupport == value) return;
        _thirdLineIsShowSupport = value;
        NotifyPropertyChanged("ThirdLineIsShowSupport");
      }
    }

    /// <summary>
    /// Defaults are Ok and Cancel captions, both buttons shown, empty texts and the Error icon.
    /// Going through the setters raises notifications, though no view can be bound yet.
    /// </summary>
    public ZenlavoMessageBoxViewModel()
    {
      IsOnlyCancel = false;
      ThirdLineIsShowSupport = false;
      ShowSupportLine = false;
      OkText = "Ok";
      CancelText = "Cancel";
      IsOnlyOk = false;
      MessageBoxText = "";
      SecondLineText = "";
      TickText = "";
      MessageBoxIconType = MessageBoxIconTypes.Error;
    }
    /// <summary>
    /// TickText falls back to empty when null is passed, but secondLine and the button captions are
    /// stored as given, null included.
    /// </summary>
    public ZenlavoMessageBoxViewModel(string messagetext, string okbuttontext, string cancelbuttontext, bool isonlyok, MessageBoxIconTypes icon, string secondLine = "", string tickText = "")
    {
      IsOnlyCancel = false;
      ThirdLineIsShowSupport = false;
      ShowSupportLine = false;
      OkText = okbuttontext;
      CancelText = cancelbuttontext;
      IsOnlyOk = isonlyok;
      MessageBoxText = messagetext;
      SecondLineText = secondLine;
      TickText = tickText ?? "";
      MessageBoxIconType = icon;
      
      // The command parameter is ignored; each execution opens the same support request page
      // through CommonUtils.
      ContactSupportCommand = new DelegateCommand((a) => CommonUtils.NavigateToWebsite(@"https://support.vendor.example/requests/anonymous/new/?3-contact-support"));
    }
  }
}
