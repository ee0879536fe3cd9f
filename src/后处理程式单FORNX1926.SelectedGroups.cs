/*
 * Reads the first object in the geometry selector as a CAM group and records its orientation
 * geometry, mapped to a list of OrientGroup records, in the shared seeldic dictionary. getsels
 * checks the group and then takes one of two paths: if the group has child groups, each child
 * becomes one record; otherwise the group's own operations form a single record. Each path checks
 * operations with CheckNcOper or CycNcOper, depending on ToggleSeventh, and also checks tools.
 * getsels returns 0 on success and 1 on any failure. IsUdrive matches a name against a looked-up
 * pattern and compares the captured part with removable drives or with USB logical disks that
 * GetListDisk finds through WMI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.UF;
using NXOpen.CAM;
using NXOpen.Utilities;
using NXOpenUI;
using System.Text.RegularExpressions;
using System.IO;

using System.Management;

    //------------------------------------------------------------------------------
    //Class Name:   后处理程式单FORNX1926
    //------------------------------------------------------------------------------
    public partial class 后处理程式单FORNX1926
    {
        /// <summary>
        /// Returns 0 only when seeldic ends up holding one key with a usable list. Every early
        /// return gives 1, and because seeldic is filled only at the end of a branch, those returns
        /// leave it empty.
        /// </summary>
        public int getsels()
        {
            int result = 0;
            try
            {
                // Only tags[0] is used. If the object is not a CAMObject, the cast throws, and the
                // catch below turns that into result 1.
                NXOpen.TaggedObject[] tags = GeometrySelector.GetSelectedObjects();
                // Clearing first ensures stale entries from a previous selection never survive,
                // even when a check below fails.
                seeldic.Clear();
                List<OrientGroup> list = new List<OrientGroup>();
                if (tags.Length > 0)
                {
                    NXOpen.CAM.CAMObject group = (NXOpen.CAM.CAMObject)tags[0];
                    NXOpen.CAM.CAMObject[] opers;
                    NXOpen.CAM.CAMObject[] nclist;
                    OrientGeometry ws;
                    // Splits the selected group into its operations (opers) and child groups
                    // (nclist), which decide the two branches below.
                    CycNcMembers(group, out opers, out nclist);
                    // ws is filled here and becomes the dictionary key on every path that adds an
                    // entry.
                    Boolean se = Getmcs(opers, out ws);
                    // A name problem only matters when the orientation check passed. An answer
                    // value of 2 sets se to false, so the error branch below runs.
                    if (se && !CheckNcName(nclist))
                    {
                        int answer = UserInterface.NXMessageBox.Show((string)LookupString(8094), NXMessageBox.DialogType.Question, (string)LookupString(7702));
                        if (answer == 2)
                        {
                            se = false;
                        }
                    }

                    if (!se)
                    {
                        UserInterface.NXMessageBox.Show((string)LookupString(7962), NXMessageBox.DialogType.Error, (string)LookupString(8006));
                        // The failing case still stores ws with an empty list, so seeldic has the
                        // key even though result is 1.
                        seeldic.Add(ws, list);
                        result = 1;
                    }
                    else if (nclist.Length > 0)
                    {
                        // The parent group goes first in the list, with only its group field set.
                        // The child records follow in nclist order.
                        OrientGroup ghncgroup = default(OrientGroup);
                        ghncgroup.group = group;
                        list.Add(ghncgroup);

                        foreach (NXOpen.CAM.CAMObject oper in nclist)
                        {
                            NXOpen.CAM.CAMObject[] opers1;
                            NXOpen.CAM.CAMObject[] subgroups;
                            double speed, feed;
                            double? minz, ps, fs;
                            double time;
                            string methodname;
                            Boolean cutcom;
                            string opernote;
                            int feanum;
                            string cujin;
                            int toolnumber, cutcomnum;
                            Boolean ischeckok;

                            // Each child is split again; its own operations are what the checks
                            // and the record use.
                            CycNcMembers(oper, out opers1, out subgroups);
                            // Both check methods fill the same out values from index 0. The toggle
                            // only chooses which method runs.
                            if (ToggleSeventh.Value)
                            {
                                ischeckok = CheckNcOper(opers1, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname,
                                    out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                            }
                            else
                            {
                                ischeckok = CycNcOper(opers1, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname,
                                    out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                            }
                            // A failed check aborts the whole selection, not just this child.
                            if (!ischeckok)
                            {
                                return 1;
                            }

                            // A child group must hold operations or subgroups, never both. Either
                            // kind alone passes this test.
                            if (opers1.Length > 0 && subgroups.Length > 0)
                            {
                                UserInterface.NXMessageBox.Show((string)LookupString(5628), NXMessageBox.DialogType.Error, (string)LookupString(7742) + oper.Name);
                                return 1;
                            }

                            OrientGroup opergroup = default(OrientGroup);
                            opergroup.group = oper;
                            opergroup.opers = opers1;
                            opergroup.speed = speed;
                            opergroup.feed = feed;
                            opergroup.minz = minz;
                            opergroup.ps = ps;
                            opergroup.fs = fs;
                            opergroup.time = time;
                            opergroup.methodname = methodname;
                            opergroup.cutcom = cutcom;
                            opergroup.opernote = opernote;
                            opergroup.feanum = feanum;
                            opergroup.cujin = cujin;

                            // Tools are collected before the tool check, but they are only used
                            // after CheckNcOpertools passes.
                            CycTools(oper, out NXOpen.CAM.Tool[] tools);
                            if (!CheckNcOpertools(opers1))
                            {
                                return 1;
                            }
                            // toolnumber and cutcomnum are kept only when a tool exists; otherwise
                            // they stay at their default values in the record.
                            if (tools.Length > 0)
                            {
                                opergroup.tool = tools[0];
                                opergroup.cutcomnum = cutcomnum;
                                opergroup.toolnumber = toolnumber;
                            }

                            // Every tool must equal the first. For example, with tools [T1, T1,
                            // T2], the loop reaches T2, shows an error naming this child and
                            // returns 1.
                            foreach (NXOpen.CAM.Tool atool in tools)
                            {
                                if (!atool.Equals(tools[0]))
                                {
                                    UserInterface.NXMessageBox.Show((string)LookupString(7764), NXMessageBox.DialogType.Error, (string)LookupString(7778) + oper.Name);
                                    return 1;
                                }
                            }

                            // A child with no operations is dropped even though its checks ran and
                            // passed.
                            if (opergroup.opers.Length > 0)
                            {
                                list.Add(opergroup);
                            }
                        }
                        seeldic.Add(ws, list);
                    }
                    else
                    {
                        // Path for a selected group with no child groups: the group itself is the
                        // only record.
                        NXOpen.CAM.CAMObject[] opers0;
                        NXOpen.CAM.CAMObject[] groups0;
                        double speed, feed;
                        double? minz, ps, fs;
                        double time;
                        string methodname;
                        Boolean cutcom;
                        string opernote;
                        int feanum;
                        string cujin;
                        int toolnumber, cutcomnum;
                        Boolean ischeckok;

                        // The check runs on opers0 from this call, while opers from the earlier
                        // call is what gets stored in the record.
                        CycNcMembers(group, out opers0, out groups0);
                        if (ToggleSeventh.Value)
                        {
                            ischeckok = CheckNcOper(opers0, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname,
                                out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                        }
                        else
                        {
                            ischeckok = CycNcOper(opers0, 0, out speed, out feed, out minz, out ps, out fs, out time, out methodname,
                                out cutcom, out opernote, out feanum, out cujin, out toolnumber, out cutcomnum);
                        }
                        if (!ischeckok)
                        {
                            return 1;
                        }

                        OrientGroup ghncgroup = default(OrientGroup);
                        ghncgroup.group = group;
                        // With no operations, the record carries only group, yet it is still added
                        // at the end.
                        if (opers.Length > 0)
                        {
                            ghncgroup.opers = opers;
                            CycTools(group, out NXOpen.CAM.Tool[] tools);
                            if (!CheckNcOpertools(opers))
                            {
                                return 1;
                            }
                            if (tools.Length > 0)
                            {
                                // Cutting values, time and notes are copied only when at least one
                                // tool was found. Without a tool, the record keeps just group and
                                // opers.
                                ghncgroup.tool = tools[0];
                                ghncgroup.toolnumber = toolnumber;
                                ghncgroup.cutcomnum = cutcomnum;
                                ghncgroup.speed = speed;
                                ghncgroup.feed = feed;
                                ghncgroup.minz = minz;
                                ghncgroup.ps = ps;
                                ghncgroup.fs = fs;
                                ghncgroup.time = time;
                                ghncgroup.methodname = methodname;
                                ghncgroup.cutcom = cutcom;
                                ghncgroup.opernote = opernote;
                                ghncgroup.feanum = feanum;
                                ghncgroup.cujin = cujin;
                            }

                            // Same rule as the child path: a second, different tool stops the
                            // selection, and the error names the selected group.
                            foreach (NXOpen.CAM.Tool atool in tools)
                            {
                                if (!atool.Equals(tools[0]))
                                {
                                    UserInterface.NXMessageBox.Show((string)LookupString(7764), NXMessageBox.DialogType.Error, (string)LookupString(7778) + group.Name);
                                    return 1;
                                }
                            }
                        }
                        list.Add(ghncgroup);
                        seeldic.Add(ws, list);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception shows its full text and returns 1.
                result = 1;
                UserInterface.NXMessageBox.Show((string)LookupString(716), NXMessageBox.DialogType.Error, ex.ToString());
            }

            return result;

        }

        /// <summary>
        /// Returns true only when the pattern matches and its captured value names a removable
        /// drive or a USB logical disk.
        /// </summary>
        public bool IsUdrive(string name)
        {
            Boolean result = false;
            // The pattern text comes from LookupString, so the part of name that gets captured
            // depends on that string.
            Match m = Regex.Match(name, (string)LookupString(10240));
            bool isudrive = IsGroupSuccessful(m);
            if (isudrive)
            {
                string _udrivename = (string)GetCaptureValue(m);
                DriveInfo[] tt = DriveInfo.GetDrives();
                for (int i = 0; i < tt.Length; i++)
                {
                    DriveInfo it = tt[i];
                    // A removable drive matches by substring. For example, a captured "E:" is
                    // contained in the root name "E:\".
                    if (it.DriveType == System.IO.DriveType.Removable)
                    {
                        if (it.Name.Contains(_udrivename))
                        {
                            result = true;
                            return result;
                        }
                    }
                    else
                    {
                        // Any non-removable drive triggers a fresh WMI query, so the USB list may
                        // be rebuilt once per such drive.
                        List<string> drivenames = GetListDisk();
                        foreach (string udrivename in drivenames)
                        {
                            if (udrivename == _udrivename)
                            {
                                result = true;
                                // break leaves only the inner loop. The outer loop keeps scanning,
                                // but result stays true once set.
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the WMI associations from Win32_DiskDrive to Win32_DiskPartition to
        /// Win32_LogicalDisk. It collects logical disk names such as "F:" for disks whose
        /// InterfaceType is "USB", and skips disks where that property is null.
        /// </summary>
        public static List<string> GetListDisk()
        {
            List<string> result = new List<string>();
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection attr = mc.GetInstances();
            foreach (ManagementObject disk in attr)
            {
                // SCSI, SATA, IDE, USB, 1394
                if (disk.Properties["InterfaceType"].Value == null || disk.Properties["InterfaceType"].Value.ToString() != "USB") continue;  // Not USB
                foreach (ManagementObject partition in disk.GetRelated("Win32_DiskPartition"))
                {
                    foreach (ManagementObject disk2 in partition.GetRelated("Win32_LogicalDisk"))
                    {
                        result.Add(disk2.Properties["Name"].Value.ToString());
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Flattens GetSetValue's flag and result into one output: value is the found text, or null
        /// when the flag is false.
        /// </summary>
        public void Get_set(string filename, string toolname, out string value)
        {
            Boolean ck;
            string r;
            Boolean has;

            GetSetValue(filename, toolname, out ck, out r);
            has = ck;
            if (has == true)
            {
                value = r;
            }
            else
            {
                value = null;
            }
        }
    }
