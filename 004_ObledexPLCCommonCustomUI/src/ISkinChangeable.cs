namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// A pane that redraws itself when the application's skin changes.
    /// </summary>
    public interface ISkinChangeable
    {
        void ChangeSkin();
    }
}
