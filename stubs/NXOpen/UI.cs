// Stand-in for NX Open's UI: dialogs from .dlx files and message boxes printed to Host.Out.
using System;
using NXOpen.BlockStyler;

namespace NXOpen
{
    public partial class UI
    {
        static UI current;
        UI() { NXMessageBox = new NXMessageBox(); }

        public static UI GetUI() { return current ?? (current = new UI()); }

        public NXMessageBox NXMessageBox { get; private set; }

        public BlockDialog CreateDialog(string dialogName) { return new BlockDialog(dialogName); }
    }

    public partial class NXMessageBox
    {
        public enum DialogType { Error, Information, Question, Warning }

        /// <summary>
        /// Prints the message; a question takes its answer (1 yes, 2 no) from an answer:N action
        /// next in Host.Actions, else 1.
        /// </summary>
        public int Show(string title, DialogType type, string message)
        {
            Host.Out.WriteLine("[" + type + "] " + title + ": " + message);
            if (type != DialogType.Question) return 1;
            if (Host.Actions.Count > 0 && Host.Actions.Peek().StartsWith("answer:", StringComparison.Ordinal))
                return int.Parse(Host.Actions.Dequeue().Substring(7));
            return 1;
        }
    }
}
