/*
 * Makes a tip object point its forward axis away from the main camera every frame while its second
 * child spins.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ModelUITipControl : MonoBehaviour {

    private Transform m_camera;
    private Transform child;
	// Use this for initialization
	void Start () {
        m_camera = Camera.main.transform;
        // Requires at least two children; index 1 is the spinning one.
        child = this.transform.GetChild(1);
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.forward = new Vector3(this.transform.position.x - m_camera.position.x, 
                                            this.transform.position.y - m_camera.position.y,
                                         this.transform.position.z - m_camera.position.z);
        // Twenty degrees per second about the child's local Y axis, independent of frame rate.
        child.Rotate(0, Time.deltaTime * 20, 0);
	}


   
  
}
