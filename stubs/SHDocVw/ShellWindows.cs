// Stand-in for the Windows shell's ShellWindows COM types (Interop.SHDocVw): only the members the
// plug-in names. On Windows the shell's open Explorer windows are listed; there is no shell here.
using System.Collections;
using System.Collections.Generic;

namespace SHDocVw
{
    public interface InternetExplorer
    {
        string LocationURL { get; }
        int HWND { get; }
    }

    public class ShellWindows : IEnumerable
    {
        readonly List<InternetExplorer> windows = new List<InternetExplorer>();
        public IEnumerator GetEnumerator() { return windows.GetEnumerator(); }
    }
}
