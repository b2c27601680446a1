/*
 * Scrolls a background by leapfrogging two decoration pieces. When the GUIRoot transform moves
 * right past the current piece, the other piece is moved one Width ahead and becomes current. Init
 * must run before Update does anything.
 */
using UnityEngine;

public class Deko : MonoBehaviour {
				
	private bool _initialised;
	
	private Vector3 _currPos;
	
	private Transform _currTransform;
	private Transform _nextTransform;
	
	public Transform _camTransform;
	
	public GameObject []BaseDeko = new GameObject[2];
	private int _currDeko = 1;
	
	private int _nextDeko;
	
	public float Width = 100.0f;
	private float _xOff = 10.0f;
	
	
		
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public void Init()
	{
		_camTransform = GUIRoot.Instance.gameObject.transform;
		Reset();	
		_initialised = true;
	}
	public void Reset()
	{
		Swap(true);
		
		_currPos = Vector3.zero;
		
		_currTransform.position = _nextTransform.position = _currPos;
		
		Vector3 pos = _currPos;
		pos.x = -Width;
		// Places the other piece one Width behind the origin, for example at x -100 with the
		// default Width.
		_nextTransform.position = pos;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(_initialised)
		{	
			
			_currPos = _currTransform.position;
			
			// With Width 100 and _xOff 10, a piece at x 0 is passed once the camera goes beyond x
			// 90, and the next piece then moves to x 100.
			if(_camTransform.position.x > _currPos.x + Width - _xOff)
			{				
				if(_camTransform.position.x > _xOff)
				{
					_currPos.x += Width;
				
					_nextTransform.position = _currPos;
					Swap(false);
				}
			}
		}
	}
	
	void Swap(bool t_init)
	{		
		if(t_init)
		{
			_currDeko = 0;
			_nextDeko = 1;
		}
		else
		{
			if(_currDeko == 1)
			{
				_currDeko = 0;
				_nextDeko = 1;
			}
			else
			{
				_currDeko = 1;
				_nextDeko = 0;
			}
		}
		
		_currTransform = BaseDeko[_currDeko].transform;
		_nextTransform = BaseDeko[_nextDeko].transform;
	}
}
