using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using NXOpen.Annotations;
using NXOpen.Drafting;
using NXOpen.GeometricUtilities;
using SmartObject = NXOpen.SmartObject;

/// <summary>
/// The job-info values the imformation dialog hands back; style is the sheet layout chosen in the
/// program-sheet dialog.
/// </summary>
public struct DialogData
{
    public string style;
    public string zhimoshifu;
    public string kuhumingcheng;
    public string gongjian;
    public string moju;
    public string lingjian;
    public string cailiao;
    public string chicun;
    public int shulian;
    public int jiagong;
    public string ximo;
    public string zhengchang;
    public string jinjiagong;
    public string cuojiagong;
    public bool huqian;
    public bool citai;
    public bool suoban;
    public bool mazai;
    public bool dian;
    public double diangao;
}

public partial class 后处理程式单FORNX12
{
    /// <summary>
    /// One setup-sheet row: a program group with its operations, tool and cutting values.
    /// </summary>
    public struct ToolpathGroup
    {
        public CAMObject group;
        public CAMObject[] opers;
        public Tool tool;
        public int toolnumber;
        public double speed;
        public double feed;
        public double? minz;
        public double? ps;
        public double? fs;
        public double time;
        public string methodname;
        public bool cutcom;
        public int cutcomnum;
        public string opernote;
        public int feanum;
        public string cujin;
    }

    /// <summary>Pairs a tool with one operation that uses it.</summary>
    public struct ToolOper
    {
        public CAMObject TOOL;
        public CAMObject Oper;
    }

    public struct Linepoint
    {
        public Point3d starpoint;
        public Point3d endpoint;
    }

    public struct IntAndDouble
    {
        public int item;
        public double num;
    }

    /// <summary>The two edge vectors of the text frame drawn by motion_cb.</summary>
    public struct VectorPair
    {
        public double[] x_y;
        public double[] x_ny;
    }

    // The names this class's code gives the string table and single NX calls.
    static object NGRDQTbfqJXL3QE6PLpB(int key) { return Resources2.StringTable.GetString(key); }
    static void BlankCsys(DisplayableObject csys) { csys.Blank(); }
    static bool IsCsysBlanked(DisplayableObject csys) { return csys.IsBlanked; }
    static bool NamesDiffer(string a, string b) { return a != b; }
    static void SetBlockShow(NXOpen.BlockStyler.UIBlock block, bool show) { block.Show = show; }
    static object GetParentGroup(NCGroup group) { return group.GetParent(); }
    static bool IsBlockEnabled(NXOpen.BlockStyler.UIBlock block) { return block.Enable; }
    static void GetOrientGeometries(CAMObject camObject, out OrientGeometry[] orients) { orients = camObject.GetOrientGeometries(); }

    /// <summary>The check the other versions make with File.Exists before reading a settings file.</summary>
    static bool checkfileencodetype(string file) { return File.Exists(file); }

    static ToolpathGroup PickGroup(ToolpathGroup a, ToolpathGroup b)
    {
        int lengthA = a.group == null ? 0 : a.group.Name.Length;
        int lengthB = b.group == null ? 0 : b.group.Name.Length;
        return lengthA > lengthB ? a : b;
    }

    static int CompareTopViewX(IntAndDouble ea, IntAndDouble eb) { return ea.num.CompareTo(eb.num); }
    static int CompareTopViewY(IntAndDouble ea, IntAndDouble eb) { return ea.num.CompareTo(eb.num); }
    static int CompareFrontViewY(IntAndDouble ea, IntAndDouble eb) { return ea.num.CompareTo(eb.num); }

