using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace WinGuiV4.Converters
{
    /// <summary>
    /// Shows an enum value in the user's language: its Description attribute names the string resource (e.g. Roles.Viewer, "Enum_Role_Reader").
    /// </summary>
    public class LocalizedEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
            if (description == null)
                return value.ToString();
            return Properties.Resources.ResourceManager.GetString(description.Description, culture) ?? value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
