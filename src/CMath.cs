using UnityEngine;

/// <summary>
/// Math helpers shared by the game. Angles are in degrees.
/// </summary>
public class CMath
{
    /// <summary>
    /// Both bounds are inclusive, so (1, 2) gives 1 or 2.
    /// </summary>
    public static int RandomIntBetween(int aMin, int aMax)
    {
        return Random.Range(aMin, aMax + 1);
    }

    /// <summary>
    /// Unlike Mathf.Sign, 0 gives 0.
    /// </summary>
    public static float Sign(float aValue)
    {
        if (aValue > 0.0f)
            return 1.0f;
        if (aValue < 0.0f)
            return -1.0f;
        return 0.0f;
    }

    public static float Cos(float aAngle)
    {
        return Mathf.Cos(aAngle * Mathf.Deg2Rad);
    }

    public static float Sin(float aAngle)
    {
        return Mathf.Sin(aAngle * Mathf.Deg2Rad);
    }

    /// <summary>
    /// Wraps an angle into 0 to 360: -30 gives 330 and 370 gives 10.
    /// </summary>
    public static float ClampDeg(float aAngle)
    {
        aAngle %= 360.0f;
        if (aAngle < 0.0f)
            aAngle += 360.0f;
        return aAngle;
    }

    /// <summary>
    /// Caps the length: (3, 4, 0) with 1 gives (0.6, 0.8, 0). A shorter vector is kept.
    /// </summary>
    public static Vector3 TruncateVector3(Vector3 aVector, float aMax)
    {
        if (aVector.magnitude > aMax)
            return aVector.normalized * aMax;
        return aVector;
    }

    public static Vector3 Round2Vector3(Vector3 aVector, int aDecimals)
    {
        float factor = Mathf.Pow(10.0f, aDecimals);
        return new Vector3(Mathf.Round(aVector.x * factor) / factor,
                            Mathf.Round(aVector.y * factor) / factor,
                            Mathf.Round(aVector.z * factor) / factor);
    }

    /// <summary>
    /// True where the two rects overlap; rects that only touch do not.
    /// </summary>
    public static bool RectRectCollision(float aLeft1, float aBottom1, float aWidth1, float aHeight1,
                                         float aLeft2, float aBottom2, float aWidth2, float aHeight2)
    {
        return aLeft1 < aLeft2 + aWidth2 && aLeft2 < aLeft1 + aWidth1
            && aBottom1 < aBottom2 + aHeight2 && aBottom2 < aBottom1 + aHeight1;
    }
}
