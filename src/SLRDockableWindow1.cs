/*
 * Provides a dockable ArcGIS panel that gathers SLR run settings from checkboxes, radio buttons
 * and browse dialogs, checks them, and runs a Python script as a child process on a
 * BackgroundWorker. cmdRun_Click validates in a fixed order, copies the results into static
 * Variables members, opens a log in the user profile and starts the worker. DoWork builds the
 * command line, sends the script's standard output to a ProgressDialog through its dispatcher and
 * writes standard error to the log. RunWorkerCompleted reports the outcome on the UI thread.
 * LoadAnalysisComboxes fills the region list and sets the attribute table name that the run puts
 * on the command line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using MessageBox = System.Windows.MessageBox;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Catalog;
using System.IO;
using Microsoft.Win32;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesRaster;

namespace SLR_surface_calculator
{
    /// <summary>
    /// Interaction logic for SLRDockableWindow1.xaml
    /// </summary>
    public partial class SLRDockableWindow1
    {
        /// <summary>
        /// One Functions instance serves every handler and the worker callbacks: table loading,
        /// browse dialogs, progress text updates, list formatting and the dialog's cancel event.
        /// </summary>
        private Functions functions = new Functions();
        /// <summary>
        /// EventModel whose IsEnabled flag is toggled by btndemcancel_Click and Button_Click and
        /// watched by Event_PropertyChanged.
        /// </summary>
        private EventModel _event;
        public SLRDockableWindow1()
        {
            // The SLR table dataset is prepared right after the XAML tree is built, before any
            // handler on this control can run.
            InitializeComponent();
            functions.CreateSlrTableDataset();
            _event = new EventModel();
            _event.IsEnabled = false;
            _event.PropertyChanged += new PropertyChangedEventHandler(Event_PropertyChanged);

        }

        /// <summary>
        /// Matches the IsEnabled property name but takes no action for it, so toggling the flag has
        /// no visible effect through this handler.
        /// </summary>
        private void Event_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsEnabled")
            {
               


            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Shared by the two local functions of cmdRun_Click: DoWork starts it on the worker thread
        /// just before the script launches, and RunWorkerCompleted stops and reads it on the UI
        /// thread.
        /// </summary>
        Stopwatch sw;

        /// <summary>
        /// Holds the sorted area names that LoadAnalysisComboxes binds to cbxRegionName as its
        /// ItemsSource.
        /// </summary>
        private List<string> _nameBindList;
        public List<string> nameBindList
        {
            get { return _nameBindList; }
            set { _nameBindList = value; }
        }

        /// <summary>
        /// Does anything only when rbselectslr is checked; with the custom option chosen the click
        /// returns without effect. Validation runs in order: years, curves and datums, then output
        /// surfaces, region name, DEM, output folder, DEM unit and Python path. The first failure
        /// shows a message and returns before any Variables member is set or any log is opened.
        /// </summary>
        private void cmdRun_Click(object sender, RoutedEventArgs e)
        {
           
                        if (rbselectslr.IsChecked == true)
                        {
                            // Each query keeps the checked boxes of one panel. Their Content text
                            // later becomes the values passed on to GenerateSlrFieldnames.
                            List<CheckBox> cbChildrenYears =                            (from c in
                            splYears.Children.OfType<CheckBox>() where (bool)c.IsChecked select c).ToList();

                            List<CheckBox> cbChildrenSL = (from c in
                            splProjectionCurve.Children.OfType<CheckBox>() where (bool)c.IsChecked select c).ToList();

                            List<CheckBox> cbChildrenTD = (from c in
                            splTidalDatum.Children.OfType<CheckBox>() where (bool)c.IsChecked select c).ToList();



                            List<CheckBox> cbChildrenOS =  (from c in
                                splOutputSurfaces.Children.OfType<CheckBox>()  where (bool)c.IsChecked   select c).ToList();
                            #region
                            string errorMSGStart = "Please select one or more from: ";
                            string errorMSGYearsPart = "";
                            string errorMSGSLPart = "";
                            string errorMSGTDPart = "";
                            // Collects every empty section into one message. For example, with no
                            // year and no datum chosen the text reads "Please select one or more
                            // from:  [Year Section] [Tidal Datum Section]". The output section is
                            // checked only after these three all pass.
                            if (Functions.IsEmpty(cbChildrenSL)
                            || Functions.IsEmpty(cbChildrenTD) || Functions.IsEmpty(cbChildrenYears))
                            {

                                if (Functions.IsEmpty(cbChildrenYears))
                                {
                                    errorMSGYearsPart = " [Year Section]";
                                }
                                if (Functions.IsEmpty(cbChildrenSL))
                                {
                                    errorMSGSLPart = " [ProjectionCurve Section]";
                                }
                                if (Functions.IsEmpty(cbChildrenTD))
                                {
                                    errorMSGTDPart = " [Tidal Datum Section]";
                                }
                               
                                System.Windows.MessageBox.Show(errorMSGStart + errorMSGYearsPart + errorMSGSLPart + errorMSGTDPart);   
                                return;
                            }
                            else if(Functions.IsEmpty(cbChildrenOS))
                            {
                                System.Windows.MessageBox.Show("Please select one or more from: [Output Section]");
                                return;
                            }
                            #endregion

                            List<string> slprojectioncurve = (from pc in cbChildrenSL select pc.Content.ToString()).ToList();
                            List<string> slrdatum = (from td in cbChildrenTD select td.Content.ToString()).ToList();
                            List<string> slryear = (from year in cbChildrenYears select year.Content.ToString()).ToList();
                            if (cbxRegionName.SelectedItem == null)
                            {
                                MessageBox.Show("Please Select a [Station] or [District] Name");
                                return;
                            }
                            List<string> stationlist = new List<string>();
                            string name = cbxRegionName.SelectedItem.ToString();
                            // The "Florida" entry is sent to the script as the station "Key West";
                            // any other name passes through unchanged as the one item of the
                            // station list.
                            if (name == "Florida")
                            {
                                name = "Key West";
                            }
                            stationlist.Add(name);
                          

                            // The DEM must be a folder, or sit in a file geodatabase that exists.
                            if (!functions.analysisMaskValidation())
                            {
                                MessageBox.Show("Please Select a Valid [Analysis Digital Elelvation Model(DEM)]");
                                return;
                            }

                            // The output location must already exist as a directory; nothing here
                            // creates it.
                            string outputname = txtbxOutputLocation.Text;
                            if (!Directory.Exists(outputname))
                            {
                                MessageBox.Show("Invalid Output Location");
                                return;
                            }

                            // Each pair of output checkboxes becomes one combined option string,
                            // Raster or NoRaster followed by FCSPoly or Nopoly. For example,
                            // cbBathtub checked and cbBathtubpoly unchecked gives "RasterNopoly";
                            // both unchecked gives "NoRasterNopoly".
                            string outputsurfOptionbathtub = "Raster";
                            string polyOptionbathtub = "FCSPoly";
                            IEnumerable<CheckBox> cbRasterbathtub = from c in
                        splOutputSurfaces.Children.OfType<CheckBox>() where (bool)c.IsChecked && c.Name == "cbBathtub" select c;
                            if (Functions.IsEmpty(cbRasterbathtub))
                            {
                                outputsurfOptionbathtub = "NoRaster";
                            }
                            IEnumerable<CheckBox> cbPolybathtub = from c in
                        splOutputSurfaces.Children.OfType<CheckBox>() where (bool)c.IsChecked && c.Name == "cbBathtubpoly" select c;
                            if (Functions.IsEmpty(cbPolybathtub))
                            {
                                polyOptionbathtub = "Nopoly";
                            }
                            string outputsurfOptionbathtubFinal = outputsurfOptionbathtub + polyOptionbathtub;
                            // Same scheme for the second surface, using cbRaster and cbSinglepart.
                            string outputsurfOption = "Raster";
                            string polyOption = "FCSPoly";
                            IEnumerable<CheckBox> cbRaster = from c in
                                        splOutputSurfaces.Children.OfType<CheckBox>() where (bool)c.IsChecked && c.Name == "cbRaster" select c;
                            if (Functions.IsEmpty(cbRaster))
                            {
                                outputsurfOption = "NoRaster";
                            }
                            IEnumerable<CheckBox> cbPoly = from c in
                            splOutputSurfaces.Children.OfType<CheckBox>() where (bool)c.IsChecked && c.Name == "cbSinglepart" select c;
                            if (Functions.IsEmpty(cbPoly))
                            {
                                polyOption = "Nopoly";
                            }
                            string outputsurfOptionFinal = outputsurfOption + polyOption;
                            // Field names are derived by Functions from the chosen years,
                            // projection curves and datums, and reach the script as one argument.
                            List<string> fieldnamesList = functions.GenerateSlrFieldnames(slryear, slprojectioncurve, slrdatum);



                            #region DEM unit radio buttons
                            // Takes the first checked radio in the "unitrbtns" group. Its Content
                            // text becomes the last command-line argument. Browsing for a new DEM
                            // clears all three unit radios, so a unit must be chosen again after
                            // each DEM change.
                            RadioButton rbSource =
                            spldemUnits.Children.OfType<RadioButton>().FirstOrDefault(r => (bool)r.IsChecked && r.GroupName == "unitrbtns");


                            if (rbSource == null)
                            {
                                MessageBox.Show("Please Choose an [Analysis Digital Elelvation Model(DEM) Unit Type]");
                                return;

                            }
                            //--------------------------------------units value to be passed to cmd ------------------------------//
                            string DEMunit = rbSource.Content.ToString();
                            #endregion



                            // If the Python path lookup fails, the error is shown and the run
                            // stops.
                            try
                            {
                                Variables._pythonpath = Functions.GetPythonPath();
                            }
                            catch (COMException ex)
                            {
                                MessageBox.Show(string.Format("{0}: {1}", ex.ErrorCode, ex.Message), "COMException");
                                return;
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message, "Exception");
                                return;
                            }
                        

                            // The table path is relative: DoWork prefixes it with the assembly
                            // directory. With the station table chosen in LoadAnalysisComboxes it
                            // becomes "\Shapes\FL_slr_values_station.shp".
                            Variables._attributetableOutput = "\\Shapes\\" + Variables.attributeTable;
                            Variables._stationlistOutput = stationlist;
                            Variables._fieldnamesListOutput = fieldnamesList;
                            Variables._analysisMaskPathOutput = Variables.analysisMaskPath;
                            Variables._outputSurfaceOutputBathtub = outputsurfOptionbathtubFinal;
                            Variables._outputSurfaceOutput = outputsurfOptionFinal;
                            Variables._OutPutLocationOutput = outputname;


                            // The dialog is kept in Variables and its cancel event goes to
                            // Functions.CancelProcess.
                            ProgressDialog pd = new ProgressDialog();
                            Variables._progressDialogInstance = pd;
                            pd.CancelProcess += new EventHandler(functions.CancelProcess);

                            // The dispatcher is captured here, on the UI thread, so the output
                            // handler on another thread can post text updates to the dialog.
                            var pdDispatcher = pd.Dispatcher;
                            BackgroundWorker worker = new BackgroundWorker();
                            worker.WorkerSupportsCancellation = true;
                            // The log lives in the user profile folder under a fixed name. Both
                            // branches leave the file open for appending: creation when missing,
                            // append otherwise. The writer stays open across the run and is closed
                            // in RunWorkerCompleted.
                            string path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                            string logfilename = "SLR_Calc_logfile.txt";
                            string fullpath = System.IO.Path.Combine(path, logfilename);
                            StreamWriter log;
                            if (!File.Exists(fullpath))
                            {
                                log = new StreamWriter(fullpath);
                            }
                            else
                            {
                                log = File.AppendText(fullpath);
                            }




                            // Runs on a thread-pool thread, so it reads its inputs from Variables
                            // instead of touching controls. It blocks until the script exits, and
                            // any exception it lets escape becomes args.Error in
                            // RunWorkerCompleted.
                            void DoWork(object s, DoWorkEventArgs args)
                            {
                                var attributetableOutput = Variables.attributetableOutput;
                                var stationlistOutput = Variables.stationlistOutput;
                                List<string> fieldnamesListOutput = Variables.fieldnamesListOutput;
                                var AnalysisMaskPathOutput = Variables.AnalysisMaskPathOutput;
                                var FLriversandoceans = Variables.FLriversandoceans;
                                var outputSurfaceOutputBathtub = Variables.outputSurfaceOutputBathtub;
                                var outputSurfaceOutput = Variables.outputSurfaceOutput;
                                var OutPutLocationOutput = Variables.OutPutLocationOutput;
                                string pythonsys1 = Variables.pythonpath;

                                var reg = (string)Registry.GetValue(@"HKEY_CLASSES_ROOT\Python.File\shell\open\command", "", "Cannot find python path.") ?? "Cannot find python path.";
                              
                                var pypathcomplete = reg.Substring(1, reg.Length - 1);
                                var pypathCompleteRemove = pypathcomplete.Remove(reg.Length - 10);



                                // The arguments are placed on the command line in this fixed
                                // order: script path, attribute table, stations, field names, DEM,
                                // FLriversandoceans, bathtub option, surface option, output
                                // location and DEM unit. The script lives next to this assembly.
                                Variables._args0 = Variables.AssemblyDirectory + "\\SLRCCMDLineScript1.py";
                                Variables._args1 = Variables.AssemblyDirectory + attributetableOutput;
                                Variables._args2 = functions.ListToPythonList(stationlistOutput);
                                Variables._args3 = functions.ListToPythonList(fieldnamesListOutput);
                                Variables._args4 = AnalysisMaskPathOutput;
                                Variables._args5 = FLriversandoceans;
                                Variables._args6 = outputSurfaceOutputBathtub;
                                Variables._args7 = outputSurfaceOutput;
                                Variables._args8 = OutPutLocationOutput;
                                Variables._args9 = DEMunit;
                                // When a clipped DEM path has been set, it replaces the selected
                                // DEM as the fifth argument.
                                if (Variables.ClippedDEMPath != null)
                                {
                                    Variables._args4 = Variables.ClippedDEMPath;
                                }

                                try
                                {
                                    ProcessStartInfo pro1 = new ProcessStartInfo();
                                    sw = Stopwatch.StartNew();
                                    // Shell execution must be off for the standard streams to be
                                    // redirected; CreateNoWindow keeps a console window from
                                    // appearing.
                                    pro1.UseShellExecute = false;
                                    pro1.CreateNoWindow = true;
                                    pro1.RedirectStandardOutput = true;
                                    pro1.RedirectStandardError = true;
                                    pro1.FileName = pythonsys1;
                                    // Arguments are joined by single spaces with no quoting, so a
                                    // value containing a space would reach the script as several
                                    // arguments. The browse handlers refuse paths with spaces for
                                    // this reason.
                                    pro1.Arguments = Variables.args0 + " " +
                                        Variables.args1 + " " +
                                        Variables.args2 + " " +
                                        Variables.args3 + " " +
                                        Variables.args4 + " " +
                                        Variables.args5 + " " +
                                        Variables.args6 + " " +
                                        Variables.args7 + " " +
                                        Variables.args8 + " " +
                                        Variables.args9;

                                    Process p1 = new Process();
                                    p1.StartInfo = pro1;
                                    p1.EnableRaisingEvents = true;


                                    // The interpreter path and each argument go on separate lines
                                    // so the log shows exactly what was launched.
                                    var toLog = pythonsys1 + "\r\n" + Variables.args0 + "\r\n" +
                                                Variables.args1 + "\r\n" +
                                                Variables.args2 + "\r\n" +
                                                Variables.args3 + "\r\n" +
                                                Variables.args4 + "\r\n" +
                                                Variables.args5 + "\r\n" +
                                                Variables.args6 + "\r\n" +
                                                Variables.args7 + "\r\n" +
                                                Variables.args8 + "\r\n" +
                                                Variables.args9;

                                    // Fires on a reader thread for each line of standard output. A
                                    // null Data marks the end of the stream and is skipped. Each
                                    // line is posted to the dialog's dispatcher so
                                    // UpdateProgressText runs on the dialog's thread.
                                    p1.OutputDataReceived += (senderX, eX) =>
                                    {
                                        if (eX.Data != null)
                                        {
                                            Functions.UpdateProgressDelegate updatePbDelegate = new Functions.UpdateProgressDelegate(functions.UpdateProgressText);
                                            pdDispatcher.BeginInvoke(updatePbDelegate, new object[] { eX.Data });

                                        }
                                    };

                                    log.WriteLine(" ");
                                    log.WriteLine("-----PROCESS START-----");
                                    log.WriteLine("Process date: " + DateTime.Now);
                                    log.WriteLine ("--Command line Arguments Passed--");
                                    log.WriteLine(toLog);
                                    log.WriteLine();
                                    log.WriteLine("--CONSOLE OUTPUT StandardError Stream--");
                                    // Standard error lines go only to the log, not to the dialog,
                                    // so script failures are found in the log file.
                                    p1.ErrorDataReceived += (senderXlog, elog) =>
                                        {
                                            if (elog.Data != null)
                                            {
                                                log.WriteLine(elog.Data);
                                            }
                                        };









                                    // Handlers are attached before reading starts. Both streams
                                    // are then read asynchronously, which keeps their pipes
                                    // drained while WaitForExit blocks.
                                    p1.Start();
                                    // The process id is kept in Variables so the running script
                                    // can be identified outside this method.
                                    Variables._pid = p1.Id;
                                    p1.BeginOutputReadLine();
                                    p1.BeginErrorReadLine();
                                    // Blocks the worker thread until the script exits. A nonzero
                                    // exit code, as after a failure or a cancel, is thrown, so
                                    // RunWorkerCompleted takes its error branch.
                                    p1.WaitForExit();
                                    // The exit code is read before Dispose, since the process
                                    // object cannot report it afterwards.
                                    int exit = p1.ExitCode;
                                    p1.Dispose();
                                    if (exit != 0)
                                    {
                                        throw new Exception("The SLR script ended with exit code " + exit + ". Its errors are in " + fullpath);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // The message is echoed to the console and rethrown unchanged,
                                    // so the worker still hands the exception to
                                    // RunWorkerCompleted.
                                    Console.WriteLine(ex.Message);
                                    throw;
                                }
                            }

                            // Runs on the UI thread once DoWork returns. The log is closed on every
                            // branch; the stopwatch is stopped only on the success branch.
                            void RunWorkerCompleted(object s, RunWorkerCompletedEventArgs args)
                            {
                                // An error, whether a launch failure or a nonzero exit, shows its
                                // message. The dialog buttons stay disabled and the process end is
                                // not logged.
                                if (args.Error != null)
                                {

                                    MessageBox.Show(args.Error.Message);
                                    log.Close();

                                }
                                else if (args.Cancelled)
                                {

                                    MessageBox.Show("Process Canceled!");
                                    log.Close();
                                }
                                else
                                {
                                    // On success the progress bar stops spinning and the cancel
                                    // button is relabelled to close the dialog.
                                    pd.progressIndeterminate = false;
                                    pd.CanceltoClose = "Close";
                                    this.sw.Stop();
                                    log.WriteLine("Process End date: " + DateTime.Now);
                                    TimeSpan ts = this.sw.Elapsed;
                                    // Formats hours, minutes, seconds and hundredths. For example,
                                    // 1 h 2 min 3 s 456 ms gives "01:02:03.45", because 456 / 10
                                    // truncates to 45.
                                    string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                                    ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                                    log.WriteLine("Elapsed Time: {0} ", elapsedTime);
                                    log.Close();
                               
                                    // Called directly rather than through the dispatcher because
                                    // this handler already runs on the UI thread.
                                    functions.UpdateProgressText("Process end date: " + DateTime.Now);
                                    functions.UpdateProgressText("Elapsed Time: " + elapsedTime);
                                    functions.UpdateProgressText("--PROCESS COMPLETE--");
                                    functions.UpdateProgressText("-------------------------------------------\r\n");
                                    // The map and log buttons become usable only after a
                                    // successful run; cmdRun_Click disables them when the dialog
                                    // opens.
                                    pd.buttonAddtomap_Enabled = true;
                                    pd.buttonLog_Enabled = true;

                                }
                            }
                            // The local functions close over log, pd, pdDispatcher, fullpath and
                            // DEMunit, so each run keeps its own writer and dialog.
                            worker.DoWork += DoWork;
                            worker.RunWorkerCompleted += RunWorkerCompleted;


                            // The dialog is seeded with the start text and an indeterminate bar
                            // before the worker starts, so script output is appended after it.
                            pd.ProgressText = "--PROCESS STARTED--" + Environment.NewLine + "Process start date: " + DateTime.Now;
                            pd.progressIndeterminate = true;

                            // The worker is started before the dialog is shown. Output lines that
                            // arrive early are queued on the dispatcher and shown once it
                            // processes them.
                            worker.RunWorkerAsync();
                            pd.Show();
                            pd.buttonAddtomap_Enabled = false;
                            pd.buttonLog_Enabled = false;

                        




                        }


        }

        /// <summary>
        /// Fills cbxRegionName from a data table chosen by state and region type, and records the
        /// matching shapefile name in Variables. Only "Florida" has a table prefix; any other state
        /// text shows "State Not Found" and leaves the list unchanged. For example, Florida with
        /// rbstations reads "FL_slr_values_station" and sets the attribute table to
        /// "FL_slr_values_station.shp".
        /// </summary>
        public void LoadAnalysisComboxes()
        {

            Dictionary<string, string> stateCode = new Dictionary<string, string>();
            stateCode.Add("Florida", "FL_slr_values_");

            //get SLR_table name
            RadioButton rbFDOTregion = splRegionType.Children.OfType<RadioButton>()
            .FirstOrDefault(r => (bool)r.IsChecked && r.GroupName == "regionrbtns");
            // The radio's control Name, not its label, selects the switch case below. A name
            // matching neither case leaves the list and attribute table untouched.
            string selectedregiontype = rbFDOTregion.Name;


            string stateTablePrefix = "";
            if (stateCode.TryGetValue(cbxState.Text, out stateTablePrefix))
            {
                switch (selectedregiontype)
                {
                    case "rbPeltelinDistrict":
                        // Names are sorted before binding, so SelectedIndex 0 selects the
                        // alphabetically first area.
                        List<string> districtNameFieldList = functions.GetAreaNamesfromdataTable(stateTablePrefix + "Peltelin_District");
                        districtNameFieldList.Sort();
                        nameBindList = districtNameFieldList;
                        cbxRegionName.ItemsSource = nameBindList;
                        cbxRegionName.SelectedIndex = 0;
                        Variables._attributeTable = stateTablePrefix + "Peltelin_District.shp";
                        break;
                    case "rbstations":
                        List<string> stationFieldList = functions.GetAreaNamesfromdataTable(stateTablePrefix + "station");
                        stationFieldList.Sort();
                        nameBindList = stationFieldList;
                        cbxRegionName.ItemsSource = nameBindList;
                        cbxRegionName.SelectedIndex = 0;
                        Variables._attributeTable = stateTablePrefix + "station.shp";
                        break;

                }
            }
            else
            {
                MessageBox.Show("State Not Found");
            }
        }
        
        
        /// <summary>
        /// Selecting the accordion item, or either region radio below, reloads the list. Any
        /// earlier name selection is replaced by the first entry.
        /// </summary>
        private void accrdIAnalysismask_Selected(object sender, RoutedEventArgs e)
        {
                LoadAnalysisComboxes();
        }

        /// <summary>
        /// The region list stays disabled until one of the two region radios is clicked.
        /// </summary>
        private void rbPeltelinDistrict_Click(object sender, RoutedEventArgs e)
        {
            cbxRegionName.IsEnabled = true;
            LoadAnalysisComboxes();
        }

     



        private void rbstations_Click(object sender, RoutedEventArgs e)
        {
            cbxRegionName.IsEnabled = true;
            LoadAnalysisComboxes();
        }
        
        private void cmdOpenAnalysisMask_Click(object sender, RoutedEventArgs e)
        {
            
            // A wait cursor covers the browse dialog. Every exit path resets it to null, including
            // the catch.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try
            {
                // The 0 argument is passed through to Functions unchanged. A null result makes
                // IndexOf throw, so that case ends in the catch with the same "No Raster selected"
                // message as an empty path.
                string demPath = functions.Browse4RasterDataset(0);
                
                    int spaceIndex = demPath.IndexOf(' ');

                // Empty and space-containing paths both clear the text box and all three unit
                // radios, so no stale DEM or unit survives a rejected choice.
                if (String.IsNullOrEmpty(demPath))
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;

                    MessageBox.Show("No Raster selected");
                    txtbxAnalysisMask.Text = "";
                        rbinches.IsChecked = false;
                        rbmeters.IsChecked = false;
                        rbfeet.IsChecked = false;
                        return;
                    
                }
                else if (!(spaceIndex == -1))
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageBox.Show("No Spaces Allowed In Path");
                    txtbxAnalysisMask.Text = "";
                    rbinches.IsChecked = false;
                    rbmeters.IsChecked = false;
                    rbfeet.IsChecked = false;

                    return;
                }
                else
                {
                    // The accepted path is stored in Variables, where cmdRun_Click reads it. The
                    // unit panel is enabled and highlighted, and its radios are cleared so a unit
                    // must be picked for this DEM.
                    Variables._analysisMaskPath = demPath;
                    txtbxAnalysisMask.Text = demPath;
                    spldemUnits.IsEnabled = true;
                    var bc = new BrushConverter();

                    spldemUnits.Background = (Brush)bc.ConvertFrom("#FF86FFFF");
                    rbinches.IsChecked = false;
                    rbmeters.IsChecked = false;
                    rbfeet.IsChecked = false;

                }
                


                System.Windows.Input.Mouse.OverrideCursor = null;
                
            }
            catch (Exception ex)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                MessageBox.Show("No Raster selected");
                txtbxAnalysisMask.Text = "";
                rbinches.IsChecked = false;
                rbmeters.IsChecked = false;
                rbfeet.IsChecked = false;

                return;
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Checking the "all" box sets all five datum boxes and unchecking clears them. Single
        /// boxes can still be changed afterwards without updating the "all" box.
        /// </summary>
        private void cbAll_Checked(object sender, RoutedEventArgs e)
        {
            cbMHHW.IsChecked = true;
            cbMHW.IsChecked = true;
            cbMLLW.IsChecked = true;
            cbMLW.IsChecked = true;
            cbMSL.IsChecked = true;
        }

        private void cbAll_Unchecked(object sender, RoutedEventArgs e)
        {
            cbMHHW.IsChecked = false;
            cbMHW.IsChecked = false;
            cbMLLW.IsChecked = false;
            cbMLW.IsChecked = false;
            cbMSL.IsChecked = false;
        }

        /// <summary>
        /// Same all-or-none behaviour for the nine year boxes.
        /// </summary>
        private void cbAllYears_Checked(object sender, RoutedEventArgs e)
        {
            cb2020.IsChecked = true;
            cb2030.IsChecked = true;
            cb2040.IsChecked = true;
            cb2050.IsChecked = true;
            cb2060.IsChecked = true;
            cb2070.IsChecked = true;
            cb2080.IsChecked = true;
            cb2090.IsChecked = true;
            cb2100.IsChecked = true;
        }

        private void cbAllYears_Unchecked(object sender, RoutedEventArgs e)
        {
            cb2020.IsChecked = false;
            cb2030.IsChecked = false;
            cb2040.IsChecked = false;
            cb2050.IsChecked = false;
            cb2060.IsChecked = false;
            cb2070.IsChecked = false;
            cb2080.IsChecked = false;
            cb2090.IsChecked = false;
            cb2100.IsChecked = false;
        }

        /// <summary>
        /// Choosing any unit removes the highlight set when a DEM is accepted, showing that the
        /// unit step is done.
        /// </summary>
        private void rbinches_Click(object sender, RoutedEventArgs e)
        {
            spldemUnits.Background = Brushes.White;
        }

        private void rbfeet_Click(object sender, RoutedEventArgs e)
        {
            spldemUnits.Background = Brushes.White;
        }

        private void rbmeters_Click(object sender, RoutedEventArgs e)
        {
            spldemUnits.Background = Brushes.White;
        }

        /// <summary>
        /// Works like the DEM browse: an empty path or a path with a space clears the text box.
        /// Only txtbxOutputLocation is set, and cmdRun_Click later checks that it exists as a
        /// directory. The cursor is reset even though this handler sets no wait cursor.
        /// </summary>
        private void cmdOpenOutputLocation_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string workspacePath = functions.Browse4WorkspacePath(0);
                int spaceIndex = workspacePath.IndexOf(' ');

                if (String.IsNullOrEmpty(workspacePath))
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageBox.Show("No workspace selected");
                    txtbxOutputLocation.Text = "";
                }
                else if (!(spaceIndex == -1))
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageBox.Show("No Spaces Allowed In Path");
                    txtbxOutputLocation.Text = "";

                    return;
                }
                else
                {
                    txtbxOutputLocation.Text = workspacePath;
                }
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (Exception ex) //corrects the pointer when closing out of dialog and adds a specific message box notification
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                MessageBox.Show("Please choose a valid workspace: File Geodatabase OR Folder");
            }
        }


        /// <summary>
        /// Switches to the custom value mode. The year, curve and datum sections are collapsed,
        /// disabled and greyed, and the value panel is disabled.
        /// </summary>
        private void rbcustomslr_click(object sender, RoutedEventArgs e)
        {
            //hide unwanted items
            accrdiYear.IsSelected = false;
            accrdiYear.IsEnabled = false;
            accrdiYear.Background = Brushes.LightGray;

            accrdiProjectionCurve.IsSelected = false;
            accrdiProjectionCurve.IsEnabled = false;
            accrdiProjectionCurve.Background = Brushes.LightGray;

            accrdiTidalDatum.IsSelected = false;
            accrdiTidalDatum.IsEnabled = false;
            accrdiTidalDatum.Background = Brushes.LightGray;

            sp_selectslrvalue.IsEnabled = false;


        }
        /// <summary>
        /// Restores the three sections and the value panel, then reloads the region list for the
        /// current state and region type.
        /// </summary>
        private void rbselectslr_click(object sender, RoutedEventArgs e)
        {
            accrdiYear.IsEnabled = true;
            accrdiYear.Background = Brushes.LightCyan;

            accrdiProjectionCurve.IsEnabled = true;
            accrdiProjectionCurve.Background = Brushes.LightCyan;

            accrdiTidalDatum.IsEnabled = true;
            accrdiTidalDatum.Background = Brushes.LightCyan;
            sp_selectslrvalue.IsEnabled = true;

            LoadAnalysisComboxes();


        }

        private void tbxslrvalue_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void Tbxslrvalue_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        private void Tbxslrvalue_OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// These two buttons only flip EventModel.IsEnabled, which Event_PropertyChanged watches.
        /// </summary>
        private void btndemcancel_Click(object sender, RoutedEventArgs e)
        {
            _event.IsEnabled = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            _event.IsEnabled = true;
        }

        /// <summary>
        /// Add-in part of the dockable window; hosts the WPF control in a Windows Forms element host.
        /// </summary>
        public class AddinImpl : ESRI.ArcGIS.Desktop.AddIns.DockableWindow
        {
            private System.Windows.Forms.Integration.ElementHost m_windowUI;

            public AddinImpl()
            {
            }

            /// <summary>
            /// Each call builds a new SLRDockableWindow1, running its constructor, and gives ArcGIS
            /// the native handle of the host that wraps it.
            /// </summary>
            protected override IntPtr OnCreateChild()
            {
                m_windowUI = new System.Windows.Forms.Integration.ElementHost();
                m_windowUI.Child = new SLRDockableWindow1();
                return m_windowUI.Handle;
            }

            /// <summary>
            /// The host is disposed only if OnCreateChild created it; the base disposal always
            /// runs.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (m_windowUI != null)
                {
                    m_windowUI.Dispose();
                }

                base.Dispose(disposing);
            }
        }
    }
}
