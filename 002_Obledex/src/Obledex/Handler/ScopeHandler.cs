/*
 * Signature for IScope events: the raising scope plus its event arguments.
 */
namespace Obledex.Handler
{
    public delegate void ScopeHandler(Obledex.Interface.IScope scope, Obledex.EventArg.ScopeEventArgs e);
}
