/*
 * Keeps a cutoff time and sequence number, along with the time and sequence number last recorded
 * for fetched output. Clear and Update raise the cutoffs by taking the larger value, so these two
 * methods never move them backward. Update copies the other instance's last-recorded values first,
 * then merges in its cutoffs.
 */
using System;

namespace Obledex.PLC.Common.CustomUI
{
    public class OutputMessageDisplayInfo
    {
        public OutputMessageDisplayInfo()
        {
            // Both times start at the moment of construction, so a new instance's time cutoff
            // equals its creation time.
            _lastGetLogTime = DateTime.Now;
            _hideMessageBefore = _lastGetLogTime;
        }

        /// <summary>
        /// The given cutoffs replace the ones set by the parameterless constructor without any
        /// maximum check, so the time cutoff can be earlier than the construction time.
        /// </summary>
        public OutputMessageDisplayInfo(DateTime hideMessageBefore, ulong hideMessageSmallerThan)
            : this()
        {
            HideMessageBefore = hideMessageBefore;
            HideMessageSmallerThan = hideMessageSmallerThan;
        }

        #region Public Properties
        public DateTime HideMessageBefore
        {
            get { return _hideMessageBefore; }
            internal set { _hideMessageBefore = value; }
        }

        public ulong HideMessageSmallerThan
        {
            get { return _hideMessageSmallerThan; }
            internal set { _hideMessageSmallerThan = value; }
        }

        public DateTime LastGetLogTime
        {
            get { return _lastGetLogTime; }
            internal set { _lastGetLogTime = value; }
        }

        public ulong LastSeqId
        {
            get { return _lastSeqId; }
            internal set { _lastSeqId = value; }
        }
        #endregion

        public void Clear()
        {
            // Raises the cutoffs to the last recorded values. For example, a cutoff of 5 with last
            // sequence 9 becomes 9, while last sequence 3 leaves it at 5.
            Clear(LastGetLogTime, LastSeqId);
        }

        #region Internal methods
        internal void Update(OutputMessageDisplayInfo outputMessageDisplayInfo)
        {
            LastGetLogTime = outputMessageDisplayInfo.LastGetLogTime;
            LastSeqId = outputMessageDisplayInfo.LastSeqId;
            Clear(outputMessageDisplayInfo.HideMessageBefore, outputMessageDisplayInfo.HideMessageSmallerThan);
        }
        #endregion

        #region Private methods
        private void Clear(DateTime lastGetLogTime, ulong lastSeqId)
        {
            _hideMessageBefore = _hideMessageBefore > lastGetLogTime ? _hideMessageBefore : lastGetLogTime;
            _hideMessageSmallerThan = _hideMessageSmallerThan > lastSeqId ? _hideMessageSmallerThan : lastSeqId;
        }
        #endregion

        #region Private fields
        private DateTime _hideMessageBefore;
        private ulong _hideMessageSmallerThan;
        
        private DateTime _lastGetLogTime;
        private ulong _lastSeqId;
        #endregion
    }
}
