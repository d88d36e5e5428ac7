using UnityEngine;

namespace KeJian.Data
{
    /// <summary>
    /// The ground a courseware model stands on.
    /// </summary>
    public class ModelGroundData : ScriptableObject
    {
    }
}
