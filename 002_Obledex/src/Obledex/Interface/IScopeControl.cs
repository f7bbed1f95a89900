namespace Obledex.Interface
{
    /// <summary>
    /// ScopeControl Interface
    /// </summary>
    public interface IScopeControl
    {
        /// <summary>
        /// Start scope.
        /// </summary>
        /// <param name="setChannelBeforStart">whether call SetChannelContent before start.</param>
        void StartScope(bool setChannelBeforStart = true);

        /// <summary>
        /// Stop scope.
        /// </summary>
        void StopScope();

        /// <summary>
        /// reset scope.
        /// </summary>
        void ResetScope();

        /// <summary>
        /// Set the channel content for the ScopeProvider
        /// </summary>
        void SetChannelContent();
    }
}
