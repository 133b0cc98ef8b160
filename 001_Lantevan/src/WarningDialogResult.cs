/// <summary>
/// The answer of a warning dialog; Cancel while it has none.
/// </summary>
public enum WarningDialogResult
{
	Cancel
}
