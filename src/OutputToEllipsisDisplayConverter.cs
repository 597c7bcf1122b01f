/*
 * Shortens a string to fit a pixel width for a WPF multi-binding. Convert unpacks the bound values
 * and passes them to Compact. Compact returns the text unchanged when it fits. Otherwise it
 * searches for the longest head that still fits before an ellipsis and a fixed seven-character
 * tail. MeasureTextWidth supplies every width that Compact compares.
 */
namespace ApkUtil
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    ///  显示截断
    /// </summary>
    internal class OutputToEllipsisDisplayConverter : IMultiValueConverter
    {
        public static readonly String EllipsisChars = "...";

        /// <summary>
        /// The bindings must come in this order: text, available width, font size, font family. The
        /// width and size are unboxed as double, so any other boxed type throws
        /// InvalidCastException.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str = values[0] as string;
            double actualWidth = (double)values[1];
            double fontSize = (double)values[2];
            FontFamily fontFamily = values[3] as FontFamily;
            return Compact(str, actualWidth, fontSize, fontFamily);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
              System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static string Compact(string text, double actualWidth, double fontSize, FontFamily fontFamily)
        {
            if (String.IsNullOrEmpty(text))
            {
                return text;
            }

            double textWidth = MeasureTextWidth(text, fontSize, fontFamily);
            if (textWidth <= actualWidth)
            {
                return text;
            }

            // Keeps all but the last 10 characters as the head and the last 7 as the tail, so a
            // text shorter than 10 characters has nothing to cut and is shown whole.
            if (text.Length < 10)
            {
                return text;
            }
            // The three characters between head and tail are dropped every time, so any shortened
            // result ends with "..." followed by the last seven characters.
            string head = text.Substring(0, text.Length - 10);
            string tail = text.Substring(text.Length - 7, 7);
            int count = 0;
            int length = head.Length;
            string compactText = String.Empty;
            while (length > 1)
            {
                // The step size halves, rounding up, and count grows only on a fit, so this is a
                // binary search for the longest head prefix. For a 20-character head the steps are
                // 10, 5, 3, 2, 1, and the bounds check skips any step that would pass the head's
                // end. If no prefix fits, or the head is empty (a ten-character text), the result
                // is an empty string.
                length = length - (length / 2);
                int tmpIndex = count + length;
                if (tmpIndex <= head.Length)
                {
                    string tmpText = head.Substring(0, tmpIndex) + EllipsisChars + tail;
                    double tmpWidth = MeasureTextWidth(tmpText, fontSize, fontFamily);
                    if (tmpWidth <= actualWidth)
                    {
                        count = count + length;
                        compactText = tmpText;

                    }
                }
            }
            return compactText;
        }

        /// <summary>
        /// 计算文本显示长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="fontFamily"></param>
        /// <returns></returns>
        private static double MeasureTextWidth(string text, double fontSize, FontFamily fontFamily)
        {
            // Width is measured with trailing spaces included. The typeface is rebuilt from the
            // family's string form, so a null family throws here.
            var formattedText = new FormattedText(text, System.Globalization.CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, System.Windows.Media.Brushes.Black);
            return formattedText.WidthIncludingTrailingWhitespace;

        }

    }
}
