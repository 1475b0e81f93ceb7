/*
 * Delegate that merges weighted vertex data for a new tessellation position.
 */
namespace LibTessDotNet
{
    public delegate object CombineCallback(Vec3 position, object[] data, float[] weights);
}
