/*
 * Bridges a Java sign-in plugin class to C#. Setup creates it once, registers a proxy whose Java
 * connection callbacks raise the static C# events, and forwards activity results to it. Login,
 * Logout and RevokeAccessAndDisconnect are plain static calls that log and do nothing before
 * Setup. The properties fetch the client and person objects from Java on every access and release
 * the C# references when done.
 */
using UnityEngine;

public class PlusPlugin {
	/// <summary>
	/// Null until Setup; CheckIfSetup uses it as the only setup flag.
	/// </summary>
	static AndroidJavaClass _plugin;
	
	public static event System.Action onConnected;
	public static event System.Action onDisconnected;
	public static event System.Action onConnectionFailed;
	public static event System.Action onRevokeAccessAndDisconnect;
	public static event System.Action onConnectionCanceled;
	
	/// <summary>
	/// A second call logs and returns, so the listener and the activity-result hook are installed
	/// only once.
	/// </summary>
	public static void Setup(){
		if(_plugin != null){
			Debug.LogError("Plus has been setup!");
			return;
		}		
		
		_plugin = new AndroidJavaClass("com.lantevan.unityandroidplaygameservices.PlusUnityPlugin");

		var callback = new CallBack();
		
		// The lambdas read the static events when Java fires, so handlers added after Setup still
		// run; with no handler attached, nothing happens.
		callback.SetConnectedListener(()=>{if(onConnected != null)onConnected();});
		callback.SetDisconnectedListener(()=>{if(onDisconnected != null)onDisconnected();});
		callback.SetConnectionFailedListener(()=>{if(onConnectionFailed != null)onConnectionFailed();});
		callback.SetRevokeAccessAndDisconnectListener(()=>{if(onRevokeAccessAndDisconnect != null)onRevokeAccessAndDisconnect();});
		callback.SetConnectionCanceledListener(()=>{if(onConnectionCanceled != null)onConnectionCanceled();});

		// The listener is registered before setup is called, so it is already in place while setup
		// runs.
		_plugin.CallStatic ("setListener", callback);
		_plugin.CallStatic ("setup");
		
		AndroidSystem.onActivityResult += OnActivityResult;
	}

	static bool CheckIfSetup(){
		if(_plugin == null){
			Debug.LogError("Plus does not setup");
			return false;
		}
		else
			return true;
	}

	public static void Login(){
		if(!CheckIfSetup())
			return;

		_plugin.CallStatic ("login");
	}

	public static void Logout(){
		if(!CheckIfSetup())
			return;

		_plugin.CallStatic ("logout");
	}
	
	public static void RevokeAccessAndDisconnect(){
		if(!CheckIfSetup())
			return;

		_plugin.CallStatic ("revokeAccessAndDisconnect");
	}
	
	/// <summary>
	/// Implements the plugin's nested CallBack interface. Java calls the private on* methods by
	/// name, and each does nothing while its listener is unset.
	/// </summary>
	public class CallBack:AndroidJavaProxy{
		System.Action _connected,_disconnected,_connectionFailed,_revokeDisconnected,_connectionCanceled;
		public CallBack():base("com.lantevan.unityandroidplaygameservices.PlusUnityPlugin$CallBack"){
		}
		
		public void SetConnectedListener(System.Action connected){
			this._connected = connected;
		}
		
		public void SetDisconnectedListener(System.Action disconnected){
			this._disconnected = disconnected;
		}
		
		public void SetConnectionFailedListener(System.Action connectionFailed){
			this._connectionFailed = connectionFailed;
		}
		
		public void SetRevokeAccessAndDisconnectListener(System.Action revokeDisconnected){
			this._revokeDisconnected = revokeDisconnected;
		}
		
		public void SetConnectionCanceledListener(System.Action connectionCanceled){
			this._connectionCanceled = connectionCanceled;
		}
		
		void onConnected(){
			if(this._connected != null)
				this._connected();
		}

		void onDisconnected(){
			if(this._disconnected != null)
				this._disconnected();
		}

		void onConnectionFailed(){
			if(this._connectionFailed != null)
				this._connectionFailed();
		}

		void onRevokeAccessAndDisconnect(){
			if(this._revokeDisconnected != null)
				this._revokeDisconnected();
		}

		void onConnectionCanceled(){
			if(this._connectionCanceled != null)
				this._connectionCanceled();
		}
	}	

