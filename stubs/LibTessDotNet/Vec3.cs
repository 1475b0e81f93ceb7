// Stand-in for LibTessDotNet's Vec3, the one type of that library that src/LibTessDotNet names;
// nothing reads its members, so it has none.
namespace LibTessDotNet
{
    public struct Vec3
    {
    }
}
