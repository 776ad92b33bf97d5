/*
 * Routes in-app purchase requests to the GoogleIAB plugin through a single, lazily created
 * instance. Each Buy method consumes and then purchases one fixed product ID, so the caller picks
 * the product only by which method it calls. The Purchasing property is a plain read-write flag
 * with no logic behind it. GetFURL and GetFSourceApp return string.Empty, NetworkActive returns
 * true, and ReadProductInfo and RestorePurchaseEx have empty bodies.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IAPConnection {
    
    private const int IAP_CONNECTION_TIME_OUT = 60;

	#region sole Instance
	// singletone pattern
	public static IAPConnection GetInstance() { 
		// The instance is created on the first GetInstance call and reused afterwards. The private
		// constructor keeps other code from creating a second one.
		if ( _instance == null )
			_instance = new IAPConnection();

		return _instance; 
	}

	private IAPConnection () {}
	#endregion

	#region dll methods
	/// <summary>
	/// These extern methods bind by name to functions linked into the native player, which is what
	/// the "__Internal" library name selects.
	/// </summary>
	[DllImport("__Internal")]
	private static extern bool CanPurchase();

	// Purchase corns
    [DllImport("__Internal")]
    private static extern void Buy2000C();

	[DllImport("__Internal")]
	private static extern void Buy5000C();

	[DllImport("__Internal")]
	private static extern void Buy12000C();

	[DllImport("__Internal")]
	private static extern void Buy21000C();

	[DllImport("__Internal")]
	private static extern void Buy32000C();

	[DllImport("__Internal")]
	private static extern void Buy45000C();

	[DllImport("__Internal")]
	private static extern void Buy99999C();

	[DllImport("__Internal")]
	private static extern void Buy199999C();

	[DllImport("__Internal")]
	private static extern void Buy399999C();

	[DllImport("__Internal")]
	private static extern void Buy599999C();

	// Purchase minutes
	[DllImport("__Internal")]
	private static extern void Buy2Min();

	[DllImport("__Internal")]
	private static extern void Buy5Min();
    
    [DllImport("__Internal")]
    private static extern void BuyRemoveAD();

	[DllImport("__Internal")]
	private static extern void BuyPack1 ();

	[DllImport("__Internal")]
	private static extern void BuyPack2 ();

	[DllImport("__Internal")]
	private static extern void RestorePurchase();


	#endregion

	#region APIs

	#region properties
	public bool Purchasing{
		get{
			return _purchasing;
		}

		set{ 
			_purchasing = value;
		}
	}
	#endregion

	public string GetFURL() {
		return string.Empty;
	}

	public string GetFSourceApp() {
		return string.Empty;
	}

    public void ReadProductInfo() {
    }

    public bool NetworkActive() {
        // Returns true with no connectivity check, so callers never get an offline result from
        // this method.
        return true;
	}

	#region purchase
    /// <summary>
    /// consumeProduct is issued before purchaseProduct for the same ID. Every Buy method below
    /// repeats this pair of calls with its own product ID.
    /// </summary>
    public void Buy2000Corns() {
		GoogleIAB.consumeProduct("geniesjewels_2000coins");
		GoogleIAB.purchaseProduct("geniesjewels_2000coins");
    }

	public void Buy5000Corns() {
		GoogleIAB.consumeProduct("geniesjewels_5000coins");
		GoogleIAB.purchaseProduct("geniesjewels_5000coins");
	}

	public void Buy12000Corns() {
		GoogleIAB.consumeProduct("geniesjewels_12000coins");
		GoogleIAB.purchaseProduct("geniesjewels_12000coins");
	}

	public void Buy21000Corns() {
		GoogleIAB.consumeProduct("geniesjewels_21000coins");
		GoogleIAB.purchaseProduct("geniesjewels_21000coins");
	}



	public void Buy32000Corns() {
		GoogleIAB.consumeProduct("geniesjewels_32000coins");
		GoogleIAB.purchaseProduct("geniesjewels_32000coins");
	}

	public void Buy45000Corns() {
		GoogleIAB.consumeProduct("geniesjewels_45000coins");
		GoogleIAB.purchaseProduct("geniesjewels_45000coins");
	}

	public void Buy99999Corns() {
		GoogleIAB.consumeProduct("geniesjewels_99999coins");
		GoogleIAB.purchaseProduct("geniesjewels_99999coins");
	}

	public void Buy199999Corns() {
		GoogleIAB.consumeProduct("geniesjewels_199999coins");
		GoogleIAB.purchaseProduct("geniesjewels_199999coins");
	}

	public void Buy399999Corns() {
		GoogleIAB.consumeProduct("geniesjewels_399999coins");
		GoogleIAB.purchaseProduct("geniesjewels_399999coins");
	}

	public void Buy599999Corns() {
		GoogleIAB.consumeProduct("geniesjewels_599999coins");
		GoogleIAB.purchaseProduct("geniesjewels_599999coins");
	}

	public void Buy2Minutes() {
		GoogleIAB.consumeProduct("geniesjewels_2min");
		GoogleIAB.purchaseProduct("geniesjewels_2min");
	}

	public void Buy5Minutes() {  
		GoogleIAB.consumeProduct("geniesjewels_5min");
		GoogleIAB.purchaseProduct("geniesjewels_5min");
	}

	public void BuyPackage1(){
		GoogleIAB.consumeProduct("geniesjewels_package1");
		GoogleIAB.purchaseProduct("geniesjewels_package1");
	}

	public void BuyPackage2(){
		GoogleIAB.consumeProduct("geniesjewels_package2");
		GoogleIAB.purchaseProduct("geniesjewels_package2");
	}

    public void BuyDisableAD() {
		// Ad removal goes through the same consume-then-purchase pair as the coin and minute
		// products.
		GoogleIAB.consumeProduct("geniesjewels_removead");
		GoogleIAB.purchaseProduct("geniesjewels_removead");
    }
	#endregion

	public void RestorePurchaseEx(){
    }

	#endregion
    
	#region members
	private bool _purchasing;

	/// <summary>
	/// Holds the single instance that GetInstance creates on first use; it stays null until that
	/// first call.
	/// </summary>
	private static IAPConnection _instance;

	#endregion

}
