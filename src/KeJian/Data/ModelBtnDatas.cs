using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The buttons placed on a courseware model.
    /// </summary>
    public class ModelBtnDatas : ScriptableObject
    {
    }
}
