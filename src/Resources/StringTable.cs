// Stand-in for the program's hidden string table. The real table keeps its texts hidden from
// readers, so none is written here and nothing is decoded: every offset answers an empty string.
namespace Resources
{
    internal static class StringTable
    {
        public static string OMODsZlh1D(int offset)
        {
            return string.Empty;
        }
    }
}
