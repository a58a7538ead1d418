/*
 * Scales rectangles and points from a design resolution, set through SetScreenSize, to the current
 * screen size, with each axis scaled separately. SetScreenSize must run first, because a zero
 * ScreenSize makes every scale divide by zero.
 */
using UnityEngine;

public class CFitScreen
{
    public static Vector2 ScreenSize;

    public static void SetScreenSize(Vector2 Size)
    {
        ScreenSize = Size;
    }

    public static Rect GetFitScreen(Rect Position)
    {
        return GetFitScreen(ScreenSize, Position);
    }

    public static float GetFitY(float Y)
    {
        return Y * (Screen.height / ScreenSize.y);
    }

    public static float GetFitX(float X)
    {
        return X * (Screen.width / ScreenSize.x);
    }

    public static Rect GetFitScreen(Vector2 ScreenSize, Rect Position)
    {
        // Example: a design size of 800x480 on a 1600x960 screen gives scales of 2 and 2, so Rect
        // (10,20,100,50) becomes (20,40,200,100).
        float xScale = Screen.width / ScreenSize.x;
        float yScale = Screen.height / ScreenSize.y;

        Position.width *= xScale;
        Position.height *= yScale;
        Position.x *= xScale;
        Position.y *= yScale;
        return Position;
    }

    /// <summary>
    /// Moves only the origin; width and height stay in design units.
    /// </summary>
    public static Rect GetFitPos(Rect Position)
    {

        float xScale = Screen.width/ScreenSize.x;
        float yScale = Screen.height / ScreenSize.y;

        Position.x *= xScale;
        Position.y *= yScale;

        return Position;
    }

    public static Vector2 GetFitPos(Vector2 Position)
    {

        float xScale = Screen.width / ScreenSize.x;
        float yScale = Screen.height / ScreenSize.y;

        Position.x *= xScale;
        Position.y *= yScale;

        return Position;
    }

    /// <summary>
    /// Scales only width and height; the origin stays in design units.
    /// </summary>
    public static Rect GetFitSize(Rect Position)
    {

        float xScale = Screen.width / ScreenSize.x;
        float yScale = Screen.height / ScreenSize.y;

        Position.width *= xScale;
        Position.height *= yScale;

        return Position;
    }
}
