/*
 * Runs a project merge in the background and exposes its state to a progress view. MergeProjects
 * may first create a SQL Server target database. It then starts a long-running task that awaits
 * ProjectMerger.MergeProjectsAsync, and MergerProgress feeds the operation text into
 * CurrentOperation. On success the task navigates to a result view model from the injected
 * factory. On failure it writes details to the shared log context and shows a message box. GoBack
 * cancels the single CancellationTokenSource whose token both the task and the merge receive, then
 * navigates back.
 */
using TORLATIX.Core;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using Microsoft.Data.Sqlite;

using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Features.MergeResult;
using Valvaria.Merger.App.Helpers;
using Valvaria.Merger.App.Navigation;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Features.MergeProgress;

internal class MergeProgressViewModel : ObservableObject
{
    const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeProgress.MergeProgressViewModel";

    private bool _isInProgress;
    private string _currentOperation;
    private LogsViewerViewModel _logViewerViewModel;

    private readonly MergerConfiguration _configuration;
    private readonly MergerNavigationService _navigation;
    private readonly MergeResultViewModel.Factory _mergeResultViewModelFactory;
    private readonly LogsViewerViewModel.Factory _logViewerFactory;
    private readonly LogContext _logContext;
    private string _title;
    private readonly ProjectMerger _merger;
    /// <summary>
    /// Created once per view model and never replaced. After GoBack cancels it, any later
    /// MergeProjects call receives an already-cancelled token.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
    private readonly VxIntegrationService _vxIntegrationService;
    private readonly string loadMergeSaveTookLog = Translation.Txt( CLASS_NAME, "LoadMergeSaveTookLog",
        "Load & Merge & Save took: {0}");
    private readonly string canceledByUserLog = Translation.Txt( CLASS_NAME, "CanceledByUserLog",
        "Canceled by user" );
    private readonly string validationErrorsLogs = Translation.Txt( CLASS_NAME, "ValidationErrorsLog",
        "There were validation errors which prevent merge process. Please check above errors for more details.");
    private readonly string failedtToMergeLog = Translation.Txt( CLASS_NAME, "FaildetToMergeLog",
        "Failed to merge projects: " );
    private readonly string checkMergeLogCaption = Translation.Txt( CLASS_NAME, "CheckMergeLogCaption",
        "Failed to merge" );
    private readonly string pleaseCheckMergeLog = Translation.Txt( CLASS_NAME, "PleaseCheckMergeLog",
        "Merge finished with errors, please check the log file" );

    private static readonly string IntegrityLostCaption = Translation.Txt( CLASS_NAME, "IntegrityLostCaption",
        "Integrity lost" );

    /// <summary>
    /// Factory taking only the configuration; whoever builds the delegate must supply the remaining
    /// constructor arguments.
    /// </summary>
    public delegate MergeProgressViewModel Factory( MergerConfiguration configuration );