    /// <summary>
    /// The sheets for the collected coordinate systems: one layout for one csys, two stacked for
    /// two, with the row counts deciding how much room each gets.
    /// </summary>
    public void sheel(DialogData iof)
    {
        if (seeldic.Count <= 0)
        {
            return;
        }
        int total = 0;
        int firstCount = seeldic.ElementAt(0).Value.Count;
        int csysCount = 0;
        int setupnum = 0;
        foreach (KeyValuePair<OrientGeometry, List<ToolpathGroup>> pair in seeldic)
        {
            total += pair.Value.Count;
            csysCount++;
        }
        if (csysCount == 1)
        {
            if (iof.style != Resources2.StringTable.GetString(6032))
                sheelFist(seeldic.ElementAt(0), iof, true, true, ref setupnum);
            else
                sheelFist(seeldic.ElementAt(0), iof, true, false, ref setupnum);
            return;
        }
        if (firstCount <= 5 && total <= 8)
        {
            sheelFist(seeldic.ElementAt(0), iof, false, true, ref setupnum);
            sheelFist(seeldic.ElementAt(1), iof, false, true, ref setupnum);
        }
        else if (firstCount <= 8 && total <= 23)
        {
            sheelFist(seeldic.ElementAt(0), iof, false, true, ref setupnum);
            sheelFist(seeldic.ElementAt(1), iof, false, false, ref setupnum);
        }
        else if (total < 35)
        {
            sheelFist(seeldic.ElementAt(0), iof, false, false, ref setupnum);
            sheelFist(seeldic.ElementAt(1), iof, false, false, ref setupnum);
        }
        else
        {
            theUI.NXMessageBox.Show("异常", NXMessageBox.DialogType.Error, "类型错误");
            sheelFist(seeldic.ElementAt(0), iof, true, true, ref setupnum);
        }
    }

