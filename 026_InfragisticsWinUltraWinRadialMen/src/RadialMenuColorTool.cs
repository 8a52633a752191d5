using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win.UltraWinRadialMenu.Internal;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Custom implementation of <see cref="RadialMenuTool"/> which allows a series of leaf elements in <see cref="RadialMenuColorWellTool"/>
    /// to have its entire color synchronized for the entire radial menu (both the outer/color ring and the inner/preview ring) by changing the color of a single color tool.
    /// </summary>
    [TypeConverter(typeof(RadialMenuColorToolBase.RadialMenuColorToolBaseTypeConverter))]
    [Serializable]
    public class RadialMenuColorTool : RadialMenuColorToolBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorTool"/> class.
        /// </summary>
        /// <param name="key">specifies the key</param>
        public RadialMenuColorTool(string key) : this(key, RadialMenuColorToolBase.DEFAULT_Color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorTool"/> class.
        /// </summary>
        public RadialMenuColorTool() : this(null, DEFAULT_Color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorTool"/> class.
        /// </summary>
        /// <param name="color">specifies the <see cref="RadialMenuColorTool.Color"/></param>
        public RadialMenuColorTool(System.Drawing.Color color) : this(null, color) { }

        /// <summary>
        /// Initializes a new instance of <see cref="RadialMenuColorTool"/> class.
        /// </summary>
        /// <param name="key">specifies the key</param>
        /// <param name="color">specifies the <see cref="RadialMenuColorTool.Color"/></param>
        public RadialMenuColorTool(string key, System.Drawing.Color color) : base(key, color) { }

        /// <summary>
        /// Initializes a new instance of the class with serialized data.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> object that contains the serialized object data</param>
        /// <param name="context"><see cref="StreamingContext"/> structure that contains the source and destination of the serialized stream associated with the object</param>
        protected RadialMenuColorTool(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion //Constructors

        #region Internal Properties

        #region ReplaceableColorResolved

        /// <summary>
        /// Resolution order: a tool-level setting that would be serialized, then the owning menu's
        /// resolved value, then the ToolSettings default when the tool has no menu.
        /// </summary>
        internal Color ReplaceableColorResolved
        {
            get
            {
                if (this.HasToolSettings)
                {
                    ToolSettings toolSettings = this.ToolSettings;

                    if (toolSettings.ShouldSerializeColorToolReplaceableColor())
                        return toolSettings.ColorToolReplaceableColor;
                }

                UltraRadialMenu radialMenu = this.RadialMenu;

                if (null != radialMenu)
                {
                    return radialMenu.ColorToolReplaceableColorResolved;
                }

                return ToolSettings.DEFAULT_ColorToolReplaceableColor;
            }
        }

        #endregion //ReplaceableColorResolved

        #endregion //Internal Properties

        #region Private methods

        #region FindBestMatch

        /// <summary>
        /// Ranks each exact-match leaf by how many of its color-well ancestors also have exactly
        /// the new colour, counting the leaf itself as 1. Example: a leaf with two matching
        /// ancestors scores 3 and beats a leaf scoring 1. On a tie the earlier leaf in the list
        /// stays the best.
        /// </summary>
        private static RadialMenuColorWellTool FindBestMatch(ref System.Drawing.Color newColor, List<RadialMenuColorWellTool> exactMatches)
        {
            int greatestMatchScore = 0;
            RadialMenuColorWellTool bestMatch = null;

            foreach (RadialMenuColorWellTool curMatch in exactMatches)
            {
                // Locate parent hierarchy that includes only exact matches
                int curMatchScore = 1;
                RadialMenuColorWellTool parent = curMatch.ParentTool as RadialMenuColorWellTool;
                // Every color-well ancestor is counted, not just an unbroken run, so a matching
                // grandparent adds to the score even when the parent differs.
                while (null != parent)
                {
                    double diff = RadialMenuUtilities.GetColorDifference(parent.Color, newColor);

                    // Only a difference of exactly zero counts; near colours add nothing to the
                    // score.
                    if (0.0 == diff)
                        ++curMatchScore;

                    parent = parent.ParentTool as RadialMenuColorWellTool;
                }

                // Store the match with the greatest rank, or which is also the first
                if (curMatchScore > greatestMatchScore || null == bestMatch)
                {
                    greatestMatchScore = curMatchScore;
                    bestMatch = curMatch;
                }
            }

            return bestMatch;
        }

        #endregion //FindBestMatch       

        #endregion //Private methods     
        #region Public methods

        #region SetColor

        /// <summary>
        /// Sets the specified <paramref name="newColor"/> for the <see cref="RadialMenuColorTool"/> and optionally propogates the color through it's 
        /// child <see cref="RadialMenuColorWellTool">color wells</see>.
        /// </summary>
        /// <param name="newColor">the new <see cref="Color"/> for the <see cref="RadialMenuColorTool"/></param>
        /// <param name="synchronizeChildColorWells">
        /// <para class="body">
        /// Indicates that after setting the <see cref="RadialMenuColorTool.Color">color</see> of the 
        /// <see cref="RadialMenuColorTool"/> element, the child <see cref="RadialMenuColorWellTool">color well</see>
        /// elements should have their <see cref="RadialMenuColorWellTool.Color">color values</see> synchronized and elements in exact match
        /// <see cref="RadialMenuTool.Checked">checked</see>.
        /// </para>
        /// <para class="body">
        /// Defaults to <c>true</c>
        /// </para>
        /// </param>
        public void SetColor(Color newColor, bool synchronizeChildColorWells = true)
        {
            // Without synchronization only this tool's colour changes; no well is checked.
            if (false == synchronizeChildColorWells)
            {
                this.Color = newColor;
                return;
            }

            // Only checkable leaf wells are candidates, so a colour that matches nothing but an
            // inner well or an uncheckable well takes the zero-match path.
            List<RadialMenuColorWellTool> leafColorWells = this.FindLeafColorWells(true);
            List<RadialMenuColorWellTool> exactMatches = new List<RadialMenuColorWellTool>();

            foreach (RadialMenuColorWellTool curTool in leafColorWells)
            {
                double diff = RadialMenuUtilities.GetColorDifference(curTool.Color, newColor);

                if (0.0 == diff)
                    exactMatches.Add(curTool);
            }

            RadialMenuColorWellTool targetColorWellTool;

            switch (exactMatches.Count)
            {
                case 0:
                    // With no exact leaf match only this tool's colour changes; no well is checked.
                    this.Color = newColor;
                    return;
                case 1:
                    targetColorWellTool = exactMatches[0];
                    break;
                default:
                    RadialMenuColorWellTool bestMatch = FindBestMatch(ref newColor, exactMatches);
                    targetColorWellTool = bestMatch;
                    break;
            }

            // Once match is located, set the color well to Checked = true without propagating event up ancestors;
            // we want to walk up the ancestors and explicitly set the Color property for each so that we don't 
            // trigger a full check/unchecked for ancestors, which would cause all of their child colors to revert
            // back to their original colors.
            targetColorWellTool.SetChecked(true, false);

            RadialMenuTool currentTool = targetColorWellTool.ParentTool;

            // Walks up from the matched leaf, setting colour and checked state on each color-well
            // ancestor until it reaches this tool, which only takes the colour. The walk stops at
            // the first ancestor that is neither this tool nor a color well, and then this tool's
            // colour is left unchanged.
            while (currentTool != null)
            {
                if (currentTool != this as RadialMenuTool)
                {
                    RadialMenuColorWellTool curParentColorWell = currentTool as RadialMenuColorWellTool;

                    if (curParentColorWell is null)
                        break;

                    curParentColorWell.Color = newColor;
                    currentTool.SetChecked(true, true);
                }
                else
                {
                    this.Color = newColor;
                    break;
                }

                currentTool = currentTool.ParentTool;
            }
        }


        #endregion //SetColor   

        #endregion //Public methods   
    }
}
