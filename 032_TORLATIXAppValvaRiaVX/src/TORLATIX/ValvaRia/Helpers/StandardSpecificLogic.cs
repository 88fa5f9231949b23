using TORLATIX.App.ValvaRia.VX.SpecialModules;
using static TORLATIX.App.ValvaRia.VX.SpecialModules.WrcAndDmsFeatures;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Helpers
{
    /// <summary>
    /// Registers and routes operations to standard-specific handlers (GDMS, ISYBAU, etc.)
    /// </summary>
    public static class StandardSpecificLogic
    {
        /// <summary>
        /// At most one handler is active at a time; null means no standard-specific logic runs and
        /// every routed call is a no-op.
        /// </summary>
        private static StandardFeaturesBase _activeHandler;

        /// <summary>
        /// Registers the appropriate handler for the given standard.
        /// Unregisters any previously active handler first.
        /// </summary>
        public static void Register(string standardName, UserDatabase userDatabase)
        {
            // Runs first so the old handler is detached from Messaging before a new one
            // subscribes, preventing two handlers from reacting to the same message.
            UnregisterAll();

            // A standard that is neither GDMS nor ISYBAU leaves no handler registered after the
            // unregister above.
            if (IsGdms(standardName))
                RegisterGdms(userDatabase);
            else if (IsIsybau(standardName))
                RegisterIsybau(userDatabase);
        }

        /// <summary>
        /// Unregisters all active standard-specific handlers.
        /// </summary>
        public static void UnregisterAll()
        {
            // Removing the handler before clearing the field matters: once the field is null the
            // subscribed delegate can no longer be detached.
            if (_activeHandler == null) return;
            Messaging.NewMessage -= _activeHandler.Messaging_NewMessage;
            _activeHandler = null;
        }

        private static bool IsGdms(string standardName) => TORLATIX.ValvaRia.LOGIC.StandardSpecificLogic.IsGdms(standardName);

        private static void RegisterGdms(UserDatabase userDatabase)
        {
            _activeHandler = new WrcAndDmsDbFeatures(userDatabase);
            // The handler instance stays reachable through the static event until UnregisterAll
            // removes this subscription.
            Messaging.NewMessage += _activeHandler.Messaging_NewMessage;
        }

        public static bool IsIsybau(string standardName) => TORLATIX.ValvaRia.LOGIC.StandardSpecificLogic.IsIsybau(standardName);

        // ------------------------------------------------------------------ //
        //  ISYBAU
        // ------------------------------------------------------------------ //

        private static void RegisterIsybau(UserDatabase userDatabase)
        {
            _activeHandler = new IsybauFeatures(userDatabase);
            Messaging.NewMessage += _activeHandler.Messaging_NewMessage;
        }

        /// <summary>
        /// Returns the updated activity type ID for the given object after a coordinate change,
        /// or null if no standard-specific logic applies.
        /// </summary>
        public static int? GetUpdatedActivityTypeForCoordinateChange(IMainSewerObject mainSewerObject) =>
            _activeHandler?.GetUpdatedActivityTypeForCoordinateChange(mainSewerObject);

        /// <summary>
        /// Does nothing when no handler is registered.
        /// </summary>
        public static void OnSaveTemplateSpecificUpdate(NodeRowModel objRowModel)
        {
            _activeHandler?.OnSaveTemplateSpecificUpdate(objRowModel);
        }

        /// <summary>
        /// Does nothing when no handler is registered.
        /// </summary>
        public static void OnMergeModifiedFields(IMainSewerObject mainSewerObject, Dictionary<string, object> fieldsModified)
        {
            _activeHandler?.OnMergeModifiedFields(mainSewerObject, fieldsModified);
        }
    }
}
