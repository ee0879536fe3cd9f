/*
 * Checks CAM groups and operations before post-processing. CheckNcName requires the numbers
 * captured from matching group names to run consecutively from 1. CheckNcOpermcs and Getmcs gather
 * the orientation geometries that CycMcs reports for each operation, offer to set a zero fixture
 * offset to 1, and fail with an error message on the first geometry that differs from the first
 * one. Getmcs also returns that first geometry.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NXOpen;
using NXOpen.CAM;
using Resources2;

public partial class 后处理程式单FORNX1872
{
    public bool CheckNcName(CAMObject[] groups)
    {
        bool result = true;
        // Starting at 0 means the first matching name must carry number 1.
        int lastNumber = 0;
        CAMObject[] items = groups;
        for (int i = 0; i < items.Length; i++)
        {
            CAMObject group = items[i];
            Regex regex = new Regex((string)GetResourceString(2400));
            Match match = regex.Match(group.Name);
            if (!match.Success)
            {
                // Names that do not match are skipped and leave lastNumber unchanged.
                continue;
            }
            // int.Parse throws if the captured group text is not a valid int.
            int number = int.Parse(match.Groups[(string)StringTable.GetString(2360)].Value);
            // For numbers 1, 2, 4 the check fails at 4, which expected 3. The loop keeps going,
            // and later numbers are checked against 4.
            if (number != lastNumber + 1)
            {
                result = false;
            }
            lastNumber = number;
        }
        return result;
    }

    public bool CheckNcOpermcs(CAMObject[] opers, int mode)
    {
        bool result = true;
        List<OrientGeometry> mcsList = new List<OrientGeometry>();
        CAMObject[] items = opers;
        for (int i = 0; i < items.Length; i++)
        {
            OrientGeometry[] found;
            CycMcs(items[i], out found);
            // Results are appended in operation order, so mcsList[0] comes from the first
            // operation that yields any geometry.
            mcsList.AddRange(found);
        }
        NCGroupCollection groupCollection = camSetup.CAMGroupCollection;
        foreach (OrientGeometry geometry in mcsList)
        {
            MillOrientGeomBuilder builder = groupCollection.CreateMillOrientGeomBuilder(geometry);
            int fixtureOffset = builder.FixtureOffsetBuilder.Value;
            if (fixtureOffset == 0)
            {
                int answer = nxUi.NXMessageBox.Show((string)GetResourceString(8094), NXMessageBox.DialogType.Question, (string)GetResourceString(8106));
                // The fixture offset is set to 1 only when the dialog returns 1.
                if (answer == 1)
                {
                    builder.FixtureOffsetBuilder.Value = 1;
                }
            }
            // The builder is committed and destroyed before the equality check, so a mismatching
            // geometry still gets its offset change.
            builder.Commit();
            builder.Destroy();
            // The method returns at the first mismatch, so later geometries are never prompted. An
            // empty list returns true.
            if (!geometry.Equals(mcsList[0]))
            {
                nxUi.NXMessageBox.Show((string)GetResourceString(8094), NXMessageBox.DialogType.Error, (string)StringTable.GetString(8136));
                result = false;
                return result;
            }
        }
        return result;
    }

    public bool Getmcs(CAMObject[] opers, out OrientGeometry mcs)
    {
        bool result = true;
        List<OrientGeometry> mcsList = new List<OrientGeometry>();
        CAMObject[] items = opers;
        for (int i = 0; i < items.Length; i++)
        {
            OrientGeometry[] found;
            CycMcs(items[i], out found);
            mcsList.AddRange(found);
        }
        // At least one geometry must be found, or indexing mcsList[0] throws.
        mcs = mcsList[0];
        NCGroupCollection groupCollection = camSetup.CAMGroupCollection;
        foreach (OrientGeometry geometry in mcsList)
        {
            MillOrientGeomBuilder builder = groupCollection.CreateMillOrientGeomBuilder(geometry);
            int fixtureOffset = builder.FixtureOffsetBuilder.Value;
            if (fixtureOffset == 0)
            {
                int answer = nxUi.NXMessageBox.Show((string)GetResourceString(8094), NXMessageBox.DialogType.Question, (string)GetResourceString(8106));
                if (answer == 1)
                {
                    builder.FixtureOffsetBuilder.Value = 1;
                }
            }
            builder.Commit();
            builder.Destroy();
            if (!geometry.Equals(mcsList[0]))
            {
                nxUi.NXMessageBox.Show((string)GetResourceString(8094), NXMessageBox.DialogType.Error, (string)StringTable.GetString(8136));
                result = false;
                return result;
            }
        }
        return result;
    }
}
