/*
 * Holds two callbacks with their button texts, a gold amount, and car identity fields.
 */
using UnityEngine;

public class CarDeliverDoneDialogSetting {

	public System.Action actionOk;
	public System.Action actionPlus;
	public string textBtnOk;
	public string textBtnPlus;
	public int goldBtnPlus;
	public int CarId;
	public string Brand;
	public string CarName;
}
