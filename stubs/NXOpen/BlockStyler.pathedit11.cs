// Stand-in for NX Open's Block UI Styler: the tree list (nodes with their text, icons and data)
// and the curve collector (their picks are the host's select: action).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NXOpen
{
    /// <summary>Named values.</summary>
    public partial class PropertyContainer : TransientObject
    {
        internal Dictionary<string, object> values;
        public int GetInteger(string name) { return (int)values[name]; }
    }

    /// <summary>Named values kept on a tree node.</summary>
    public partial class DataContainer : PropertyContainer
    {
        internal DataContainer(Dictionary<string, object> values) { this.values = values; }
        public void AddInteger(string name, int value) { values[name] = value; }
    }
}

namespace NXOpen.BlockStyler
{
    public partial class Node
    {
        public enum ExpandOption { Expand = 1, Toggle }
        public enum Scroll { Center, Top, Bottom }

        internal readonly Dictionary<string, object> Data = new Dictionary<string, object>();
        internal Node(string text) { DisplayText = text; }

        internal Node Parent { get; set; }
        public string DisplayText { get; set; }
        public string DisplayIcon { get; set; }
        public string SelectedIcon { get; set; }
        public bool Expanded { get; private set; }
        public DataContainer GetNodeData() { return new DataContainer(Data); }
        public void SetColumnDisplayText(int columnID, string text) { }
        public void Expand(ExpandOption option) { Expanded = option == ExpandOption.Expand || (option == ExpandOption.Toggle && !Expanded); }
        public void ScrollTo(int columnID, Scroll scroll) { }
    }

    public partial class Tree : UIBlock
    {
        public enum NodeInsertOption { First, Last, AlwaysFirst }
        public delegate void OnSelectCallback(Tree tree, Node node, int columnID, bool selected);

        OnSelectCallback onSelect;
        readonly List<Node> nodes = new List<Node>();
        internal Tree(BlockDialog d, XElement e) : base(d, e) { }

        public int MaximumHeight { get; set; }
        public void SetOnSelectHandler(OnSelectCallback cb) { onSelect = cb; }
        public int InsertColumn(int columnID, string columnTitle, int columnWidth) { return columnID; }

        public Node CreateNode(string displayText) { return new Node(displayText); }

        /// <summary>Inserts under parent (null: at the top), first or last among its siblings.</summary>
        public void InsertNode(Node node, Node parentNode, Node afterNode, NodeInsertOption option)
        {
            node.Parent = parentNode;
            int at = option == NodeInsertOption.First || option == NodeInsertOption.AlwaysFirst
                ? (parentNode == null ? 0 : nodes.IndexOf(parentNode) + 1) : nodes.Count;
            nodes.Insert(at, node);
        }

        public void DeleteNode(Node node)
        {
            foreach (Node child in nodes.Where(n => n.Parent == node).ToList()) DeleteNode(child);
            nodes.Remove(node);
        }

        /// <summary>The first top node.</summary>
        public Node RootNode { get { return nodes.FirstOrDefault(n => n.Parent == null); } }

        /// <summary>The host's select: action on a tree: the nodes of these texts are selected, the handler told.</summary>
        internal void SelectByText(string[] texts) { SelectNodes(nodes.Where(n => texts.Contains(n.DisplayText)).ToArray(), true, true); }

        /// <summary>Selects or deselects nodes; with notify the select handler hears of each, as NX calls it.</summary>
        public void SelectNodes(Node[] selectNodes, bool select, bool notify)
        {
            if (notify && onSelect != null)
                foreach (Node n in selectNodes) onSelect(this, n, 0, select);
        }
    }

    public partial class CurveCollector : UIBlock
    {
        internal CurveCollector(BlockDialog d, XElement e) : base(d, e) { }
        public TaggedObject[] GetSelectedObjects() { return GetProperties().GetTaggedObjectVector("SelectedObjects"); }
        public void SetSelectedObjects(TaggedObject[] objects) { GetProperties().SetTaggedObjectVector("SelectedObjects", objects); }
    }
}
