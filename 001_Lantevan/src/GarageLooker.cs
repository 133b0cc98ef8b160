/*
 * Orbits the garage camera around a target point. It turns and raises or lowers the camera from
 * screen drags, then keeps gliding with decaying momentum after release. Height is held between
 * the target's y and _maxVerticalPosition, and the field of view widens with height. Garage events
 * switch the glide on and off: touch down and assembly selection stop it, touch up resumes it, and
 * leaving the Upgrade page eases the camera back to its original horizontal distance.
 */
using UnityEngine;

public class GarageLooker : MonoBehaviour {
	
	private const float SENSITIVITY = 0.01f;
	private Vector3 normalCameraPos = new Vector3( 2.5f, 3f, 4.1f );
	private Vector3 _target;
	private float  _distanceWithTargetV, _currectDistanceWithTarget;
	private float _verticalMoveSpeed, _angleDegreeSpeed;
	private float _distanceWithTargetXZ;
	private bool _enableSlide;
	private float _maxVerticalPosition = 3.5f;
	private bool _allowMove = true;
	public static float FOV_NORMAL = 60.0f;
	
	void Awake(){
		LockTarget( new Vector3( 0, 0.4f, 0 ) );
		
		GaragePageController.delegateOnPageChange += OnPageChange;
		GarageController.delegateOnAssemblySelected += OnAssemblyLook;
		GarageController.delegateOnScreenDown += OnScreenDown;
		GarageController.delegateOnScreenUp += OnScreenUp;
	}
	
	void OnDestroy(){
		GaragePageController.delegateOnPageChange -= OnPageChange;
		GarageController.delegateOnAssemblySelected -= OnAssemblyLook;
		GarageController.delegateOnScreenDown -= OnScreenDown;
		GarageController.delegateOnScreenUp -= OnScreenUp;
	}
	
	/// <summary>
	/// Places the camera at normalCameraPos aimed at the new target. It also records the horizontal
	/// radius that MoveToDistanceOrigin restores later. Outside the Upgrade page it starts an
	/// automatic glide: 50 degrees per second around the target, and 2 units per second downward.
	/// </summary>
	public void LockTarget( Vector3 _value ){
		_target = _value;
		UpdateDistanceToTarget();
		
		// For the default target (0,0.4,0) this is about 4.8, the length of (2.5,4.1).
		_distanceWithTargetXZ = Vector2.Distance(
			new Vector2( _value.x, _value.z ),
			new Vector2( normalCameraPos.x, normalCameraPos.z ) );
		
		transform.localPosition = normalCameraPos;
		
		UpdateCameraFov();
		transform.LookAt( _value );
		
		if( GaragePageController.CurrentPage == GaragePageController.PageType.Upgrade )
		{
			return;
		}
		
		enableSlide = true;
		_verticalMoveSpeed = -2.0f;
		_angleDegreeSpeed = 50.0f;
	}
	
	public void FitCameraToNormalPosition(){
	}
	
	void OnPageChange( GaragePageController.PageType _0, GaragePageController.PageType _1 ){
		if( _1 == GaragePageController.PageType.CameraTravel )
		{
			enableSlide = false;
		}
		
		if( _0 == GaragePageController.PageType.Upgrade )
		{
			Reset();
		}
		else if( _0 == GaragePageController.PageType.CameraTravel )
		{
			FitCameraToNormalPosition();
		}
	}
	
	void OnScreenDown( TouchWrapper wrapper ){
		if( GaragePageController.CurrentPage == GaragePageController.PageType.CameraTravel )
		{
			FitCameraToNormalPosition();
		}
		
		enableSlide = false;
	}
	
	void OnScreenUp( TouchWrapper _ ){
		enableSlide = true;
	}
	
	void OnAssemblyLook( Lantevan.Jallabex.Protocol.RaceBasic.CarAssembly _ ){
		enableSlide = false;
	}
	
	void Reset(){
		GetComponent<GarageAssemblyLooker>().Stop();
		
		MoveToDistanceOrigin();
	}
	
	void MoveToDistanceOrigin(){
		Vector3 v = transform.position - _target;
		// Scales the horizontal offset back to the stored radius and keeps the height. For
		// example, a horizontal offset of 2.4 against a radius of 4.8 gives a factor of 2.
		float value = _distanceWithTargetXZ / new Vector2( v.x, v.z ).magnitude;
		Vector3 pos = new Vector3( v.x * value, v.y, value * v.z ) + _target;
		
		MoveToPosition( pos );
	}
	
	void MoveToPosition(Vector3 pos){
		// Height is clamped to the same band that FixPositionSpace enforces. During the 0.5-second
		// tween, each update re-aims the camera at the target.
		pos.y = Mathf.Clamp( pos.y, _target.y, _maxVerticalPosition );
			
		iTween.MoveTo( gameObject, iTween.Hash(
			"islocal", 	true,
			"position", pos,
			"time", 	0.5f,
			"onupdate", "OnMoveToDistanceOriginUpdate"
		) );
		UpdateDistanceToTarget();
	}
	
