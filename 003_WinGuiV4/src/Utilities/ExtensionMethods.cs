using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Media;
using DotNetApiInterface.Enums;

namespace WinGuiV4.Utilities
{
    public static class ExtensionMethods
    {
        #region Windows

        /// <summary>Brings the window up: shown, back from the tray or minimized state.</summary>
        public static void ShowWindow(this Window window)
        {
            if (window == null)
                return;
            window.ShowInTaskbar = true;
            window.Show();
            if (window.WindowState == WindowState.Minimized)
                window.WindowState = WindowState.Normal;
        }

        /// <summary>Shows the window owned by <paramref name="owner"/> when the owner is on screen.</summary>
        public static void ShowEx(this Window window, Window owner)
        {
            if (owner != null && owner != window && owner.IsVisible)
                window.Owner = owner;
            window.Show();
        }

        /// <summary>Shows the window modally, owned by <paramref name="owner"/> when the owner is on screen; centered on it when asked.</summary>
        public static bool? ShowDialogEx(this Window window, Window owner, bool centerOnOwner)
        {
            if (owner != null && owner != window && owner.IsVisible)
            {
                window.Owner = owner;
                if (centerOnOwner)
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            return window.ShowDialog();
        }

        public static List<T> GetVisualChildCollection<T>(this DependencyObject parent) where T : DependencyObject
        {
            var children = new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                    children.Add((T)child);
                children.AddRange(child.GetVisualChildCollection<T>());
            }
            return children;
        }

        /// <summary>Handles the named event once: the handler is removed before it runs.</summary>
        public static void ListenOnce(this object source, string eventName, EventHandler handler)
        {
            listenOnce(source, eventName, handler);
        }

        /// <summary>Handles the named routed event once, like <see cref="ListenOnce"/>.</summary>
        public static void ListenOnceRouted(this object source, string eventName, RoutedEventHandler handler)
        {
            listenOnce(source, eventName, handler);
        }

        private static void listenOnce(object source, string eventName, Delegate handler)
        {
            var eventInfo = source.GetType().GetEvent(eventName);
            var once = new OnceHandler { Source = source, Event = eventInfo, Handler = handler };
            once.Registered = Delegate.CreateDelegate(eventInfo.EventHandlerType, once, typeof(OnceHandler).GetMethod("Invoke"));
            eventInfo.AddEventHandler(source, once.Registered);
        }

        private class OnceHandler
        {
            public object Source;
            public System.Reflection.EventInfo Event;
            public Delegate Handler;
            public Delegate Registered;

            public void Invoke(object sender, EventArgs args)
            {
                Event.RemoveEventHandler(Source, Registered);
                Handler.DynamicInvoke(sender, args);
            }
        }

        #endregion

        #region Delegates and objects

        public static void SafeInvoke(this Action action)
        {
            if (action != null)
                action();
        }

        public static void SafeInvoke<T>(this Action<T> action, T arg)
        {
            if (action != null)
                action(arg);
        }

        public static void SafeInvoke<T1, T2>(this Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (action != null)
                action(arg1, arg2);
        }

        /// <summary>Disposes the object when there is one; an exception of the disposal is swallowed.</summary>
        public static void SafeDispose(this IDisposable disposable)
        {
            if (disposable == null)
                return;
            try
            {
                disposable.Dispose();
            }
            catch
            {
            }
        }

        public static bool IsTrue(this ModalDialogResult result)
        {
            return result == ModalDialogResult.Yes || result == ModalDialogResult.OK;
        }

        /// <summary>Runs the action after each change of the named property (the subscription stays for the object's life).</summary>
        public static void OnPropertyChanged<T, TProperty>(this T source, Expression<Func<T, TProperty>> property, Action action) where T : INotifyPropertyChanged
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            source.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == name)
                    action();
            };
        }

        /// <summary>Like <see cref="OnPropertyChanged"/>; the action runs on whatever thread raised the change.</summary>
        public static void OnDangerousPropertyChanged<T, TProperty>(this T source, Expression<Func<T, TProperty>> property, Action action) where T : INotifyPropertyChanged
        {
            source.OnPropertyChanged(property, action);
        }

        #endregion

        #region Strings, arrays, lists

        public static string ZeroesUp(this int number, int digits)
        {
            return number.ToString().PadLeft(digits, '0');
        }

        public static string CapitalizeFirstCharacter(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            return char.ToUpper(text[0]) + text.Substring(1);
        }

        public static T[] SubArray<T>(this T[] array, int index, int length)
        {
            var result = new T[length];
            Array.Copy(array, index, result, 0, length);
            return result;
        }

        public static T[] Take<T>(this T[] array, int count)
        {
            return array.SubArray(0, Math.Min(count, array.Length));
        }

        public static bool ListEquals<T>(this IEnumerable<T> list, IEnumerable<T> other)
        {
            if (list == null || other == null)
                return list == null && other == null;
            return list.SequenceEqual(other);
        }

        public static SecureString ToSecureString(this string text)
        {
            var secure = new SecureString();
            foreach (var c in text ?? "")
                secure.AppendChar(c);
            return secure;
        }

        public static string ToStringFromSecureString(this SecureString secure)
        {
            if (secure == null)
                return null;
            var ptr = Marshal.SecureStringToGlobalAllocUnicode(secure);
            try
            {
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }

        /// <summary>The core error code that an error string starts with (its name or number, up to a colon or space); UnknownError otherwise.</summary>
        public static GarrimexErrorCode ToGarrimexErrorCode(this string errorString)
        {
            if (string.IsNullOrWhiteSpace(errorString))
                return GarrimexErrorCode.UnknownError;
            var token = errorString.Trim().Split(new[] { ':', ' ' }, 2)[0];
            GarrimexErrorCode code;
            if (Enum.TryParse(token, true, out code) && Enum.IsDefined(typeof(GarrimexErrorCode), code))
                return code;
            return GarrimexErrorCode.UnknownError;
        }

        #endregion

        #region Collections

        /// <summary>Adds the items at the end, one by one (each tells the bound list).</summary>
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        #endregion
    }
}
