/*
 * Three actions; Upload is 0 and therefore the default value.
 */
namespace Obledex.PLC.Define.Enum
{
    public enum CommunicationAction
    {
        Upload = 0,
        Download = 1,
        Scan = 2
    }
}
