/*
 * Builds value and label pairs for enums, taking each label from a DisplayNameAttribute on the
 * enum field or, when there is none, from the field name. The parameterless Convert lists every
 * value of the enum, the params overload wraps only the values given, and GetName returns the
 * label of a single value. Pairs are kept in input order in a plain List subclass.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CYVETO.CodeAuditor.Business
{
    public static class DisplayConverter
    {
        public static DisplayPairCollection<T> Convert<T>()
        {
            Type t = typeof(T);
            if (t.IsEnum)
            {
                // Enum.GetValues returns an array whose runtime type is T[], so the cast succeeds;
                // values come sorted by their underlying number, not by declaration order.
                return Convert<T>((T[])Enum.GetValues(t));
            }
            else
            {
                throw new ArgumentException("T must by type of System.Enum.");
            }
        }

        public static DisplayPairCollection<T> Convert<T>(params T[] values)
        {
            DisplayPairCollection<T> pairs = new DisplayPairCollection<T>();
            foreach (T v in values)
            {
                pairs.Add(CreateDisplayPair(v));
            }
            return pairs;
        }

		public static string GetName(Enum value)
		{
			return GetDisplayName(value);
		}

        private static string GetDisplayName(object value)
        {
            // A single defined member gives a field name from ToString that GetField can find;
            // any other value is labelled with its ToString text.
            Type t = value.GetType();
            if (t.IsEnum == false)
            {
                throw new ArgumentException("Value must be type of enum.", "value");
            }

            string s = value.ToString();
            FieldInfo fi = t.GetField(s, BindingFlags.Static | BindingFlags.Public);
            DisplayNameAttribute att = fi == null ? null : Attribute.GetCustomAttribute(fi, 
                typeof(DisplayNameAttribute)) as DisplayNameAttribute;

            if (att == null)
            {
                return s;
            }
            else
            {
                return att.DisplayName;
            }
        }

        /// <summary>
        /// GetDisplayName rejects non-enum types, so the params overload throws on the first
        /// element when T is not an enum; an empty array gives an empty collection.
        /// </summary>
        private static DisplayPair<T> CreateDisplayPair<T>(T value)
        {
            DisplayPair<T> pair = new DisplayPair<T>();
            pair.Value = value;
            pair.DisplayName = GetDisplayName(value);
            return pair;
        }

    }

    public class DisplayPairCollection<T> : List<DisplayPair<T>> { }

    public class DisplayPair<T>
    {
        private T _value;
        private string _displayName;

        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }
    }
}
