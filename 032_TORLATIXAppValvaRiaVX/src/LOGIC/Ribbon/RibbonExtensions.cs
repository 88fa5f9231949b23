/*
 * Extension methods that build Infragistics ribbon content (tabs, groups, tool instances), attach
 * translation metadata to accessibility objects through RanorexExtensions.SetRanorexInfo, and
 * store license slot tags on tools. NewTab and NewGroup take either a caption expression, which
 * RanorexExtensions.GetTranslationParameters splits into caption text plus translation class,
 * method and topic, or those values directly. The expression overloads then forward to the
 * explicit ones, which set the caption and call SetTextRanorex. The With* methods return the tool
 * they change so that setup calls can be chained.
 */
using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinToolbars;
using System.Drawing;
using System.Windows.Forms;
using System.Linq.Expressions;
using System;
using ValvaRia.UIExtensions;
using Infragistics.Win.UltraWinTabs;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
    public static class RibbonExtensions
    {
        /// <summary>
        /// Uses AccessibilityInstanceResolved and falls back to AccessibilityInstance when that is
        /// null. A null control, a null translationClassName or no accessibility object makes the
        /// call do nothing.
        /// </summary>
        public static void SetTextRanorex(this Infragistics.Win.UIElement control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.General)
        {
            var accessibility = control?.AccessibilityInstanceResolved ?? (control?.AccessibilityInstance);

            if (translationClassName != null && accessibility != null)
            {
                RanorexExtensions.SetRanorexInfo(accessibility, translatedText, translationClassName, translationMethodName, translationTopic);
            }
        }

        /// <summary>
        /// Tab item variant: a null control, a null translationClassName or a missing
        /// AccessibilityObject makes it return without doing anything.
        /// </summary>
        public static void SetTextRanorex<T>(this T control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.General) where T : ITabItem
        {
            if (translationClassName != null && control != null)
            {
                var accessibility = control.AccessibilityObject;

                if (accessibility == null)
                {
                    return;
                }

                RanorexExtensions.SetRanorexInfo(accessibility, translatedText, translationClassName, translationMethodName, translationTopic);
            }
        }

        /// <summary>
        /// The same tool always comes back, whether or not metadata was set, so a null tool or a
        /// missing accessibility object does not break a call chain.
        /// </summary>
        public static T WithTextRanorex<T>(this T control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.General) where T : ToolBase
        {
            if (translationClassName != null)
            {
                ToolBase tool = control;

                if (tool == null)
                {
                    return control;
                }

                var accessibility = tool.AccessibilityObject;

                if (accessibility == null)
                {
                    return control;
                }

                RanorexExtensions.SetRanorexInfo(accessibility, translatedText, translationClassName, translationMethodName, translationTopic);
            }

            return control;
        }

        public static ToolBase GetTool(this UltraToolbarsManager tlbrManager, string key)
                   => tlbrManager.GetTool<ToolBase>(key);

        /// <summary>
        /// An unknown key gives null (default of T) instead of throwing. A tool stored under the
        /// key with a type other than T makes the cast throw InvalidCastException.
        /// </summary>
        public static T GetTool<T>(this UltraToolbarsManager tlbrManager, string key) where T : ToolBase
        {
            int idx = tlbrManager.Tools.IndexOf(key);
            if (idx >= 0)
            {
                return (T)tlbrManager.Tools[idx];
            }

            return default(T);
        }

        /// <summary>
        /// Overwrites Tag. WithTag and every SetLicense overload write the same property, so the
        /// last call wins.
        /// </summary>
        public static void SetLicense(this ToolBase tool, int slot, bool enableOnlyWithProject = false) =>
            tool.Tag = new VxButtonTag(slot, enableOnlyWithProject);

        /// <summary>
        /// Builds the inclusive slot list. For example, fromSlot 3 and toSlot 5 give a length of 3
        /// holding 3, 4 and 5. toSlot equal to fromSlot - 1 gives an empty array, and a smaller
        /// toSlot makes the length negative, so the allocation throws.
        /// </summary>
        public static void SetLicenseRange(this ToolBase tool, int fromSlot, int toSlot, bool enableOnlyWithProject = false)
        {
            var slots = new int[toSlot - fromSlot + 1];

            for (int i = fromSlot; i <= toSlot; i++)
            {
                slots[i - fromSlot] = i;
            }

            tool.Tag = new VxButtonTag(slots, enableOnlyWithProject);
        }

        public static void SetLicense(this ToolBase tool, bool enableOnlyWithProject, params int[] slots) =>
            tool.Tag = new VxButtonTag(slots, enableOnlyWithProject);

        /// <summary>
        /// Chooses which resource lookup WithImage uses.
        /// </summary>
        public enum RibbonIconSize
        {
            _16x16,
            _32x32,
        }

        /// <summary>
        /// Adds an instance that refers to the tool by key, then sets the size on that instance's
        /// InstanceProps, so the size applies only inside this group.
        /// </summary>
        public static void AddTool(this RibbonGroup grp, ToolBase tool, RibbonToolSize size = RibbonToolSize.Default)
        {
            grp.Tools.AddTool(tool.Key);
            grp.Tools[tool.Key].InstanceProps.PreferredSizeOnRibbon = size;
        }

        /// <summary>
        /// The image is set on the tool before it is added. The size defaults to Large here, not
        /// Default.
        /// </summary>
        public static void AddTool(this RibbonGroup grp, ToolBase tool, Image image, RibbonToolSize imageSize = RibbonToolSize.Large)
        {
            tool.CustomizedImage = image;
            grp.AddTool(tool, imageSize);
        }

        public static void AddTool(this NavigationMenu navigationMenu, ToolBase tool, RibbonToolSize size = RibbonToolSize.Default)
        {
            navigationMenu.Tools.AddTool(tool.Key);
            navigationMenu.Tools[tool.Key].InstanceProps.PreferredSizeOnRibbon = size;
        }

        public static void AddTool(this NavigationMenu navigationMenu, ToolBase tool, Image image, RibbonToolSize imageSize = RibbonToolSize.Large)
        {
            tool.CustomizedImage = image;
            navigationMenu.AddTool(tool, imageSize);
        }

        /// <summary>
        /// Unlike the group and navigation menu overloads, no preferred size is set for popup menu
        /// entries.
        /// </summary>
        public static void AddTool(this PopupMenuTool grp, ToolBase tool)
        {
            grp.Tools.AddTool(tool.Key);
        }

        /// <summary>
        /// The expression is parsed rather than just evaluated, so one argument supplies both the
        /// caption text and the translation source.
        /// </summary>
        public static RibbonTab NewTab(this Infragistics.Win.UltraWinToolbars.Ribbon ribbon, string key, Expression<Func<string>> getCaption)
        {
            RanorexExtensions.GetTranslationParameters(getCaption, out var caption, out var translationClassName, out var translationMethodName, out var translationTopic);

            return NewTab(ribbon, key, caption, translationClassName, translationMethodName, translationTopic);
        }

        public static RibbonTab NewTab(this Infragistics.Win.UltraWinToolbars.Ribbon ribbon, string key, string caption, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.General)
        {
            var tab = ribbon.Tabs.Add(key);
            // Makes sure the returned tab has no groups before callers add their own.
            tab.Groups.Clear();
            tab.Caption = caption;

            // RibbonTab resolves to the ITabItem overload, which reads the tab's
            // AccessibilityObject.
            tab.SetTextRanorex(caption, translationClassName, translationMethodName, translationTopic);

            return tab;
        }

        public static RibbonGroup NewGroup(this RibbonTab tab, string key, Expression<Func<string>> getCaption)
        {
            RanorexExtensions.GetTranslationParameters(getCaption, out var caption, out var translationClassName, out var translationMethodName, out var translationTopic);

            return NewGroup(tab, key, caption, translationClassName, translationMethodName, translationTopic);
        }

        public static RibbonGroup NewGroup(this RibbonTab tab, string key, string caption, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.General)
        {
            var grp = new RibbonGroup(key, caption);

            // Works on the group's UIElement before the group joins a tab. If that element is null
            // at this point, the null-conditional access in SetTextRanorex turns the call into a
            // no-op.
            grp.UIElement.SetTextRanorex(caption, translationClassName, translationMethodName, translationTopic);

            tab.Groups.Add(grp);
            return grp;
        }

        public static T WithTag<T>(this T tool, object tag) where T : ToolBase
        {
            tool.Tag = tag;
            return tool;
        }

        public static T WithImage<T>(this T tool, string imageName, RibbonIconSize iconSize = RibbonIconSize._32x32) where T : ToolBase
        {
            // _16x16 selects the small icon resource. _32x32 and any other value fall through to
            // the 32x32 resource.
            switch (iconSize)
            {
                case RibbonIconSize._16x16:
                    return WithImage(tool, Resources.VXRibbonIcon16x16(imageName));
                case RibbonIconSize._32x32:
                default:
                    return WithImage(tool, Resources.VXRibbonIcon32x32(imageName));
            }
        }

        public static T WithImage<T>(this T tool, Image image) where T : ToolBase
        {
            tool.CustomizedImage = image;
            return tool;
        }
    }
}
