/*
 * Validates the first CAM object chosen in the selector and records its groups, operations and
 * tool data in `seeldic`, keyed by the orient geometry found for it. `getsels` splits the
 * selection into direct operations and child groups with `CycNcMembers`, runs the check routines
 * on each part, and stops with 1 at the first failure. `IsUdrive` tests whether a path's drive
 * prefix belongs to a removable drive or to the disk list built by `GetListDisk` through WMI
 * queries. `Get_set` wraps `GetSetValue` so that a missing value comes back as null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NXOpen;
using NXOpen.BlockStyler;
using NXOpen.CAM;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpen.Annotations;
using Point = NXOpen.Point;
using NXOpen.GeometricUtilities;
using System.IO;
using Resources2;

//------------------------------------------------------------------------------
//NX 1980 后处理程式单
//------------------------------------------------------------------------------
public partial class 后处理程式单FORNX1980
{
    /// <summary>
    /// Returns 0 on success or on an empty selection. Returns 1 after any check fails or an
    /// exception is caught. `seeldic` is cleared first, so afterwards it holds only this call's
    /// result, if any.
    /// </summary>
    public int getsels()
    {
        int returns = 0;
        try
        {
            NXOpen.TaggedObject[] cAMObject = objectSelector.GetSelectedObjects();
            seeldic.Clear();
            List<MachiningGroup> rtn = new List<MachiningGroup>();
            if (cAMObject.Length == 0)
            { return returns; }
            // Only the first selected object is used. If it is not a `CAMObject`, the cast throws,
            // and the catch below returns 1.
            CAMObject group = (CAMObject)cAMObject[0];
            CAMObject[] bNcMembers;
            CAMObject[] bOptionals;
            // Going by their use below, `bNcMembers` act as the group's own operations and
            // `bOptionals` as its child groups.
            CycNcMembers(group, out bNcMembers, out bOptionals);
            NXOpen.CAM.OrientGeometry mc;
            bool checkPassed = Getmcs(bNcMembers, out mc);
            // The name check runs only when the MCS check passed. Answering 2 to the question box
            // turns the result into a failure.
            if (checkPassed && !CheckNcName(bOptionals))
            {
                int answer = userInterface.NXMessageBox.Show(StringTable.GetString(8094), NXOpen.NXMessageBox.DialogType.Question, StringTable.GetString(7702));
                if (answer == 2)
                    checkPassed = false;
            }
            if (!checkPassed)
            {
                userInterface.NXMessageBox.Show(StringTable.GetString(7962), NXOpen.NXMessageBox.DialogType.Error, StringTable.GetString(8006));
                // On this path `seeldic` still gets `mc` mapped to the empty list before 1 is
                // returned.
                seeldic.Add(mc, rtn);
                return 1;
            }

            double pspeed;
            double pfeed;
            double? pminz;
            double? pps;
            double? pfs;
            double ptime;
            string pmethodname;
            bool pcutcom;
            string popernote;
            int pfeanum;
            string pcujin;
            int pToolnumber;
            int pcutcomnum;
            // With child groups, `rtn` starts with a header entry that holds only the selected
            // group. One entry follows for each child group that has operations.
            if (bOptionals.Length != 0)
            {
                MachiningGroup head = new MachiningGroup();
                head.group = group;
                rtn.Add(head);
                for (int i = 0; i < bOptionals.Length; i++)
                {
                    CAMObject fanNcMember = bOptionals[i];
                    CAMObject[] pOperations;
                    CAMObject[] nestedGroups;
                    CycNcMembers(fanNcMember, out pOperations, out nestedGroups);
                    // `autoToggle` picks which routine reads the operation data. Both fill the
                    // same out values, starting at index 0.
                    if (autoToggle.Value)
                        checkPassed = CheckNcOper(pOperations, 0, out pspeed, out pfeed, out pminz, out pps, out pfs, out ptime, out pmethodname, out pcutcom, out popernote, out pfeanum, out pcujin, out pToolnumber, out pcutcomnum);
                    else
                        checkPassed = CycNcOper(pOperations, 0, out pspeed, out pfeed, out pminz, out pps, out pfs, out ptime, out pmethodname, out pcutcom, out popernote, out pfeanum, out pcujin, out pToolnumber, out pcutcomnum);
                    if (!checkPassed)
                    { return 1; }

                    // A child group may contain operations or further groups, but not both.
                    if (pOperations.Length != 0 && nestedGroups.Length != 0)
                    {
                        userInterface.NXMessageBox.Show(StringTable.GetString(5628), NXOpen.NXMessageBox.DialogType.Error, StringTable.GetString(7742) + fanNcMember.Name);
                        return 1;
                    }

                    var entry = new MachiningGroup();
                    entry.group = fanNcMember;
                    entry.opers = pOperations;
                    entry.speed = pspeed;
                    entry.feed = pfeed;
                    entry.minz = pminz;
                    entry.ps = pps;
                    entry.fs = pfs;
                    entry.time = ptime;
                    entry.methodname = pmethodname;
                    entry.cutcom = pcutcom;
                    entry.opernote = popernote;
                    entry.feanum = pfeanum;
                    entry.cujin = pcujin;
                    NXOpen.CAM.Tool[] pTool;
                    CycTools(fanNcMember, out pTool);
                    // The tool check on the operations runs before the tools are compared with
                    // each other.
                    checkPassed = CheckNcOpertools(pOperations);
                    if (!checkPassed)
                    { return 1; }
                    if (pTool.Length != 0)
                    {
                        entry.tool = pTool[0];
                        entry.cutcomnum = pcutcomnum;
                        entry.toolnumber = pToolnumber;
                    }
                    // Every tool gathered for the group must equal the first one. For example,
                    // tools [A, A, B] pass twice and then fail at B with an error naming the
                    // group.
                    foreach (NXOpen.CAM.Tool item in pTool)
                    {
                        if (!item.Equals(pTool[0]))
                        {
                            userInterface.NXMessageBox.Show(StringTable.GetString(7764), NXOpen.NXMessageBox.DialogType.Error, StringTable.GetString(7778) + fanNcMember.Name);
                            return 1;
                        }
                    }
                    // Child groups with no operations are dropped. If all of them are empty, `rtn`
                    // holds only the header.
                    if (entry.opers.Length != 0)
                        rtn.Add(entry);
                }
            }
            else
            {
                // With no child groups, the selected group's own operations are read and checked
                // as one unit.
                CAMObject[] pOperations;
                CAMObject[] nestedGroups;
                CycNcMembers(group, out pOperations, out nestedGroups);
                if (autoToggle.Value)
                    checkPassed = CheckNcOper(pOperations, 0, out pspeed, out pfeed, out pminz, out pps, out pfs, out ptime, out pmethodname, out pcutcom, out popernote, out pfeanum, out pcujin, out pToolnumber, out pcutcomnum);
                else
                    checkPassed = CycNcOper(pOperations, 0, out pspeed, out pfeed, out pminz, out pps, out pfs, out ptime, out pmethodname, out pcutcom, out popernote, out pfeanum, out pcujin, out pToolnumber, out pcutcomnum);
                if (!checkPassed)
                { return 1; }

                var entry = new MachiningGroup();
                entry.group = group;
                if (bNcMembers.Length != 0)
                {
                    // `bNcMembers` comes from the same `CycNcMembers` call on `group` as
                    // `pOperations`, so it holds the same members.
                    entry.opers = bNcMembers;
                    NXOpen.CAM.Tool[] pTool;
                    CycTools(group, out pTool);
                    checkPassed = CheckNcOpertools(bNcMembers);
                    if (!checkPassed)
                    { return 1; }
                    // All data fields are copied inside this loop. A group with operations but no
                    // tools therefore keeps only `group` and `opers`, and the rest stay at their
                    // defaults.
                    foreach (NXOpen.CAM.Tool item in pTool)
                    {
                        entry.tool = pTool[0];
                        entry.toolnumber = pToolnumber;
                        entry.cutcomnum = pcutcomnum;
                        entry.speed = pspeed;
                        entry.feed = pfeed;
                        entry.minz = pminz;
                        entry.ps = pps;
                        entry.fs = pfs;
                        entry.time = ptime;
                        entry.methodname = pmethodname;
                        entry.cutcom = pcutcom;
                        entry.opernote = popernote;
                        entry.feanum = pfeanum;
                        entry.cujin = pcujin;
                        if (!item.Equals(pTool[0]))
                        {
                            userInterface.NXMessageBox.Show(StringTable.GetString(7764), NXOpen.NXMessageBox.DialogType.Error, StringTable.GetString(7778) + group.Name);
                            return 1;
                        }
                    }
                }
                // In this branch `rtn` always holds exactly one entry.
                rtn.Add(entry);
            }
            seeldic.Add(mc, rtn);
        }
        catch (Exception ex)
        {
            // An exception reaches here before the `seeldic.Add` at 174, so `seeldic` stays empty
            // and 1 is returned.
            returns = 1;
            userInterface.NXMessageBox.Show(StringTable.GetString(716), NXOpen.NXMessageBox.DialogType.Error, ex.ToString());
        }
        return returns;
    }

    /// <summary>
    /// True when the drive prefix taken from `name` is found either among removable drives or in
    /// the WMI disk list. False when the prefix pattern does not match at all.
    /// </summary>
    public bool IsUdrive(string name)
    {
        bool result = false;
        // The pattern comes from the string table. The matched text is what gets compared against
        // drive names and list entries.
        Match match = Regex.Match(name, StringTable.GetString(10240));
        if (!match.Success)
            return false;

        string drive = match.Value;

        System.IO.DriveInfo[] allDrives = System.IO.DriveInfo.GetDrives();
        for (int i = 0; i < allDrives.Length; i++)
        {
            // For each non-removable drive the whole WMI list is fetched and searched again. A hit
            // sets `result`, but the outer loop keeps going over the remaining drives.
            if (allDrives[i].DriveType != System.IO.DriveType.Removable)
            {
                var allDiska = GetListDisk();
                foreach (var items in allDiska)
                {
                    if (items == drive)
                    {
                        result = true;
                        break;
                    }
                }
                continue;
            }
            // `Contains` is a substring test. A matched text of "E:" matches a drive named "E:\".
            if (allDrives[i].Name.Contains(drive))
            {
                result = true;

                break;
            }

        }
        return result;
    }

    /// <summary>
    /// Builds a flat list of strings from WMI. It takes instances of one class, keeps those whose
    /// chosen property equals a given string, and walks two levels of related objects. Class,
    /// property and relation names all come from the string table.
    /// </summary>
    public static List<string> GetListDisk()
    {
        List<string> GetListDisk = new List<string>();
        ManagementClass driveMap = new ManagementClass(StringTable.GetString(10262));

        ManagementObjectCollection onlyMap = driveMap.GetInstances();
        foreach (ManagementObject driver in onlyMap)
        {
            // Instances with a null property value are skipped before `ToString` is called on it.
            if (driver.Properties[StringTable.GetString(10296)].Value == null
                || driver.Properties[StringTable.GetString(10296)].Value.ToString() != StringTable.GetString(10318))
            {
                continue;
            }

            foreach (ManagementObject disks in driver.GetRelated(StringTable.GetString(10370)))
            {
                foreach (ManagementObject diskPs in disks.GetRelated(StringTable.GetString(10412)))
                {
                    // One string is added for each related object found at the second level. The
                    // same value can therefore appear more than once.
                    GetListDisk.Add(diskPs.Properties[StringTable.GetString(10450)].Value.ToString());
                }
            }
        }
        return GetListDisk;
    }

    /// <summary>
    /// `GetSetValue` reports through `found` whether an entry exists. Forcing `value` to null when
    /// it is false means callers only need a null check.
    /// </summary>
    public void Get_set(string filename, string toolname, out string value)
    {
        bool found;
        GetSetValue(filename, toolname, out found, out value);
        if (!found)
            value = null;
    }

}
