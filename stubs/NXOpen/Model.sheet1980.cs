// Stand-in for NX Open: the journal manager, as the 1980 program sheet calls it.
namespace NXOpen
{
    public partial class Session
    {
        public JournalManager JournalManager { get; } = new JournalManager();
    }

    /// <summary>Journaling is paused while a dialog is open; kept, nothing is recorded here.</summary>
    public partial class JournalManager { public bool PauseJournal { get; set; } }
}
