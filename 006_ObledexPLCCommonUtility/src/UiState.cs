namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// The state a screen shows: no project open, or a project being designed.
    /// </summary>
    public enum UiState
    {
        NoProject,
        Designing,
    }
}
