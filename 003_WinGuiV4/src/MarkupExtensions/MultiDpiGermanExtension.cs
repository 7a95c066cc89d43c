/*
 * Resolves an image path given in XAML to a frozen BitmapImage, preferring a high-DPI and/or
 * German variant when one loads. The constructor builds four pack URIs once, using the DPI and the
 * language selected at that moment. ProvideValue and MyProvideValue then try these URIs in the
 * same order and fall back on each failure. Every successful load goes into one static cache
 * shared by all instances, while failed URIs are tried again on each call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using WinGuiV4.Utilities;
using WinGuiV4.ViewModel;

namespace WinGuiV4.MarkupExtensions
{
    [MarkupExtensionReturnType(typeof(System.Windows.Media.ImageSource))]
    public class MultiDpiGermanExtension : MarkupExtension
    {
        private readonly Uri localOriginalImageUri;
        private readonly Uri localImageUri;
        private readonly Uri localOriginalImageUriGerman;
        private readonly Uri localImageUriGerman;
        /// <summary>
        /// Shared by every instance and keyed by the full URI. Only images that loaded and froze
        /// are added, so a missing variant is tried again on every later call.
        /// </summary>
        private static readonly Dictionary<Uri, BitmapImage> cachedImages = new Dictionary<Uri, BitmapImage>();

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
			// WPF styles behave strangely
			var targetProvider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
			// When the target is a style Setter, the extension returns itself instead of an image,
			// so no file is loaded or cached at that point.
			if (targetProvider != null && targetProvider.TargetObject is Setter)
				return this;

			try
			{
				try
				{
					if(cachedImages.ContainsKey(localImageUriGerman))
					{
						return cachedImages[localImageUriGerman];
					}

					BitmapImage langRetVal = new BitmapImage(localImageUriGerman);
					if (langRetVal == null)
						throw new MissingImageFileException();
					// Freezing makes the image immutable, so the single cached instance can be
					// handed to many elements and threads.
					langRetVal.Freeze();
					cachedImages.Add(localImageUriGerman, langRetVal);
					return langRetVal;
				}
				catch
				{
				}

				// Second choice is the DPI-only variant. When the language isn't German, this URI
				// equals the first one, so the same lookup is repeated.
				try
				{
					if (cachedImages.ContainsKey(localImageUri))
					{
						return cachedImages[localImageUri];
					}

					BitmapImage retVal = new BitmapImage(localImageUri);
					if (retVal == null)
						throw new MissingImageFileException();
					retVal.Freeze();
					cachedImages.Add(localImageUri, retVal);
					return retVal;
				}
				catch
				{



						// Third choice is the German-only variant at normal size. Its catch falls
						// back to the plain path.
						try
						{
							if (cachedImages.ContainsKey(localOriginalImageUriGerman))
							{
								return cachedImages[localOriginalImageUriGerman];
							}

							var langRetVal = new BitmapImage(localOriginalImageUriGerman);
							if (langRetVal == null)
								throw new MissingImageFileException();
							langRetVal.Freeze();
							cachedImages.Add(localOriginalImageUriGerman, langRetVal);
							return langRetVal;
						}
						catch
						{
							if (cachedImages.ContainsKey(localOriginalImageUri))
							{
								return cachedImages[localOriginalImageUri];
							}

							var retVal = new BitmapImage(localOriginalImageUri);
							retVal.Freeze();
							cachedImages.Add(localOriginalImageUri, retVal);
							return retVal;
						}
					
			
				}
			}
			catch
			{
				// missing images are handled by the
				// image loading fallback mechanism
				if (cachedImages.ContainsKey(localOriginalImageUri))
				{
					return cachedImages[localOriginalImageUri];
				}

				// Reached only if the plain-path load just above threw. The same load is tried
				// once more, and if it fails again the exception goes to the caller.
				var retVal = new BitmapImage(localOriginalImageUri);
				retVal.Freeze();
				cachedImages.Add(localOriginalImageUri, retVal);
				return retVal;
			}
        }

        public MultiDpiGermanExtension(string path)
        {
            string localPath = extender(path);
			string localPathGerman = germanextender(path);
			string localPathBoth = extender(germanextender(path));
            localOriginalImageUri = new Uri("pack://application:,,,/" + path);
            localImageUri = new Uri("pack://application:,,,/" + localPath);
            localOriginalImageUriGerman = new Uri("pack://application:,,,/" + localPathGerman);
			localImageUriGerman = new Uri("pack://application:,,,/" + localPathBoth);
        }

        string extender(string path)
        {
			var file = path.Substring(0, path.LastIndexOf('.'));
			var ext = path.Substring(path.LastIndexOf('.'));
			return file + (ContextEnvironment.GetDpiPercent() > 100 ? "@2x" : "") + ext;
        }

		/// <summary>
		/// Inserts _de before the last dot only when the selected language is German. Because this
		/// runs in the constructor, a later language change doesn't affect an existing instance.
		/// </summary>
		string germanextender(string path)
		{
			var file = path.Substring(0, path.LastIndexOf('.'));
			var ext = path.Substring(path.LastIndexOf('.'));
			return file + (App.Current.Global.SelectedZenlavoLanguage == SelectableLanguage.German ? "_de" : "") + ext;
		}

		/// <summary>
		/// Runs the same four-step fallback and shares the cache with ProvideValue, for callers in
		/// code that have no service provider and need no Setter check.
		/// </summary>
		internal System.Windows.Media.ImageSource MyProvideValue()
		{
			try
			{
				try
				{
					if (cachedImages.ContainsKey(localImageUriGerman))
					{
						return cachedImages[localImageUriGerman];
					}

					BitmapImage langRetVal = new BitmapImage(localImageUriGerman);
					if (langRetVal == null)
						throw new MissingImageFileException();
					langRetVal.Freeze();
					cachedImages.Add(localImageUriGerman, langRetVal);
					return langRetVal;
				}
				catch
				{
				}

				try
				{
					if (cachedImages.ContainsKey(localImageUri))
					{
						return cachedImages[localImageUri];
					}

					BitmapImage retVal = new BitmapImage(localImageUri);
					if (retVal == null)
						throw new MissingImageFileException();
					retVal.Freeze();
					cachedImages.Add(localImageUri, retVal);
					return retVal;
				}
				catch
				{



					try
					{
						if (cachedImages.ContainsKey(localOriginalImageUriGerman))
						{
							return cachedImages[localOriginalImageUriGerman];
						}

						var langRetVal = new BitmapImage(localOriginalImageUriGerman);
						if (langRetVal == null)
							throw new MissingImageFileException();
						langRetVal.Freeze();
						cachedImages.Add(localOriginalImageUriGerman, langRetVal);
						return langRetVal;
					}
					catch
					{
						if (cachedImages.ContainsKey(localOriginalImageUri))
						{
							return cachedImages[localOriginalImageUri];
						}

						var retVal = new BitmapImage(localOriginalImageUri);
						retVal.Freeze();
						cachedImages.Add(localOriginalImageUri, retVal);
						return retVal;
					}


				}
			}
			catch
			{
				// missing images are handled by the
				// image loading fallback mechanism
				if (cachedImages.ContainsKey(localOriginalImageUri))
				{
					return cachedImages[localOriginalImageUri];
				}

				var retVal = new BitmapImage(localOriginalImageUri);
				retVal.Freeze();
				cachedImages.Add(localOriginalImageUri, retVal);
				return retVal;
			}

		}
	}
}
