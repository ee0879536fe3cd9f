// Stand-in for NX Open: the journal manager and the part's curves seen from BasePart, as the 1980
// program sheet calls them.
namespace NXOpen
{
    public partial class BasePart
    {
        public CurveCollection Curves { get { return ((Part)this).Curves; } }
    }

    public partial class Session
    {
        public JournalManager JournalManager { get; } = new JournalManager();
    }

    /// <summary>Journaling is paused while a dialog is open; kept, nothing is recorded here.</summary>
    public partial class JournalManager { public bool PauseJournal { get; set; } }
}
