// Stand-in for the game / red-packet server (being written).
namespace Server
{
    public static class Program
    {
        public static int Main(string[] args) { return 0; }
    }
}
