/*
 * Defines a group layer that draws nothing itself and keeps its settings in its viewer's project
 * file. The constructor adds the group subtype flag and clears the path, name and modified state.
 * ReadConfig and WriteConfig point the project configuration at this group and its section 0
 * before loading or saving the parameter list. Both return without doing anything while no viewer
 * or project file is attached.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;


namespace LorlaRel.NDK
{
	   /// <summary>
	   ///  Generic group layer.
	   /// </summary>
	    
	   public class DRAROVEL_LayerGroup : DRAROVEL_Layer
	   {
        /// <summary>
        /// Destructor.
        /// </summary>
      protected internal override void doDestroy()
      {
        base.doDestroy();
      }

		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_LayerGroup():base()
		{
			// The OR keeps any subtype flags set by the base constructor and adds the group flag.
			FSubType |= DRAROVEL_LayerSubType.Group ;
			ParamsList.SetUp(new DRAROVEL_ParamsSection()) ;

			Path = "" ;
			Name = "" ;

			FFileInfo = "Generic Group Layer" ;
			FIsModified = false ;
		} // DRAROVEL_LayerGroup

     /// <inheritdoc/>
		public override bool DrawEx(DRAROVEL_Extent _extent)
		{
		   // Returns false for every extent without drawing anything, whereas the compound layer
		   // draws its sublayers here.
		   return false;
		} // DrawEx

		/// <inheritdoc/>
		public override void DrawFlash()
		{
			base.DrawFlash() ;
		} // DrawFlash

		/// <inheritdoc/>
		public override void RevertAll()
		{
			base.RevertAll() ;
		} // RevertAll

        /// <inheritdoc/>
		public override void ReadConfig()
        {
			if( Viewer == null )
				return ;
            if (Viewer.Ref.ProjectFile == null)
                return;
                
            // Cleared before loading so that values from an earlier read do not remain alongside
            // those from the project file.
            ParamsList.Clear() ;

		    ( Viewer.Ref.ProjectFile as DRAROVEL_Config ).SetGroup( this ) ;
		    ( Viewer.Ref.ProjectFile as DRAROVEL_Config ).SetGroupSection( 0 ) ;
			// Options are applied only after SetGroup and SetGroupSection, so the configuration
			// already points at this group's section 0.
			applyConfigOptions( Viewer.Ref.ProjectFile ) ;
            
            ParamsList.LoadFromConfig( Viewer.Ref.ProjectFile ) ;
        } //ReadConfig

        /// <inheritdoc/>
		public override void WriteConfig()
        {
            if (Viewer == null)
                return;
            if (Viewer.Ref.ProjectFile == null)
                return;

		    ( Viewer.Ref.ProjectFile as DRAROVEL_Config ).SetGroup( this ) ;
		    ( Viewer.Ref.ProjectFile as DRAROVEL_Config ).ClearGroups() ;
		    ( Viewer.Ref.ProjectFile as DRAROVEL_Config ).SetGroupSection( 0 ) ;
			storeConfigOptions( Viewer.Ref.ProjectFile ) ;
            
            ParamsList.SaveToConfig( Viewer.Ref.ProjectFile, false, true ) ;
        } //WriteConfig

        public override DRAROVEL_Layer.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }
        
        /// <summary>
        ///   Internal use only.
        /// </summary>
        new public class MetaClass : DRAROVEL_Layer.MetaClass
        {
            public static readonly DRAROVEL_LayerGroup.MetaClass Instance = new DRAROVEL_LayerGroup.MetaClass();
            protected internal MetaClass() {}
            public override Type ActualType() {return typeof(DRAROVEL_LayerGroup);}
            public override Object @new() {return new DRAROVEL_LayerGroup();}
        }

    } // DRAROVEL_LayerGroup
} // namespace LorlaRel.NDK
