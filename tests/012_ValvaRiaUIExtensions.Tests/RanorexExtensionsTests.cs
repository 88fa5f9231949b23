/*
 * Checks the WinForms extension methods that set a control's text together with an accessibility
 * key taken from a translation call. The key has the form class.topic.name, and the topic depends
 * on which Translation method the expression calls. GetTranslationParameters reads the text,
 * class, name and topic out of an expression tree. The SetTextRanorex tests show those values
 * ending up in Text, AccessibleName, AccessibleDescription and the accessibility object.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using TORLATIX.Core;
using Xunit;

namespace ValvaRia.UIExtensions.Tests
{
    public class RanorexExtensionsTests
    {
        // Checked under Mono 6.8: AccessibleObject's Name/Value setters neither throw nor no-op.
        [Fact]
        public void SetTextRanorex_FromExpression_SetsTextAndKey()
        {
            using (var button = new Button())
            {
                // The expression is both run and inspected. The text becomes Save all once the
                // argument is filled in, while the key uses the element name Save, not the text.
                button.SetTextRanorex(() => Translation.Txt("Main", "Save", "Save {0}", "all"));

                Assert.Equal("Save all", button.Text);
                Assert.Equal("Main.Txt.Save", button.AccessibleName);
                Assert.Equal("Save all", button.AccessibleDescription);
                Assert.Equal("Main.Txt.Save", button.AccessibilityObject.Name);
                Assert.Equal("Save all", button.AccessibilityObject.Value);
            }
        }

        [Fact]
        public void SetTextRanorex_MenuItem_SetsTextAndKey()
        {
            using (var item = new ToolStripMenuItem())
            {
                // For a menu item only Text and the accessible name are checked; the description
                // is not.
                item.SetTextRanorex(() => Translation.Msg("Menu", "Exit", "Exit"));

                Assert.Equal("Exit", item.Text);
                Assert.Equal("Menu.Msg.Exit", item.AccessibleName);
                Assert.Equal("Menu.Msg.Exit", item.AccessibilityObject.Name);
            }
        }

        [Fact]
        public void SetTipRanorex_UsesTipTopicAndKeepsText()
        {
            using (var button = new Button { Text = "OK" })
            {
                // SetTipRanorex takes the text, class and name as plain strings, not as an
                // expression. It leaves Text unchanged, puts the tip into AccessibleDescription
                // and uses Tip in the key.
                button.SetTipRanorex("Saves the file", "Main", "Save");

                Assert.Equal("OK", button.Text);
                Assert.Equal("Main.Tip.Save", button.AccessibleName);
                Assert.Equal("Saves the file", button.AccessibleDescription);
            }
        }

        [Theory]
        [InlineData("Txt", TranslationTopic.Txt)]
        [InlineData("Tip", TranslationTopic.Tip)]
        [InlineData("Msg", TranslationTopic.Msg)]
        [InlineData("Alt", TranslationTopic.Alt)]
        public void GetTranslationParameters_TopicFollowsTranslationMethod(string method, TranslationTopic expected)
        {
            // Captured locals go through the member-expression path of the visitor.
            var className = "Dialog";
            var element = "Title";
            Expression<Func<string>> expr;
            // Each branch builds its own lambda, so the method called is carried by the expression
            // tree, not by a value known only at run time.
            switch (method)
            {
                case "Tip": expr = () => Translation.Tip(className, element, "text"); break;
                case "Msg": expr = () => Translation.Msg(className, element, "text"); break;
                case "Alt": expr = () => Translation.Alt(className, element, "text"); break;
                default: expr = () => Translation.Txt(className, element, "text"); break;
            }

            // For the Tip branch this yields text, Dialog, Title and TranslationTopic.Tip.
            expr.GetTranslationParameters(out var text, out var cls, out var name, out var topic);

            Assert.Equal("text", text);
            Assert.Equal("Dialog", cls);
            Assert.Equal("Title", name);
            Assert.Equal(expected, topic);
        }

        [Fact]
        public void GetTranslationParameters_NoTranslationCall_GivesNullNamesAndUnknown()
        {
            // There is no Translation call here, yet the text is still the evaluated result, plain
            // text, while the class and name stay null and the topic is Unknown.
            Expression<Func<string>> expr = () => string.Concat("plain", " text");

            expr.GetTranslationParameters(out var text, out var cls, out var name, out var topic);

            Assert.Equal("plain text", text);
            Assert.Null(cls);
            Assert.Null(name);
            Assert.Equal(TranslationTopic.Unknown, topic);
        }

        [Fact]
        public void SetRanorex_NullControl_IsIgnored()
        {
            // C# allows an extension method to be called on a null reference; this test passes
            // only if SetRanorex returns without throwing.
            Button button = null;
            button.SetRanorex("x", "Main", "Save");
        }
    }
}
