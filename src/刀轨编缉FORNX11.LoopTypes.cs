using System.Collections.Generic;
using NXOpen.CAM;
using System.Windows.Forms;
using System.Management;
using System.Windows;
using NXOpen;
using NXOpenUI;
using NXOpen.Utilities;
using NXOpen.UF;
using NXOpen.BlockStyler;
using NXOpen.Drawings;

public partial class 刀轨编缉FORNX11
{

    /// <summary>
    /// Top of a linked tree: a Loopcut holds LoopArea items, each LoopArea holds LoopLea items,
    /// each LoopLea holds EVENTLINE items. The back-references (LoopArea.loopcut, LoopLea.area,
    /// EVENTLINE.Lead) are not set by any constructor here and must be filled by whoever builds the
    /// tree.
    /// </summary>
    public class Loopcut
    {

        public Point3d stapoi;
        public Point3d endpoi;
        public List<LoopArea> areas;
        public double gap;

        public Point3d NextCutPoint;
        public double tooldia;

        public double time;
        public Loopcut()
        {
            // Only areas is created; the points, gap, tooldia and time keep default zero values
            // until assigned.
            areas = new List<LoopArea>();

        }
    }
    public class AreaLea
    {
        public LoopArea Area ;
        public List<LoopLea> leas;
        /// <summary>
        /// leas is left null, so a list must be assigned before adding to it.
        /// </summary>
        public AreaLea()
        {

        }

    }
    public class LeaGroup
    {
        public int stritm;
        public int enditm;
        public List<LoopLea> leas;
        /// <summary>
        /// As in AreaLea, leas starts null.
        /// </summary>
        public LeaGroup()
        {

        }
    }
    public class LoopArea
    {
        public Point3d stapoi;
        public Point3d endpoi;
        public List<LoopLea> leas;
        public Loopcut loopcut ;
        public int key;
        public Node node;
        public List<EVENTLINE> evens;
        public double time;
        /// <summary>
        /// leas is created, but evens stays null and key starts at 0.
        /// </summary>
        public LoopArea()
        {
            leas = new List<LoopLea>();
        }
    }
    public class LoopLea  
    {

        public Point3d stapoi;
        public Point3d endpoi;
        /// <summary>
        /// The lists start empty, while approach is a single event that stays null until set.
        /// </summary>
        public List<EVENTLINE> strreps = new List<EVENTLINE>();
        public EVENTLINE approach;
        public List<EVENTLINE> cuts = new List<EVENTLINE>();
        public List<EVENTLINE> departure = new List<EVENTLINE>();
        public List<EVENTLINE> leaevens = new List<EVENTLINE>();//全部事件
        public LoopArea area;
        public bool side;
        public double time;
    }
    public class EVENTLINE  
    {
        public LoopLea Lead ;
        public PathEvent pathevent;
        public Linepoint linepoi;
        public Curve curve;
        public int num;
        public double feedvalue ;

    }

}
