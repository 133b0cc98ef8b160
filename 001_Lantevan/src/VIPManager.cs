/// <summary>
/// Holds no state or behaviour; the constructor does nothing.
/// </summary>
public class VIPManager
{

    // Use this for initialization
    public VIPManager()
    {

    }
}
