using UnityEngine;

/// <summary>
/// Character animation on a view. Art is blank, so it only keeps what it shows.
/// </summary>
public class SpriteAnimation : MonoBehaviour
{
    public AnimationType animationType = AnimationType.Character_Down;
    public int speed;
    /// <summary>
    /// True while it stops on the stand frame.
    /// </summary>
    public bool isStand = true;

    /// <summary>
    /// Angle in degrees as Direction holds it (0 right, 90 up); each side covers 90 degrees.
    /// </summary>
    public AnimationType GetTypeToAngle(float angle)
    {
        angle = (angle % 360 + 360) % 360;
        if (angle >= 45 && angle < 135)
            return AnimationType.Character_UP;
        if (angle >= 135 && angle < 225)
            return AnimationType.Character_Left;
        if (angle >= 225 && angle < 315)
            return AnimationType.Character_Down;
        return AnimationType.Character_Right;
    }

    public void ChangeAnimation(AnimationType type, int speed)
    {
        animationType = type;
        this.speed = speed;
        isStand = false;
    }

    public void ChangeStand()
    {
        isStand = true;
    }
}
