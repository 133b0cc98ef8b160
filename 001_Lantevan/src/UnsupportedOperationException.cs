/// <summary>
/// Exception type with only a parameterless constructor, so it carries no custom message.
/// </summary>
public class UnsupportedOperationException:System.Exception
{
	public UnsupportedOperationException()
	{
		
	}
}