	void OnMoveToDistanceOriginUpdate(){
		iTween.LookUpdate( gameObject, iTween.Hash(
			"looktarget", _target,
			"time", 0.5f
		) );
	}
	
	public float distanceWithTarget {
		get{
			return _currectDistanceWithTarget;
		}
	}
	
	public void MakeFovTo( float _ ){
		iTween.ValueTo( gameObject, iTween.Hash(
			"from", 	camera.fov,
			"to", 		_,
			"time", 	0.5f,
			"onupdate", "OnFovUpdate"
		) );
	}
	
	void OnFovUpdate( float _ ){
		camera.fov = 	_;
	}
	
	public float CalculateFov( Vector3 pos ){
		// Goes from 40 degrees at the target's height up to FOV_NORMAL (60) at
		// _maxVerticalPosition. With a target y of 0.4, a camera height of 1.95 gives 50.
		return FOV_NORMAL - (1 - (pos.y - _target.y)/(_maxVerticalPosition - _target.y)) * 20;
	}
	
	public float CalculateFov()
	{
		return CalculateFov(transform.position);
	}
	
	public void UpdateCameraFov(){
		// Eases the current field of view toward the height-based value rather than snapping to
		// it.
		camera.fov = iTween.FloatUpdate( camera.fov, CalculateFov(), 2.0f );
	}
	
	void UpdateDistanceToTarget(){
		_currectDistanceWithTarget = Vector3.Distance( transform.position, _target );
	}
	
	/// <summary>
	/// After a clamp, the vertical speed is reversed and limited to ±3, so a glide that hits the
	/// floor or ceiling bounces back.
	/// </summary>
	bool CheckCameraSpace(){
		
		Vector3 v = transform.position;
		
		if( FixPositionSpace( ref v ) ){
			transform.position = v;
			_verticalMoveSpeed = -_verticalMoveSpeed;
			if( _verticalMoveSpeed > 3.0f )
			{
				_verticalMoveSpeed = 3.0f;
			}
			if( _verticalMoveSpeed < -3.0f )
			{
				_verticalMoveSpeed = -3.0f;
			}
			
			return true;
		}
		
		return false;
	}
	
	bool FixPositionSpace( ref Vector3 _ ){
		if( _.y < _target.y ){
			_.y = _target.y;
			return true;
		}
		
		if( _.y > _maxVerticalPosition ){
			_.y = _maxVerticalPosition;
			return true;
		}
		
		return false;
	}
	
	void Rotate( float hRotation, float vRotation ){
		transform.RotateAround(	_target, Vector3.up, hRotation);
		// The horizontal turn is an orbit about world up through the target. Vertical motion is a
		// straight world-space lift, and the camera is then re-aimed.
		transform.Translate( 0f, vRotation, 0f, Space.World );
		UpdateCameraFov();
		transform.LookAt( _target );
		
		if( CheckCameraSpace() )
		{
			UpdateCameraFov();
			transform.LookAt( _target );
			return;
		}
	}
	
	public void TransformByScreenMove( Vector2 v ){
		if( !_allowMove )
		{
			return;
		}
		
		// Treats the drag as a chord of v.x*SENSITIVITY on a circle of the current radius and
		// converts it to degrees. A 100-pixel drag at radius 4.8 gives about 12 degrees.
		float hRotation = 2 * Mathf.Asin( v.x / 2 * SENSITIVITY / distanceWithTarget ) * 180 / ( Mathf.PI );
		float vRotation = -v.y * SENSITIVITY;
		
		// Speeds are averaged with the per-second rate of this drag, so releasing the touch
		// carries the drag's momentum into Update's glide.
		_angleDegreeSpeed = ( _angleDegreeSpeed + hRotation / Time.deltaTime ) / 2;
		_verticalMoveSpeed = ( _verticalMoveSpeed + vRotation / Time.deltaTime ) / 2;
		
		Rotate( hRotation, vRotation );
	}
	
	public bool enableSlide {
		set{
			_enableSlide = value;
		}
		
		get{
			return _enableSlide;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if( !_allowMove ){ 
			return;
		}
		
		UpdateDistanceToTarget();
		
		// Momentum decays by 2% per frame until both speeds drop to 1 or below.
		if( Mathf.Abs( _angleDegreeSpeed ) > 1 || Mathf.Abs( _verticalMoveSpeed ) > 1 )
		{
			_verticalMoveSpeed *= 0.98f;
			_angleDegreeSpeed *= 0.98f;
		}
		
		// The decay above still runs while the glide is off, so a touch held down bleeds off
		// speed.
		if( !enableSlide )
		{
			return;
		}
		
		iTween.LookUpdate( gameObject, _target, 0.2f );
		Rotate( _angleDegreeSpeed * Time.deltaTime, _verticalMoveSpeed * Time.deltaTime );
	}
}
