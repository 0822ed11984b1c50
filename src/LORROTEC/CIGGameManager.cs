using UnityEngine;

namespace LORROTEC
{
    /// <summary>
    /// Base for in-game managers. Validity depends on m_bGenuineStart.
    /// </summary>
    public abstract class CIGGameManager : CManagerBase
    {
        protected CIGGameManager()
        {
        }

        // Game manager started genuinely (As our Game Start Call completed and realtime game started this genuine starting phase)
        [HideInInspector]
        public bool m_bGenuineStart;

        #region Unity Methods
        private void Awake()
        {
        }
        #endregion

        #region override Functions

        /// <summary>
        /// Game manager universal Start Function. Common for all managers
        /// </summary>
        protected override void OnStart()
        {
            // Keeps the base start and stop chain intact for every manager.
            base.OnStart();
        }

        /// <summary>
        /// Game manager universal Stop function. Common for all managers
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Validity of a instance for its not genuine start before being called for its GENUINE START
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // IsValid stays false until m_bGenuineStart is set true; after that it defers to the
            // base check.
            if (!m_bGenuineStart)
            {
                return false;
            }

            // After its initiallization state is visited, we mark that instance as Genuine Start.
            m_bGenuineStart = true;

            // Valid instance
            return base.IsValid();
        }

        #endregion
    }
}
