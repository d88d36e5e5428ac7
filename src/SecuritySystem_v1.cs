using UnityEngine;

/// <summary>
/// The safety-education model's flow: its current step, the choice buttons and the summary panel.
/// </summary>
public class SecuritySystem_v1 : MonoBehaviour
{
    /// <summary>
    /// The summary panel: its pages and the renderer that shows them.
    /// </summary>
    [System.Serializable]
    public class FinalUIData
    {
        public Texture[] ChangeTextureList;
        public Renderer MeshRenderer;
    }

    public FinalUIData FinalUI = new FinalUIData();
    public SecurityModelUI[] ChooseUIs;
    public SecurityStep SecurityStep;
}
