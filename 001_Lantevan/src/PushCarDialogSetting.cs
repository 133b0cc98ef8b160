/// <summary>
/// Plain mutable holder of callbacks, price, amount, texts and icon; no logic.
/// </summary>
public class PushCarDialogSetting
{
	public System.Action onConfirm;
	public System.Action onCancel;
	public double price;
	public string title;
	public string message;
	public TextureRegion icon;
	public int amount;
	public string buttonText;
}
