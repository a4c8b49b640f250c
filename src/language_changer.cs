/// <summary>
/// The language that the menu's texts use in this session.
/// </summary>
public class language_changer
{
    public static int language_number;
}
