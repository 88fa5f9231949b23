/*
 * Base record for the entity classes: a handle, an EntityType, a style, an optional texture, a
 * Parent link and tags. Each class exposes a MetaClass singleton through GetMetaClass, which
 * reports its type and creates instances with @new. ResolvePen turns the layered style into an
 * EntityPen: ByParent parts come from ancestors, ByTexture parts from a texture, and ByIndex
 * colors from the Drawing.
 */
using LorlaRel.NDK;
using System;
using LorlaRel.RTL;

namespace Internal
{
    internal class Entity
    {
        public class MetaClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            protected internal MetaClass() { }
            #pragma warning disable 109
            public virtual System.Type ActualType() { return typeof(Entity); }
            /// <summary>
            /// Lets a MetaClass stand in for a System.Type; because ActualType is virtual, the
            /// result is the subclass type.
            /// </summary>
            public static implicit operator System.Type(MetaClass aInst){ return aInst.ActualType(); }
            #pragma warning restore 109
            public virtual Object @new( System.UInt64 _handle, EntityType _eType ) { return new Entity( _handle, _eType ); }
        }
        public virtual MetaClass GetMetaClass() { return MetaClass.Instance; }
        public System.UInt64 Handle;
        public EntityType EntityType;
        public EntityStyle Style;
        public TextureDef Texture;
        public Entity Parent;
        public TStringList Tags;
        public Entity( System.UInt64 handle, EntityType entityType )
        {
            Handle = handle;
            EntityType = entityType;
            Texture = null;
            Parent = null;
            Tags = null;
        }

        public EntityPen ResolvePen(System.Object drawing)
        {
            Entity current;
            TextureDef texture;
            ColorSpec indexed;
            indexed = default(ColorSpec);
            EntityStyle style;
            // Only the entity's own texture or its direct parent's texture is used; a
            // grandparent's texture is never reached.
            if(Texture != null)
                texture = Texture;
            else
            if(Parent != null)
                texture = Parent.Texture;
            else
                texture = null;
            style = Style;
            if(Parent != null)
            {
                {
                    current = Parent;
                    // Each style part walks up on its own. If Color and the parent's Color are
                    // both ByParent, the grandparent's spec is copied next. The loop stops at the
                    // first other mode, or leaves ByParent in place when the ancestors run out.
                    while(style.Color.Mode == StyleSource.ByParent)
                    {
                        if(current != null)
                        {
                            style.Color = current.Style.Color;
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
                    while(style.Width.Mode == StyleSource.ByParent)
                    {
                        if(current != null)
                        {
                            style.Width = current.Style.Width;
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
                    while(style.Pen.Mode == StyleSource.ByParent)
                    {
                        if(current != null)
                        {
                            style.Pen = current.Style.Pen;
                            current = current.Parent;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            // Runs after the parent walk, so a ByTexture mode inherited from an ancestor is still
            // filled from the texture chosen above.
            if(texture != null)
            {
                if(style.Color.Mode == StyleSource.ByTexture)
                    style.Color = texture.Style.Color;
                if(style.Width.Mode == StyleSource.ByTexture)
                    style.Width = texture.Style.Width;
                if(style.Pen.Mode == StyleSource.ByTexture)
                    style.Pen = texture.Style.Pen;
            }
            EntityPen pen = default(EntityPen);
            // A width of 0 or -2 gives pen width 1; a positive width goes through TruncS and then
            // an int cast.
            if(style.Width.Width > 0)
                pen.Width = (System.Int32)LorlaRel.RTL.__Global.TruncS(style.Width.Width);
            else
                pen.Width = 1;
            pen.Style = style.Pen.PenStyle;
            if(style.Color.Mode == StyleSource.ByIndex)
            {
                // If Index is missing from the Drawing's Colors, pen.Color stays at its default.
                // The drawing argument must be a Drawing for this branch.
                if(( drawing as Drawing ).TryGetColor( style.Color.Index, ref indexed ))
                    pen.Color = indexed.Color;
            }
            else
            {
                pen.Color = style.Color.Color;
            }
            return pen;
        }
    }
}
