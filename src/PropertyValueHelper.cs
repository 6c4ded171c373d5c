using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Provides helpers to read the property values of objects.
/// </summary>
public static class PropertyValueHelper
{
    #region Nested Types

    /// <summary>
    /// Collects the values of a set of properties, one row per item.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    private sealed class PropertyValueCollector<T>
    {
        #region Fields

        /// <summary>
        /// Sets the column order: value i of each row comes from Properties[i].
        /// </summary>
        public PropertyInfo[] Properties;
        /// <summary>
        /// Lets several threads add rows at once; row order is not kept.
        /// </summary>
        public ConcurrentBag<List<object>> Rows;

        #endregion

        #region Methods

        /// <summary>
        /// Reads the values of all properties of the item and adds them as a row.
        /// Enum values are stored as integers.
        /// </summary>
        /// <param name="item">The item to read.</param>
        internal void AddPropertyValues(T item)
        {
            List<object> values = new List<object>();

            for (int index = 0; index < Properties.Length; index++)
            {
                object value = Properties[index].GetValue(item);

                if (value is Enum)
                {
                    // Unboxing to int works only for int-based enums; any other underlying type
                    // throws InvalidCastException.
                    value = (int)value;
                }

                values.Add(value);
            }

            Rows.Add(values);
        }

        #endregion
    }

    #endregion
}
