using System;
using System.Collections;
using System.IO;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a tool as a user does: through the host runner, on a copy of a sample part.</summary>
public static class HostRun
{
    public static string Dir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

    /// <summary>A fresh copy of samples/name in a new temporary folder; returns its path.</summary>
    public static string CopySample(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "camtools-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, name);
        File.Copy(Path.Combine(Dir, "samples", name), path);
        return path;
    }

    /// <summary>A fresh copy of the folder samples/name (user settings, templates) in a new temporary folder; returns it with a trailing separator.</summary>
    public static string CopySampleFolder(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "camtools-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        foreach (string file in Directory.GetFiles(Path.Combine(Dir, "samples", name)))
            File.Copy(file, dir + Path.GetFileName(file));
        return dir;
    }

    /// <summary>
    /// Runs NXHost with these arguments after the plug-in and part, in the part's folder (where the NC folders
    /// the tools fall back to are relative); returns what it printed. The environment set by --env ends with the
    /// run, as with a new NX process.
    /// </summary>
    public static string Run(string part, string className, params string[] rest)
    {
        string cwd = Directory.GetCurrentDirectory();
        IDictionary env = Environment.GetEnvironmentVariables();
        Directory.SetCurrentDirectory(Path.GetDirectoryName(Path.GetFullPath(part)));
        NXOpen.Host.Reset();
        var output = new StringWriter();
        NXOpen.Host.Out = output;
        var args = new string[rest.Length + 3];
        args[0] = Path.Combine(Dir, "CamTools.dll");
        args[1] = part;
        args[2] = className;
        rest.CopyTo(args, 3);
        try { NXHost.Program.Main(args); }
        finally
        {
            NXOpen.Host.Out = Console.Out;
            Directory.SetCurrentDirectory(cwd);
            foreach (DictionaryEntry e in Environment.GetEnvironmentVariables())
                if (!env.Contains(e.Key)) Environment.SetEnvironmentVariable((string)e.Key, null);
            foreach (DictionaryEntry e in env) Environment.SetEnvironmentVariable((string)e.Key, (string)e.Value);
        }
        return output.ToString();
    }

    public static XDocument Saved(string part) { return XDocument.Load(part); }
}
