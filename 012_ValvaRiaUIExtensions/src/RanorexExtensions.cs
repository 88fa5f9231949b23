using System;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace ValvaRia.UIExtensions
{
    /// <summary>
    /// Methods for parsing the Ranorex translation parameters out of translation expressions
    /// </summary>
    public static class RanorexExtensions
    {
        /// <summary>
        /// Compared by full type name so this assembly needs no reference to the DevExpress
        /// library; a renamed or derived tab page type will not match.
        /// </summary>
        private const string DevExpressXtraTabPageTypeName = "DevExpress.XtraTab.XtraTabPage";

        private static string BuildRanorexKey(
            string translationClassName,
            string translationMethodName,
            TranslationTopic translationTopic)
        {
            // Yields "Class.Topic.Method", for example "Main.Txt.Save". Stays the same in every
            // display language, so tests can locate the control by it.
            return $"{translationClassName}.{translationTopic}.{translationMethodName}";
        }

        private static bool IsDevExpressXtraTabPage(Control control)
        {
            // Ordinal comparison; a null control gives a null name, which never equals the
            // constant, so the result is false.
            return string.Equals(
                control?.GetType().FullName,
                DevExpressXtraTabPageTypeName,
                StringComparison.Ordinal);
        }

        /// <summary>
        /// Parses the Ranorex translation parameters from a translation expression
        /// </summary>
        /// <example>
        /// () => Translation.TranslationClassName("TranslationMethodName")
        /// </example>
        /// <param name="expr">The expression</param>
        /// <param name="translatedText">The translated text of the control</param>
        /// <param name="className">Name of the class containing the translation method</param>
        /// <param name="methodName">Name of the translation method</param>
        /// <param name="translationTopic">The topic of the translation</param>
        public static void GetTranslationParameters(this Expression<Func<string>> expr,
            out string translatedText,
            out string className,
            out string methodName,
            out TranslationTopic translationTopic)
        {
            // Unknown survives only if the switch below is skipped, that is when no class name was
            // found; callers then get null names with Unknown.
            translationTopic = TranslationTopic.Unknown;

            // translatedText is a fully translated text - the compiled expression calls the right translation method
            translatedText = expr.Compile().Invoke();

            // The visitor reads names from the tree without running anything; the text above comes
            // from actually compiling and invoking the expression.
            var visitor = new TranslationExpressionVisitor();
            visitor.Visit(expr);

            // A null or empty class name means the call was not recognised, so both names are
            // reported as null even if a method name was found.
            if (!string.IsNullOrEmpty(visitor.ClassName))
            {
                className = visitor.ClassName;
                methodName = visitor.MethodName;
                // Any Translation method other than Tip, Msg or Alt counts as plain text (Txt).
                switch (visitor.TranslationMethodName)
                {                    
                    case "Tip":
                        translationTopic = TranslationTopic.Tip;
                        break;
                    case "Msg":
                        translationTopic = TranslationTopic.Msg;
                        break;
                    case "Alt":
                        translationTopic = TranslationTopic.Alt;
                        break;
                    default:
                        translationTopic = TranslationTopic.Txt;
                        break;
                }
            }
            else
            {
                className = null;
                methodName = null;
            }            
        }

        /// <summary>
        /// Sets both text and Ranorex parameters of a generic control
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        /// <param name="translationMethodExpression">A translation method expression containing the translation method</param>
        public static void SetTextRanorex<T>(this T control, Expression<Func<string>> translationMethodExpression) where T : Control
        {
            // The topic comes from the expression, so it can differ from the Txt default of the
            // overload called next.
            GetTranslationParameters(translationMethodExpression, out var text, out var className, out var methodName, out var translationTopic);

            control.SetTextRanorex(text, className, methodName, translationTopic);
        }

        /// <summary>
        /// Sets Ranorex parameters of a generic control
        /// </summary>
        /// <typeparam name="T">Type of the control</typeparam>
        /// <param name="control">Control to apply the settings</param>
        /// <param name="translatedText">Value of the UI controlText</param>
        /// <param name="translationClassName">Name of the translation source class of the text</param>
        /// <param name="translationMethodName">Name of the translation method</param>
        /// <param name="translationTopic">Source class of the translation</param>
        public static void SetRanorex<T>(this T control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt) where T : Control
        {
            // A null control is ignored silently; the text-setting overloads below still assign
            // Text afterwards and would fail on null there.
            if (control == null)
                return;

            SetAccessibilityProperties(control,
                translatedText,
                translationClassName,
                translationMethodName,
                translationTopic);
        }

        /// <summary>
        /// Sets text and Ranorex parameters of a generic control
        /// </summary>
        /// <typeparam name="T">Type of the control</typeparam>
        /// <param name="control">Control to apply the settings</param>
        /// <param name="translatedText">Value of the UI controlText</param>
        /// <param name="translationClassName">Name of thge translation source class of the text</param>
        /// <param name="translationMethodName">Name of the translation method</param>
        /// <param name="translationTopic">Source class of the translation</param>
        public static void SetTextRanorex<T>(this T control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt) where T : Control
        {
            // Accessibility is set before Text, so the accessible name is already in place when
            // the text changes.
            control.SetRanorex(translatedText, translationClassName, translationMethodName, translationTopic);

            control.Text = translatedText;
        }

        /// <summary>
        /// Sets text and Ranorex parameters of a generic control. 
        /// Expects the text as a translated dictionary key.
        /// </summary>
        /// <typeparam name="T">Type of the control</typeparam>
        /// <param name="control">Control to apply the settings</param>
        /// <param name="translatedText">Value of the UI controlText</param>
        /// <param name="translationClassName">Name of thge translation source class of the text</param>
        /// <param name="translationKey">Name of the translated dictionary key</param>
        /// <param name="translationTopic">Source class of the translation</param>
        public static void SetKeyRanorex<T>(this T control, string translatedText, string translationClassName, string translationKey, TranslationTopic translationTopic = TranslationTopic.Txt) where T : Control
        {
            // The dictionary key takes the place of the method name in the key, for example
            // "Main.Txt.SaveKey".
            control.SetRanorex(translatedText, translationClassName, translationKey, translationTopic);

            control.Text = translatedText;
        }

        /// <summary>
        /// Sets both tooltip text and Ranorex parameters of a generic control
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="control"></param>
        /// <param name="translatedText">Value of the tooltip</param>
        /// <param name="translationClassName">Class of the translation method</param>
        /// <param name="translationMethodName">Name of the translation method</param>
        /// <param name="translationTopic">Source</param>
        public static void SetTipRanorex<T>(this T control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Tip) where T : Control
        {
            control.SetRanorex(translatedText, translationClassName, translationMethodName, translationTopic);

            // One shared ToolTip instance serves every control set through this method.
            toolTip.SetToolTip(control, translatedText);
            control.Disposed -= RemoveToolTipOnDispose;
            control.Disposed += RemoveToolTipOnDispose;
        }

        /// <summary>
        /// Sets the accessible name and value of a generic control
        /// </summary>
        private static void SetAccessibilityProperties<T>(
            T control,
            string translatedText,
            string translationClassName,
            string translationMethodName,
            TranslationTopic translationTopic) where T : Control
        {
            // Null class or method names produce empty segments, for example ".Unknown.".
            var ranorexKey = BuildRanorexKey(translationClassName, translationMethodName, translationTopic);

            control.AccessibleName = ranorexKey;
            // The accessible object receives the same key string as AccessibleName, with the
            // translated text as its Value.
            control.AccessibilityObject.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);
            control.AccessibleDescription = translatedText;

            // Tab pages also get the key as their Name and the PageTab role, so tests can find
            // them as tabs; other controls keep their Name.
            if (IsDevExpressXtraTabPage(control))
            {
                control.Name = ranorexKey;
                control.AccessibleRole = AccessibleRole.PageTab;
            }
        }
        /// <summary>
        /// Static and never disposed, so it lives as long as the application; a control's
        /// registration is removed when that control is disposed.
        /// </summary>
        private static ToolTip toolTip = new ToolTip();

        private static void RemoveToolTipOnDispose(object sender, EventArgs e)
        {
            if (sender is Control disposedControl)
            {
                disposedControl.Disposed -= RemoveToolTipOnDispose;
                toolTip.SetToolTip(disposedControl, null);
            }
        }

        /// <summary>
        /// Sets both text and Ranorex parameters of a menu item
        /// </summary>
        /// <param name="control"></param>
        /// <param name="translationMethodExpression">A translation method expression containing the translation method</param>
        public static void SetTextRanorex(this ToolStripMenuItem control, Expression<Func<string>> translationMethodExpression)
        {
            GetTranslationParameters(translationMethodExpression, out var text, out var className, out var methodName, out var translationTopic);

            control.SetTextRanorex(text, className, methodName, translationTopic);
        }

        /// <summary>
        /// Sets text and Ranorex parameters of a menu item
        /// </summary>
        /// <param name="control">Control to apply the settings</param>
        /// <param name="translatedText">Value of the UI controlText</param>
        /// <param name="translationClassName">Name of thge translation source class of the text</param>
        /// <param name="translationMethodName">Name of the translation method</param>
        /// <param name="translationTopic">Source class of the translation</param>
        public static void SetTextRanorex(this ToolStripMenuItem control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt)
        {
            if (control == null)
                return;

            // ToolStripMenuItem is not a Control, so the generic overloads do not apply; the key
            // format here must stay the same as BuildRanorexKey.
            control.AccessibleName = $"{translationClassName}.{translationTopic}.{translationMethodName}";
            control.AccessibilityObject.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);

            control.AccessibleDescription = translatedText;
            control.Text = translatedText;
        }

        /// <summary>
        /// Sets the Ranorex accessibility parameters of an accessible object
        /// </summary>
        public static void SetRanorexInfo(this AccessibleObject control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt)
        {
            if (control == null)
                return;

            // Same "Class.Topic.Method" format as BuildRanorexKey.
            control.Name = $"{translationClassName}.{translationTopic}.{translationMethodName}";
            control.Value = translatedText;
        }
    }

    /// <summary>
    /// For parsing a translation expression field into a class name, method name and translation method parameters
    /// </summary>
    class TranslationExpressionVisitor : ExpressionVisitor
    {
        /// <summary>
        /// Name of the class containing the translation method
        /// </summary>
        public string ClassName { get; private set; }
        /// <summary>
        /// Name of the translation method 
        /// </summary>
        public string MethodName { get; private set; }
        /// <summary>
        /// Name of the called method of the Translation class
        /// </summary>
        public string TranslationMethodName { get; private set; }

        /// <summary>
        /// Every matching call in the tree is visited and overwrites the properties, so for nested
        /// calls the last one visited wins. Calls on any type named "Translation" match, whatever
        /// its namespace.
        /// </summary>
        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            // Check if the method call is to the Translation class
            if (node.Method.DeclaringType.Name == "Translation")
            {
                // Taken as the topic name (Tip, Msg, Alt or other) before the argument count is
                // checked, so it is set even when no names are extracted.
                TranslationMethodName = node.Method.Name;

                // Assuming the method has two arguments and they need extraction
                if (node.Arguments.Count >= 2)
                {
                    // Extracting the first argument's value
                    if (ExtractValue(node.Arguments[0]) is string classAsString)
                    {
                        // Only string results are kept; a non-string or null value leaves the
                        // previous value, null on a fresh visitor.
                        ClassName = classAsString;
                    }
                    // Extracting the second argument's value
                    if (ExtractValue(node.Arguments[1]) is string methodAsString)
                    {
                        MethodName = methodAsString;
                    }
                }
            }

            // Continue visiting the expression tree
            return base.VisitMethodCall(node);
        }

        /// <summary>
        /// Returns null on any failure instead of throwing, so a bad argument only leaves the name
        /// unset.
        /// </summary>
        private static object ExtractValue(Expression expression)
        {
            try
            {
                if (expression is ConstantExpression constExpr)
                {
                    return constExpr.Value;
                }
                // Walks field and property chains by reflection, which avoids compiling a lambda
                // for captured variables.
                if (expression is MemberExpression memberExpr)
                {
                    // Check if the member expression is a static member
                    if (memberExpr.Expression == null)
                    {
                        // Handling static fields and properties
                        if (memberExpr.Member is System.Reflection.FieldInfo staticField)
                        {
                            return staticField.GetValue(null);
                        }
                        else if (memberExpr.Member is System.Reflection.PropertyInfo
                            staticProperty)
                        {
                            return staticProperty.GetValue(null);
                        }
                    }
                    else
                    {
                        // Recursively evaluate the non-static member expression
                        var target = ExtractValue(memberExpr.Expression);
                        // A null target falls through to the compile path below, which then throws
                        // and yields null.
                        if (target != null)
                        {
                            if (memberExpr.Member is System.Reflection.FieldInfo field)
                            {
                                return field.GetValue(target);
                            }
                            else if (memberExpr.Member is System.Reflection.PropertyInfo property)
                            {
                                return property.GetValue(target);
                            }
                        }
                    }
                }
                // Use Linq.Expressions to evaluate the expression
                var lambda = Expression.Lambda(expression).Compile();
                // General fallback for method calls and other forms; compiling is slower than the
                // reflection paths.
                return lambda.DynamicInvoke();
            }
            catch
            {
                // Fallback for unhandled or invalid expressions
                return null;
            }
        }
    }
}