    /// <summary>The 4-argument form: every value of toolname's entries, as the other versions read it.</summary>
    public static void GetSetValues(string file, string toolname, out bool have, out List<string> values)
    {
        have = false;
        values = new List<string>();
        if (!File.Exists(file))
        {
            theUI.NXMessageBox.Show(Resources2.StringTable.GetString(4882), NXMessageBox.DialogType.Warning, Resources2.StringTable.GetString(4894) + file);
            return;
        }
        StreamReader sr = new StreamReader(file, Encoding.Default);
        Regex regex = new Regex(Resources2.StringTable.GetString(4494));
        string line = sr.ReadLine();
        if (line != Resources2.StringTable.GetString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            line = sr.ReadLine();
            if (line != Resources2.StringTable.GetString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        Match m;
        while (line != null)
        {
            m = regex.Match(line);
            string name;
            if (m.Success)
            {
                name = m.Groups[Resources2.StringTable.GetString(1626)].Value;
                if (name == toolname)
                {
                    values.Add(m.Groups[Resources2.StringTable.GetString(1638)].Value);
                    have = true;
                }
            }
            line = sr.ReadLine();

        }
        sr.Close();
    }

    /// <summary>
    /// The 6-argument form imformation uses: the values of toolname's entries whose key equals filt.
    /// </summary>
    public static void GetSetValues(string file, string toolname, string filt, out bool have, out List<string> names, out List<string> values)
    {
        GetSetValues(file, toolname, out have, out List<string> allNames, out List<string> allValues);
        names = new List<string>();
        values = new List<string>();
        for (int i = 0; i < allNames.Count; i++)
        {
            if (allNames[i] == filt)
            {
                names.Add(allNames[i]);
                values.Add(allValues[i]);
            }
        }
    }

    /// <summary>
    /// Reads one setting from the settings file; like GetSetValues, a file that fails the check is
    /// reported and nothing is read.
    /// </summary>
    public void GetSetValue(string file, string setname, out bool have, out string value)
    {
        have = false;
        value = "";
        if (!checkfileencodetype(file))
        {
            theUI.NXMessageBox.Show("文件读取类型错误", NXMessageBox.DialogType.Warning, "程式单文件编码类型错误\n     " + file);
            return;
        }
        StreamReader sr = new StreamReader(file, Encoding.Default);
        Regex r = new Regex(Resources2.StringTable.GetString(1222));
        string line = sr.ReadLine();
        if (line != Resources2.StringTable.GetString(1600))
        {
            sr.Close();
            sr = new StreamReader(file, Encoding.Unicode);
            line = sr.ReadLine();
            if (line != Resources2.StringTable.GetString(1600))
            {
                sr.Close();
                sr = new StreamReader(file, Encoding.UTF8);
                line = sr.ReadLine();
            }
        }
        while (line != null)
        {
            Match m = r.Match(line);
            if (m.Success && m.Groups[Resources2.StringTable.GetString(1626)].Value == setname)
            {
                have = true;
                value = m.Groups[Resources2.StringTable.GetString(1638)].Value;
                break;
            }
            line = sr.ReadLine();
        }
        sr.Close();
    }

    public void Get_set(string filename, string toolname, out string value)
    {
        value = null;
        bool flagsp;
        string valuep;
        GetSetValue(filename, toolname, out flagsp, out valuep);
        if (flagsp)
        {
            value = valuep;
        }
    }

    public bool IsUdrive(string name)
    {
        bool result = false;
        Match match = Regex.Match(name, @"^[a-zA-Z]:");
        if (match.Success)
        {
            string drivename = match.Value;
            foreach (DriveInfo driver in DriveInfo.GetDrives())
            {
                if (driver.DriveType == DriveType.Removable)
                {
                    if (driver.Name.Contains(drivename))
                    {
                        result = true;
                        break;
                    }
                }
                else
                {
                    foreach (string disk in GetListDisk())
                    {
                        if (disk == drivename)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
        }
        return result;
    }

    public static List<string> GetListDisk()
    {
        List<string> diskList = new List<string>();
        ManagementClass diskClass = new ManagementClass("Win32_DiskDrive");
        foreach (ManagementObject diskObject in diskClass.GetInstances())
        {
            if (diskObject.Properties["InterfaceType"].Value == null || diskObject.Properties["InterfaceType"].Value.ToString() != "USB")
                continue;
            foreach (ManagementObject partition in diskObject.GetRelated("Win32_DiskPartition"))
            {
                foreach (ManagementBaseObject disk in partition.GetRelated("Win32_LogicalDisk"))
                {
                    diskList.Add(disk.Properties["Name"].Value.ToString());
                }
            }
        }
        return diskList;
    }

    /// <summary>Gouge check of every selected operation; the first gouge found ends the run.</summary>
    public bool GoveCheck(List<CAMObject[]> operlist)
    {
        bool ok = true;
        foreach (CAMObject[] sonoper in operlist)
        {
            foreach (CAMObject son in sonoper)
            {
                Operation operation = (Operation)son;
                Gove(operation);
                if (operation.GougeCheckStatus)
                {
                    GougeCheckResults results = operation.GougeCheckResults;
                    if (results.NumberGouges > 0)
                    {
                        ok = false;
                        throw new Exception(operation.Name + "发现碰撞，碰撞数量" + results.NumberGouges + "请检查");
                    }
                }
            }
        }
        return ok;
    }

    public void Gove(CAMObject oper)
    {
        CAMObject[] camObj = new CAMObject[1];
        camObj[0] = oper;
        GougeCheckBuilder builder1 = workPart.CAMSetup.CreateGougeCheckBuilder(camObj);
        builder1.CheckXayBridge = false;
        builder1.CheckGougeAssembly = false;
        builder1.Commit();
        builder1.Destroy();
    }

    public static void Sort(ref Dictionary<string, int> dic)
    {
        dic = dic.OrderBy(op => op.Value).ToDictionary(op => op.Key, op => op.Value);
    }

    /// <summary>
    /// The extents of the work part's bodies in csys: min and max corner, in csys coordinates.
    /// </summary>
    public void AskBodyMax(out double[] min, out double[] max, CartesianCoordinateSystem csys)
    {
        min = null;
        max = null;
        double[] absToCsys = Tan_MAT_To_ABS(csys);
        foreach (Body body in workPart.Bodies)
        {
            double[] corner = new double[3];
            double[,] directions = new double[3, 3];
            double[] distances = new double[3];
            UfSession.Modl.AskBoundingBoxExact(body.Tag, csys.Tag, corner, directions, distances);
            double[] lo = XFpoint(corner, absToCsys);
            double[] hi = new double[] { lo[0] + distances[0], lo[1] + distances[1], lo[2] + distances[2] };
            if (min == null)
            {
                min = lo;
                max = hi;
                continue;
            }
            for (int i = 0; i < 3; i++)
            {
                min[i] = Math.Min(min[i], lo[i]);
                max[i] = Math.Max(max[i], hi[i]);
            }
        }
    }

/// <summary>
    /// Moves a custom symbol in the work view by cutting it and pasting it with a point-to-point
    /// move. The motion is restricted to the plane z = 0.
    /// </summary>
    public static void PutSymbol(Point3d poi, CustomSymbol name)
    {
        CutCopyPasteBuilder cutCopyPasteBuilder2;
        Point3d point3d;
        TaggedObject[] objects;
        Vector3d vector3d;
        Vector3d zc;
        Plane plane;
        Point3d point3d3;
        cutCopyPasteBuilder2 = (CutCopyPasteBuilder)workPart.DraftingManager.CreateCutCopyPasteBuilder();
        cutCopyPasteBuilder2.DestinationView = workPart.Views.WorkView;
        cutCopyPasteBuilder2.CutCopyPasteLeader.DestinationView = workPart.Views.WorkView;
        point3d = new Point3d(0.0, 0.0, 0.0);
        cutCopyPasteBuilder2.DefaultToPoint = point3d;
        cutCopyPasteBuilder2.Originals = CutCopyPasteBuilder.TypeOperation.Cut;
        objects = new TaggedObject[1];
        objects[0] = name;
        cutCopyPasteBuilder2.ObjectsToCopy.Add(objects);
        point3d3 = new Point3d(0.0, 0.0, 0.0);
        vector3d = new Vector3d(0.0, 0.0, 1.0);
        // The plane passes through the origin with a +Z normal. Together with
        // SetMotionToTwoDimensions, it keeps the paste in the XY drawing plane.
        plane = workPart.Planes.CreatePlane(point3d3, vector3d, SmartObject.UpdateOption.AfterModeling);
        cutCopyPasteBuilder2.PlaneToRestrictMotion = plane;
        cutCopyPasteBuilder2.Transform.DistanceAngle.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        cutCopyPasteBuilder2.Transform.DistanceAngle.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        cutCopyPasteBuilder2.Transform.AlongCurveAngle.AlongCurve.IsPercentUsed = true;
        cutCopyPasteBuilder2.Transform.AlongCurveAngle.AlongCurve.Expression.Value = 0.0;
        cutCopyPasteBuilder2.Transform.OrientXpress.AxisOption = OrientXpressBuilder.Axis.Passive;
        cutCopyPasteBuilder2.Transform.OrientXpress.PlaneOption = OrientXpressBuilder.Plane.Passive;
        cutCopyPasteBuilder2.Transform.Option = ModlMotion.Options.PointToPoint;
        cutCopyPasteBuilder2.PasteType = CutCopyPasteBuilder.TypePaste.Move;
        cutCopyPasteBuilder2.Transform.UpdateOption = SmartObject.UpdateOption.AfterModeling;
        cutCopyPasteBuilder2.Transform.SetMotionToTwoDimensions(plane);
        cutCopyPasteBuilder2.InitPaste();
        cutCopyPasteBuilder2.CutCopyPasteLeader.IsLeaderSelection = false;
        // Identity rotation, so the paste only translates and never turns the symbol.
        Matrix3x3 r1x = new Matrix3x3 { Xx = 1.0, Xy = 0.0, Xz = 0.0, Yx = 0.0, Yy = 1.0, Yz = 0.0, Zx = 0.0, Zy = 0.0, Zz = 1.0 };
        // Z is forced to 0, so only poi's X and Y are used. For example, poi (120, 45, 30) gives
        // the move vector (120, 45, 0).
        zc = new Vector3d(poi.X, poi.Y, 0.0);
        cutCopyPasteBuilder2.CutCopyPasteLeader.SetMoveOnCommit(r1x, zc);
        // The move given to SetMoveOnCommit is applied here. The builder must be destroyed after
        // this, or it stays allocated in the session.
        cutCopyPasteBuilder2.Commit();
        cutCopyPasteBuilder2.Destroy();
        NxSession.CleanUpFacetedFacesAndEdges();
        return;
    }

    /// <summary>
    /// Replaces the symbol with its plain drawing objects, placed at the symbol's own annotation
    /// origin in the work view.
    /// </summary>
    public void Smart(CustomSymbol name)
    {
        SmashCustomSymbolBuilder smashCustomSymbolBuilder;
        smashCustomSymbolBuilder = workPart.Annotations.CustomSymbols.CreateSmashCustomSymbolBuilder();
        smashCustomSymbolBuilder.SmashSymbol.Add(name, workPart.Views.WorkView, name.AnnotationOrigin);
        smashCustomSymbolBuilder.Commit();
        smashCustomSymbolBuilder.Destroy();
        return;
    }

    /// <summary>
    /// 检查选中的程序组并填充seeldic
    /// </summary>
    public int getsels()
    {
        int result = 0;
        try
        {
            NXOpen.TaggedObject[] seesels = GroupSelector.GetSelectedObjects();
            seeldic.Clear();
            List<ToolpathGroup> seegld = new List<ToolpathGroup>();
            if (seesels.Length != 0)
            {
                // Only the first selected object is used as the program group. Any other
                // selections are ignored.
                CAMObject mcsobjgroup = (CAMObject)seesels[0];
                CAMObject[] optnoper;
                CAMObject[] mcsmems;
                CycNcMembers(mcsobjgroup, out optnoper, out mcsmems);
                bool flag = true;
                OrientGeometry mcs;
                //检查程序组为机床坐标
                flag = Getmcs(optnoper, out mcs);
                if (flag)
                {
                    //检查加工名称
                    if (!CheckNcName(mcsmems))
                    {
                        int answer = theUI.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Question, "NC加工名称不匹配,是否继续?");
                        // A return of 2 is taken as declining to continue. Any other answer keeps
                        // going despite the name mismatch.
                        if (answer == 2)
                        {
                            flag = false;
                        }
                    }
                }
                if (flag)
                {
                    if (mcsmems.Length != 0)
                    {
                        ToolpathGroup sugld = new ToolpathGroup();
                        sugld.group = mcsobjgroup;
                        seegld.Add(sugld);

                        foreach (CAMObject mcsmem in mcsmems)
                        {
                            CAMObject[] mcsuppermems;
                            CAMObject[] mcsmems1;
                            CycNcMembers(mcsmem, out mcsuppermems, out mcsmems1);
                            //检查Ndc加工工步
                            double speed;
                            double feed;
                            double? minz;
                            double? ps;
                            double? fs;
                            double time;
                            string methodname;
                            bool cutcom;
                            string opernote;
                            int feanum;
                            string cujin;
                            int toolnumber;
                            int cutcomnum;
                            bool flagoper;
                            // The toggle picks which checker fills the cutting data. A false
                            // result from either one aborts the whole check.
                            if (RunChecks.Value)
                            {
                                flagoper = CheckNcOper(mcsuppermems, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                            }
                            else
                            {
                                flagoper = CycNcOper(mcsuppermems, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                            }
                            if (!flagoper)
                            {
                                return 1;
                            }
                            // This runs after the operation check, so operation errors are
                            // reported before nesting errors. A member that holds both operations
                            // and subgroups is rejected.
                            if (mcsuppermems.Length != 0 && mcsmems1.Length != 0)
                            {
                                theUI.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序组内存在子程序组:" + mcsmem.Name);
                                return 1;
                            }
                            ToolpathGroup ncgroup = new ToolpathGroup();
                            ncgroup.group = mcsmem;
                            ncgroup.opers = mcsuppermems;
                            ncgroup.speed = speed;
                            ncgroup.feed = feed;
                            ncgroup.minz = minz;
                            ncgroup.ps = ps;
                            ncgroup.fs = fs;
                            ncgroup.time = time;
                            ncgroup.methodname = methodname;
                            ncgroup.cutcom = cutcom;
                            ncgroup.opernote = opernote;
                            ncgroup.feanum = feanum;
                            ncgroup.cujin = cujin;

                            //检查刀具
                            Tool[] tools;
                            CycTools(mcsmem, out tools);
                            bool flagopertool = CheckNcOpertools(mcsuppermems);
                            if (!flagopertool)
                            {
                                return 1;
                            }
                            // With no tool found, tool, cutcomnum and toolnumber keep their
                            // defaults.
                            if (tools.Length != 0)
                            {
                                ncgroup.tool = tools[0];
                                ncgroup.cutcomnum = cutcomnum;
                                ncgroup.toolnumber = toolnumber;
                            }
                            // Every tool must equal the first one. For example, tools {T1, T1, T2}
                            // stops at T2.
                            foreach (Tool tool in tools)
                            {
                                if (!tool.Equals(tools[0]))
                                {
                                    theUI.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序组内刀具不一致:" + mcsmem.Name);
                                    return 1;
                                }
                            }
                            // Groups without direct operations are left out of the list, but they
                            // still go through the checks above.
                            if (ncgroup.opers.Length != 0)
                            {
                                seegld.Add(ncgroup);
                            }
                        }
                    }
                    else
                    {
                        // This branch handles a selected group with no member groups, so its own
                        // operations form the only entry.
                        CAMObject[] groupopers;
                        CAMObject[] groupmems;
                        CycNcMembers(mcsobjgroup, out groupopers, out groupmems);
                        double speed;
                        double feed;
                        double? minz;
                        double? ps;
                        double? fs;
                        double time;
                        string methodname;
                        bool cutcom;
                        string opernote;
                        int feanum;
                        string cujin;
                        int toolnumber;
                        int cutcomnum;
                        bool flagoper;
                        if (RunChecks.Value)
                        {
                            flagoper = CheckNcOper(groupopers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                        }
                        else
                        {
                            flagoper = CycNcOper(groupopers, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname, out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                        }
                        if (!flagoper)
                        {
                            return 1;
                        }
                        ToolpathGroup ncgroup = new ToolpathGroup();
                        ncgroup.group = mcsobjgroup;
                        // When the group has no operations, it is still added with no operations,
                        // tool or cutting data.
                        if (optnoper.Length != 0)
                        {
                            ncgroup.opers = optnoper;
                            Tool[] tools;
                            CycTools(mcsobjgroup, out tools);
                            bool flagopertool = CheckNcOpertools(optnoper);
                            if (!flagopertool)
                            {
                                return 1;
                            }
                            // The fields are written on every pass with the same values. If tools
                            // is empty, they stay at their defaults.
                            foreach (Tool tool in tools)
                            {
                                ncgroup.tool = tools[0];
                                ncgroup.toolnumber = toolnumber;
                                ncgroup.cutcomnum = cutcomnum;
                                ncgroup.speed = speed;
                                ncgroup.feed = feed;
                                ncgroup.minz = minz;
                                ncgroup.ps = ps;
                                ncgroup.fs = fs;
                                ncgroup.time = time;
                                ncgroup.methodname = methodname;
                                ncgroup.cutcom = cutcom;
                                ncgroup.opernote = opernote;
                                ncgroup.feanum = feanum;
                                ncgroup.cujin = cujin;
                                if (!tool.Equals(tools[0]))
                                {
                                    theUI.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序组内刀具不一致:" + mcsobjgroup.Name);
                                    return 1;
                                }
                            }
                        }
                        seegld.Add(ncgroup);
                    }
                }
                else
                {
                    theUI.NXMessageBox.Show("程序检查", NXMessageBox.DialogType.Error, "程序检查未通过");
                    return 1;
                }
                // This is reached only when every check passed. seeldic was cleared above, so it
                // holds at most this one machine coordinate system with its list. Entry 0 of that
                // list is always the selected group itself.
                seeldic.Add(mcs, seegld);
            }
        }
        catch (Exception ex)
        {
            // Return codes are 0 for success and 1 for any failure. An exception also gives 1 and
            // shows the full trace, and seeldic may then be left partly filled.
            result = 1;
            theUI.NXMessageBox.Show("检查出错", NXMessageBox.DialogType.Error, ex.ToString());
        }
        return result;
    }
}
