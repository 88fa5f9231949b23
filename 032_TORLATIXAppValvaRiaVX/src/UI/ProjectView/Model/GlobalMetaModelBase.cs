/*
 * Gives project-level models a shared base that satisfies IBaseObjectModel with no selected
 * object. The base type is fixed to ProjectBase and the id is Guid.Empty, while the object,
 * inspection and column list are null or empty. Subclasses supply the data provider and template
 * through the constructor and keep the font and layout settings as plain properties.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    internal abstract class GlobalMetaModelBase: Interfaces.IBaseObjectModel
    {
        #region 가 Constructor 가
        protected GlobalMetaModelBase(IViewModelDataProvider viewModelDataProvider, WCTemplate template)
        {
            this.ViewModelDataProvider = viewModelDataProvider;
            Template = template;
        }
        #endregion

        #region 가 IBaseObjectModel implementation 가
        #region 가 Public Events 가
        public event EventHandler<FontData> GridEditFontChanged;
        public event EventHandler<FontData> GridListFontChanged;
		#endregion

        #region 가 Public Properties 가
        public IViewModelDataProvider ViewModelDataProvider { get; }

        public SewerItemType BaseObjectType => SewerItemType.ProjectBase;

		/// <summary>
		/// A new empty list is returned on every read.
		/// </summary>
		public IEnumerable<GridColumnInfo> BaseObjectColumns => new List<GridColumnInfo>();
		
		public Guid BaseObjectId => Guid.Empty;

		public IMainSewerObject BaseObject => null;

		public IObjectInspection CurrentInspection => null;

		public bool IsBaseObjectChanging => false;

        public WCTemplate Template { get; set; }

		/// <summary>
		/// These are plain auto-properties, so assigning a font raises no GridEditFontChanged or
		/// GridListFontChanged event here.
		/// </summary>
		public FontData GridEditFont { set; get; }
		public FontData GridListFont { set; get; }
		public bool LayoutInProgress { set; get; }
        #endregion


        #region 가 Public Events 가
        public event EventHandler SettingsSaved;
        public event EventHandler<Guid> BaseObjectChanged;
		public event EventHandler<Guid> InspectionChanged;
        #endregion
        #endregion 가 IBaseObjectModel 구현 끝 가
    }
}
