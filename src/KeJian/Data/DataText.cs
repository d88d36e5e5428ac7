using System;
using System.Globalization;
using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The plain text of the courseware data, as UIImageData_FrameAnim writes it: one entry a
    /// line, its fields separated by tabs, vectors as "x,y,z".
    /// </summary>
    public static class DataText
    {
        /// <summary>
        /// One entry per non-blank line; null or empty text gives none.
        /// </summary>
        public static T[] Lines<T>(string text, Func<string, T> convert)
        {
            string[] lines = (text ?? string.Empty).Replace("\r", string.Empty).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return Array.ConvertAll(lines, line => convert(line));
        }

        /// <summary>
        /// The entries joined with '\n', the inverse of Lines.
        /// </summary>
        public static string Join<T>(T[] items)
        {
            return string.Join("\n", Array.ConvertAll(items, item => item == null ? string.Empty : item.ToString()));
        }

        public static float Float(string value)
        {
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "x,y,z" from the three numbers at <paramref name="at"/> of a comma list.
        /// </summary>
        public static Vector3 Vector(string value, int at = 0)
        {
            string[] xyz = value.Split(',');
            return new Vector3(Float(xyz[at]), Float(xyz[at + 1]), Float(xyz[at + 2]));
        }

        public static string Vector(Vector3 v)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
        }
    }
}
