/*
 * Supplies WPF image sources from XAML markup. It picks a high-DPI variant of an image when the
 * screen scale is above 100 percent, and the Win10 class also picks a Windows 10 variant. The
 * constructor turns the given resource path into pack URIs for each candidate file. ProvideValue
 * or MyProvideValue then tries those URIs from most to least specific, ending at the plain path.
 * Loaded bitmaps are frozen and kept in static per-class dictionaries keyed by URI, so all
 * instances naming the same file share one image. At design time an image is looked up by file
 * name in a fixed folder instead.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using WinGuiV4.ZenlavoModel;
using WinGuiV4.Utilities;

#endregion

namespace WinGuiV4.MarkupExtensions
{
    /// <summary>
    /// Empty marker exception thrown inside the Win10 fallback chain so that the surrounding catch
    /// blocks move on to the next candidate URI.
    /// </summary>
    public class MissingImageFileException : Exception { }

    public static class MultiDpiExtensionHelper
    {
        /// <summary>
        /// Used when App.IsDesignTime is true. Only the file name of path is kept, and
        /// ContextEnvironment.FindFile resolves it against a fixed image directory. A new
        /// BitmapImage is built on every call, with no caching.
        /// </summary>
        public static BitmapImage GetDesignTimeImage(string path, Uri localImageUri = null)
        {
            var designImageContextDir = "c:\\Users\\dev.user\\gitdevel\\WinGUI\\GarrimexApp\\WinGuiV4\\Images\\";
            var designImagePath = ContextEnvironment.FindFile(Path.GetFileName(path), designImageContextDir);
            return new BitmapImage(new Uri(designImagePath));
        }
    }

    [MarkupExtensionReturnType(typeof(ImageSource))]
    public class MultiDpiExtension : MarkupExtension
    {
        /// <summary>
        /// Shared by every MultiDpiExtension instance: one frozen BitmapImage per pack URI, added
        /// on the first successful load and never removed.
        /// </summary>
        static readonly Dictionary<Uri, BitmapImage> cachedImages = new Dictionary<Uri, BitmapImage>();
        /// <summary>
        /// URIs whose DPI-specific load failed once; later lookups go straight to the original URI
        /// instead of retrying.
        /// </summary>
        static readonly HashSet<Uri> blacklistedImages = new HashSet<Uri>();

        /// <summary>
        /// localOriginalImageUri points at the path as given, after the A/B rename, and
        /// localImageUri at the DPI-extended path. The two are equal at 100 percent DPI or less.
        /// </summary>
        readonly Uri localOriginalImageUri;
        readonly Uri localImageUri;
        readonly string original;

        /// <summary>
        /// Returning the extension itself when the target is a Setter means no bitmap is loaded at
        /// that point. Every other runtime call goes through the cached fallback lookup.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (App.IsDesignTime)
                return MultiDpiExtensionHelper.GetDesignTimeImage(original, localImageUri: localImageUri);

            var provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if( provideValueTarget!= null && provideValueTarget.TargetObject is Setter )
                return this;

            return provideValueInner();
        }

        ImageSource provideValueInner()
        {
            if (blacklistedImages.Contains(localImageUri) == false)
            {
                if (cachedImages.ContainsKey(localImageUri))
                {
                    return cachedImages[localImageUri];
                }
                else
                {
                    BitmapImage bitmapImage = null;
                    var blacklisted = false;

                    // Any exception from the BitmapImage constructor counts as a failed load and
                    // leads to the blacklist.
                    try
                    {
                        bitmapImage = new BitmapImage(localImageUri);
                    }
                    catch
                    {
                        blacklisted = true;
                    }

                    if (bitmapImage == null)
                        blacklisted = true;

                    if (!blacklisted)
                    {
                        // A frozen bitmap is read-only, so the single cached object can be handed
                        // to every element that asks for the same URI.
                        bitmapImage.Freeze();
                        cachedImages.Add(localImageUri, bitmapImage);
                        return bitmapImage;
                    }
                    else
                    {
                        blacklistedImages.Add(localImageUri);
                    }
                }
            }

            if (cachedImages.ContainsKey(localOriginalImageUri))
            {
                return cachedImages[localOriginalImageUri];
            }
            else
            {
                var normalImage = new BitmapImage(localOriginalImageUri);
                normalImage.Freeze();
                cachedImages.Add(localOriginalImageUri, normalImage);
                return normalImage;
            }
        }

        public MultiDpiExtension(string path)
        {
            if (ABTestManager.Instance.UseFolderTresorIcons && ABTestManager.Instance.IsAffectedByFolderTresorIcons(path) && path.EndsWith(".png"))
            {
                //overwrite the path, so for example "green.png" becomes "greenB.png"
                path = path.Substring(0, path.Length - 4) + "B.png";
            }

            original = path;
            var extendedPath = extender(path);
            localOriginalImageUri = new Uri("pack://application:,,,/" + path);
            localImageUri = new Uri("pack://application:,,,/" + extendedPath);
        }

        string extender(string path)
        {
            var filepath = path.Substring(0, path.LastIndexOf('.'));
            var fileextension = path.Substring(path.LastIndexOf('.'));
            var ret = filepath + (ContextEnvironment.GetDpiPercent() > 100 ? "@2x" : "") + fileextension;
            return ret;
        }

        /// <summary>
        /// Gives the same result as ProvideValue for code that creates the extension directly,
        /// without a service provider or the Setter check.
        /// </summary>
        internal ImageSource MyProvideValue()
        {
            if (App.IsDesignTime)
                return MultiDpiExtensionHelper.GetDesignTimeImage(original, localImageUri: localImageUri);

            return provideValueInner();
        }
    }

    /// <summary>
    /// Uses a four-step fallback: the Windows 10 variant at the current DPI, then the plain variant
    /// at the current DPI, then the Windows 10 variant at normal DPI, then the plain path. There is
    /// no blacklist, so a missing variant is attempted again on every call.
    /// </summary>
    [MarkupExtensionReturnType(typeof(ImageSource))]
    public class MultiDpiWin10Extension : MarkupExtension
    {
        static readonly Dictionary<Uri, BitmapImage> cachedImages = new Dictionary<Uri, BitmapImage>();

        /// <summary>
        /// Before Windows 10 the Win10 URIs equal their plain counterparts, and at 100 percent DPI
        /// or less each extended URI equals its unextended one, so several steps can retry the same
        /// URI.
        /// </summary>
        readonly Uri localOriginalImageUri;
        readonly Uri localImageUri;

        readonly Uri localOriginalImageUriWin10;
        readonly Uri localImageUriWin10;
        readonly string original;

        /// <summary>
        /// Each nested catch moves to the next candidate, and each successful step freezes its
        /// bitmap and caches it under its own URI. If the original URI fails in the innermost
        /// catch, that exception bubbles up to the outermost catch, which loads the original again.
        /// A failure there leaves the method.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (App.IsDesignTime)
                return MultiDpiExtensionHelper.GetDesignTimeImage(original, localImageUri: localImageUri);

            var provideValueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (provideValueTarget != null && provideValueTarget.TargetObject is Setter)
                return this;

            try
            {
                try
                {
                    if (cachedImages.ContainsKey(localImageUriWin10))
                    {
                        return cachedImages[localImageUriWin10];
                    }
                    else
                    {
                        var bitmapImage = new BitmapImage(localImageUriWin10);
                        if (bitmapImage == null)
                            throw new MissingImageFileException();
                        bitmapImage.Freeze();
                        cachedImages.Add(localImageUriWin10, bitmapImage);
                        return bitmapImage;
                    }
                }
                catch
                {
                    try
                    {
                        if (cachedImages.ContainsKey(localImageUri))
                        {
                            return cachedImages[localImageUri];
                        }
                        else
                        {
                            var bitmapImage = new BitmapImage(localImageUri);
                            if (bitmapImage == null)
                                throw new MissingImageFileException();
                            bitmapImage.Freeze();
                            cachedImages.Add(localImageUri, bitmapImage);
                            return bitmapImage;
                        }
                    }
                    catch
                    {
                        try
                        {

                            if (cachedImages.ContainsKey(localOriginalImageUriWin10))
                            {
                                return cachedImages[localOriginalImageUriWin10];
                            }
                            else
                            {
                                var bitmapImage = new BitmapImage(localOriginalImageUriWin10);
                                if (bitmapImage == null)
                                    throw new MissingImageFileException();
                                bitmapImage.Freeze();
                                cachedImages.Add(localOriginalImageUriWin10, bitmapImage);
                                return bitmapImage;
                            }
                        }
                        catch
                        {
                            if (cachedImages.ContainsKey(localOriginalImageUri))
                            {
                                return cachedImages[localOriginalImageUri];
                            }
                            else
                            {
                                var normalImage = new BitmapImage(localOriginalImageUri);
                                normalImage.Freeze();
                                cachedImages.Add(localOriginalImageUri, normalImage);
                                return normalImage;
                            }
                        }
                    }
                }
            }
            catch
            {
                if (cachedImages.ContainsKey(localOriginalImageUri))
                {
                    return cachedImages[localOriginalImageUri];
                }
                else
                {
                    var normalImage = new BitmapImage(localOriginalImageUri);
                    normalImage.Freeze();
                    cachedImages.Add(localOriginalImageUri, normalImage);
                    return normalImage;
                }
            }
        }

        public MultiDpiWin10Extension(string path)
        {
            original = path;

            var extended = extender(path);
            var extendedWin10 = win10extender(path);
            var extendedWin10extended = extender(win10extender(path));

            localOriginalImageUri = new Uri("pack://application:,,,/" + path);
            localImageUri = new Uri("pack://application:,,,/" + extended);
            localOriginalImageUriWin10 = new Uri("pack://application:,,,/" + extendedWin10);
            localImageUriWin10 = new Uri("pack://application:,,,/" + extendedWin10extended);
        }

        string extender(string path)
        {
            var filepath = path.Substring(0, path.LastIndexOf('.'));
            var fileextension = path.Substring(path.LastIndexOf('.'));
            var ret = filepath + (ContextEnvironment.GetDpiPercent() > 100 ? "@2x" : "") + fileextension;
            return ret;
        }

        /// <summary>
        /// Inserts "_w10" before the last dot when ContextEnvironment.IsWindows10OrAbove() is true,
        /// so "icon.png" becomes "icon_w10.png". Otherwise the path is returned unchanged. Like
        /// extender, it needs a dot in the path.
        /// </summary>
        string win10extender(string path)
        {
            var filepath = path.Substring(0, path.LastIndexOf('.'));
            var fileextension = path.Substring(path.LastIndexOf('.'));
            var ret = filepath + (ContextEnvironment.IsWindows10OrAbove() ? "_w10" : "") + fileextension;
            return ret;
        }

        /// <summary>
        /// Repeats the fallback chain of ProvideValue without the Setter check, so the two copies
        /// have to be kept in step.
        /// </summary>
        internal ImageSource MyProvideValue()
        {
            if (App.IsDesignTime)
                return MultiDpiExtensionHelper.GetDesignTimeImage(original, localImageUri: localImageUri);

                try
                {
                    try
                    {
                        if (cachedImages.ContainsKey(localImageUriWin10))
                        {
                            return cachedImages[localImageUriWin10];
                        }
                        else
                        {
                            var bitmapImage = new BitmapImage(localImageUriWin10);
                            if (bitmapImage == null)
                                throw new MissingImageFileException();
                            bitmapImage.Freeze();
                            cachedImages.Add(localImageUriWin10, bitmapImage);
                            return bitmapImage;
                        }
                    }
                    catch
                    {
                        try
                        {
                            if (cachedImages.ContainsKey(localImageUri))
                            {
                                return cachedImages[localImageUri];
                            }
                            else
                            {
                                var bitmapImage = new BitmapImage(localImageUri);
                                if (bitmapImage == null)
                                    throw new MissingImageFileException();
                                bitmapImage.Freeze();
                                cachedImages.Add(localImageUri, bitmapImage);
                                return bitmapImage;
                            }
                        }
                        catch
                        {
                            try
                            {

                                if (cachedImages.ContainsKey(localOriginalImageUriWin10))
                                {
                                    return cachedImages[localOriginalImageUriWin10];
                                }
                                else
                                {
                                    var bitmapImage = new BitmapImage(localOriginalImageUriWin10);
                                    if (bitmapImage == null)
                                        throw new MissingImageFileException();
                                    bitmapImage.Freeze();
                                    cachedImages.Add(localOriginalImageUriWin10, bitmapImage);
                                    return bitmapImage;
                                }
                            }
                            catch
                            {
                                if (cachedImages.ContainsKey(localOriginalImageUri))
                                {
                                    return cachedImages[localOriginalImageUri];
                                }
                                else
                                {
                                    var normalImage = new BitmapImage(localOriginalImageUri);
                                    normalImage.Freeze();
                                    cachedImages.Add(localOriginalImageUri, normalImage);
                                    return normalImage;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    if (cachedImages.ContainsKey(localOriginalImageUri))
                    {
                        return cachedImages[localOriginalImageUri];
                    }
                    else
                    {
                        var normalImage = new BitmapImage(localOriginalImageUri);
                        normalImage.Freeze();
                        cachedImages.Add(localOriginalImageUri, normalImage);
                        return normalImage;
                    }
                }
        }
    }
}
