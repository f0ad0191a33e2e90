/*
 * Code-behind for a WPF progress window that shows status text and a progress bar, and has buttons
 * to cancel or close, open a log file, and add results to the focused ArcMap map. The cancel
 * button's label decides what a click does: "Cancel" raises CancelProcess for subscribers, and
 * callers can relabel the button through CanceltoClose. Adding to the map first splits the status
 * text into lines and strips known result prefixes from them. It then opens the file geodatabase
 * at Variables.OutPutLocationOutput and adds each dataset whose full path matches a stripped line,
 * as either a feature layer or a raster layer.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;

namespace SLR_surface_calculator
{
    /// <summary>
    /// Interaction logic for ProgressDialog.xaml
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the label last assigned through CanceltoClose. It starts empty, so the getter
        /// returns an empty string until the setter runs, whatever the button shows from markup.
        /// </summary>
        string textbuttoncont = string.Empty;
        /// <summary>
        /// Setting this relabels the cancel button.
        /// </summary>
        public string CanceltoClose
        {
            get { return textbuttoncont; }
            set
            {
                textbuttoncont = value;
                buttonCancel.Content = value;
            }
        }
        public string ProgressText
        {
            get { return txtProcessinfo.Text; }
            set
            {
                txtProcessinfo.Text = value;
            }
        }
        /// <summary>
        /// Write-only; switches the bar between an indeterminate animation and value-based display.
        /// </summary>
        public bool progressIndeterminate
        {
            set
            {
                pgbProgress.IsIndeterminate = value;
            }
        }

        /// <summary>
        /// Starting with an empty delegate lets the event be invoked without a null check when
        /// nobody has subscribed.
        /// </summary>
        public event EventHandler CancelProcess = delegate { };
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only the exact, case-sensitive label "Cancel" raises the event.
            if (buttonCancel.Content.ToString() == "Cancel")
            {
                CancelProcess(sender, e);
            }

            if (buttonCancel.Content == "Close")
            {
                Close();
            }

        }

        public bool buttonAddtomap_Enabled
        {
            set
            {
                buttonAddtoMap.IsEnabled = value;
            }
        }
        public bool buttonLog_Enabled
        {
            set
            {
                buttonLog.IsEnabled = value;
            }
        }

        /// <summary>
        /// Expects the log directly in the user profile folder and opens it with the program the
        /// shell associates with .txt files.
        /// </summary>
        private void buttonLog_Click(object sender, RoutedEventArgs e)
        {
            string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string fileName = "SLR_Calc_logfile.txt";
            string filePath = System.IO.Path.Combine(folderPath, fileName);

            if (!File.Exists(filePath))
            {
                MessageBox.Show("Logfile not found");
            }
            else
            {
                System.Diagnostics.Process.Start(filePath);
            }
        }

        private void txtProcessinfo_TextChanged(object sender, TextChangedEventArgs e)
        {
           
        }

        /// <summary>
        /// Creates the file geodatabase workspace factory from its COM ProgID and opens the
        /// workspace at path; 0 is the parent window handle.
        /// </summary>
        public static IWorkspace FileGdbWorkspaceFromPath(string path)
        {
            Type factoryType = Type.GetTypeFromProgID("esriDataSourcesGDB.FileGDBWorkspaceFactory");
            IWorkspaceFactory workspaceFactory = (IWorkspaceFactory)Activator.CreateInstance(factoryType);
            return workspaceFactory.OpenFromFile(path, 0);
        }

        private void buttonAddtoMap_Click(object sender, RoutedEventArgs e)
        {
            // Layers go to the map that currently has focus in the ArcMap document.
            IMxDocument pMxDocument = ArcMap.Application.Document as IMxDocument;
            IMap pMap = pMxDocument.FocusMap;

            string processinfo = txtProcessinfo.Text;
            // Each non-empty status line is a candidate result message; blank entries from
            // consecutive newlines are dropped.
            string[] lines = processinfo.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string outputDataLoc = Variables.OutPutLocationOutput;
            IWorkspace geoDatabase = FileGdbWorkspaceFromPath(outputDataLoc);
            IFeatureWorkspace pFeatWorkspace = (IFeatureWorkspace)geoDatabase;
            IRasterWorkspaceEx pRastWorkspace = (IRasterWorkspaceEx)geoDatabase;
            // The "Bathtub" prefixes come first because "Raster Surface Created!: " also occurs
            // inside "Bathtub Raster Surface Created!: ". Testing the shorter prefix first would
            // turn "Bathtub Raster Surface Created!: C:\o.gdb\r" into "Bathtub C:\o.gdb\r".
            string[] searchStrings = { "Bathtub Raster Surface Created!: ", "Bathtub Polygon Surface Created!: ", "Raster Surface Created!: ", "Polygon Surface Created!: " };
            bool containsAny = false;

            IEnumDataset pEnumDataset = geoDatabase.get_Datasets(esriDatasetType.esriDTAny);
            IDataset pDataset = pEnumDataset.Next();
            // Errors raised while opening the workspace or listing datasets leave the handler
            // before the cursor changes.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                while (pDataset != null)
                {

                    string dataName = pDataset.Name;
                    // This must equal the text after the prefix in a status line, e.g. "C:\o.gdb"
                    // plus "\" plus "r" gives "C:\o.gdb\r".
                    string dataPath = pDataset.Workspace.PathName + "\\" + pDataset.Name;
                    IFeatureLayer ftLayer = new FeatureLayerClass();
                    // Declared outside the line loop, so a line without a known prefix reuses the
                    // previous line's stripped path. Clearing it after a layer is added stops
                    // later unprefixed lines from adding the same dataset again.
                    string modifiedInput = null;
                    foreach(string input in lines)
                    {
                        int lastIndex = -1;

                        foreach (string searchString in searchStrings)
                        {
                            // Overwritten on each prefix test and used only to stop at the first
                            // prefix found.
                            containsAny = input.Contains(searchString);
                            if (containsAny)
                            {
                                lastIndex = input.IndexOf(searchString);
                                // Removes the first occurrence of the prefix, keeping any text
                                // before and after it.
                                modifiedInput = lastIndex < 0
              ? input
              : input.Remove(lastIndex, searchString.Length);
                                break;
                            }
                        }

                        if (modifiedInput == dataPath)
                        {
                            // Only feature classes and raster datasets are added; a matching
                            // dataset of any other type is ignored.
                            switch (pDataset.Type)
                            {
                                case esriDatasetType.esriDTFeatureClass:
                                    // Opens the feature class by name in the same geodatabase; the
                                    // layer takes its name from the class alias.
                                    ftLayer.FeatureClass = pFeatWorkspace.OpenFeatureClass(dataName);
                                    ftLayer.Name = ftLayer.FeatureClass.AliasName;
                                    pMap.AddLayer(ftLayer);
                                    // Lines were split before the loops, so messages appended to
                                    // the status text here are not scanned again.
                                    Functions.UpdateProgressText(Variables.progressDialogInstance, ftLayer.FeatureClass.AliasName + " FeatureClass Added To Map!" + "\r\n");
                                    modifiedInput = "";
                                    break;
                                case esriDatasetType.esriDTRasterDataset:
                                    // Wraps the raster in a new raster layer named after the
                                    // dataset.
                                    IRasterDataset pOutputRasterDataset = pRastWorkspace.OpenRasterDataset(dataName);
                                    IRasterLayer pRasterLayer = new RasterLayerClass();
                                    pRasterLayer.CreateFromDataset(pOutputRasterDataset);
                                    pRasterLayer.Name = pDataset.Name;
                                    pMap.AddLayer(pRasterLayer);
                                    Functions.UpdateProgressText(Variables.progressDialogInstance, pDataset.Name + " RasterDataset Added To Map!" + "\r\n");
                                    modifiedInput = "";
                                    break;
                            }
                        }
                    }
         
                    pDataset = pEnumDataset.Next();

                }
            }
            catch(Exception ee) { MessageBox.Show("Error: Failed to Add Layers: " + ee.Message); }

            // Reached after normal completion and after the catch shows its error, so the default
            // cursor is restored in both cases.
            Mouse.OverrideCursor = null;

        }
    }
}
