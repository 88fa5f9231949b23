/*
 * Stops the tree from drawing its default look for the active node whose key ends in ADD_NODE, for
 * that node's selectable area and text only.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    internal class NodeWizardDrawFilter : Infragistics.Win.IUIElementDrawFilter
    {
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // Returning true tells the tree the phase was handled, so default painting is skipped;
            // every other node draws normally.
            if (drawParams.Element.GetContext() is UltraTreeNode node && node.IsActive && node.Key.EndsWith("ADD_NODE"))
            {
                return true;
            }

            return false;
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (drawParams.Element is NodeSelectableAreaUIElement || drawParams.Element is NodeTextUIElement)
            {
                return (DrawPhase)32904;
            }

            return DrawPhase.None;
        }
    }
}
