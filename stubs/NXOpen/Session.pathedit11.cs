// Stand-in for NX Open: the update manager (objects put on its delete list leave the part on
// DoUpdate), undo marks, the part's views, UF parameters read from the object's element as
// p<index> attributes (p1000="10" on a <tool>: its diameter), and two block properties.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NXOpen
{
    public partial class Session
    {
        public struct UndoMarkId { internal int Value; }

        UpdateManager updateManager;
        public UpdateManager UpdateManager { get { return updateManager ?? (updateManager = new UpdateManager()); } }
        public UndoMarkId NewestVisibleUndoMark { get { return new UndoMarkId { Value = nextMark }; } }
    }

    public partial class UpdateManager
    {
        readonly List<TaggedObject> toDelete = new List<TaggedObject>();
        public void ClearErrorList() { }
        public void AddObjectsToDeleteList(TaggedObject[] objects) { toDelete.AddRange(objects); }

        /// <summary>Deletes the listed objects: their elements leave the part file.</summary>
        public int DoUpdate(Session.UndoMarkId mark)
        {
            foreach (TaggedObject o in toDelete) if (o.Element != null && o.Element.Parent != null) o.Element.Remove();
            toDelete.Clear();
            return 0;
        }
    }

    public partial class ViewCollection { public void Refresh() { } }

    public partial class BasePart
    {
        ViewCollection views;
        public ViewCollection Views { get { return views ?? (views = new ViewCollection()); } }
    }
}

namespace NXOpen.UF
{
    public partial class UFParam
    {
        /// <summary>A parameter of a CAM object by UF index: its p&lt;index&gt; attribute, 0 when absent.</summary>
        public void AskDoubleValue(Tag objectTag, int paramIndex, out double value)
        {
            TaggedObject o = Model.Get(objectTag);
            if (o == null) throw new NXException(3900009, "Invalid object tag");
            value = o.GetDouble("p" + paramIndex);
        }
    }
}

namespace NXOpen.BlockStyler
{
    public partial class Toggle { public bool RetainValue { get; set; } }
    public partial class CurveCollector { public string DefaultCurveRulesAsString { get; set; } }
}
