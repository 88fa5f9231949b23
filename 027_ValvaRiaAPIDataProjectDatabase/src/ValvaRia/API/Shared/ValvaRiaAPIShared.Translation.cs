/*
 * Lets a host program plug in its own translation for three kinds of text (texts, messages, tips)
 * and otherwise formats the default text itself. Txt, Msg and Tip each call their bridge when one
 * is set, passing class, element, default text and arguments; when it is not set, they call
 * FormatDefault.
 */
using System;

namespace ValvaRia.API.Shared
{
    public static partial class ValvaRiaAPIShared
    {
        private static Func<string, string, string, object[], string> _txt;
        private static Func<string, string, string, object[], string> _msg;
        private static Func<string, string, string, object[], string> _tip;

        /// <summary>
        /// Routes the API layer's texts through the host program's translation (class, element,
        /// default text, arguments). Until a host sets it, the default text is used.
        /// </summary>
        public static void SetVXV1TranslationBridge(
            Func<string, string, string, object[], string> txt,
            Func<string, string, string, object[], string> msg,
            Func<string, string, string, object[], string> tip)
        {
            // Any of the three may be null; that kind of text then falls back to the default text.
            _txt = txt;
            _msg = msg;
            _tip = tip;
        }

        public static string Txt(string className, string element, string defaultText, params object[] args) =>
            _txt != null ? _txt(className, element, defaultText, args) : FormatDefault(defaultText, args);

        public static string Msg(string className, string element, string defaultText, params object[] args) =>
            _msg != null ? _msg(className, element, defaultText, args) : FormatDefault(defaultText, args);

        public static string Tip(string className, string element, string defaultText, params object[] args) =>
            _tip != null ? _tip(className, element, defaultText, args) : FormatDefault(defaultText, args);

        private static string FormatDefault(string text, object[] args)
        {
            if (text == null || args == null || args.Length == 0)
            {
                return text;
            }

            // A default text whose placeholders do not fit the arguments throws FormatException,
            // for example "{1}" with only one argument; the text is then returned unformatted.
            try
            {
                return string.Format(text, args);
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }
}
