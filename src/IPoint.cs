/*
 * Base MonoBehaviour for the interactive points: subclasses override Play and Stop and call these
 * logging versions first, and SetCollider caches the first BoxCollider found on this object or its
 * children.
 */
using UnityEngine;

public class IPoint : MonoBehaviour {
	
	public BoxCollider boxCollider;
	public bool isScriptBool = false;
	public bool isDestroyModel = false;

	//设置碰撞器
	public void SetCollider()
	{
		boxCollider = GetComponentInChildren<BoxCollider> ();
	}
	
	virtual public void Play()
	{
		ADLog.Log("Play-----------------------");
	}
	
	virtual public void Stop()
	{
		ADLog.Log("Stop-----------------------");
	}
}