	/// <summary>
	/// Subscribed in Setup; passes every activity result on to the plugin's setOnActivityResult.
	/// </summary>
	public static void OnActivityResult (int requestCode, int resultCode, AndroidJavaObject data)
	{
		if(!CheckIfSetup())
			return;

		_plugin.CallStatic ("setOnActivityResult", requestCode, resultCode, data);
	}
	
	/// <summary>
	/// Each read fetches the client again and disposes the C# reference afterwards; before Setup it
	/// logs and reports false.
	/// </summary>
	public static bool isConnected{
		get{
			if(!CheckIfSetup())
				return false;

			using(var client = _plugin.CallStatic<AndroidJavaObject>("getClient")){
				return client.Call<bool>("isConnected");
			}
		}
	}
	
	public static bool isConnecting{
		get{
			if(!CheckIfSetup())
				return false;

			using(var client = _plugin.CallStatic<AndroidJavaObject>("getClient")){
				return client.Call<bool>("isConnecting");
			}
		}
	}
	
	/// <summary>
	/// Returns an empty string before Setup, whereas client and the person properties below throw.
	/// </summary>
	public static string accountName{
		get{
			if(!CheckIfSetup())
				return string.Empty;

			using(var client = _plugin.CallStatic<AndroidJavaObject>("getClient")){
				return client.Call<string>("getAccountName");
			}
		}
	}
	
	/// <summary>
	/// Throws before Setup, and a Java exception from getClient is logged and turned into null. The
	/// returned reference is the caller's to release; currentPerson does this with using.
	/// </summary>
	public static AndroidJavaObject client{
		get{
			if(!CheckIfSetup())
				throw new System.Exception("Plus doest not setup!");

			try{
				return _plugin.CallStatic<AndroidJavaObject>("getClient");
			}
			catch(System.Exception e){
				Debug.LogException(e);
				return null;
			}
		}
	}
	
	/// <summary>
	/// Fetches the person through a fresh client and disposes the client, but returns the person
	/// reference for the properties below to release. Null means there was no client or the Java
	/// call failed.
	/// </summary>
	public static AndroidJavaObject currentPerson{
		get{
			if(!CheckIfSetup())
				throw new System.Exception("Plus doest not setup!");

			using(var _client = client){
				if(_client != null){
					try{
						return _client.Call<AndroidJavaObject>("getCurrentPerson");
					}
					catch(System.Exception e){
						Debug.LogException(e);
						return null;
					}
				}
				else
					return null;
			}
		}
	}
	
	/// <summary>
	/// Null when no person is available.
	/// </summary>
	public static string personId{
		get{
			if(!CheckIfSetup())
				throw new System.Exception("Plus doest not setup!");

			using(var _player = currentPerson){
				if(_player != null)
					return _player.Call<string>("getId");
				else
					return null;
			}
		}
	}
	
	/// <summary>
	/// Has no setup check of its own; before Setup the exception comes from currentPerson.
	/// </summary>
	public static string personName{
		get{

			using(var _player = currentPerson){
				if(_player != null)
					return _player.Call<string>("getDisplayName");
				else
					return null;
			}
		}
	}
	
	/// <summary>
	/// Checks personHasImage first, which fetches the person once, then fetches it again to read
	/// the image's URL. A Java exception while reading the image is logged and gives null.
	/// </summary>
	public static string personImageUrl{
		get{
			if(!personHasImage)
				return null;
			
			using(var _player = currentPerson){
				if(_player != null){
					try{
						return _player.Call<AndroidJavaObject>("getImage").Call<string>("getUrl");
					}
					catch(System.Exception e){
						Debug.LogException(e);
						return null;
					}
				}
				else
					return null;
			}
		}
	}
	
	/// <summary>
	/// False when no person is available.
	/// </summary>
	public static bool personHasImage{
		get{
			using(var _player = currentPerson){
				if(_player != null)
					return _player.Call<bool>("hasImage");
				else
					return false;
			}
		}
	}
	
	/// <summary>
	/// Reads the person's own URL, not the image URL that personImageUrl returns.
	/// </summary>
	public static string personUrl{
		get{
			using(var _player = currentPerson){
				if(_player != null)
					return _player.Call<string>("getUrl");
				else
					return null;
			}
		}
	}
}
