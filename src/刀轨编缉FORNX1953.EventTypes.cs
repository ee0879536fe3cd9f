/*
 * Plain data holders for tool-path motions: EVENTLINE ties a PathEvent and Curve to a Linepoint,
 * which may be an Arcpoint or Helixpoint; none validates its values.
 */
using System;
using NXOpen;
using NXOpen.UF;
using NXOpen.Utilities;
using NXOpenUI;
using System.Windows.Forms;
using NXOpen.CAM;
using NXOpen.Features;
using System.Management;

using NXOpen.Assemblies;

public partial class 刀轨编缉FORNX1953
{
    public class EVENTLINE
    {
        public LoopLea Loop;
        public PathEvent pathevent;
        /// <summary>
        /// Typed as Linepoint, so it may hold an Arcpoint or Helixpoint; type-test before reading
        /// centre or radius.
        /// </summary>
        public Linepoint linepoi;
        public Curve curve;
        public int num;
        public double feedvalue;
        /// <summary>
        /// Number wraps the public num field, so both always agree.
        /// </summary>
        public int Number { get { return num; } set { num = value; } }
    }
    public class Linepoint
    {
        public Point3d starpoint;
        public Point3d endpoint;
        public CamPathMotionType type;
        public CamPathMotionShapeType shap;
        public Boolean feed;
        public CamPathMotionType MotionType { get { return type; } set { type = value; } }
        public CamPathMotionShapeType ShapeType { get { return shap; } set { shap = value; } }
        /// <summary>
        /// Both ShapeKind and ShapeType wrap shap; setting either changes both.
        /// </summary>
        public CamPathMotionShapeType ShapeKind { get { return shap; } set { shap = value; } }
        public Boolean Feed { get { return feed; } set { feed = value; } }
    }

    public class Arcpoint : Linepoint
    {
        public Point3d CENT;
        public double Radius;
        public CamPathDir DIR;
        public Vector3d ZVEC;
        public Arcdate date;
    }

    /// <summary>
    /// Repeats Arcpoint's centre, radius, direction and axis fields because it derives from
    /// Linepoint, not Arcpoint.
    /// </summary>
    public class Helixpoint : Linepoint
    {
        public Point3d CENT;
        public double Radius;
        public CamPathDir DIR;
        public Vector3d ZVEC;
        public double NUM;
    }
}
