using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geodatabase;
using Microsoft.Win32;

namespace SLR_surface_calculator
{
    /// <summary>
    /// The work behind the dockable window, the progress dialog and the clip tool.
    /// </summary>
    public class Functions
    {
        public delegate void UpdateProgressDelegate(string text);

        public static bool IsEmpty<T>(IEnumerable<T> items)
        {
            return !items.Any();
        }

        /// <summary>
        /// One field name per year, curve and datum: the curve's initial, the year and the datum,
        /// e.g. "H2040MHHW".
        /// </summary>
        public List<string> GenerateSlrFieldnames(List<string> years, List<string> curves, List<string> datums)
        {
            List<string> fieldnames = new List<string>();
            foreach (string curve in curves)
            {
                foreach (string year in years)
                {
                    foreach (string datum in datums)
                    {
                        fieldnames.Add(curve.Substring(0, 1) + year + datum);
                    }
                }
            }
            return fieldnames;
        }

        /// <summary>
        /// A Python list literal in double quotes, so that a name with a space stays one argument
        /// on the script's command line: "['Key West']".
        /// </summary>
        public string ListToPythonList(List<string> list)
        {
            return "\"[" + string.Join(", ", list.Select(item => "'" + item + "'")) + "]\"";
        }

        /// <summary>
        /// Reads every SLR table shapefile beside the add-in into Variables.dsSlrTables, one table
        /// per shapefile, named as the file without ".shp".
        /// </summary>
        public void CreateSlrTableDataset()
        {
            string shapesFolder = Path.Combine(Variables.AssemblyDirectory, "Shapes");
            IWorkspaceFactory workspaceFactory = new ShapefileWorkspaceFactoryClass();
            IFeatureWorkspace featureWorkspace = (IFeatureWorkspace)workspaceFactory.OpenFromFile(shapesFolder, 0);
            DataSet dsSlrTables = new DataSet("SlrTables");
            foreach (string shapefile in Directory.GetFiles(shapesFolder, "*.shp"))
            {
                IFeatureClass featureClass = featureWorkspace.OpenFeatureClass(Path.GetFileNameWithoutExtension(shapefile));
                DataTable table = dsSlrTables.Tables.Add(featureClass.AliasName);
                IFields fields = featureClass.Fields;
                for (int i = 0; i < fields.FieldCount; i++)
                {
                    table.Columns.Add(fields.get_Field(i).Name, typeof(object));
                }
                IFeatureCursor cursor = featureClass.Search(null, false);
                for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
                {
                    object[] values = new object[fields.FieldCount];
                    for (int i = 0; i < fields.FieldCount; i++)
                    {
                        values[i] = feature.get_Value(i);
                    }
                    table.Rows.Add(values);
                }
            }
            Variables.dsSlrTables = dsSlrTables;
        }

        public List<string> GetAreaNamesfromdataTable(string tableName)
        {
            List<string> names = new List<string>();
            foreach (DataRow row in Variables.dsSlrTables.Tables[tableName].Rows)
            {
                names.Add(row["NAME"].ToString());
            }
            return names;
        }

        /// <summary>
        /// ArcMap's Python registers itself as Python 2.7; its python.exe is in the install path.
        /// </summary>
        public static string GetPythonPath()
        {
            string installPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Python\PythonCore\2.7\InstallPath", "", null);
            if (String.IsNullOrEmpty(installPath))
            {
                throw new InvalidOperationException("ArcGIS Python 2.7 was not found in the registry.");
            }
            return Path.Combine(installPath, "python.exe");
        }

        public string Browse4RasterDataset(int hwnd)
        {
            return Browse(hwnd, "Select the Analysis DEM", new GxFilterRasterDatasetsClass());
        }

        public string Browse4WorkspacePath(int hwnd)
        {
            return Browse(hwnd, "Select the Output Folder or File Geodatabase", new GxFilterWorkspacesClass());
        }

        /// <summary>
        /// The full path of what the user picks, or "" when nothing is picked.
        /// </summary>
        private static string Browse(int hwnd, string title, IGxObjectFilter filter)
        {
            IGxDialog dialog = new GxDialogClass();
            dialog.Title = title;
            dialog.AllowMultiSelect = false;
            dialog.ObjectFilter = filter;
            IEnumGxObject selection;
            if (!dialog.DoModalOpen(hwnd, out selection))
            {
                return "";
            }
            IGxObject picked = selection.Next();
            return picked == null ? "" : picked.FullName;
        }

        /// <summary>
        /// True when the DEM path is a folder, or sits in a file geodatabase folder that exists.
        /// The path is cut just after ".gdb"; with no ".gdb" in it, LastIndexOf gives -1 and
        /// Remove(3) keeps only the first three characters.
        /// </summary>
        public bool analysisMaskValidation()
        {
            string path = Variables.analysisMaskPath;
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }
            int gdbIndex = path.LastIndexOf(".gdb");
            return Directory.Exists(path) || Directory.Exists(path.Remove(gdbIndex + 4));
        }

        /// <summary>
        /// Adds the text as a line of its own to the progress dialog; script lines arrive here
        /// through the dialog's dispatcher.
        /// </summary>
        public void UpdateProgressText(string text)
        {
            UpdateProgressText(Variables.progressDialogInstance, Environment.NewLine + text);
        }

        public static void UpdateProgressText(ProgressDialog dialog, string text)
        {
            dialog.ProgressText += text;
        }

        /// <summary>
        /// Ends the script process started by the run (the progress dialog's Cancel).
        /// </summary>
        public void CancelProcess(object sender, EventArgs e)
        {
            Process.GetProcessById(Variables.pid).Kill();
        }
    }
}
