// Stand-in for the NX host program: opens a part file as the work part, sets the UGII_*
// environment the plug-in reads, and calls a plug-in class's Main as NX does.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using NXOpen;

namespace NXHost
{
    public static class Program
    {
        const string Usage =
@"usage: NXHost <plug-in.dll> <part.xml> <Class> [options] [actions]
options:  --args a,b      strings handed to Main(string[] args)
          --nodes A,B     objects selected in the operation navigator
          --env NAME=VAL  an environment variable (UGII_TMP_DIR defaults to a temp folder)
          --save          save the work part after Main returns
actions (the dialog user's, in order):
          block=value  block.Property=value  press:block  select:block=name,name
          answer:N (to the next question box)  apply  ok  cancel";

        public static int Main(string[] argv)
        {
            if (argv.Length < 3) { Console.Error.WriteLine(Usage); return 2; }
            string plugin = Path.GetFullPath(argv[0]), part = argv[1], className = argv[2];
            string[] mainArgs = null;
            bool save = false;
            for (int i = 3; i < argv.Length; i++)
            {
                string a = argv[i];
                if (a == "--args") mainArgs = argv[++i].Split(',');
                else if (a == "--nodes") Host.NavigatorSelection.AddRange(argv[++i].Split(','));
                else if (a == "--env") { string[] kv = argv[++i].Split(new[] { '=' }, 2); Environment.SetEnvironmentVariable(kv[0], kv[1]); }
                else if (a == "--save") save = true;
                else Host.Actions.Enqueue(a);
            }
            if (Environment.GetEnvironmentVariable("UGII_TMP_DIR") == null)
            {
                string tmp = Path.Combine(Path.GetTempPath(), "nxhost") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(tmp);
                Environment.SetEnvironmentVariable("UGII_TMP_DIR", tmp);
            }
            Host.PluginDirectory = Path.GetDirectoryName(plugin);
            Part work = Session.GetSession().Parts.OpenWork(part);

            Type type = Assembly.LoadFrom(plugin).GetType(className, true);
            MethodInfo main = type.GetMethod("Main", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                main.Invoke(null, main.GetParameters().Length == 1 ? new object[] { mainArgs ?? new string[0] } : null);
            }
            catch (TargetInvocationException e)
            {
                Host.Out.WriteLine("Main ended with " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                Exception inner = e.InnerException;
                while (inner.InnerException != null) { inner = inner.InnerException; Host.Out.WriteLine("  caused by " + inner.GetType().Name + ": " + inner.Message); }
                return 1;
            }
            finally
            {
                if (save) { work.Save(); Host.Out.WriteLine("saved " + work.FullPath); }
            }
            return 0;
        }
    }
}
