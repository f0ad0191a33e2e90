/*
 * ArcMap tool that lets the user drag a rectangle and keeps it as the custom clip geometry.
 * Activation runs the Functions mask check, warning and clearing the current tool on failure, then
 * clears earlier graphics and the stored clip geometry in Variables. Each mouse press tracks a new
 * envelope, tags it with the focus map's spatial reference, stores it in a static field and in
 * Variables, and draws it as a red hollow rectangle element in the focus map's graphics container.
 * OnUpdate enables the tool only while Variables.CustomClipEdit is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;                //for RGB color

namespace SLR_surface_calculator
{
    public class RectClipTool : Tool
    {
        #region Fields
        /// <summary>
        /// These are read each time they are used, so they follow the document and view active at
        /// that time.
        /// </summary>
        static IMxDocument mxDocument { get { return ArcMap.Application.Document as IMxDocument; } }
        public static IActiveView activeView { get { return mxDocument.ActiveView; } }
        static IScreenDisplay screenDisplay { get { return activeView.ScreenDisplay; } }
        /// <summary>
        /// Last tracked envelope; once set, each later press first refreshes the graphics phase and
        /// nulls the Variables clip geometry.
        /// </summary>
        static IGeometry pregeom;
        /// <summary>
        /// Backing field of CustomClipGeometry; after a press it is the same object as pregeom.
        /// </summary>
        static IGeometry _clipGEO;
        Functions functions = new Functions();
        IMap map { get { return mxDocument.FocusMap; } }
        #endregion

        /// <summary>
        /// Starts disabled until OnUpdate sees Variables.CustomClipEdit set.
        /// </summary>
        public RectClipTool() { this.Enabled = false; }
        #region Public Geometry
        public static IGeometry CustomClipGeometry
        {
            get { return _clipGEO; }
            set { _clipGEO = value; }
        }
        #endregion

        protected override void OnActivate()
        {
            if (!functions.analysisMaskValidation()) 
            {
                ShowDemMissing();
                ArcMap.Application.CurrentTool = null;
            }
            if (Variables.CustomPolyGraphicsCon != null)
            {
                // The graphics phase is refreshed before and after deleting all elements so the
                // old rectangle leaves the screen.
                activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                Variables.CustomPolyGraphicsCon.DeleteAllElements();
                activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            }
            // Runs even when the check above failed, so the stored clip is discarded on each
            // activation.
            Variables._customClipGeom = null;
        }

        /// <summary>
        /// The WPF message has a method of its own, so that OnActivate compiles and runs where WPF
        /// is missing.
        /// </summary>
        private static void ShowDemMissing()
        {
            System.Windows.MessageBox.Show("Please Add a valid DEM to the SLR Calculator", "DEM Missing!", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
        }

        protected override void OnMouseDown(MouseEventArgs arg)
        {
            if (activeView == null)
            {
                return;
            }
            if (pregeom != null)
            {
                activeView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                Variables._customClipGeom = null;
            }

            IRgbColor pColor = new RgbColorClass(); //Set Rgb Colors
            pColor.Red = 255;

            ISimpleLineSymbol pSimpleLine = new SimpleLineSymbolClass(); 
            pSimpleLine.Width = 2; 
            pSimpleLine.Color = pColor; 
            pSimpleLine.Style = esriSimpleLineStyle.esriSLSSolid; 
             
            // A hollow fill draws only the 2-wide red outline, leaving the map inside the
            // rectangle visible.
            ISimpleFillSymbol pFillSymbol = new SimpleFillSymbolClass(); 
            pFillSymbol.Style = esriSimpleFillStyle.esriSFSHollow; 
            pFillSymbol.Color = pColor;
            pFillSymbol.Outline = pSimpleLine;
            pFillSymbol.Outline.Color = pColor;

            IRubberBand rubberEnv = new RubberEnvelopeClass(); //create Rubberband rectangle
            ISymbol symbol = pFillSymbol as ISymbol;

            try
            {
                screenDisplay.SetSymbol(symbol);                         
                // TrackNew and DrawRectangle run between StartDrawing and FinishDrawing; an
                // exception there skips FinishDrawing and is only written to the console.
                screenDisplay.StartDrawing(screenDisplay.hDC, (System.Int16)esriScreenCache.esriNoScreenCache);
                pregeom = rubberEnv.TrackNew(screenDisplay, symbol);
                screenDisplay.DrawRectangle(pregeom as IEnvelope);
                screenDisplay.FinishDrawing();

                _clipGEO = pregeom;
                _clipGEO.SpatialReference = map.SpatialReference;
                Variables._customClipGeom = CustomClipGeometry;

                Variables._customPolyGraphicsCon = activeView.FocusMap as IGraphicsContainer;
                // The non-short-circuit & still works here because both operands are plain null
                // checks.
                if (Variables._customPolyGraphicsCon != null & (Variables.CustomClipGeom != null))
                {
                    IFillShapeElement fillShapeElement = new RectangleElementClass();
                    fillShapeElement.Symbol = pFillSymbol;
                    IElement element = fillShapeElement as IElement;
                    element.Geometry = CustomClipGeometry;

                    // Clearing the container first leaves the new rectangle as its only element.
                    Variables._customPolyGraphicsCon.DeleteAllElements();
                    Variables._customPolyGraphicsCon.AddElement(element, 0);
                    // Only the rectangle's envelope is invalidated in the graphics cache, not the
                    // whole view.
                    activeView.ScreenDisplay.Invalidate(CustomClipGeometry.Envelope, true, activeView.get_ScreenCacheID(esriViewDrawPhase.esriViewGraphics, null));
                }
            }

            catch (Exception er) { Console.WriteLine("Exception in CustomDraw Block Rect {0} .", er.GetType()); }
            // Set outside the try, so it runs even after a failed track or draw.
            Variables._currentSLRTool = "SLR CUSTOM CLIP";
        }
        #region Miscellaneous
        protected override void OnDoubleClick()
        {

        }

        protected override void OnUpdate()
        {
            if (Variables.CustomClipEdit)
            {
                Enabled = true;
            }
            else
            {
                Enabled = false;
            }
        }
        #endregion
    }
}
