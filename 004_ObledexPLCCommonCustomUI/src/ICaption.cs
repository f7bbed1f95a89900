namespace Obledex.PLC.Common.CustomUI
{
    /// <summary>
    /// A pane that names itself, for the title of the window or tab that holds it.
    /// </summary>
    public interface ICaption
    {
        string Caption { get; }
    }
}
