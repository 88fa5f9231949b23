namespace LorlaRel.NDK
{
    public partial class DRAROVEL_Shape
    {
        /// <summary>The look the shape draws with: the section of its layer whose query it meets (the default one when none), its thematic render applied.</summary>
        public DRAROVEL_ParamsSectionVector Params { get { return FLayer?.renderedSectionOf( this ); } }

        /// <summary>The label text: the value of the labels' field, empty without one.</summary>
        public virtual string GetLabel()
        {
            DRAROVEL_ParamsSectionVector prm = Params;
            if ( prm == null || string.IsNullOrEmpty( prm.Labels.Field ) ) return "";
            object v = GetFieldEx( prm.Labels.Field );
            return v == null || v is System.DBNull ? "" : System.Convert.ToString( v, System.Globalization.CultureInfo.InvariantCulture );
        }
    }
}
