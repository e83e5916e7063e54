/// <summary>
/// The gate MainScene.Update puts on every tap. Nothing in the game ever closes it, so every tap
/// gets through.
/// </summary>
public class defined
{
    public static bool DRAW_BACK()
    {
        return true;
    }
}
