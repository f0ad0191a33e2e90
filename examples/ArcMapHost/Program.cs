// Plays ArcMap's part for the add-in, with the ArcMap stand-in: hands it an application with one
// map, loads it from the Config.esriaddinx beside its DLL, then runs the commands named on the
// command line, in order, as a user would click them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;

MapClass map = new MapClass();
ApplicationClass app = new ApplicationClass(new MxDocumentClass(map));
// The add-in reaches the application only through AddInFramework.Application, so it is set before
// any add-in class is created.
AddInFramework.Application = app;

// Takes the first AddIn element anywhere in the file, matched by local name so the XML namespace
// does not matter.
XElement addIn = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Config.esriaddinx"))
    .Descendants().First(e => e.Name.LocalName == "AddIn");
Assembly library = Assembly.LoadFrom(Path.Combine(AppContext.BaseDirectory, (string)addIn.Attribute("library")));
// The type name is the namespace plus the class, e.g. "N" and "C" give "N.C"; GetType with true
// throws when no such type exists.
object Create(XElement element) =>
    Activator.CreateInstance(library.GetType(addIn.Attribute("namespace").Value + "." + element.Attribute("class").Value, true));
IEnumerable<XElement> Named(string name) => addIn.Descendants().Where(e => e.Name.LocalName == name);

// Keyed by class; elements without one are skipped, and a class named twice makes ToDictionary
// throw.
Dictionary<string, Command> commands = Named("Button").Concat(Named("Tool"))
    .Where(e => e.Attribute("class") != null)
    .ToDictionary(e => (string)e.Attribute("class"), e => (Command)Create(e));

DockableWindowClass window = null;
foreach (XElement element in Named("DockableWindow"))
{
    XElement placement = element.Elements().First(e => e.Name.LocalName == "InitialPlacement");
    string position = (string)placement.Attribute("position");
    // Parsed ignoring case, e.g. position "left" gives esriDockLeft.
    window = new DockableWindowClass(Enum.Parse<esriDockFlags>("esriDock" + position, true),
        (int)placement.Attribute("width"), (int)placement.Attribute("height"));
    app.RegisterDockableWindow((string)element.Attribute("id"), window);
    // With no state attribute the cast gives null, which is not "hidden", so the window shows.
    window.Show((string)placement.Attribute("state") != "hidden");
    try
    {
        ((DockableWindow)Create(element)).CreateChild();
    }
    catch (Exception error)
    {
        // Only the first line of the message is printed, and loading goes on.
        Console.WriteLine($"{element.Attribute("caption").Value}: no child window here ({error.GetType().Name}: {error.Message.Split('\n')[0]})");
    }
}
Report("loaded");

for (int i = 0; i < args.Length; i++)
{
    string name = args[i];
    Command command = commands[name];
    command.Update();
    if (command is Button button && button.Enabled)
    {
        button.Click();
    }
    else if (command is Tool tool)
    {
        // A tool takes the next four arguments as XMin, YMin, XMax and YMax, e.g. "10 20 110 70";
        // i skips them even when the tool is disabled, so they are never read as command names.
        double[] drag = args.Skip(i + 1).Take(4).Select(double.Parse).ToArray();
        i += 4;
        if (tool.Enabled)
        {
            app.CurrentTool = tool;
            tool.Activate();
            // Activate may hand CurrentTool to another item; the drag goes only to a tool that is
            // still current.
            if (app.CurrentTool == tool)
            {
                ((ScreenDisplayClass)map.ScreenDisplay).UserDrag = new EnvelopeClass { XMin = drag[0], YMin = drag[1], XMax = drag[2], YMax = drag[3] };
                // RubberEnvelopeClass.TrackNew returns the UserDrag set above as the dragged
                // rectangle.
                tool.MouseDown(new Tool.MouseEventArgs());
            }
        }
    }
    Report(name);
}

void Report(string step)
{
    Console.WriteLine($"after {step}:");
    if (window != null)
    {
        Console.WriteLine($"  window: {(window.IsVisible() ? "visible" : "hidden")}, {window.DockState}, at {window.Left},{window.Top}, {window.Width}x{window.Height}");
    }
    foreach (Tool tool in commands.Values.OfType<Tool>())
    {
        Console.WriteLine($"  {tool.GetType().Name}: {(tool.Enabled ? "enabled" : "disabled")}");
    }
    IEnumerable<string> graphics = map.Graphics.Select(g => g.Geometry.Envelope).Select(e => $"rectangle {e.XMin},{e.YMin} to {e.XMax},{e.YMax}");
    Console.WriteLine("  map graphics: " + (map.Graphics.Count == 0 ? "none" : string.Join("; ", graphics)));
}
