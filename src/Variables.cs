/*
 * Keeps the values that the add-in's separate steps hand to each other, each as a public static
 * field paired with a static property that only reads or writes that field. Because both the
 * fields and the properties are public, code may use either name, and both always reach the same
 * storage. One step writes a value and a later step reads it back. Nothing here checks that the
 * writer ran first, so a reader otherwise sees null or a value left by an earlier run. The only
 * computed members are AssemblyDirectory and FLriversandoceans, which build paths from the folder
 * of the add-in's own assembly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Catalog;
using System.IO;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Display;
using SLR_surface_calculator.Properties;
using System.Windows;
using System.Reflection;

namespace SLR_surface_calculator
{
    /// <summary>
    /// Holds the state handed between the add-in's steps as static fields, so it lasts for the
    /// whole session and a later run sees whatever an earlier run left unless a step overwrites it.
    /// Every field starts as null, or zero for the process id and false for custom clip editing,
    /// until a step assigns it.
    /// </summary>
    class Variables
    { 

        //path of the file that represents the boundary or area of analysis of the user
        public static string _analysisMaskPath;
        /// <summary>
        /// These strings are stored exactly as given and stay null until a step sets them; nothing
        /// here checks that a path exists.
        /// </summary>
        public static string _attributeTable;
        public static string _pythonpath;
        /// <summary>
        /// Holds a reference to whatever DataSet a step assigns, so changes one step makes to its
        /// tables are seen by every later reader.
        /// </summary>
        public static DataSet _dsSlrTables;
        public static ProgressDialog _progressDialogInstance;
        /// <summary>
        /// Defaults to 0 until assigned, so a reader cannot tell an unset id from a stored zero.
        /// </summary>
        public static int _pid;
        public static BackgroundWorker _bgworker;
        public static string _DEMName;
        public static string _DEMWorkspace;
        /// <summary>
        /// Layer fields store the interface references themselves, so every reader works on the
        /// same layer object that the writer assigned.
        /// </summary>
        public static IGeoFeatureLayer _countyGeoFeature;
        public static IRasterLayer _DEMRasterLayer;
        //Path of the DEM cropped to the MHHW from the bathtub model
        public static string _clippedDEMPath;

        //Variables that get passed from the bathtub model to the surface model in the 
        //modified toolbar (NOT composite)
        public static string _attributetableOutput;
        /// <summary>
        /// Assigning a list stores its reference, so later Add or Remove calls through either name
        /// change the list that every step sees; it is null until some step assigns one.
        /// </summary>
        public static List<string> _stationlistOutput;
        public static List<string> _fieldnamesListOutput;
        public static string _analysisMaskPathOutput;
        public static string _riverandoceansOutput;
        /// <summary>
        /// Kept as text, so any numeric use must parse it first.
        /// </summary>
        public static string _slrvalue;
        public static string _inputRasterName;
        public static string _outputSurfaceOutputBathtub;
        public static string _outputSurfaceOutput;
        public static string _OutPutLocationOutput;

        //custom clip: the help window, the rectangle the user drags and the graphics that show it
        public static ClipHelpWindow _cliphelpWindowInstance;
        public static IGraphicsContainer _customPolyGraphicsCon;
        public static IGeometry _customClipGeom;
        public static string _currentSLRTool;
        /// <summary>
        /// False by default, so custom clip editing is off until a step switches it on.
        /// </summary>
        public static bool _customClipEdit;

        //pass arguments to last step of the script (create attribute table and graphs)
        public static string _args0;
        /// <summary>
        /// The ten slots _args0 to _args9 are independent strings; nothing clears them between
        /// runs, so a slot that a later run leaves unset still holds the earlier value.
        /// </summary>
        public static string _args1;
        public static string _args2;
        public static string _args3;
        public static string _args4;
        public static string _args5;
        public static string _args6;
        public static string _args7;
        public static string _args8;
        public static string _args9;

        //pass arguments to last step of the script (create attribute table and graphs)
        //WITH raster (NATURE BASED TOOL)
        public static string _args0_2;
        /// <summary>
        /// This second set has nine slots, _args0_2 to _args8_2, kept apart from the first ten, so
        /// filling one set never changes the other.
        /// </summary>
        public static string _args1_2;
        public static string _args2_2;
        public static string _args3_2;
        public static string _args4_2;
        public static string _args5_2;
        public static string _args6_2;
        public static string _args7_2;
        public static string _args8_2;

        /// <summary>
        /// Recomputed on each read from the executing assembly's location; the FLriversandoceans
        /// initializer reads it once, when the class is first used, so that path stays fixed for
        /// the session.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                // UriBuilder.Path keeps escapes such as %20 for a space; unescaping turns
                // C:/My%20Addins/tool.dll back into C:/My Addins/tool.dll.
                string path = Uri.UnescapeDataString(uri.Path);

                // Drops the file name, leaving the folder that holds the assembly.
                return Path.GetDirectoryName(path);
            }
        }
        //Data path for connectivity used in the Bathtub script
        public static string FLriversandoceans = AssemblyDirectory + "\\Rasters\\Connectivity\\" + "fl_oceanriv2";




        /// <summary>
        /// Each property from here on only forwards to its field, with no validation or side
        /// effect, so null or an empty string is stored as it is.
        /// </summary>
        public static BackgroundWorker bgworker
        {
            get { return _bgworker; }
            set { _bgworker = value; }
        }

        public static int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }

        public static ProgressDialog progressDialogInstance
        {
            get { return _progressDialogInstance; }
            set { _progressDialogInstance = value; }
        }

        public static string analysisMaskPath
        {
            get { return _analysisMaskPath; }
            set { _analysisMaskPath = value; }
        }

        public static string attributeTable
        {
            get { return _attributeTable; }
            set { _attributeTable = value; }
        }

        public static string pythonpath
        {
            get { return _pythonpath; }
            set { _pythonpath = value; }
        }

        public static DataSet dsSlrTables
        {
            get { return _dsSlrTables; }
            set { _dsSlrTables = value; }
        }

        public static string DEMName
        {
            get { return _DEMName; }
            set { _DEMName = value; }
        }

        public static string DEMWorkspace
        {
            get { return _DEMWorkspace; }
            set { _DEMWorkspace = value; }
        }

        public static IGeoFeatureLayer CountyGeoFeature
        {
            get { return _countyGeoFeature; }
            set { _countyGeoFeature = value; }
        }

        public static IRasterLayer DEMRasterLayer
        {
            get { return _DEMRasterLayer; }
            set { _DEMRasterLayer = value; }
        }

        public static string ClippedDEMPath
        {
            get { return _clippedDEMPath; }
            set { _clippedDEMPath = value; }
        }

        public static string slrvalue
        {
            get { return _slrvalue; }
            set { _slrvalue = value; }
        }

        public static string inputRasterName
        {
            get { return _inputRasterName; }
            set { _inputRasterName = value; }
        }

        public static string attributetableOutput
        {
            get { return _attributetableOutput; }
            set { _attributetableOutput = value; }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so callers can change the shared list
        /// through it.
        /// </summary>
        public static List<string> stationlistOutput
        {
            get { return _stationlistOutput; }
            set { _stationlistOutput = value; }
        }

        public static List<string> fieldnamesListOutput
        {
            get { return _fieldnamesListOutput; }
            set { _fieldnamesListOutput = value; }
        }

        public static string AnalysisMaskPathOutput
        {
            get { return _analysisMaskPathOutput; }
            set { _analysisMaskPathOutput = value; }
        }

        public static string riverandoceansOutput
        {
            get { return _riverandoceansOutput; }
            set { _riverandoceansOutput = value; }
        }

        public static string outputSurfaceOutputBathtub
        {
            get { return _outputSurfaceOutputBathtub; }
            set { _outputSurfaceOutputBathtub = value; }
        }

        public static string outputSurfaceOutput
        {
            get { return _outputSurfaceOutput; }
            set { _outputSurfaceOutput = value; }
        }

        public static string OutPutLocationOutput
        {
            get { return _OutPutLocationOutput; }
            set { _OutPutLocationOutput = value; }
        }

        public static ClipHelpWindow CliphelpWindowInstance
        {
            get { return _cliphelpWindowInstance; }
            set { _cliphelpWindowInstance = value; }
        }

        public static IGraphicsContainer CustomPolyGraphicsCon
        {
            get { return _customPolyGraphicsCon; }
            set { _customPolyGraphicsCon = value; }
        }

        public static IGeometry CustomClipGeom
        {
            get { return _customClipGeom; }
            set { _customClipGeom = value; }
        }

        /// <summary>
        /// Reads false until some step sets it.
        /// </summary>
        public static bool CustomClipEdit
        {
            get { return _customClipEdit; }
            set { _customClipEdit = value; }
        }

        /// <summary>
        /// args0 to args9 wrap _args0 to _args9 one to one; each property name differs from its
        /// field only by the leading underscore.
        /// </summary>
        public static string args0
        {
            get { return _args0; }
            set { _args0 = value; }
        }
        public static string args1
        {
            get { return _args1; }
            set { _args1 = value; }
        }
        public static string args2
        {
            get { return _args2; }
            set { _args2 = value; }
        }
        public static string args3
        {
            get { return _args3; }
            set { _args3 = value; }
        }
        public static string args4
        {
            get { return _args4; }
            set { _args4 = value; }
        }
        public static string args5
        {
            get { return _args5; }
            set { _args5 = value; }
        }
        public static string args6
        {
            get { return _args6; }
            set { _args6 = value; }
        }
        public static string args7
        {
            get { return _args7; }
            set { _args7 = value; }
        }
        public static string args8
        {
            get { return _args8; }
            set { _args8 = value; }
        }
        public static string args9
        {
            get { return _args9; }
            set { _args9 = value; }
        }

        /// <summary>
        /// args0_2 to args8_2 likewise wrap the nine second-set fields, and there is no args9_2.
        /// </summary>
        public static string args0_2
        {
            get { return _args0_2; }
            set { _args0_2 = value; }
        }
        public static string args1_2
        {
            get { return _args1_2; }
            set { _args1_2 = value; }
        }
        public static string args2_2
        {
            get { return _args2_2; }
            set { _args2_2 = value; }
        }
        public static string args3_2
        {
            get { return _args3_2; }
            set { _args3_2 = value; }
        }
        public static string args4_2
        {
            get { return _args4_2; }
            set { _args4_2 = value; }
        }
        public static string args5_2
        {
            get { return _args5_2; }
            set { _args5_2 = value; }
        }
        public static string args6_2
        {
            get { return _args6_2; }
            set { _args6_2 = value; }
        }
        public static string args7_2
        {
            get { return _args7_2; }
            set { _args7_2 = value; }
        }
        public static string args8_2
        {
            get { return _args8_2; }
            set { _args8_2 = value; }
        }

    }
}
