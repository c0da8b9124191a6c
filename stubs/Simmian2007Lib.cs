// Stand-in for the Simmian board software's COM interop library, which no registry serves.
// Nothing implements it here: this machine has no COM, so Program's lookup by class ID
// reaches no class of ours and Main exits with -4.
namespace Simmian2007Lib
{
    public interface SimmianBoard
    {
        void Command(string cmd, out string ret);
    }
}
