using UnityEngine;

/// <summary>
/// The moving scan line shown while no page is tracked; it also switches the colliders of a page's
/// button groups.
/// </summary>
public class LINE_MOVE : ShownWhileEnabled
{
    /// <summary>
    /// The line sweeps up and down this far from the middle, at this speed (units per second).
    /// </summary>
    public float range = 0.5f;
    public float speed = 0.5f;

    void Update()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(p.x, Mathf.PingPong(Time.time * speed, 2f * range) - range, p.z);
    }

    /// <summary>
    /// Only the page buttons whose name starts with <paramref name="buttonGroup"/> take taps ("" all).
    /// </summary>
    public void ButtonColliderController(string buttonGroup)
    {
        foreach (Transform child in GameObject.Find("LoadModel").transform)
        {
            BoxCollider collider = child.GetComponent<BoxCollider>();
            if (collider != null && (child.CompareTag("OnLineButton") || child.CompareTag("CustomButton")))
            {
                collider.enabled = child.name.StartsWith(buttonGroup);
            }
        }
    }
}
