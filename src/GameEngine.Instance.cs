using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
	private static GameEngine _instance;

	public static GameEngine GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Credits what the store has sold: "NNNNC" is NNNN coins, "2MIN"/"5MIN" the time props,
	/// "REMOVEAD" turns the ads off, "Pack1"/"Pack2" are 12000 coins with the 2 minute prop and
	/// 45000 coins with the 5 minute prop. "FAIL" ends a purchase that did not go through.
	/// </summary>
	public void PurchaseCorns(string product)
	{
		IAPConnection.GetInstance().Purchasing = false;
		UserManager user = UserManager.GetInstance();
		switch(product)
		{
		case "FAIL":
			MessageWindow.GetInstance().ShowWarning("Purchase failed.");
			return;
		case "2MIN":
			user.Plus2Min = true;
			break;
		case "5MIN":
			user.Plus5Min = true;
			break;
		case "REMOVEAD":
			user.AdDisabled = true;
			break;
		case "Pack1":
			user.AddCorns(12000);
			user.Plus2Min = true;
			break;
		case "Pack2":
			user.AddCorns(45000);
			user.Plus5Min = true;
			break;
		default:
			user.AddCorns(int.Parse(product.TrimEnd('C')));
			break;
		}
		MessageWindow.GetInstance().ShowWarning("Purchase succeeded. Have fun!");
	}
}
