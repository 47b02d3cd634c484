/*
 * Shows the item text and texture left in InAppPurchases, shrinking the picture so its longer side
 * is at most 290 pixels, then fades out after five seconds and pops itself one second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public	UITexture	imageHolder;
	public	UILabel 	imageName;

	void Start () 
	{
		imageName.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		imageHolder.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect();

		// Example: a 200x400 texture is taller, so its height becomes 290 and the width follows
		// the aspect ratio; a square texture takes the width branch.
		if(Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width)
		{
			if(Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		}
		else
		{
			if(Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width	= 290;
			}
		}

		Invoke("HidePopup", 5.0f);
	}

	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha>().PlayForward();
		Invoke("PopPanel", 1.0f);
	}

	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu();
	}
}
