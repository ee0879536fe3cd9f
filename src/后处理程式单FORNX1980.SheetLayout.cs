/*
 * Builds NX transformation matrices and a cross product, and lays out sheets: Sheel counts the
 * orient geometries in seeldic and their machining groups, then calls SheelFist on the first one
 * or two entries with flags chosen from those counts, sharing a running counter by reference.
 */
using NXOpen;
using NXOpen.CAM;
using System.Collections.Generic;
using System.Linq;

public partial class 后处理程式单FORNX1980
{
    public double[] Tan_MAT_ABS_To(Point3d cent, Vector3d xdir, Vector3d ydir)
	{
		double[] array = new double[]
		{
			cent.X,
			cent.Y,
			cent.Z
		};
		double[] array2 = new double[]
		{
			xdir.X,
			xdir.Y,
			xdir.Z
		};
		double[] array3 = new double[]
		{
			ydir.X,
			ydir.Y,
			ydir.Z
		};
		double[] array4 = new double[16];
		double[] array5 = new double[]
		{
			1.0,
			0.0,
			0.0
		};
		double[] array6 = new double[]
		{
			0.0,
			1.0,
			0.0
		};
		double[] array7 = new double[3];
		// Maps from the absolute frame (origin zero, unit X and Y axes) to the given frame,
		// filling the 16-element matrix array4.
		ufSession.Mtx4.CsysToCsys(array7, array5, array6, array, array2, array3, array4);
		return array4;
	}

    public static Vector3d GetVec_CrossProduct(Vector3d vec1, Vector3d vec2)
	{
		Vector3d vector = default(Vector3d);
		// Right-handed cross product; for example X×Y gives (0,0,1).
		vector.X = vec1.Y * vec2.Z - vec1.Z * vec2.Y;
		vector.Y = vec1.Z * vec2.X - vec1.X * vec2.Z;
		vector.Z = vec1.X * vec2.Y - vec1.Y * vec2.X;
		return vector;
	}

    public void Sheel(DialogState iof)
	{
		if (seeldic.Count <= 0)
		{
			return;
		}
		int num2 = 0;
		KeyValuePair<OrientGeometry, List<MachiningGroup>> first = seeldic.ElementAt(0);
		int num = first.Value.Count;
		int num4 = 0;
		int num3 = 0;
		foreach (KeyValuePair<OrientGeometry, List<MachiningGroup>> keyValuePair in seeldic)
		{
			num2 += keyValuePair.Value.Count;
			num4++;
		}
		// With a single geometry, the last flag depends on whether the dialog style equals the
		// decoded string.
		if (num4 == 1)
		{
			if (iof.style != (string)DecodeString(6032))
			{
				SheelFist(seeldic.ElementAt(0), iof, true, true, ref num3);
			}
			else
			{
				SheelFist(seeldic.ElementAt(0), iof, true, false, ref num3);
			}
			return;
		}
		if (num4 <= 1)
		{
			return;
		}
		// Thresholds test the first entry's group count (num) and the total (num2); for example, 4
		// and 7 take this branch, and 6 and 20 take the next one.
		if (num <= 5 && num2 <= 8)
		{
			SheelFist(seeldic.ElementAt(0), iof, false, true, ref num3);
			SheelFist(seeldic.ElementAt(1), iof, false, true, ref num3);
		}
		else if (num <= 8 && num2 <= 23)
		{
			SheelFist(seeldic.ElementAt(0), iof, false, true, ref num3);
			SheelFist(seeldic.ElementAt(1), iof, false, false, ref num3);
		}
		else if (num2 < 35)
		{
			SheelFist(seeldic.ElementAt(0), iof, false, false, ref num3);
			SheelFist(seeldic.ElementAt(1), iof, false, false, ref num3);
		}
		else
		{
			// At 35 or more total groups, an error box is shown and only the first entry is laid
			// out.
			userInterface.NXMessageBox.Show("异常", NXMessageBox.DialogType.Error, "类型错误");
			SheelFist(seeldic.ElementAt(0), iof, true, true, ref num3);
		}
	}
}
