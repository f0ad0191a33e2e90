using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using SLR_surface_calculator;
using Xunit;

namespace SLR_surface_calculator.Tests
{
    /// <summary>
    /// The add-in's jobs as ArcMap runs them, here through the ArcMap stand-in. The add-in keeps its
    /// state in statics, so these tests share one application and run one after another.
    /// </summary>
    public class AddInTests : IDisposable
    {
        private static readonly MapClass Map = new MapClass();
        private static readonly ApplicationClass App = new ApplicationClass(new MxDocumentClass(Map));
        private readonly string _temp = Directory.CreateTempSubdirectory().FullName;

        public AddInTests()
        {
            AddInFramework.Application = App;
        }

        public void Dispose()
        {
            Directory.Delete(_temp, true);
        }

        [Fact]
        public void RegionNamesComeFromTheShippedTables()
        {
            Functions functions = new Functions();
            functions.CreateSlrTableDataset();
            // Names come in row order from each table's NAME column, read from the Shapes folder
            // beside the assembly.
            Assert.Equal(new[] { "Key West", "Naples" }, functions.GetAreaNamesfromdataTable("FL_slr_values_station"));
            Assert.Equal(new[] { "District 1", "District 6" }, functions.GetAreaNamesfromdataTable("FL_slr_values_Peltelin_District"));
        }

        [Fact]
        public void RunInputsNameEveryFieldAndQuoteTheNames()
        {
            Functions functions = new Functions();
            List<string> fields = functions.GenerateSlrFieldnames(new List<string> { "2040", "All" }, new List<string> { "High", "Low" }, new List<string> { "MHHW" });
            // Curves loop outermost and datums innermost, so High with 2040 and All gives
            // H2040MHHW and HAllMHHW, and then Low gives the two L names.
            Assert.Equal(new[] { "H2040MHHW", "HAllMHHW", "L2040MHHW", "LAllMHHW" }, fields);
            Assert.Equal("\"['Key West', 'Naples']\"", functions.ListToPythonList(new List<string> { "Key West", "Naples" }));
        }

        [Fact]
        public void DemCheckTakesAFolderOrARasterInAnExistingGdb()
        {
            Functions functions = new Functions();
            // This path is not a folder, and cut after ".gdb" it becomes _temp/missing.gdb, which
            // does not exist, so the check is false.
            Variables.analysisMaskPath = Path.Combine(_temp, "missing.gdb", "dem");
            Assert.False(functions.analysisMaskValidation());
            Variables.analysisMaskPath = _temp;
            Assert.True(functions.analysisMaskValidation());
            Directory.CreateDirectory(Path.Combine(_temp, "dems.gdb"));
            // Cut after ".gdb" this is the dems.gdb folder made just above, so the check is true
            // even though dem itself does not exist.
            Variables.analysisMaskPath = Path.Combine(_temp, "dems.gdb", "dem");
            Assert.True(functions.analysisMaskValidation());
        }

        [Fact]
        public void DockButtonRedocksAVisibleWindowTopAtTheOrigin()
        {
            DockableWindowClass window = new DockableWindowClass(esriDockFlags.esriDockLeft, 300, 600);
            window.Move(40, 50, 300, 600);
            // A later registration under the same id replaces this window in the shared App.
            App.RegisterDockableWindow("Bradazo_Center_SLR_surface_calculator_SLRDockableWindow1", window);

            // The window is not shown yet, so the click is expected to leave its dock state and
            // position alone.
            new DockSLRcmdbtn().Click();
            Assert.Equal(esriDockFlags.esriDockLeft, window.DockState);
            Assert.Equal(40, window.Left);

            window.Show(true);
            new DockSLRcmdbtn().Click();
            Assert.Equal(esriDockFlags.esriDockTop, window.DockState);
            Assert.Equal(new[] { 0, 0, 300, 600 }, new[] { window.Left, window.Top, window.Width, window.Height });
        }

        [Fact]
        public void ClipToolKeepsTheDraggedRectangleUntilReactivated()
        {
            RectClipTool tool = new RectClipTool();
            Variables.CustomClipEdit = false;
            tool.Update();
            Assert.False(tool.Enabled);
            Variables.CustomClipEdit = true;
            tool.Update();
            Assert.True(tool.Enabled);

            // An old graphic, so the Single check below shows that the drag replaces what was
            // drawn rather than adding to it.
            Map.AddElement(new RectangleElementClass(), 0);
            EnvelopeClass drag = new EnvelopeClass { XMin = 10, YMin = 20, XMax = 110, YMax = 70 };
            ((ScreenDisplayClass)Map.ScreenDisplay).UserDrag = drag;
            tool.MouseDown(new Tool.MouseEventArgs());
            Assert.Same(drag, Variables.CustomClipGeom);
            Assert.Same(Map.SpatialReference, drag.SpatialReference);
            Assert.Same(drag, Assert.Single(Map.Graphics).Geometry);

            // With the DEM path at an existing folder, activating the tool is expected to clear
            // the map's graphics and the kept rectangle.
            Variables.analysisMaskPath = _temp;
            tool.Activate();
            Assert.Empty(Map.Graphics);
            Assert.Null(Variables.CustomClipGeom);

            MapClass otherMap = new MapClass();
            // Swaps the application so the last MouseDown has to find the new map, not the one
            // used first; the next test's constructor restores App.
            AddInFramework.Application = new ApplicationClass(new MxDocumentClass(otherMap));
            ((ScreenDisplayClass)otherMap.ScreenDisplay).UserDrag = drag;
            tool.MouseDown(new Tool.MouseEventArgs());
            Assert.Same(otherMap.SpatialReference, drag.SpatialReference);
            Assert.Same(drag, Assert.Single(otherMap.Graphics).Geometry);
        }

        [Fact]
        public void ViewModelRaisesEachChangeUnderItsPropertysName()
        {
            ViewModel viewModel = new ViewModel();
            List<string> raised = new List<string>();
            viewModel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            viewModel.cbxClipIsEnabled = true;
            viewModel.cbxClipSelectedIndex = 1;
            viewModel.clippedDEMName = "dem_clip";
            Assert.Equal(new[] { "cbxClipIsEnabled", "cbxClipSelectedIndex", "clippedDEMName" }, raised);
        }

        [Fact]
        public void CancelEndsTheScriptProcess()
        {
            // Needs a sleep program on the PATH; CancelProcess finds the process by Variables.pid,
            // and WaitForExit returns true only if it ends within 5000 ms.
            Process script = Process.Start("sleep", "30");
            Variables.pid = script.Id;
            new Functions().CancelProcess(null, EventArgs.Empty);
            Assert.True(script.WaitForExit(5000));
        }
    }
}
