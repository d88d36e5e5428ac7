// The courseware page's parts that only the courseware player needs.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The page's frosted glass and question bank, and the first-time tip of each knowledge
        /// panel, all hidden at first.
        /// </summary>
        static partial void AddCourseware(GameObject game)
        {
            GameObject page = roots.Find(r => r.name == "NewCourseWareBook").transform.Find("NewCourseWarePage").gameObject;
            Child(page, "Maoboli", typeof(Image)).SetActive(false);
            Child(page, "Tiku", typeof(Image)).SetActive(false);
            Child(page, "HomePage_Vertical/Panel_Knowledge/Tip", typeof(Image)).SetActive(false);
            Child(page, "HomePage_Horizontal/Panel_Knowledge_horizontal/Tip", typeof(Image)).SetActive(false);
        }
    }
}
