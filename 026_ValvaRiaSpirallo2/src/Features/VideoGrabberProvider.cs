/*
 * Keeps one video grabber prepared ahead of use. WarmUpAsync starts a warm-up that gets a grabber
 * from the factory for a measurement mode and runs Init, StartDevice and StartLiveVideo on it.
 * EnsureWarmedUpAsync lets a caller wait for that work without failing on a warm-up error, and
 * GetWarmGrabber then hands out the started grabber. The grabber, its mode and the warmed-up flag
 * change only while the single-slot semaphore is held, so warm-up, Invalidate and Dispose cannot
 * release or replace the grabber at the same moment. Each new warm-up cancels the previous one
 * through its linked cancellation source.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;
using ValvaRia.Spirallo2.Features.Interfaces;
using ValvaRia.Spirallo2.Models;
using ValvaRia.VideoInterfaces;

namespace ValvaRia.Spirallo2.Features
{
    /// <summary>
    /// Active provider that owns a pre-initialized grabber instance.
    /// The grabber is obtained through IVideoGrabberFactory, while this class manages
    /// the grabber lifecycle: warm-up, handoff, invalidation, and disposal.
    /// </summary>
    public class VideoGrabberProvider : IVideoGrabberProvider, IDisposable
    {
        private readonly IVideoGrabberFactory _videoGrabberFactory;
        private readonly ILogger<VideoGrabberProvider> _logger;
        /// <summary>
        /// Single slot, so warm-up, Invalidate and Dispose run one at a time while they touch
        /// _grabber, _currentMode and _warmedUp.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Set by WarmUpCoreAsync and cleared by ReleaseInternal, which also closes it.
        /// </summary>
        private IBasicVideoGrabber? _grabber;
        private MeasurementMode? _currentMode;
        /// <summary>
        /// Task of the latest WarmUpAsync call, which EnsureWarmedUpAsync awaits; it is cleared
        /// when that warm-up fails and by Invalidate and Dispose.
        /// </summary>
        private Task? _warmUpTask;
        /// <summary>
        /// Linked to the caller's token, so either the caller or the next WarmUpAsync, Invalidate
        /// or Dispose can cancel a running warm-up.
        /// </summary>
        private CancellationTokenSource? _warmUpCts;
        private bool _warmedUp;
        private bool _disposed;
        /// <summary>
        /// Copied from the factory's LastResolvedInterface after a successful warm-up; it is empty
        /// until then and again after Invalidate, but ReleaseInternal leaves it unchanged.
        /// </summary>
        private string _warmUpInterface = string.Empty;

        public VideoGrabberProvider(
            IVideoGrabberFactory videoGrabberFactory,
            ILogger<VideoGrabberProvider> logger)
        {
            _videoGrabberFactory = videoGrabberFactory;
            _logger = logger;
        }

        public bool IsWarmedUp => _warmedUp;
        public string WarmUpInterface => _warmUpInterface;

        public async Task WarmUpAsync(
            MeasurementMode mode,
            IntPtr panelHandle,
            CancellationToken cancellationToken = default)
        {
            // An older warm-up that is still waiting on the semaphore or the factory is cancelled
            // before the new one starts, so the two do not race.
            _warmUpCts?.Cancel();
            _warmUpCts?.Dispose();
            _warmUpCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);

            var token = _warmUpCts.Token;
            var warmUpTask = WarmUpCoreAsync(mode, panelHandle, token);
            // Stored before the await, so EnsureWarmedUpAsync called meanwhile waits on this same
            // task.
            _warmUpTask = warmUpTask;

            try
            {
                await warmUpTask;
            }
            catch
            {
                // The field is cleared only if no newer WarmUpAsync has replaced it, because a
                // newer task must stay visible to EnsureWarmedUpAsync; the exception, cancellation
                // included, still reaches this caller.
                if (ReferenceEquals(_warmUpTask, warmUpTask))
                    _warmUpTask = null;
                throw;
            }
        }

        /// <summary>
        /// Waits for any in-flight warm-up to complete. If the warm-up failed, logs a
        /// warning and returns so the caller can proceed with a cold initialization.
        /// </summary>
        public async Task EnsureWarmedUpAsync(CancellationToken cancellationToken = default)
        {
            if (_warmedUp)
                return;

            var warmUpTask = _warmUpTask;
            // No warm-up was started, or it was cleared by a failure, Invalidate or Dispose, so
            // the caller goes on with a cold start.
            if (warmUpTask == null)
                return;

            try
            {
                // WaitAsync lets the caller stop waiting through its own token without cancelling
                // the warm-up itself.
                await warmUpTask.WaitAsync(cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // A cancelled wait or a cancelled warm-up is passed on rather than treated as a
                // failed warm-up.
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Background warm-up failed; recording will proceed with cold initialization");
                // Dropping the failed task makes later calls return at once instead of logging the
                // same failure again.
                _warmUpTask = null;
            }
        }

        private async Task WarmUpCoreAsync(MeasurementMode mode, IntPtr panelHandle, CancellationToken cancellationToken)
        {
            // A cancellation here happens before the try, so the semaphore is not released and
            // ReleaseInternal is not run.
            await _semaphore.WaitAsync(cancellationToken);
            try
            {
                // Same mode already warm with a grabber: it is reused and left running.
                if (_warmedUp && _currentMode == mode && _grabber != null)
                    return;

                // On a mode change or retry, any old grabber is closed before a new one is
                // fetched.
                ReleaseInternal();

                _grabber = await _videoGrabberFactory.GetVideoGrabberAsync(mode, cancellationToken);
                _currentMode = mode;

                // The three calls run in order on a pool thread, and any code other than RET_OK
                // becomes an exception naming the call; the token can stop the work only before it
                // starts.
                await Task.Run(() =>
                {
                    ThrowOnError(_grabber.Init(panelHandle), nameof(_grabber.Init));
                    ThrowOnError(_grabber.StartDevice(), nameof(_grabber.StartDevice));
                    ThrowOnError(_grabber.StartLiveVideo(panelHandle), nameof(_grabber.StartLiveVideo));
                }, cancellationToken);

                // Set only after all three calls succeed, so GetWarmGrabber never returns a
                // half-started grabber.
                _warmedUp = true;
                _warmUpInterface = _videoGrabberFactory.LastResolvedInterface;
                _logger.LogInformation("Video grabber warmed up for mode {Mode}", mode);
            }
            catch
            {
                // Any failure or cancellation after the semaphore was taken closes the partly
                // started grabber and resets the flags before rethrowing.
                ReleaseInternal();
                throw;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// Returns the warmed grabber. The provider keeps its reference to it.
        /// </summary>
        public IBasicVideoGrabber GetWarmGrabber()
        {
            // The same instance stays owned here, so a later Invalidate, Dispose or warm-up for
            // another mode closes the grabber the caller is holding.
            if (!_warmedUp || _grabber == null)
                throw new InvalidOperationException("Video grabber is not warmed up. Call WarmUpAsync first.");

            return _grabber;
        }

        public void Invalidate()
        {
            // The warm-up is cancelled before the semaphore is taken; Wait then blocks the calling
            // thread until a running warm-up has left it.
            _warmUpCts?.Cancel();
            _warmUpCts?.Dispose();
            _warmUpCts = null;
            _warmUpTask = null;
            _warmUpInterface = string.Empty;

            _semaphore.Wait();
            try
            {
                ReleaseInternal();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public void Dispose()
        {
            // Repeated calls return at once.
            if (_disposed)
                return;
            _disposed = true;

            _warmUpCts?.Cancel();
            _warmUpCts?.Dispose();
            _warmUpCts = null;

            _semaphore.Wait();
            try
            {
                ReleaseInternal();
                _warmUpTask = null;
            }
            finally
            {
                _semaphore.Release();
            }

            // Disposed only after the release above; any later call that waits on it throws
            // ObjectDisposedException.
            _semaphore.Dispose();
        }

        /// <summary>
        /// Runs only with the semaphore held. Close errors are logged and swallowed, so the dispose
        /// and the flag reset still happen.
        /// </summary>
        private void ReleaseInternal()
        {
            if (_grabber != null)
            {
                try
                {
                    _grabber.Close();
                }
                catch (Exception ex)
                {
                    // Best-effort during invalidate / dispose; logged but not propagated.
                    _logger.LogError(ex, "Error releasing video grabber");
                }

                if (_grabber is IDisposable disposable)
                    disposable.Dispose();

                _grabber = null;
            }

            _warmedUp = false;
            _currentMode = null;
        }

        /// <summary>
        /// Turns a native return code into an exception whose message carries the operation name
        /// and the code.
        /// </summary>
        private static void ThrowOnError(enmRetCodes ret, string operation)
        {
            if (ret != enmRetCodes.RET_OK)
                throw new InvalidOperationException($"{operation} failed with error code {ret}.");
        }
    }
}
