/*
 * Decides under one lock whether a section's measurements should be loaded. It remembers one
 * section currently loading and one last loaded.
 */
using System;

namespace ValvaRia.Measurement3D
{
    public sealed class SectionMeasurementsReloadGate
    {
        private readonly object _lockObject = new object();
        private Guid? _loadedSectionPk;
        private Guid? _loadingSectionPk;

        /// <summary>
        /// Returns false if this key is already loading, or if it is already loaded and forceReload
        /// is false. Otherwise it replaces any other in-flight key and returns true.
        /// </summary>
        public bool TryBegin(Guid sectionPk, bool forceReload = false)
        {
            lock (_lockObject)
            {
                if (_loadingSectionPk == sectionPk)
                {
                    return false;
                }

                if (!forceReload && _loadedSectionPk == sectionPk)
                {
                    return false;
                }

                _loadingSectionPk = sectionPk;
                return true;
            }
        }

        public void Complete(Guid sectionPk, bool loadedSuccessfully)
        {
            lock (_lockObject)
            {
                // The in-flight marker is cleared only when it matches. For example, after
                // TryBegin(A) and TryBegin(B), calling Complete(A, true) records A as loaded but
                // leaves B in flight.
                if (_loadingSectionPk == sectionPk)
                {
                    _loadingSectionPk = null;
                }

                // On failure the section is forgotten if it was the loaded one, so the next
                // TryBegin loads it again.
                if (loadedSuccessfully)
                {
                    _loadedSectionPk = sectionPk;
                }
                else if (_loadedSectionPk == sectionPk)
                {
                    _loadedSectionPk = null;
                }
            }
        }
    }
}
