using System;

using LorlaRel.RTL;
using LorlaRel.RTL.Exceptions;
using LorlaRel.NDK.LocalLegacy;



namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Renderer3DAbstract : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   World value from screen point.
        /// </summary>
        /// <param name="_pt">
        ///    point
        /// </param>
        /// <returns>
        ///   world value
        /// </returns>
        internal DRAROVEL_Point3D ScreenToPoint3D(System.Drawing.Point _pt)
        {
            DRAROVEL_Point3D _ptg = new DRAROVEL_Point3D();
            DRAROVEL_ShapeAbstract _shp;
            int _part;
            DRAROVEL_LayerAbstract _layer;

            _shp = null;
            _part = 0;
            _layer = null;

            // Select3DObject fills _ptg only on a hit; the layer, shape and part it also returns
            // are discarded here.
            if (Select3DObject(_pt, 0, ref _layer, ref _ptg, ref _shp, ref _part, false))
                return _ptg;
            else
            {
                // A miss yields all four coordinates as zero, which a caller cannot tell apart
                // from a hit exactly at the origin with zero M.
                _ptg.X = 0;
                _ptg.Y = 0;
                _ptg.Z = 0;
                _ptg.M = 0;
            }

            return _ptg;
        }

        /// <summary>
        ///   Update mouse screen position in double.
        /// </summary>
        internal void AlignCameraToMouse()
        {
            // The converted Y is written back into mousePos3D, so the field keeps the converted
            // value after this method returns. The distances below use it.
            mousePos3D.Y = reverseValue((float)mousePos3D.Y);

            // The current view point is kept in negated form. The chosen result is negated again
            // when it is stored back.
            double m1X = -this.dTurn;
            double m1Y = -this.FlyAngle;
            double zOffset;

            // Calculation of the distance at which the cursor is set depending on the deviation angle in any plane
            double e = Math.Sqrt(__Global.Sqr(this.mousePos3D.X - m1X)
                               + __Global.Sqr(this.mousePos3D.Y - m1Y));

            // Set the camera to a vertical position at the top - will not recalculate the coordinates to avoid jumping the screen
            if (Math.Abs(e) < 1 || (Math.Abs(cameraPosition.Z - this.dRadius) < 0.1))
            {
                return;
            }

            // Example: camera Z of 50 and dRadius of 100 give 0.5, so a cursor deviation e of 2
            // becomes a distance of 4.
            double tgAng = cameraPosition.Z / this.dRadius; // tg of angle

            double dstToCtr = e / tgAng;

            // Quadratic equation coefficients for the line and circle intersection
            double a;
            double b;
            double c;
            double d;

            // Distance from the first intersection point to the current view point
            double r;
            // Distance from the second intersection point to the current view point
            double r1;

            double linA = (m1Y - mousePos3D.Y) / (
                m1X - this.mousePos3D.X);
            double linB = -linA * m1X + m1Y;

            // Calculating the coordinates of two points
            double Xc1;
            double Yc1;
            double Xc2;
            double Yc2;

            double Mx;
            Mx = this.mousePos3D.X;
            // This substitutes the line into a circle of radius dstToCtr around the mouse point.
            // Because the line passes through that point, linB drops out and d reduces to
            // 4·a·dstToCtr², so it is never negative. Example: linA 0, Mx 3, dstToCtr 4 give d of
            // 64 and X of 7 or -1.
            a = linA * linA + 1;
            b = -2 * (Mx + linA * linA * Mx);
            c = (linA * linA + 1) * Mx * Mx - dstToCtr * dstToCtr;
            d = b * b - 4 * a * c;

            if (m1X == Mx)
            {
                // The line is vertical, so both points share the X of the mouse point.
                Xc1 = Mx;
                Yc1 = this.mousePos3D.Y + dstToCtr;
                Xc2 = Mx;
                Yc2 = this.mousePos3D.Y - dstToCtr;
            }
            else
            {
                Xc1 = (-b + Math.Sqrt(d)) / (2 * a);
                Yc1 = linA * Xc1 + linB;
                Xc2 = (-b - Math.Sqrt(d)) / (2 * a);
                Yc2 = linA * Xc2 + linB;
            }

            r = Math.Sqrt(__Global.Sqr(Xc1 - m1X) + __Global.Sqr(Yc1 - m1Y));

            r1 = Math.Sqrt(__Global.Sqr(Xc2 - m1X) + __Global.Sqr(Yc2 - m1Y));

            // Choose the smaller less or shorter radius
            if (r <= r1)
            {
                this.dTurn = -Xc1;
                this.FlyAngle = -Yc1;
            }
            else
            {
                this.dTurn = -Xc2;
                this.FlyAngle = -Yc2;
            }

            double altUnit;
            // altUnit·zUnit/zScaleFactor equals zLevel, so the offset passed below is ZEyeTarget
            // converted to level units plus zLevel.
            altUnit = this.zScaleFactor * this.zLevel / this.zUnit;

            zOffset = (this.mousePos3D.Z - this.ZEyeTarget) / tgAng;
            this.ZEyeTarget = this.mousePos3D.Z - zOffset;

            // The mode is set first and then passed, together with the stored offset, to
            // setReferencePoint.
            this.referencePointMode = DRAROVEL_Viewer3DReferenceMode.Zero;  // fix to zero
            this.SetReferencePointOffset((this.ZEyeTarget + altUnit) * this.zUnit / this.zScaleFactor);
            this.setReferencePoint(this.referencePointMode, this.referencePointOffset);
        }

        /// <summary>
        ///   Meta object.
        /// </summary>
        public class MetaClass
        {
            /// <summary>
            ///   Instance of the class.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            protected internal MetaClass()
            {
            }

            /// <summary>
            ///   Actual type of object.
            /// </summary>
            /// <returns>
            ///   Actual type of object.
            /// </returns>
            public virtual System.Type ActualType()
            {
                return typeof(DRAROVEL_Renderer3DAbstract);
            }

            /// <summary>
            ///   Actual type of the meta object.
            /// </summary>
            /// <returns>
            ///   Actual type of object.
            /// </returns>
            public static implicit operator System.Type(MetaClass aInst)
            {
                return aInst.ActualType();
            }

            /// <summary>
            ///   Create a new instance.
            /// </summary>
            /// <returns>
            ///   New instance.
            /// </returns>
            public virtual object CreateInstance()
            {
                // Each concrete renderer's meta class must override this, because the abstract
                // type itself cannot be created.
                throw new System.Exception("abstract method");
            }
        }
    }
}
