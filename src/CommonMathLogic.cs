using UnityEngine;

/// <summary>
/// Distances, angles in degrees (0 is +x, 90 is +y) and the damage formulas.
/// </summary>
public static class CommonMathLogic
{
    public static float GetDist(Vector2 a, Vector2 b)
    {
        return (b - a).magnitude;
    }

    /// <summary>
    /// Direction from from to to, 0 to 360.
    /// </summary>
    public static float GetAngle(Vector2 from, Vector2 to)
    {
        float angle = Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg;
        return angle < 0 ? angle + 360 : angle;
    }

    public static Vector2 GetAngleToVector(float degree)
    {
        return new Vector2(Mathf.Cos(degree * Mathf.Deg2Rad), Mathf.Sin(degree * Mathf.Deg2Rad));
    }

    /// <summary>
    /// UI labels are placed in world units, so the point is kept as it is.
    /// </summary>
    public static Vector2 PositionToUIVector(Vector2 position)
    {
        return position;
    }

    /// <summary>
    /// (damage + level + Str + Dex) times the skill's percent; e.g. 100% of 10 + 1 + 5 + 4 gives 20.
    /// </summary>
    public static int PysicalDamageConvert(double percent, double damage, int level, int str, int dex, int wis)
    {
        return (int)((damage + level + str + dex) * percent / 100);
    }

    /// <summary>
    /// (damage + level + Wis) times the skill's percent.
    /// </summary>
    public static int MagicalDamageConvert(double percent, double damage, int level, int str, int dex, int wis)
    {
        return (int)((damage + level + wis) * percent / 100);
    }

    /// <summary>
    /// Critical chance per mille: one per point of Dex.
    /// </summary>
    public static int CriticalPob(int dex)
    {
        return dex;
    }

    /// <summary>
    /// A heal carries negative damage; the amount healed is its size, with no defence.
    /// </summary>
    public static int HealConvert(int magicalDamage, int pysicalDamage)
    {
        return -(magicalDamage + pysicalDamage);
    }

    /// <summary>
    /// Each part is lowered by its defence, down to 0.
    /// </summary>
    public static int DefenseDamageConvert(int magicalDamage, int pysicalDamage, double magicalDefense, double pysicalDefense)
    {
        return (int)(System.Math.Max(0, magicalDamage - magicalDefense) + System.Math.Max(0, pysicalDamage - pysicalDefense));
    }
}
