/*
 * Wraps an Assimp import for a vector layer. Open loads assimp.dll on first use, maps a small flag
 * code to an import mask and keeps the resulting scene object. BuildMeshes passes that scene to a
 * gjJ instance through vZbv, along with the layer and the material, axis order, translate, scale
 * and rotate settings. Those settings are read only inside BuildMeshes, so they must be set before
 * it runs. The constructor and doDestroy keep a shared instance count in __Global.Mcw, and the
 * last instance destroyed frees __Global.EcB.
 */
using System;
using System.Text;

using LorlaRel.RTL;
using LorlaRel.NDK;
using Internal;

namespace LorlaRel.NDK
{
    public class DRAROVEL_FileAssimp : DRAROVEL_ObjectDisposable
    {
        // use materials as defined in formats
        internal bool useMaterials;

        // false if assimp.dll is not loaded
        internal bool libraryLoaded;

        // imported scene
        internal object scene;

        // axis order
        internal int axisOrder;

        // predefined scaling vector [X, Y, Z]
        internal DRAROVEL_SingleVector scale;

        // predefined offsets vector [X, Y, Z]
        internal DRAROVEL_SingleVector translate;

        // predefined rotation vector [X, Y, Z]
        internal DRAROVEL_SingleVector rotate;

        /// <summary>
        /// Caches success in libraryLoaded so later calls skip AssimpNative; a failed load surfaces
        /// as the exception thrown by AssimpNative.LoadLibrary.
        /// </summary>
        internal bool LoadLibrary()
        {

            string s;
            bool result = false;

            if (libraryLoaded)
            {
                result = true;
                return result;
            }



            s = "assimp.dll";


            if (!AssimpNative.LoadLibrary(s))
                return result;

            result = true;
            libraryLoaded = true;
            return result;


        }

        /// <summary>
        /// Frees scene first. The decrement pairs with the increment in the constructor, and
        /// __Global.EcB is freed only once the count reaches 0 or below.
        /// </summary>
        protected internal override void doDestroy()
        {
            object tmp0 = scene;
            LorlaRel.RTL.__Global.FreeObject(ref tmp0);
            scene = (object)tmp0;
            __Global.Mcw--;
            if (__Global.Mcw <= 0)
            {
                object tmp1 = __Global.EcB;
                LorlaRel.RTL.__Global.FreeObject(ref tmp1);
                __Global.EcB = (object)tmp1;

            }

            base.doDestroy();
        }

        /// <summary>
        /// Scale starts at 1,1,1 and Translate at 0,0,0, so both are neutral until changed.
        /// </summary>
        public DRAROVEL_FileAssimp()
            
        {
            
            __Global.Mcw++;
            useMaterials = true;
            axisOrder = 0;
            libraryLoaded = false;
            scale = __Global.GisSingleVector(1, 1, 1);
            translate = __Global.GisSingleVector(0, 0, 0);
        }

        public bool Open(string _path, int _flags)
        {

            bool result = LoadLibrary();
            if (!result)
                return result;

            YjA va = new YjA();
            try
            {
                int f = 0;
                // Codes 1, 2 and 3 select fixed flag masks; 0 and any other value leave f at 0.
                switch (_flags)
                {
                    case 0:
                        f = 0;
                        break;
                    case 1:
                        f = 0x104802b;
                        break;
                    case 2:
                        f = 0x1079acb;
                        break;
                    case 3:
                        f = 0x1379ecb;
                        break;
                }

                // When Pos returns 0 for ".IFC" in the upper-cased extension, XOR toggles the 8
                // bit of f. With code 0 this turns the bit on. The masks for codes 1 to 3 end in
                // 0x2b or 0xcb and already have it set, so they lose it.
                if (LorlaRel.RTL.__Global.Pos(".IFC", LorlaRel.RTL.__Global.UpperCase(__Global.GetFileExt(_path))) == 0)
                    f = f ^ 8;

                // Success is judged only by a non-null scene; the YjA helper is freed in finally
                // whether or not the import throws.
                scene = va.aZbX(_path, f);
                result = scene is not null;
            }
            finally
            {
                object tmp0 = va;
                LorlaRel.RTL.__Global.FreeObject(ref tmp0);
                va = (YjA)tmp0;
            }

            return result;

        }

        /// <summary>
        /// Does nothing when no scene is open; a scene that is not a ljD reaches vZbv as null
        /// through the as cast.
        /// </summary>
        public void BuildMeshes(DRAROVEL_LayerVector _layer)
        {
            gjJ va = new gjJ();
            try
            {
                if (scene is not null)
                {
                    va.SZbT(UseMaterials);
                    va.AxisOrder = AxisOrder;
                    va.EZb5(Translate);
                    va.Scale = Scale;
                    va.WZbg(Rotate);
                    va.vZbv(scene as ljD, _layer);
                }
            }
            finally
            {
                object tmp0 = va;
                LorlaRel.RTL.__Global.FreeObject(ref tmp0);
                va = (gjJ)tmp0;
            }

        }

        /// <summary>
        /// Returns null if the library cannot be loaded; otherwise decodes as UTF-8 the Length
        /// bytes Assimp wrote into the AssimpString.
        /// </summary>
        public string GetExtensionsList()
        {
            AssimpString _type;
            byte[] _array;

            _type = default;
            _array = null;

            string result = default;
            if (!LoadLibrary())
                return result;

            AssimpNative.GetExtensionList(ref _type);
            Int32 vc = (Int32)_type.Length;
            System.Array.Resize(ref _array, vc);
            System.Buffer.BlockCopy(_type.Data, 0, _array, 0, (Int32)_type.Length);
            result = System.Text.Encoding.UTF8.GetString(_array, 0, (Int32)_type.Length);
            return result;

        }

        /// <summary>
        /// <para>
        /// Use material value from a file if False only global color is used.
        /// </para>
        /// </summary>
        public bool UseMaterials
        {
            // Read by BuildMeshes and passed to gjJ through SZbT.
            get
            {
                return useMaterials;
            }

            set
            {
                useMaterials = value;
            }
        }

        /// <summary>
        /// <para>
        /// Axis order.
        /// </para>
        /// </summary>
        public int AxisOrder
        {
            get
            {
                return axisOrder;
            }
            set
            {
                axisOrder = value;
            }
        }

        /// <summary>
        /// <para>
        /// Predefined Offsets vector.
        /// </para>
        /// </summary>
        public DRAROVEL_SingleVector Translate
        {
            get
            {
                return translate;
            }

            set
            {
                translate = value;
            }
        }

        /// <summary>
        /// <para>
        /// Predefined Scaling vector.
        /// </para>
        /// </summary>
        public DRAROVEL_SingleVector Scale
        {
            get
            {
                return scale;
            }

            set
            {
                scale = value;
            }
        }

        /// <summary>
        /// <para>
        /// Predefined Rotation vector.
        /// </para>
        /// </summary>
        public DRAROVEL_SingleVector Rotate
        {
            get
            {
                return rotate;
            }

            set
            {
                rotate = value;
            }
        }

    }
}
