/*
 * Declares a single operation that starts profiling for a given token.
 */
namespace Pridevel
{
    public interface ITrustDefender
    {
        void InitProfiling(string token);
    }
}
