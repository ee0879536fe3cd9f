/*
 * Converts points and 4x4 transforms between NXOpen coordinate systems and the absolute frame, and
 * edits a coordinate system's origin and axes in place. Each method reads the orientation rows
 * (the X, Y and Z axes in absolute terms) and the origin through the small casting helpers at the
 * end. The matrices use a row-vector layout. CysPoi3MultMat4 multiplies a point by the R block and
 * adds the S row, so the matrices from CysGetMat4McsToAbs, GetMat4AbsToMcs and CysGetMat4CycToCyc
 * reproduce the matching point methods. A static constructor runs startup calls and a license
 * check before any member is first used.
 */
namespace BSPLINE{
	using global::System;

	/// <summary>
	/// Holds only static members and is abstract, so it is never instantiated. The LicenseProvider
	/// attribute names the provider that LicenseManager.Validate consults for this type in the
	/// static constructor.
	/// </summary>
	[global::System.ComponentModel.LicenseProviderAttribute(typeof(Licensing.AppLicenseProvider))]public abstract class CoordinateSystemMath2{
		/// <summary>
		/// Read by IsInstanceNull and GetInstance.
		/// </summary>
		private static CoordinateSystemMath2 instance;

		/// <summary>
		/// Mutates the passed coordinate system and returns the same reference, so the caller's
		/// object already carries the new origin.
		/// </summary>
		public static global::NXOpen.CoordinateSystem CysMoveCent(global::NXOpen.CoordinateSystem coor,global::NXOpen.Point3d newcent){
			global::NXOpen.CoordinateSystem a_newCoor;
			SetOrigin(coor,newcent);
			a_newCoor=coor;
			return a_newCoor;
		}
		/// <summary>
		/// Rotates about the system's own X axis by ang degrees, converted to radians with π/180. X
		/// is kept, and the new Y is Y·cos + Z·sin. Only X and the new Y are passed to
		/// SetDirections. For ang = 90, cos is about 0 and sin is 1, so the new Y equals the old Z.
		/// The passed object is changed in place and returned.
		/// </summary>
		public static global::NXOpen.CoordinateSystem CysRotateByX(global::NXOpen.CoordinateSystem coor,double ang){
			global::NXOpen.CoordinateSystem a_newCoor;
			global::NXOpen.Matrix3x3 element;
			element=GetMatrixElement(GetOrientation(coor));
			coor.SetDirections(new global::NXOpen.Vector3d(element.Xx,element.Xy,element.Xz),new global::NXOpen.Vector3d(element.Yx*CosineOf(3.1415926535897931*ang/180.0)+element.Zx*SineOf(3.1415926535897931*ang/180.0),element.Yy*CosineOf(3.1415926535897931*ang/180.0)+element.Zy*SineOf(3.1415926535897931*ang/180.0),element.Yz*CosineOf(3.1415926535897931*ang/180.0)+element.Zz*SineOf(3.1415926535897931*ang/180.0)));
			a_newCoor=coor;
			return a_newCoor;
		}
		public static global::NXOpen.CoordinateSystem CysRotateByZ(global::NXOpen.CoordinateSystem coor,double ang){
			global::NXOpen.CoordinateSystem a_newCoor;
			a_newCoor=coor;
			return a_newCoor;
		}
		public static global::NXOpen.CoordinateSystem CysMoveByx(global::NXOpen.CoordinateSystem coor,global::NXOpen.Vector3d x){
			global::NXOpen.CoordinateSystem a_newCoor;
			a_newCoor=coor;
			return a_newCoor;
		}
		/// <summary>
		/// Maps a local point to absolute as x·Xaxis + y·Yaxis + z·Zaxis + origin. Example: origin
		/// (10,0,0), X axis (0,1,0), Y axis (-1,0,0), Z axis (0,0,1); local (1,0,0) gives (0,1,0) +
		/// (10,0,0) = (10,1,0).
		/// </summary>
		public static global::NXOpen.Point3d CysGetPoiAbsFromCyc(global::NXOpen.CoordinateSystem coor,global::NXOpen.Point3d poi){
			global::NXOpen.Point3d point3d;
			global::NXOpen.Matrix3x3 element;
			global::NXOpen.Point3d poiAbs;
			point3d=default(global::NXOpen.Point3d);
			element=GetMatrixElement(GetOrientation(coor));
			point3d.X=poi.X*element.Xx+poi.Y*element.Yx+poi.Z*element.Zx;
			point3d.Y=poi.X*element.Xy+poi.Y*element.Yy+poi.Z*element.Zy;
			point3d.Z=poi.X*element.Xz+poi.Y*element.Yz+poi.Z*element.Zz;
			point3d.X+=GetOrigin(coor).X;
			point3d.Y+=GetOrigin(coor).Y;
			point3d.Z+=GetOrigin(coor).Z;
			poiAbs=point3d;
			return poiAbs;
		}
		/// <summary>
		/// The R block holds the axis rows unchanged and the S row holds the origin. Through
		/// CysPoi3MultMat4 this gives the same result as CysGetPoiAbsFromCyc.
		/// </summary>
		public static global::NXOpen.Matrix4x4 CysGetMat4McsToAbs(global::NXOpen.CoordinateSystem mcs){
			global::NXOpen.Matrix3x3 matrix3x;
			global::NXOpen.Matrix4x4 matrix4x;
			global::NXOpen.Matrix4x4 matrix;
			matrix3x=((global::NXOpen.NXMatrix)GetOrientation(mcs)).Element;
			matrix4x=default(global::NXOpen.Matrix4x4);
			matrix4x.Rxx=matrix3x.Xx;
			matrix4x.Rxy=matrix3x.Xy;
			matrix4x.Rxz=matrix3x.Xz;
			matrix4x.Xt=0.0;
			matrix4x.Ryx=matrix3x.Yx;
			matrix4x.Ryy=matrix3x.Yy;
			matrix4x.Ryz=matrix3x.Yz;
			matrix4x.Yt=0.0;
			matrix4x.Rzx=matrix3x.Zx;
			matrix4x.Rzy=matrix3x.Zy;
			matrix4x.Rzz=matrix3x.Zz;
			matrix4x.Zt=0.0;
			matrix4x.Sx=GetOrigin(mcs).X;
			matrix4x.Sy=GetOrigin(mcs).Y;
			matrix4x.Sz=GetOrigin(mcs).Z;
			matrix4x.Ss=1.0;
			matrix=matrix4x;
			return matrix;
		}
		/// <summary>
		/// Inverse of CysGetPoiAbsFromCyc for orthonormal axes: subtract the origin, then dot with
		/// each axis. With the example above, (10,1,0) minus (10,0,0) is (0,1,0); the dot with X
		/// (0,1,0) is 1 and the dot with Y is 0, which gives (1,0,0).
		/// </summary>
		public static global::NXOpen.Point3d CysGetRelPointFromCyc(global::NXOpen.CoordinateSystem coor,global::NXOpen.Point3d poi){
			global::NXOpen.Point3d a_relPoi;
			global::NXOpen.Matrix3x3 element;
			a_relPoi=default(global::NXOpen.Point3d);
			poi.X-=GetOrigin(coor).X;
			poi.Y-=GetOrigin(coor).Y;
			// coor.Origin is the same property that GetOrigin reads.
			poi.Z-=coor.Origin.Z;
			element=GetMatrixElement(GetOrientation(coor));
			a_relPoi.X=poi.X*element.Xx+poi.Y*element.Xy+poi.Z*element.Xz;
			a_relPoi.Y=poi.X*element.Yx+poi.Y*element.Yy+poi.Z*element.Yz;
			a_relPoi.Z=poi.X*element.Zx+poi.Y*element.Zy+poi.Z*element.Zz;
			return a_relPoi;
		}
		/// <summary>
		/// The R block is the transposed orientation, and S is minus the origin dotted with each
		/// axis. CysPoi3MultMat4 then yields (p − origin)·axis, the same as CysGetRelPointFromCyc.
		/// </summary>
		public static global::NXOpen.Matrix4x4 GetMat4AbsToMcs(global::NXOpen.CoordinateSystem mcs){
			global::NXOpen.Matrix3x3 matrix3x;
			global::NXOpen.Matrix4x4 matrix4x;
			global::NXOpen.Matrix4x4 matrix4x2;
			matrix3x=((global::NXOpen.NXMatrix)GetOrientation(mcs)).Element;
			matrix4x=default(global::NXOpen.Matrix4x4);
			matrix4x.Rxx=matrix3x.Xx;
			matrix4x.Rxy=matrix3x.Yx;
			matrix4x.Rxz=matrix3x.Zx;
			matrix4x.Xt=0.0;
			matrix4x.Ryx=matrix3x.Xy;
			matrix4x.Ryy=matrix3x.Yy;
			matrix4x.Ryz=matrix3x.Zy;
			matrix4x.Yt=0.0;
			matrix4x.Rzx=matrix3x.Xz;
			matrix4x.Rzy=matrix3x.Yz;
			matrix4x.Rzz=matrix3x.Zz;
			matrix4x.Zt=0.0;
			matrix4x.Sx=(0.0-(GetOrigin(mcs).X*matrix3x.Xx+GetOrigin(mcs).Y*matrix3x.Xy+GetOrigin(mcs).Z*matrix3x.Xz));
			matrix4x.Sy=(0.0-(GetOrigin(mcs).X*matrix3x.Yx+mcs.Origin.Y*matrix3x.Yy+mcs.Origin.Z*matrix3x.Yz));
			matrix4x.Sz=(0.0-(GetOrigin(mcs).X*matrix3x.Zx+GetOrigin(mcs).Y*matrix3x.Zy+GetOrigin(mcs).Z*matrix3x.Zz));
			matrix4x.Ss=1.0;
			matrix4x2=matrix4x;
			return matrix4x2;
		}
		/// <summary>
		/// poi is given in from_coor's local frame. Each coefficient is the dot product of a
		/// from_coor axis with a to_coor axis. The result equals converting poi to absolute and
		/// then into to_coor. When both systems are identical, poi comes back unchanged.
		/// </summary>
		public static global::NXOpen.Point3d CysGetPointFromCycToCyc(global::NXOpen.Point3d poi,global::NXOpen.CoordinateSystem from_coor,global::NXOpen.CoordinateSystem to_coor){
			global::NXOpen.Point3d return_point;
			global::NXOpen.Matrix3x3 element;
			global::NXOpen.Matrix3x3 element2;
			global::NXOpen.Point3d transPoint;
			transPoint=default(global::NXOpen.Point3d);
			element=GetMatrixElement(GetOrientation(from_coor));
			element2=GetMatrixElement(GetOrientation(to_coor));
			transPoint.X=poi.X*(element.Xx*element2.Xx+element.Xy*element2.Xy+element.Xz*element2.Xz)+poi.Y*(element.Yx*element2.Xx+element.Yy*element2.Xy+element.Yz*element2.Xz)+poi.Z*(element.Zx*element2.Xx+element.Zy*element2.Xy+element.Zz*element2.Xz);
			transPoint.Y=poi.X*(element.Xx*element2.Yx+element.Xy*element2.Yy+element.Xz*element2.Yz)+poi.Y*(element.Yx*element2.Yx+element.Yy*element2.Yy+element.Yz*element2.Yz)+poi.Z*(element.Zx*element2.Yx+element.Zy*element2.Yy+element.Zz*element2.Yz);
			transPoint.Z=poi.X*(element.Xx*element2.Zx+element.Xy*element2.Zy+element.Xz*element2.Zz)+poi.Y*(element.Yx*element2.Zx+element.Yy*element2.Zy+element.Yz*element2.Zz)+poi.Z*(element.Zx*element2.Zx+element.Zy*element2.Zy+element.Zz*element2.Zz);
			// The offset added afterwards is the difference of the two origins projected onto the to_coor axes.
			transPoint.X+=(GetOrigin(from_coor).X-GetOrigin(to_coor).X)*element2.Xx+(GetOrigin(from_coor).Y-GetOrigin(to_coor).Y)*element2.Xy+(GetOrigin(from_coor).Z-GetOrigin(to_coor).Z)*element2.Xz;
			transPoint.Y+=(GetOrigin(from_coor).X-GetOrigin(to_coor).X)*element2.Yx+(GetOrigin(from_coor).Y-GetOrigin(to_coor).Y)*element2.Yy+(GetOrigin(from_coor).Z-GetOrigin(to_coor).Z)*element2.Yz;
			transPoint.Z+=(GetOrigin(from_coor).X-GetOrigin(to_coor).X)*element2.Zx+(GetOrigin(from_coor).Y-GetOrigin(to_coor).Y)*element2.Zy+(GetOrigin(from_coor).Z-GetOrigin(to_coor).Z)*element2.Zz;
			return_point=transPoint;
			return return_point;
		}
		public static global::NXOpen.Matrix4x4 CysGetMat4CycToCyc(global::NXOpen.CoordinateSystem from_coor,global::NXOpen.CoordinateSystem to_coor){
			global::NXOpen.Matrix3x3 matrix3x;
			global::NXOpen.Matrix3x3 matrix3x2;
			global::NXOpen.Matrix4x4 matrix4x;
			global::NXOpen.Matrix4x4 matrix4x2;
			global::NXOpen.Matrix4x4 matrix4x3;
			matrix3x=GetMatrixElement(from_coor.Orientation);
			matrix3x2=GetMatrixElement(GetOrientation(to_coor));
			matrix4x=default(global::NXOpen.Matrix4x4);
			// The rotation entries hold the same dot products as CysGetPointFromCycToCyc. The S
			// row holds the origin difference projected onto the to_coor axes, which keeps the two methods consistent
			// under CysPoi3MultMat4.
			matrix4x.Rxx=matrix3x.Xx*matrix3x2.Xx+matrix3x.Xy*matrix3x2.Xy+matrix3x.Xz*matrix3x2.Xz;
			matrix4x.Rxy=matrix3x.Xx*matrix3x2.Yx+matrix3x.Xy*matrix3x2.Yy+matrix3x.Xz*matrix3x2.Yz;
			matrix4x.Rxz=matrix3x.Xx*matrix3x2.Zx+matrix3x.Xy*matrix3x2.Zy+matrix3x.Xz*matrix3x2.Zz;
			matrix4x.Xt=0.0;
			matrix4x.Ryx=matrix3x.Yx*matrix3x2.Xx+matrix3x.Yy*matrix3x2.Xy+matrix3x.Yz*matrix3x2.Xz;
			matrix4x.Ryy=matrix3x.Yx*matrix3x2.Yx+matrix3x.Yy*matrix3x2.Yy+matrix3x.Yz*matrix3x2.Yz;
			matrix4x.Ryz=matrix3x.Yx*matrix3x2.Zx+matrix3x.Yy*matrix3x2.Zy+matrix3x.Yz*matrix3x2.Zz;
			matrix4x.Yt=0.0;
			matrix4x.Rzx=matrix3x.Zx*matrix3x2.Xx+matrix3x.Zy*matrix3x2.Xy+matrix3x.Zz*matrix3x2.Xz;
			matrix4x.Rzy=matrix3x.Zx*matrix3x2.Yx+matrix3x.Zy*matrix3x2.Yy+matrix3x.Zz*matrix3x2.Yz;
			matrix4x.Rzz=matrix3x.Zx*matrix3x2.Zx+matrix3x.Zy*matrix3x2.Zy+matrix3x.Zz*matrix3x2.Zz;
			matrix4x.Zt=0.0;
			matrix4x.Sx=(GetOrigin(from_coor).X-GetOrigin(to_coor).X)*matrix3x2.Xx+(GetOrigin(from_coor).Y-GetOrigin(to_coor).Y)*matrix3x2.Xy+(GetOrigin(from_coor).Z-GetOrigin(to_coor).Z)*matrix3x2.Xz;
			matrix4x.Sy=(GetOrigin(from_coor).X-GetOrigin(to_coor).X)*matrix3x2.Yx+(GetOrigin(from_coor).Y-GetOrigin(to_coor).Y)*matrix3x2.Yy+(GetOrigin(from_coor).Z-GetOrigin(to_coor).Z)*matrix3x2.Yz;
			matrix4x.Sz=(GetOrigin(from_coor).X-GetOrigin(to_coor).X)*matrix3x2.Zx+(GetOrigin(from_coor).Y-GetOrigin(to_coor).Y)*matrix3x2.Zy+(GetOrigin(from_coor).Z-GetOrigin(to_coor).Z)*matrix3x2.Zz;
			matrix4x.Ss=1.0;
			matrix4x2=matrix4x;
			matrix4x3=matrix4x2;
			return matrix4x3;
		}
		/// <summary>
		/// Identity transform: CysPoi3MultMat4 returns any point unchanged with it.
		/// </summary>
		public static global::NXOpen.Matrix4x4 CysGetMat4ABS(){
			global::NXOpen.Matrix4x4 matrix4x;
			global::NXOpen.Matrix4x4 matrix4x2;
			global::NXOpen.Matrix4x4 matrix4x3;
			matrix4x=default(global::NXOpen.Matrix4x4);
			matrix4x.Rxx=1.0;
			matrix4x.Rxy=0.0;
			matrix4x.Rxz=0.0;
			matrix4x.Xt=0.0;
			matrix4x.Ryx=0.0;
			matrix4x.Ryy=1.0;
			matrix4x.Ryz=0.0;
			matrix4x.Yt=0.0;
			matrix4x.Rzx=0.0;
			matrix4x.Rzy=0.0;
			matrix4x.Rzz=1.0;
			matrix4x.Zt=0.0;
			matrix4x.Sx=0.0;
			matrix4x.Sy=0.0;
			matrix4x.Sz=0.0;
			matrix4x.Ss=1.0;
			matrix4x2=matrix4x;
			matrix4x3=matrix4x2;
			return matrix4x3;
		}
		/// <summary>
		/// Builds a rotation-only matrix, with a zero S row. Its rows are from_coor's axes dotted
		/// with the frame X, Y, Z, where Y = Z × X. It is a pure rotation only when X and Z are
		/// perpendicular unit vectors.
		/// </summary>
		public static global::NXOpen.Matrix4x4 CysGetMat4ByXZ(global::NXOpen.CoordinateSystem from_coor,global::NXOpen.Vector3d X,global::NXOpen.Vector3d Z){
			global::NXOpen.Matrix3x3 matrix3x;
			global::NXOpen.Vector3d vector3d;
			global::NXOpen.Matrix4x4 matrix4x;
			global::NXOpen.Matrix4x4 matrix4x2;
			global::NXOpen.Matrix4x4 matrix4x3;
			matrix3x=GetMatrixElement(GetOrientation(from_coor));
			vector3d=CrossProduct(Z,X);
			matrix4x=default(global::NXOpen.Matrix4x4);
			matrix4x.Rxx=matrix3x.Xx*X.X+matrix3x.Xy*X.Y+matrix3x.Xz*X.Z;
			matrix4x.Rxy=matrix3x.Xx*vector3d.X+matrix3x.Xy*vector3d.Y+matrix3x.Xz*vector3d.Z;
			matrix4x.Rxz=matrix3x.Xx*Z.X+matrix3x.Xy*Z.Y+matrix3x.Xz*Z.Z;
			matrix4x.Xt=0.0;
			matrix4x.Ryx=matrix3x.Yx*X.X+matrix3x.Yy*X.Y+matrix3x.Yz*X.Z;
			matrix4x.Ryy=matrix3x.Yx*vector3d.X+matrix3x.Yy*vector3d.Y+matrix3x.Yz*vector3d.Z;
			matrix4x.Ryz=matrix3x.Yx*Z.X+matrix3x.Yy*Z.Y+matrix3x.Yz*Z.Z;
			matrix4x.Yt=0.0;
			matrix4x.Rzx=matrix3x.Zx*X.X+matrix3x.Zy*X.Y+matrix3x.Zz*X.Z;
			matrix4x.Rzy=matrix3x.Zx*vector3d.X+matrix3x.Zy*vector3d.Y+matrix3x.Zz*vector3d.Z;
			matrix4x.Rzz=matrix3x.Zx*Z.X+matrix3x.Zy*Z.Y+matrix3x.Zz*Z.Z;
			matrix4x.Zt=0.0;
			matrix4x.Sx=0.0;
			matrix4x.Sy=0.0;
			matrix4x.Sz=0.0;
			matrix4x.Ss=1.0;
			matrix4x2=matrix4x;
			matrix4x3=matrix4x2;
			return matrix4x3;
		}
		/// <summary>
		/// Treats poi4 as a row vector with an implied fourth component of 1. Xt, Yt, Zt and Ss are
		/// not read, so no projective division happens.
		/// </summary>
		public static global::NXOpen.Point3d CysPoi3MultMat4(global::NXOpen.Point3d poi4,global::NXOpen.Matrix4x4 mat4){
			global::NXOpen.Point3d point3d;
			global::NXOpen.Point3d point;
			global::NXOpen.Point3d return_point;
			point3d=default(global::NXOpen.Point3d);
			point3d.X=poi4.X*mat4.Rxx+poi4.Y*mat4.Ryx+poi4.Z*mat4.Rzx+mat4.Sx;
			point3d.Y=poi4.X*mat4.Rxy+poi4.Y*mat4.Ryy+poi4.Z*mat4.Rzy+mat4.Sy;
			point3d.Z=poi4.X*mat4.Rxz+poi4.Y*mat4.Ryz+poi4.Z*mat4.Rzz+mat4.Sz;
			point=point3d;
			return_point=point;
			return return_point;
		}
		/// <summary>
		/// Runs once, before the first access to any static member. The steps run in order, and the
		/// last one validates the license for the type resolved from the token. An exception thrown
		/// here surfaces as a TypeInitializationException on that first access.
		/// </summary>
		static CoordinateSystemMath2(){
			RunStartupStepA();
			Resources2.StringTable.tmZ7eFaeQH();
			RunStartupStepB();
			ValidateLicense(GetTypeFromHandle(GetTypeHandleByToken(33554550)));
		}
		/// <summary>
		/// The helpers take object and cast, so passing any other type throws InvalidCastException.
		/// </summary>
		internal static void SetOrigin(object coor,global::NXOpen.Point3d origin){
			((global::NXOpen.CoordinateSystem)coor).Origin=origin;
		}
		internal static bool IsInstanceNull(){
			return instance==null;
		}
		internal static CoordinateSystemMath2 GetInstance(){
			return instance;
		}
		internal static object GetOrientation(object coor){
			return ((global::NXOpen.CoordinateSystem)coor).Orientation;
		}
		/// <summary>
		/// The cast to NXMatrix is required because Orientation is returned here as object.
		/// </summary>
		internal static global::NXOpen.Matrix3x3 GetMatrixElement(object matrix){
			return ((global::NXOpen.NXMatrix)matrix).Element;
		}
		internal static double CosineOf(double angle){
			return Math.Cos(angle);
		}
		internal static double SineOf(double angle){
			return Math.Sin(angle);
		}
		internal static global::NXOpen.Point3d GetOrigin(object coor){
			return ((global::NXOpen.CoordinateSystem)coor).Origin;
		}
		/// <summary>
		/// Argument order matters. CysGetMat4ByXZ passes (Z, X) so that the result is the Y axis of
		/// a right-handed frame.
		/// </summary>
		internal static global::NXOpen.Vector3d CrossProduct(global::NXOpen.Vector3d vec1,global::NXOpen.Vector3d vec2){
			return VectorMath.VecCrossVec(vec1,vec2);
		}
		internal static void RunStartupStepA(){
			Resources2.StringTable.xy17n3DDMt();
		}
		internal static void RunStartupStepB(){
			LicenseRuntime.ModuleLoader.kLjw4iIsCLsZtxc4lksN0j();
		}
		/// <summary>
		/// Resolves a runtime type handle from a metadata token. The token value is passed through
		/// as is.
		/// </summary>
		internal static RuntimeTypeHandle GetTypeHandleByToken(int token){
			return Constants.TokenResolver.BOH5nICkW3Rhd(token);
		}
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle){
			return Type.GetTypeFromHandle(handle);
		}
		/// <summary>
		/// LicenseManager.Validate throws LicenseException when the type's license provider grants
		/// no valid license.
		/// </summary>
		internal static void ValidateLicense(Type type){
			global::System.ComponentModel.LicenseManager.Validate(type);
		}
	}
}
