using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using NXOpen;
using NXOpen.BlockStyler;
using Xunit;

/// <summary>
/// 刀轨编缉FORNX1953 (tool path edit for NX1953): Main through the host, then the class's own
/// callbacks on the sample operation. Its dialog file and block ids are hidden strings, so the tool
/// is set up as its constructor does but with tests/data/pathedit1953.dlx, whose block ids are the
/// class's block field names. Loading a path reaches the licence-checked nested classes.
/// </summary>
public class PathEdit1953Tests
{
    sealed class Tool
    {
        readonly 刀轨编缉FORNX1953 tool = (刀轨编缉FORNX1953)FormatterServices.GetUninitializedObject(typeof(刀轨编缉FORNX1953));
        readonly BlockDialog dialog;
        readonly Part part;
        public readonly StringWriter Out = new StringWriter();

        public Tool(string partFile)
        {
            Host.Reset();
            Host.Out = Out;
            Host.PluginDirectory = HostRun.Dir;
            part = Session.GetSession().Parts.OpenWork(partFile);
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            Type t = typeof(刀轨编缉FORNX1953);
            t.GetField("session", all).SetValue(null, Session.GetSession());
            t.GetField("ufSession", all).SetValue(null, NXOpen.UF.UFSession.GetUFSession());
            t.GetField("ui", all).SetValue(null, UI.GetUI());
            t.GetField("workPart", all).SetValue(null, part);
            t.GetField("camSetup", all).SetValue(null, part.CAMSetup);
            t.GetField("listingWindow", all).SetValue(null, Session.GetSession().ListingWindow);
            dialog = UI.GetUI().CreateDialog(Path.Combine(HostRun.Dir, "data", "pathedit1953.dlx"));
            t.GetField("theDialog", all).SetValue(tool, dialog);
            foreach (FieldInfo f in t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                if (typeof(UIBlock).IsAssignableFrom(f.FieldType)) f.SetValue(tool, dialog.TopBlock.FindBlock(f.Name));
                else if (f.FieldType.IsGenericType && f.FieldType.Namespace == "System.Collections.Generic") f.SetValue(tool, Activator.CreateInstance(f.FieldType));
            dialog.AddApplyHandler(tool.apply_cb);
            dialog.AddOkHandler(tool.Confirm);
            dialog.AddUpdateHandler(tool.update_cb);
            dialog.AddDialogShownHandler(tool.dialogShown_cb);
        }

        public Tool Show(params string[] actions)
        {
            foreach (string a in actions) Host.Actions.Enqueue(a);
            dialog.Show();
            return this;
        }

        public XDocument Saved() { part.Save(); return XDocument.Load(part.FullPath); }
        public XElement[] Curves { get { return Saved().Root.Elements("curves").Elements().Where(c => c.Attribute("blanked") == null).ToArray(); } }
        public XElement Operation(string name) { return Saved().Descendants("operation").Single(o => (string)o.Attribute("name") == name); }
    }

    [Fact]
    public void MainEndsWhereTheHiddenDialogNameIsNotFound()
    {
        string output = HostRun.Run(HostRun.CopySample("pathedit11.prt.xml"), "刀轨编缉FORNX1953");
        Assert.Contains("[Error] 716: NXOpen.NXException: Dialog file not found: 2594", output);
    }

    [Fact]
    public void Explore()
    {
        Tool t = new Tool(HostRun.CopySample("pathedit11.prt.xml"));
        t.Show("select:pathSelect=CAV_ROUGH", "enableToggle=1", "ok");
        Console.WriteLine(t.Out.ToString());
        Console.WriteLine(t.Saved().ToString());
    }
}
