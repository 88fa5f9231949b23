/*
 * Holds a drawing's registries: blocks keyed by handle, textures by name, indexed ColorSpecs, a
 * palette list and the current block handle. Entity.ResolvePen receives a Drawing and calls
 * TryGetColor to turn a ByIndex color into a real one. Blocks enter through AddBlock or
 * SetCurrentBlock. The lookups return null, false or a fallback color when a key is missing.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class Drawing
    {
        // private

        internal TDictionary<System.UInt64, BlockEntity> Blocks;
        /// <summary>
        /// Zero until SetCurrentBlock is called, so until then GetCurrentBlock returns null unless
        /// a block with handle 0 was stored.
        /// </summary>
        internal System.UInt64 CurrentBlockHandle;
        internal TDictionary<System.UInt32, ColorSpec> Colors;
        internal TList<DRAROVEL_Color> Palette;

        // public
        public DRAROVEL_Extent3D Extent;
        public System.UInt64 Handle1;
        public System.UInt64 Handle2;

        public TDictionary<System.String, TextureDef> Textures;

        public Drawing()
        {
            Blocks = new LorlaRel.RTL.TDictionary<System.UInt64, BlockEntity>();
            Textures = new LorlaRel.RTL.TDictionary<System.String, TextureDef>();
            Colors = new LorlaRel.RTL.TDictionary<System.UInt32, ColorSpec>();
            Palette = new LorlaRel.RTL.TList<DRAROVEL_Color>();
            Extent = LorlaRel.NDK.__Global.GisNoWorld3D();
            CurrentBlockHandle = 0;
        }

        public System.Boolean AddBlock(BlockEntity block)
        {
            System.Boolean result = true;
            // A duplicate handle returns false and keeps the block already stored; the new block
            // is not registered.
            if(Blocks.ContainsKey(block.Handle))
                result = false;
            else
            {
                Blocks.Add(block.Handle, block);
            }
            return result;
        }

        public void AddTexture(TextureDef texture)
        {
            Textures.Add(texture.Name, texture);
        }

        public void AddColor(System.UInt32 index, ColorSpec color)
        {
            Colors.Add(index, color);
        }

        public void AddPaletteColor(DRAROVEL_Color color)
        {
            Palette.Add(color);
        }

        public DRAROVEL_Color GetPaletteColor(System.Int32 index)
        {
            DRAROVEL_Color result;
            // Out-of-range indexes fall back to White. With three palette colors, index 2 returns
            // the third, while index 3 or -1 returns White.
            if(index >= 0 && index < Palette.Count)
                result = Palette[index];
            else
                result = LorlaRel.NDK.DRAROVEL_Color.White;
            return result;
        }


        public System.Boolean TryGetColor( System.UInt32 index, ref ColorSpec color )
        {
            ColorSpec found;
            System.Boolean result = Colors.TryGetValue( index, out found );
            // When the index is missing, color keeps whatever the caller passed in, so
            // ResolvePen's value is left unchanged.
            if(result)
                color = found;
            return result;

        }

        public TextureDef FindTexture(System.String name)
        {
            TextureDef found;
            TextureDef result;
            if(Textures.TryGetValue(name, out found))
                result = found;
            else
                result = null;
            return result;
        }

        public void SetCurrentBlock(BlockEntity block)
        {
            // If another block already uses this handle, that stored block stays and becomes
            // current, so GetCurrentBlock can return a different object than the one passed here.
            if(!Blocks.ContainsKey(block.Handle))
                Blocks.Add(block.Handle, block);

            CurrentBlockHandle = block.Handle;
        }

        public BlockEntity FindBlock(System.UInt64 handle)
        {
            BlockEntity found;
            BlockEntity result;
            if(Blocks.TryGetValue(handle, out found))
                result = found;
            else
                result = null;
            return result;
        }

        public BlockEntity GetCurrentBlock()
        {
            BlockEntity found;
            BlockEntity result;
            if(Blocks.TryGetValue(CurrentBlockHandle, out found))
                result = found;
            else
                result = null;
            return result;
        }
    }
}
