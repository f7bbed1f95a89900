namespace Obledex.PLC.Common.Utility
{
    /// <summary>
    /// Base of the observable models; it shares ClearablePropertyObservable's notification.
    /// </summary>
    public abstract class PropertyObservable : ClearablePropertyObservable
    {
    }
}
