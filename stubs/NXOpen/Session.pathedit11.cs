// Stand-in for NX Open: the update manager (objects put on its delete list leave the part on
// DoUpdate), undo marks, the views' refresh and two block properties.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXOpen
{
    public partial class Session
    {
        public struct UndoMarkId { }

        Update updateManager;
        public Update UpdateManager { get { return updateManager ?? (updateManager = new Update()); } }
        public UndoMarkId NewestVisibleUndoMark { get { return new UndoMarkId(); } }
    }

    public partial class Update
    {
        readonly List<TaggedObject> toDelete = new List<TaggedObject>();
        public void ClearErrorList() { }
        public int AddObjectsToDeleteList(TaggedObject[] objects) { toDelete.AddRange(objects); return 0; }

        /// <summary>Deletes the listed objects: their elements leave the part file.</summary>
        public int DoUpdate(Session.UndoMarkId mark)
        {
            foreach (TaggedObject o in toDelete) if (o.Element != null && o.Element.Parent != null) o.Element.Remove();
            toDelete.Clear();
            return 0;
        }
    }
}

namespace NXOpen
{
    public partial class ViewCollection { public void Refresh() { } }
}

namespace NXOpen.BlockStyler
{
    public partial class Toggle { public bool RetainValue { get; set; } }
    public partial class CurveCollector { public string DefaultCurveRulesAsString { get; set; } }
}