    /// <summary>
    /// Checks and creates sql server target project database if necessary
    /// </summary>
    /// <param name="logger">Logger to log exceptions</param>
    /// <returns></returns>
    private bool PreCreateSqlServerDatabases( Logging.Logger logger )
    {
        var success = true;

        // Only a new-project target on SQL Server is created ahead of the merge. For every other
        // combination the method returns true without calling the merger.
        if ( _configuration.NewProject.Target == MergerTarget.NewProject &&
             _configuration.NewProject.UserDbAddress.Type == Valvaria.Project.Connection.DatabaseType.SqlServer )
        {
            try
            {
                // Uses CancellationToken.None because this step runs before IsInProgress is set
                // and the task exists, so GoBack cannot interrupt it.
                _merger.CreateTargetProject( _configuration, CancellationToken.None );
            }
            catch(Exception ex)
            {
                logger.Exception( "Failed to create target project"
                    + $" on {_configuration.NewProject.UserDbAddress.ShortName}", ex);
                // A false result makes MergeProjects return before any task starts, so this
                // failure is visible only in the log.
                success = false;
            }
        }            
        return success;
    }
    public void MergeProjects()
    {
        // The logger writes to the configuration's LogContext, the same context the log viewers
        // and the result view read from.
        var logger = Logger.Get<MergeProgressViewModel>( _logContext );
        if ( !PreCreateSqlServerDatabases(logger) )
            return;

        IsInProgress = true;
        // Replaces the viewer created in the constructor with a new one on the same context. The
        // finally block disposes whichever instance this property holds when the merge ends.
        LogViewerViewModel = _logViewerFactory.Invoke( _logContext );
        var token = _cancellationTokenSource.Token;
        // MergerProgress reports a description and a number through OnCurrentOperationChanged;
        // only the description reaches the view.
        var progress = new MergerProgress(OnCurrentOperationChanged);
         // With an async lambda, StartNew's task completes at the first await, so the discarded
         // task does not track the merge; the finally block marks the real end. If the token is
         // already cancelled, the lambda never runs and none of its cleanup happens.
         _ = Task.Factory.StartNew( async () =>
         {
            var showError = false;
            try
            {
                var mergeResult = await _merger.MergeProjectsAsync( _configuration, progress, logger, token );

                var mergeResultViewModel = _mergeResultViewModelFactory.Invoke( _configuration, mergeResult,
                    _logContext );
                _navigation.Navigate( mergeResultViewModel );
                // If the merge returns null, the ?. chain yields null, so null is passed as the
                // address and the result view model also receives null.
                _vxIntegrationService.SendMergingFinishedMessage( mergeResult?.UserDatabase.Address );
            }
            catch ( OperationCanceledException )
            {
                // Cancellation is logged as information only and leaves showError false, so no
                // error dialog appears.
                logger.Info( canceledByUserLog );
            }
            catch ( AggregateException mergeException )
            {
                // GetBaseException logs the innermost exception rather than the aggregate wrapper.
                logger.Error( $"{failedtToMergeLog}{mergeException.GetBaseException()}" );
                showError = true;
            }
            catch ( SqliteException sqliteEx )
            {
                logger.Error( $"{failedtToMergeLog}{sqliteEx}" );
                logger.Error( $"SQLite Error Code: {sqliteEx.ErrorCode}" );
                logger.Error( $"SQLite Error LineNumber: {sqliteEx.Message}" );
                logger.Error( $"SQLite Error Message: {sqliteEx.HResult}" );
                // Copies every entry of the exception's Data dictionary into the log as key/value
                // lines.
                if ( sqliteEx.Data?.Keys != null )
                {
                    foreach ( var key in sqliteEx.Data.Keys )
                        logger.Error($"SQLite {key}: {sqliteEx.Data[key]}" );
                }
                showError = true;
            }
            catch ( System.Data.SqlClient.SqlException sqlEx )
            {
                logger.Error( $"{failedtToMergeLog}{sqlEx}" );
                // Logs each SqlError in the collection separately, since one SqlException can
                // carry several server errors.
                for(var i=0;i<sqlEx.Errors.Count;i++)                
                {
                    logger.Error( $"SQL Error Class: {sqlEx.Errors[i].Class}" );
                    logger.Error( $"SQL Error Code: {sqlEx.Errors[i].Number}" );
                    logger.Error( $"SQL Error LineNumber: {sqlEx.Errors[i].LineNumber}" );
                    logger.Error( $"SQL Error Message: {sqlEx.Errors[i].Message}" );
                }
                showError = true;
            }
            catch ( Exception ex )
            {
                logger.Error( $"{failedtToMergeLog}{ex}" );
                showError = true;
            }
            finally
            {
                // This may run off the UI thread, so the message box is marshalled through the
                // dispatcher. Dispatcher.Invoke waits until the box is closed before the viewer is
                // disposed.
                IsInProgress = false;
                if ( showError )
                    Application.Current.Dispatcher.Invoke( () =>
                        MessageBox.Show( pleaseCheckMergeLog, checkMergeLogCaption, MessageBoxButton.OK, MessageBoxImage.Error ) );
                LogViewerViewModel.Dispose();
                // Runs after success, cancellation and every caught failure alike, so the
                // temporary database is removed in each outcome that reaches this block.
                _merger.RemoveTemporaryDatabase( _configuration, logger );
            }
        }, token, TaskCreationOptions.LongRunning, TaskScheduler.Current );
    }

    public MergeProgressViewModel(MergerConfiguration configuration, MergerNavigationService navigation,
        ProjectMerger merger, MergeResultViewModel.Factory mergeResultViewModelFactory, VxIntegrationService vxIntegrationService,
        LogsViewerViewModel.Factory logViewerFactory )
    {
        _configuration = configuration;
        _navigation = navigation;
        _logViewerFactory = logViewerFactory;
        _merger = merger;
        _logContext = configuration.LogContext;
        _vxIntegrationService = vxIntegrationService;
        GoBackCommand = new RelayCommand(GoBack);

        // Gives the view a non-null log viewer before any merge starts.
        LogViewerViewModel = _logViewerFactory.Invoke( _logContext );
        _mergeResultViewModelFactory = mergeResultViewModelFactory;
    }

    /// <summary>
    /// The numeric progress argument is ignored; only the text is shown.
    /// </summary>
    private void OnCurrentOperationChanged(string operationDescription, int progress)
    {
        CurrentOperation = operationDescription;
    }

    /// <summary>
    /// Static so it can be called without an instance; it shows the message as a warning box under
    /// the integrity-lost caption.
    /// </summary>
    public static void OnIntegrityLost(string message)
    {
        MessageBox.Show(message, IntegrityLostCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
    }

    public bool IsInProgress
    {
        get => _isInProgress;
        set => SetProperty(ref _isInProgress, value);
    }

    public string CurrentOperation
    {
        get => _currentOperation;
        set => SetProperty(ref _currentOperation, value);
    }

    public LogsViewerViewModel LogViewerViewModel
    {
        get => _logViewerViewModel;
        set => SetProperty(ref _logViewerViewModel, value);
    }

    public string Title
	{
		get => _title;
		set => SetProperty(ref _title, value);
	}
    public ICommand GoBackCommand { get; }

    private void GoBack()
    {
        // Cancel only signals the token. Navigation happens at once without waiting for the merge
        // task, whose finally block still runs later.
        _cancellationTokenSource.Cancel();
        _navigation.GoBack();
    }
}
