/*
 * Shows a texture on a child named "Show" and scales it open or shut with a TweenScale. SetImage
 * must run before Play or Stop, because it caches the Show transform, its material, the tween and
 * the target scale that both methods use. Play hides child 1, shows child 0 and tweens to the
 * image-sized scale. Stop reverses both renderers and tweens to zero.
 */
using UnityEngine;

public class ImagePoint : IPoint{
	
	private Material showMat;
	private TweenScale tweenScale ;
	private Transform showTran;
	private Vector3 showVec;

	public float x_Value = 1.0f;
	
	public ImagePoint(){
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public override void Play()
	{
		base.Play();
		
		transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = false;
		transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = true;
		// Each tween starts from the current scale, so a Play that interrupts a running Stop
		// continues from where the shrink had reached.
		tweenScale.from =  showTran.localScale;
		tweenScale.to = showVec;
		tweenScale.ResetToBeginning ();
		tweenScale.enabled = true;
	}
	
	public override void Stop()
	{
		base.Stop();
		
		transform.GetChild (1).GetComponent<MeshRenderer> ().enabled = true;
		transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
		tweenScale.from =  showTran.localScale;
		tweenScale.to = Vector3.zero;
		tweenScale.ResetToBeginning ();
		tweenScale.enabled = true;
	}
	
	//设置图片
	public void SetImage(Texture image)
	{
		SetCollider();
		showTran = transform.Find ("Show");
		showMat = showTran.GetComponent<MeshRenderer> ().material;
		tweenScale = showTran.GetComponentInChildren<TweenScale>();
		// The height follows the texture's aspect ratio at a fixed width of x_Value. For example,
		// a 200x100 image with x_Value 1 gives a target scale of (1, 0.5, 1).
		float y_value = x_Value * image.height / image.width;
		showVec = new Vector3 (x_Value, y_value, 1);
		showMat.mainTexture = image;
		transform.GetChild (0).GetComponent<MeshRenderer> ().enabled = false;
	}

}
