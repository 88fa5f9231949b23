using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    /// <summary>
    /// Base shape. Style holds its own settings, and Parent links it to its enclosing block for
    /// inheritance.
    /// </summary>
    internal class Entity
    {
        public class MetaClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public virtual System.Type ActualType() { return typeof(Entity); }
            public static implicit operator System.Type(MetaClass aInst){ return aInst.ActualType(); }
            #pragma warning restore 109
            public virtual Object @new( System.UInt64 _handle, ij3 _eType ) { return new Entity( _handle, _eType ); }
        }
        public virtual MetaClass GetMetaClass() { return MetaClass.Instance; }
        public System.UInt64 Handle;
        public ij3 EntityType;
        public wr2 Style;
        public TextureDef Texture;
        public Entity Parent;
        public TStringList Tags;
        public Entity( System.UInt64 handle, ij3 entityType )
        {
            Handle = handle;
            EntityType = entityType;
            Texture = null;
            Parent = null;
            Tags = null;
        }

        /// <summary>
        /// Builds the final pen by resolving inherited settings. drawing must be a Drawing, because
        /// ByIndex colours are looked up through it.
        /// </summary>
        public wrI ResolvePen(System.Object drawing)
        {
            Entity current;
            TextureDef texture;
            ColorSpec indexed;
            indexed = default(ColorSpec);
            wr2 style;
            // Only one level is checked: the entity's own texture, otherwise its direct parent's
            // texture, and never an ancestor's beyond that.
            if(Texture != null)
                texture = Texture;
            else
            if(Parent != null)
                texture = Parent.Texture;
            else
                texture = null;
            style = Style;
            // Colour, width and pen style are each resolved separately. Each climbs the parent
            // chain while its mode is still ByParent.
            if(Parent != null)
            {
                {
                    current = Parent;
                    while(style.QZA3.Mode == Bja.ByParent)
                    {
                        // When the chain runs out, the setting stays ByParent and keeps whatever
                        // value it already held.
                        if(current != null)
                        {
                            style.QZA3 = current.Style.QZA3;
                            current = current.Parent;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                {
                    current = Parent;
                    while(style.IZA7.Mode == Bja.ByParent)
                    {
                        if(current != null)
                        {
                            style.IZA7 = current.Style.IZA7;
                            current = current.Parent;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                {
                    current = Parent;
                    while(style.DZAk.Mode == Bja.ByParent)
                    {
                        if(current != null)
                        {
                            style.DZAk = current.Style.DZAk;
                            current = current.Parent;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            // Texture values are applied after parent inheritance, so a ByTexture mode picked up
            // from an ancestor is also filled in here.
            if(texture != null)
            {
                if(style.QZA3.Mode == Bja.ByTexture)
                    style.QZA3 = texture.Style.QZA3;
                if(style.IZA7.Mode == Bja.ByTexture)
                    style.IZA7 = texture.Style.IZA7;
                if(style.DZAk.Mode == Bja.ByTexture)
                    style.DZAk = texture.Style.DZAk;
            }
            wrI pen = default(wrI);
            // Fractional widths are truncated: 2.7 gives 2. A width of zero or less becomes 1.
            if(style.IZA7.Width > 0)
                pen.uZAF = (System.Int32)LorlaRel.RTL.__Global.TruncS(style.IZA7.Width);
            else
                pen.uZAF = 1;
            pen.QZAm = style.DZAk.PenStyle;
            // If the index is not in the drawing's colour table, the pen keeps its default colour.
            if(style.QZA3.Mode == Bja.ByIndex)
            {
                if(( drawing as Drawing ).TryGetColor( style.QZA3.Index, ref indexed ))
                    pen.DZAb = indexed.Color;
            }
            else
            {
                pen.DZAb = style.QZA3.Color;
            }
            return pen;
        }
    }
}
