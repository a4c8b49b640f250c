/// <summary>
/// Whether this is a release build, which shows the ad banner.
/// </summary>
public class read_date
{
    public static bool dev_release = true;
}
