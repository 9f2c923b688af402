public enum eEXTERNAL_REQ_TYPE
{
	RateApplication,
	ShareScore,
	Send_Score,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	ApplicationQuit,
	Show_Score,
	InAppNonConsumable,
	Hide_Banner_Ads
}

/// <summary>
/// The bridge to the device's platform layer: ads, leaderboard, store, share, rating and quit.
/// </summary>
public class ExternalInterfaceHandler
{
	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	static ExternalInterfaceHandler sInstance;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(sInstance == null)
			{
				sInstance = new ExternalInterfaceHandler();
			}
			return sInstance;
		}
	}

	/// <summary>
	/// Passes the request to the platform layer and hands its answer to the callback, when there is one.
	/// </summary>
	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string requestedId, ReceivedCallBack callBack)
	{
		string receivedStatus = DevicePlatform.Request(reqType.ToString(), requestedId);
		if(callBack != null)
		{
			callBack(reqType, requestedId, receivedStatus);
		}
	}
}
