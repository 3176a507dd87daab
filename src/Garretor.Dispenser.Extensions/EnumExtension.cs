/*
 * Turns an enum into a list of (description, number) pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Garretor.Dispenser.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// The enum's members in declaration order: key = the member's [Description], value = its number.
        /// </summary>
        public static List<KeyValuePair<string, TNum>> ToNumDescList<TEnum, TNum>() where TEnum : struct, Enum
        {
            // Public static fields are the enum's members only, because the value__ field is an
            // instance field. A member without [Description] is keyed by its name.
            // ToNumDescList<WorkType, int>() gives (当前班次, 0), (白班, 1), (夜班, 2).
            return typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => new KeyValuePair<string, TNum>(
                    field.GetCustomAttribute<DescriptionAttribute>()?.Description ?? field.Name,
                    (TNum)Convert.ChangeType(field.GetValue(null), typeof(TNum))))
                .ToList();
        }
    }
}
