/*
 * Describes one integration option in the settings window. Its section heading comes from a static
 * language property named after the application. Its starting checked state comes from a public
 * static bool with the given name on the matching configuration class.
 */
using System.Reflection;

namespace Mibetix.Common.Wpf.View.Configuration.View.Integrate.Entity
{
    using Language = Mibetix.Common.Wpf.Core.Language;

    public sealed class IntegrateViewEntity
    {
        public IntegrateViewEntity()
        {
        }

        private IntegrateViewEntity(ResourceNames applicationType, string propertyName, string element)
        {
            // Reads the application's display name from Language.Application, using the enum
            // value's name. If there is no such public static property, the section is empty and
            // the entry is grouped under an empty heading.
            PropertyInfo? property = typeof(Language.Application).GetProperty(applicationType.ToString(), BindingFlags.Static | BindingFlags.Public);
            string section = property?.GetValue(property.Name)?.ToString() ?? string.Empty;

            // The configuration class is found by name in the settings namespace, so the property name must match a public static bool there exactly.
            property = Type.GetType($"Mibetix.Common.Wpf.Core.Configuration.{applicationType}")?.GetProperty(propertyName, BindingFlags.Static | BindingFlags.Public);
            bool isChecked = (bool?)property?.GetValue(null) ?? false;

            ApplicationType = applicationType;
            Section = section;
            PropertyName = propertyName;
            Element = element;
            IsChecked = isChecked;
        }

        public ResourceNames ApplicationType { get; set; }

        public bool IsChecked { get; set; }

        public string Section { get; set; } = string.Empty;

        public string PropertyName { get; set; } = string.Empty;

        public string Element { get; set; } = string.Empty;

        /// <summary>
        /// Only this path runs the reflection lookups; the public parameterless constructor leaves
        /// empty strings and false.
        /// </summary>
        public static IntegrateViewEntity Create(ResourceNames applicationType, string propertyName, string element)
        {
            return new IntegrateViewEntity(applicationType, propertyName, element);
        }
    }

}
