/*
 * Describes one language choice for binding: its names, two codes and a SelectableLanguage value.
 * Each setter notifies only on a real change. The display text LanguageName_GUI joins the two
 * names, so both name setters also notify it.
 */
namespace WinGuiV4.ViewModel
{
    public class ZenlavoLanguage : ViewModelBase
    {
        private string _languageName;
        private string _countrySpecificLanguageName;
        private string _niceLanguageCode;
        private string _uglyLanguageCode;
        private SelectableLanguage _language;

        public string LanguageName
        {
            get { return _languageName; }
            set
            {
                if (string.Equals(_languageName, value, System.StringComparison.Ordinal))
                    return;
                _languageName = value;
                // LanguageName_GUI has no backing field and is built from this value, so it is
                // refreshed here and in CountrySpecificLanguageName.
                NotifyPropertyChanged("LanguageName_GUI");
                NotifyPropertyChanged("LanguageName");
            }
        }

        public string CountrySpecificLanguageName
        {
            get { return _countrySpecificLanguageName; }
            set
            {
                if (string.Equals(_countrySpecificLanguageName, value, System.StringComparison.Ordinal))
                    return;
                _countrySpecificLanguageName = value;
                NotifyPropertyChanged("LanguageName_GUI");
                NotifyPropertyChanged("CountrySpecificLanguageName");
            }
        }

        public string NiceLanguageCode
        {
            get { return _niceLanguageCode; }
            set
            {
                if (string.Equals(_niceLanguageCode, value, System.StringComparison.Ordinal))
                    return;
                _niceLanguageCode = value;
                NotifyPropertyChanged("NiceLanguageCode");
            }
        }

        public string UglyLanguageCode
        {
            get { return _uglyLanguageCode; }
            set
            {
                if (string.Equals(_uglyLanguageCode, value, System.StringComparison.Ordinal))
                    return;
                _uglyLanguageCode = value;
                NotifyPropertyChanged("UglyLanguageCode");
            }
        }

        public string LanguageName_GUI
        {
            // For example, "Deutsch" and "German" give "Deutsch (German)"; a null part becomes
            // empty in the concatenation, as in " (German)".
            get { return CountrySpecificLanguageName + " (" + LanguageName + ")"; }
        }

        public SelectableLanguage Language
        {
            get { return _language; }
            set
            {
                // Unchanged values return early, so setting the same language again raises
                // nothing.
                if (_language == value)
                    return;
                _language = value;
                NotifyPropertyChanged("Language");
            }
        }
    }
}
