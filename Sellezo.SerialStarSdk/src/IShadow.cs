/*
 * A dirty flag with Flush and Restore operations.
 */
namespace Sellezo.SerialStarSdk
{
    public interface IShadow
    {
        bool Dirty { get; }
        void Flush();
        void Restore();
    }
}
