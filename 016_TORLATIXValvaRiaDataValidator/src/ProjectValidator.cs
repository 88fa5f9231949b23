/*
 * Validates a user database against a definition read from the validation file, then reduces the
 * outcome to two summary flags. The constructor only stores the connections and the file. Each
 * Validate call builds a new Definition and asks it for a DatasetResult. It then closes both
 * connections and scans the failure rows of every main object and its sub-objects to set HasErrors
 * and HasWarnings. The properties expose what the most recent Validate call left behind, so they
 * read null and false before the first call.
 */
using System;
using System.Data;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.DataValidator.WCBased;

namespace TORLATIX.ValvaRia.DataValidator
{
    public class ProjectValidator
    {
        private IDbConnection _userDbConnection;
        /// <summary>
        /// May be null; it is passed to the Definition as it is and is closed only when present.
        /// </summary>
        private IDbConnection _metaDbConnection;
        private FileInfo _validationFile;
        /// <summary>
        /// Null until a Validate call returns a result, and reset to null at the start of every
        /// call.
        /// </summary>
        private DatasetResult _lastValidationResult;
        private readonly ILogger _log = Logger.Get<ProjectValidator>(VXComponent.Productivity);
        private Definition _definition;
        private bool _hasErrors;
        private bool _hasWarnings;

        public ProjectValidator(IDbConnection userDbConnection, FileInfo validationFile, IDbConnection metaDbConnection = null)
        {
            _userDbConnection = userDbConnection;
            _metaDbConnection = metaDbConnection;
            _validationFile = validationFile;
        }

        public DatasetResult LastValidationResult
        {
            get
            {
                return _lastValidationResult;
            }
        }

        public bool HasErrors
        {
            get
            {
                return _hasErrors;
            }
        }

        public bool HasWarnings
        {
            get
            {
                return _hasWarnings;
            }
        }

        public Definition Definition
        {
            get
            {
                return _definition;
            }
        }

        /// <summary>
        /// A new Definition is read from the file on every call. If validation throws, the error is
        /// logged, the result is left null and both flags false.
        /// </summary>
        public void Validate(Guid? inspectionId = null, bool sectionOnly = false, bool lateralOnly = false, bool nodeOnly = false, bool jobPosOnly = false)
        {
            _definition = new Definition(_validationFile.FullName);
            // Clearing the state before the try means a failed run never shows the previous run's
            // result and flags.
            _lastValidationResult = null;
            _hasErrors = false;
            _hasWarnings = false;

            try
            {
                _lastValidationResult = _definition.DataFromDbConnection(_userDbConnection, sectionOnly, lateralOnly, nodeOnly, inspectionId, _metaDbConnection, jobPosOnly);
            }
            catch (Exception ex)
            {
                _log.Error($"Error during validation of \"{_userDbConnection.Database}\"", ex);
            }
            finally
            {
                // This runs on success and on failure alike, so both connections are closed after
                // every Validate call, and a caller reusing them must open them again.
                _userDbConnection.Close();
                _metaDbConnection?.Close();
            }

            // This runs after the finally block, so the flags come only from a result that was
            // fully returned.
            CheckForErrorsAndWarnings();
        }

        private void CheckForErrorsAndWarnings()
        {
            if (_lastValidationResult == null)
            {
                return;
            }

            // Main-object failures are checked before the failures of that object's sub-objects,
            // and the scan stops once both flags are true, since nothing later can change them.
            foreach (var mor in _lastValidationResult.MainObjects)
            {
                CheckFailures(mor.GetFailuresRows());

                if (_hasErrors && _hasWarnings)
                {
                    return;
                }

                foreach (var sor in mor.GetSubObjectsRows())
                {
                    CheckFailures(sor.GetFailuresRows());

                    if (_hasErrors && _hasWarnings)
                    {
                        // This leaves only the sub-object loop; the outer loop then returns at its
                        // own check on the next main object, or ends if none remain.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each flag is assigned only while it is still false, so once a row's rule is an error or
        /// a warning, later rows cannot reset it; for example, rows with an error rule and then a
        /// warning rule set both flags and end the loop.
        /// </summary>
        private void CheckFailures(DatasetResult.FailuresRow[] failures)
        {
            foreach (var fr in failures)
            {
                if (!_hasErrors)
                {
                    _hasErrors = fr.RulesRow.IsError;
                }

                if (!_hasWarnings)
                {
                    _hasWarnings = fr.RulesRow.IsWarning;
                }

                if (_hasErrors && _hasWarnings)
                {
                    break;
                }
            }
        }
    }
}
