namespace Obledex.Communication.Protocol.EIPNET
{
    /// <summary>Packs the object into its bytes on the wire.</summary>
    public interface IPackable
    {
        byte[] Pack();
    }

    /// <summary>Reads the object from DataArray at Offset; NewOffset is just past it.</summary>
    public interface IExpandable
    {
        void Expand(byte[] DataArray, int Offset, out int NewOffset);
    }
}
