/*
 * Shared UI helpers: a holder for list differences, an adapter that runs delegates on a WPF
 * Dispatcher and logs their exceptions, static password, email and domain checks built on
 * App.Current.Global.Validator, and a static switcher that moves one WindowHost between pages and
 * sets its chrome and size limits. The validation methods read the validator on every call, so
 * they use whatever validator is current. WindowsSwitcher.windowSwitcher must be assigned before
 * any of its members run, because each one dereferences it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using WinGuiV4.Windows;
using System.Windows.Controls;
using System.Security;
using DotNetApiInterface;
using DotNetApiInterface.Enums;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Groups items into three arrays: added, deleted and modified. Nothing in this file fills or
    /// reads them.
    /// </summary>
    public class ListChangeResult<T>
    {
        public T[] AddedItems;
        public T[] DeletedItems;
        public T[] ModifiedItems;
    }

    /// <summary>
    /// Implements IEventDispatcher over a WPF Dispatcher. Both invoke paths wrap the delegate so
    /// that a thrown exception is logged with WinguiErrorCodes.AsyncError at Notice severity and is
    /// not passed on to the caller or the dispatcher loop.
    /// </summary>
    public class WpfEventDispatcher : IEventDispatcher
    {
        private Dispatcher dispatcher;
        public WpfEventDispatcher(System.Windows.Threading.Dispatcher disp)
        {
            dispatcher = disp;
        }

        public System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return dispatcher; }
            // The protected setter lets a derived class swap the dispatcher after construction.
            protected set { dispatcher = value; }
        }

        public void Invoke(Delegate toInvoke, params object[] args)
        {
            // With no dispatcher the call is dropped silently and nothing is logged.
            if (Dispatcher == null) return;
            // Dispatcher.Invoke is synchronous, so the caller waits until the wrapped delegate has
            // finished on the dispatcher thread.
            Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    // Arguments are bound at run time, so a count or type mismatch with the
                    // delegate's signature throws here and is logged by the handlers below.
                    toInvoke.DynamicInvoke(args);
                }
                catch (DotNetApiInterface.IGarrimexError ccex)
                {
                    App.Current.Global.Log(true, "An event dispatching core-crashed (WpfEventDispatcher). " + ccex.ErrorString,
                        WinguiErrorCodes.AsyncError, DotNetApiInterface.Enums.LogSeverity.Notice, ccex);
                }
                catch (Exception ex)
                {
                    App.Current.Global.Log(true, "An event dispatching crashed (WpfEventDispatcher). ", ex, WinguiErrorCodes.AsyncError, DotNetApiInterface.Enums.LogSeverity.Notice);
                }
            }));
        }

        public void Invoke(Delegate toInvoke)
        {
            // Passing null gives the params array itself the value null, which DynamicInvoke
            // accepts for a delegate that takes no parameters.
            Invoke(toInvoke, null);
        }

        /// <summary>
        /// This overload has no access modifier, so it is private. Outside code reaches it only
        /// through the public overload, which never supplies arguments.
        /// </summary>
        void BeginInvoke(Delegate toInvoke, DispatcherPriority priority, params object[] args)
        {
            if (Dispatcher == null) return;
            // BeginInvoke only queues the wrapper at the given priority and returns at once. Any
            // exception is logged later on the dispatcher thread.
            Dispatcher.BeginInvoke((Delegate)(
                (Action)(() =>
                {
                    try
                    {
                        toInvoke.DynamicInvoke(args);
                    }
                    catch (DotNetApiInterface.IGarrimexError ccex)
                    {
                        App.Current.Global.Log(true, "An event dispatching core-crashed (WpfEventDispatcher). " + ccex.ErrorString,
                            WinguiErrorCodes.AsyncError, DotNetApiInterface.Enums.LogSeverity.Notice, ccex);
                    }
                    catch (Exception ex)
                    {
                        App.Current.Global.Log(true, "An event dispatching crashed (WpfEventDispatcher). ", ex, WinguiErrorCodes.AsyncError, DotNetApiInterface.Enums.LogSeverity.Notice);
                    }
                })), priority);
        }

        public void BeginInvoke(Delegate toInvoke, DispatcherPriority priority)
        {
            BeginInvoke(toInvoke, priority, null);
        }
    }

    public class Validator
    {
        /// <summary>
        /// Maps the validator's result onto ZenlavoModel.PasswordValidationResult. The raw result
        /// is also returned through pwStrengh, or null when there is no validator.
        /// </summary>
        public static ZenlavoModel.PasswordValidationResult ValidatePassword(SecureString password, out APasswordValidationResult pwStrengh)
        {
            if (App.Current.Global.Validator == null)
            {
                pwStrengh = null;
                return ZenlavoModel.PasswordValidationResult.Invalid;
            }
            APasswordValidationResult validationResult;
            IGarrimexError err = App.Current.Global.Validator.ValidatePassword(password, out validationResult);
            pwStrengh = validationResult;
            if (!err.IsError)
            {
                // An entropy below -1, or negative infinity, yields Great before Strength is read.
                // For example, an entropy of -5 with a Weak strength still returns Great.
                if (validationResult.Entropy < -1 || (double.IsNegativeInfinity(validationResult.Entropy)))
                {
                    return ZenlavoModel.PasswordValidationResult.Great;
                }
            }
            if (!err.IsError)
            {
                // Any strength other than Good, Great or Fair, including values added to the enum
                // later, maps to Weak.
                PasswordStrength st = validationResult.Strength;
                if (st == PasswordStrength.Good)
                {
                    return ZenlavoModel.PasswordValidationResult.Good;
                }
                else if (st == PasswordStrength.Great)
                {
                    return ZenlavoModel.PasswordValidationResult.Great;
                }
                else if (st == PasswordStrength.Fair)
                {
                    return ZenlavoModel.PasswordValidationResult.Fair;
                }
                else
                {
                    return ZenlavoModel.PasswordValidationResult.Weak;
                }
            }
            else
            {
                // Only InvalidPasswordChar is told apart. Every other error code from the
                // validator becomes Invalid.
                DotNetApiInterface.Enums.GarrimexErrorCode terr = err.ErrorString.ToGarrimexErrorCode();
                if (terr == DotNetApiInterface.Enums.GarrimexErrorCode.InvalidPasswordChar)
                {
                    return ZenlavoModel.PasswordValidationResult.InvalidCharacter;
                }
                else
                {
                    return ZenlavoModel.PasswordValidationResult.Invalid;
                }
            }
        }

        public static bool ValidateEmail(string email)
        {
            // With no validator present, every address is accepted.
            if (App.Current.Global.Validator == null) return true;
            return (!App.Current.Global.Validator.ValidateEmailAddress(email).IsError);
        }
        /// <summary>
        /// Runs one validation on the fixed two-character password "a1" and discards both results.
        /// The call matters only for whatever work ValidatePassword does inside the validator.
        /// </summary>
        public static void PreValidatePassword()
        {
            // Do a first prevalidate
            SecureString test = new SecureString();
            test.AppendChar('a');
            test.AppendChar('1');
            APasswordValidationResult prevalidation;
            ValidatePassword(test, out prevalidation);
        }

        internal static bool MeetsCriteria(APasswordCriteria crit)
        {
            // Each actual count must reach its minimum, and failing any one of them returns false.
            // For example, with a minimum of 8 characters, a count of 7 fails even if the
            // uppercase, lowercase and digit counts are met.
            if ((crit.ActualCharacterCount < crit.MinimumCharacterCount) ||
                (crit.ActualUpperCaseCharacterCount < crit.MinimumUpperCaseCharacterCount) ||
                (crit.ActualLowerCaseCharacterCount < crit.MinimumLowerCaseCharacterCount) ||
                (crit.ActualDigitCount < crit.MinimumDigitCount))
            {
                return false;
            }
            return true;
        }

        public static DotNetApiInterface.IGarrimexError ValidateDomain(string domain)
        {
            // Returns the validator's error object unchanged and leaves the IsError check to the
            // caller.
            return App.Current.Global.Validator.ValidateDomain(domain);
        }
    }

    public static class WindowsSwitcher
    {
        /// <summary>
        /// The shared host window that every member navigates and resizes. It must be set before
        /// first use.
        /// </summary>
        public static WindowHost windowSwitcher;

        /// <summary>
        /// Navigates first, then adjusts the window. AfterSwitch therefore sees the new page type.
        /// </summary>
        public static void Switch(UserControl newPage)
        {
            windowSwitcher.Navigate(newPage);
            AfterSwitch(newPage);
        }

        static void AfterSwitch(UserControl newPage)
        {

            windowSwitcher.Title = "Zenlavo";
            // Login, registration, verification, policy-conflict and two-factor pages get a
            // borderless, non-resizable window whose width and height are pinned by equal Min and
            // Max values.
            if ((newPage is RegisterWindow) || (newPage is VerificationWindow) || (newPage is LoginWindow) || (newPage is AdminPolicyConflictWindow)
                || (newPage is TwoFactorAuthWindow) || (newPage is MustSetupTwoFactorWindow))
            {
                // A maximized window is restored first, because the pinned size limits would not
                // take effect while it stays maximized.
                if (windowSwitcher.WindowState == System.Windows.WindowState.Maximized)
                {
                    windowSwitcher.WindowState = System.Windows.WindowState.Normal;
                }
                App.Current.MainWindow.WindowStyle = System.Windows.WindowStyle.None;
                App.Current.MainWindow.ResizeMode = System.Windows.ResizeMode.NoResize;
                App.Current.MainWindow.BorderThickness = new System.Windows.Thickness(1);

                windowSwitcher.MinHeight = Consts.FixRegHandlingHeight;
                windowSwitcher.MaxHeight = Consts.FixRegHandlingHeight;

                windowSwitcher.MinWidth = Consts.MinWidthRegHandling;
                windowSwitcher.MaxWidth = Consts.MinWidthRegHandling;
            }
            else
            {
                App.Current.MainWindow.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
                App.Current.MainWindow.ResizeMode = System.Windows.ResizeMode.CanResize;
                App.Current.MainWindow.BorderThickness = new System.Windows.Thickness(0);

                windowSwitcher.MinHeight = Consts.MinHeight;
                // All other pages lift the upper bounds to infinity and start at the shrinked
                // additional width. LoadUserSettings then applies the saved layout.
                windowSwitcher.MaxHeight = Double.PositiveInfinity;


                windowSwitcher.MinWidth = Consts.MinWidthAdditionalButShrinked;
                windowSwitcher.MaxWidth = Double.PositiveInfinity;
                windowSwitcher.LoadUserSettings();

                // FitIntoWindow runs one second after the switch, on the dispatcher. The "as" cast
                // skips the call if MainWindow is not a WindowHost.
                App.Current.Dispatcher.BeginInvoke((Action)(async () =>
                {
                    await Task.Delay(1000);
                    (App.Current.MainWindow as WindowHost)?.FitIntoWindow();
                }));
            }
        }

        public static void Switch(UserControl newPage, object state)
        {
            windowSwitcher.Navigate(newPage, state);
            AfterSwitch(newPage);
        }

        /// <summary>
        /// The Extend and Shrink methods only move MinWidth, plus MaxWidth in the Extend methods.
        /// ShrinkFromAdditional leaves MaxWidth at MaxWidthAdditional.
        /// </summary>
        public static void ExtendToAdditional()
        {
            windowSwitcher.MaxWidth = Consts.MaxWidthAdditional;
            windowSwitcher.MinWidth = Consts.MinWidthAdditional;
        }

        public static void ExtendToAdditionalShrinked()
        {
            windowSwitcher.MaxWidth = Consts.MaxWidthAdditional;
            windowSwitcher.MinWidth = Consts.MinWidthAdditionalButShrinked;
        }

        public static void ShrinkFromAdditional()
        {
            windowSwitcher.MinWidth = Consts.MinWidth;
        }

        public static void ShrinkToExtraShrinked()
        {
            windowSwitcher.MinWidth = Consts.MinWidthShrinked;
        }

        public static void ExtendFromExtraShrinked()
        {
            windowSwitcher.MinWidth = Consts.MinWidth;
        }

        /// <summary>
        /// The mode is read back from MinWidth with a 1e-9 tolerance, because the widths are
        /// doubles. The mode is therefore whichever constant was last assigned.
        /// </summary>
        public static bool IsExtraShrinked { get { return Math.Abs(windowSwitcher.MinWidth - Consts.MinWidthShrinked) < 1e-9; } }

        public static bool IsShrinked { get { return Math.Abs(windowSwitcher.MinWidth - Consts.MinWidth) < 1e-9; } }
        
        /// <summary>
        /// Unlike the others, this property reads the rendered ActualWidth. It is true for any
        /// width up to 9 units above MinWidthRegHandling.
        /// </summary>
        public static bool IsLoginWidth { get { return windowSwitcher.ActualWidth < Consts.MinWidthRegHandling + 10; } }

        public static bool IsExtended { get { return Math.Abs(windowSwitcher.MinWidth - Consts.MinWidthAdditional) < 1e-9; } }

        public static bool IsExtendedWithShrinked { get { return Math.Abs(windowSwitcher.MinWidth - Consts.MinWidthAdditionalButShrinked) < 1e-9; } }
    }
}
