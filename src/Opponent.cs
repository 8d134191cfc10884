/// <summary>
/// The foe. Its hp and attack are set on its object.
/// </summary>
public class Opponent : Fighter
{
    protected override Fighter Foe()
    {
        return FindObjectOfType<Player>();
    }
}
