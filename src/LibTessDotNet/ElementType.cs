/*
 * Selects tessellation output: polygons, connected polygons or boundary contours.
 */
namespace LibTessDotNet
{
    public enum ElementType
    {
        Polygons,
        ConnectedPolygons,
        BoundaryContours
    }
}
