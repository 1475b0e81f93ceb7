/*
 * A contour point: a position plus arbitrary attached user data.
 */
namespace LibTessDotNet
{
    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }
}
