  /*
   * Declares the contract for objects exposing and accepting a UiState.
   */
  namespace Obledex.PLC.Common.Utility
{
    public interface IUiStateChangedNotify
    {
        UiState UiState { get; }

        void SetUiState(UiState uiState);
    }
}
