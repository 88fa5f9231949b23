/*
 * Tracks the selected job position and its cost rows for the rehabilitation view. Setting JobPosId
 * reloads the cost list from the data provider, selects the first cost and refreshes
 * CurrentJobPosCost. Only after that do JobPositionChanged and the JobPosChanged message go out.
 * Row insert, update and delete messages keep the cached list and the selected cost in step, and
 * column layouts come from named views of the current project's template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
	internal class RehabModel: Interfaces.IRehabObjectModel, Interfaces.IJobPosCostObjectModel
	{
        public event EventHandler<Guid> JobPositionChanged;
		public event EventHandler<Guid> JobPositionCostChanged;
        public event EventHandler<FontData> GridEditFontChanged;
        public event EventHandler<FontData> GridListFontChanged;

		#region Public Properties
		public JOBPOS CurrentJobPos { set; get; }
		public JOBPOSCOST CurrentJobPosCost { set; get; }

		/// <summary>
		/// Read from the current project on every access, so it follows a template change without
		/// raising any event here.
		/// </summary>
		public WCTemplate Template => WCProject.CurrentProject.CurrentTemplateNode;

		Guid _jobPosId = Guid.Empty;
		public Guid JobPosId
		{
		    get => _jobPosId;
		    set
		    {
		        if (_jobPosId != value)
		        {
		            _jobPosId = value;
		            // Costs are reloaded before JobPositionChanged fires, so listeners already see
		            // the new position's costs and selected cost.
		            GetJobPosCosts();
		            JobPositionChanged?.Invoke(this, _jobPosId);
		            Messaging.SpreadMessage(this, Messages.JobPosChanged);
		        }
		    }
		}

		Guid _jobPosCostId = Guid.Empty;
		public Guid JobPosCostId
		{
			get => _jobPosCostId;
			set
			{
				if (_jobPosCostId != value)
				{
					_jobPosCostId = value;
					RefreshCurrentJobPosCost();
					JobPositionCostChanged?.Invoke(this, _jobPosCostId);
				}
			}
		}

		FontData _gridEditFont = null;
		public FontData GridEditFont
		{
			get => _gridEditFont;
			set
			{
				if (_gridEditFont != value)
				{
					_gridEditFont = value;
					GridEditFontChanged?.Invoke(this, _gridEditFont);
				}
			}
		}

		FontData _gridListFont = null;
		public FontData GridListFont
		{
			get => _gridListFont;
			set
			{
				if (_gridListFont != value)
				{
					_gridListFont = value;
					GridListFontChanged?.Invoke(this, _gridListFont);
				}
			}
		}
		#endregion

		#region Private Fields
		LOGIC.ViewModelDataProvider _dataProvider;
		#endregion

		public RehabModel(LOGIC.ViewModelDataProvider provider)
		{
			this._dataProvider = provider;
		}

		public void HandleJobPosCostMessage(Messages message, JOBPOSCOST positionCost)
		{
			switch (message)
			{
				case Messages.RowInserted_JOBPOSCOST:
					if (JobPosCosts.Any(posCostRow => posCostRow.Id == positionCost.COST_PK))
					{
 						// A cost that is already listed is updated in place rather than added a
 						// second time.
 						JobPosCosts.Update(positionCost, positionCost.GetId());
					}
					else
					{
						// Passes false here, whereas CreateNewJobPosCost passes true for the same
						// argument.
						JobPosCosts.Insert(new JobPosCostRowModel(positionCost, _dataProvider, false));
					}
					JobPosCostId = positionCost.COST_PK;
					break;
				case Messages.RowUpdated_JOBPOSCOST:
					JobPosCosts.Update(positionCost, positionCost.GetId());
					if (positionCost.COST_PK == JobPosCostId)
					{
						// This call is needed because JobPosCostId is unchanged, so its setter
						// would not reload CurrentJobPosCost.
						RefreshCurrentJobPosCost();
					}
					break;
				case Messages.RowDeleted_JOBPOSCOST:
					JobPosCosts.Remove(positionCost.COST_PK);
					// After a delete, the first remaining cost is selected, or Guid.Empty when the
					// list is empty, which clears CurrentJobPosCost.
					JobPosCostId = JobPosCosts.Count > 0? JobPosCosts[0].Id : Guid.Empty;
					break;
			}
		}

		void RefreshCurrentJobPosCost()
		{
			// Null when no row has the selected id or its DataObject is not a JOBPOSCOST.
			CurrentJobPosCost = JobPosCosts.FirstOrDefault(posCost => posCost.Id == _jobPosCostId)?.DataObject as JOBPOSCOST;
		}

		public JobPosCostRowModel CreateNewJobPosCost()
		{
			// The new cost is only returned wrapped in a row model and is not added to JobPosCosts
			// here.
			var jobPosCost = WCProject.CurrentProject.ObjectCreator.New<JOBPOSCOST>(true);
			jobPosCost.COST_JobPos_FK = JobPosId;
			if (CurrentJobPos != null)
			{
				WCProject.CurrentProject.MetaDatabase.ExecuteAction(metaContext =>
				{
					// COST_Key is copied from the non-deleted work process that the current job
					// position references, or left null when none matches.
					jobPosCost.COST_Key = metaContext.WORKPROC.FirstOrDefault(workProc => workProc.WP_Deleted == null && workProc.WP_PK == CurrentJobPos.POS_WorkProc_REF)?.WP_Key;
				});
			}
			return new JobPosCostRowModel(jobPosCost, _dataProvider, true);
		}

		GridModelBindingList<JobPosCostRowModel> _jobPosCostBinding;
		public GridModelBindingList<JobPosCostRowModel> JobPosCosts
		{
			get
			{
				if (_jobPosCostBinding == null)
				{
					// Built lazily on first read, with the list-grid columns (edit false) fixed at
					// that time.
					_jobPosCostBinding = new GridModelBindingList<JobPosCostRowModel>(GetJobPosCostColumnsInfo(false));
				}
				return _jobPosCostBinding;
			}
		}
        public void GetJobPosCosts()
        {
	        var jobPosCosts = _dataProvider.GetJobPosCost(JobPosId);
	        JobPosCosts.ReplaceWith(jobPosCosts);
	        if (jobPosCosts.Count > 0)
	        {
		        // Assigning through the property refreshes CurrentJobPosCost and raises
		        // JobPositionCostChanged only when the id differs. For example, reloading a
		        // position whose first cost is already selected raises nothing.
		        JobPosCostId = jobPosCosts[0].Id;
	        }
	        else
	        {
		        JobPosCostId = Guid.Empty;
	        }
        }

		public IEnumerable<GridColumnInfo> GetJobPosCostColumnsInfo(bool edit)
        {
            // edit chooses the view: detail_jobposcost for editing, grid_jobposcost for the list.
            var _viewJobPosCost = Template.Views.FirstOrDefault(view => view.Name == (edit ? "detail_jobposcost" : "grid_jobposcost"));
            return _viewJobPosCost.ToColumnInfo(Template);
        }
    }
}
