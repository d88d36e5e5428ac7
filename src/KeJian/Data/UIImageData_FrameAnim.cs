/*
 * A ScriptableObject that holds groups of frame-animation image names and converts them to and
 * from tab- and newline-separated text. Each UIImage is written as the link transform name, then
 * the position-type number, then its image names, all joined by tabs. The outer ToString joins
 * those lines with newlines, and the two Convert methods split the same text back into objects.
 * Sprites and the linked transform are not written, so a round trip keeps only the names and the
 * position type.
 */
using UnityEngine;

namespace KeJian.Data
{
    public class UIImageData_FrameAnim : ScriptableObject
    {
        [System.Serializable]
        public class UIImage
        {
            public string[] m_ImageNames;
            public Sprite[] m_Images;
            public string m_LinkTransName;
            [HideInInspector]
            public Transform m_LinkTrans;
            public UIImageData.ImgPosType m_PosType = UIImageData.ImgPosType.Default;

            public UIImage()
            {

            }

            public UIImage(string[] imgNames, string linkTransName, string posType)
            {
                m_ImageNames = imgNames;
                m_LinkTransName = linkTransName;
                // posType must be the enum's integer written as text; int.Parse throws on anything
                // else.
                m_PosType = (UIImageData.ImgPosType)(int.Parse(posType));
            }

            public override string ToString()
            {
                string stringValue = string.Empty;
                // For example, link "Panel", type 1 and images "a" and "b" give "Panel\t1\ta\tb".
                stringValue = m_LinkTransName + '\t' + (int)m_PosType;
                for (int i = 0; i < m_ImageNames.Length; i++)
                {
                    stringValue = stringValue + '\t' + m_ImageNames[i];
                }
                return stringValue;
            }

            public static UIImage Convert(string stringValue)
            {
                if (string.IsNullOrEmpty(stringValue))
                    return null;
                string[] datas = stringValue.Split('\t');
                string linkTransName = datas[0];
                string posType = datas[1];
                // A line needs at least two fields, and a line with exactly two gives an empty
                // image-name array.
                string[] imgNames = new string[datas.Length - 2];
                for (int i = 2; i < datas.Length; i++)
                {
                    imgNames[i - 2] = datas[i];
                }
                return new UIImage(imgNames, linkTransName, posType);
            }

        }


        public UIImage[] m_UIImages;


        public UIImageData_FrameAnim()
        {
            m_UIImages = new UIImage[0];
        }

        public UIImageData_FrameAnim(UIImage[] uiimages)
        {
            m_UIImages = uiimages;
        }

        public override string ToString()
        {
            string stringValue = string.Empty;
            for (int i = 0; i < m_UIImages.Length; i++)
            {
                stringValue += m_UIImages[i].ToString();
                // No newline follows the last entry, so Split in Convert produces no empty
                // trailing item.
                if (i != m_UIImages.Length - 1)
                {
                    stringValue += '\n';
                }
            }
            return stringValue;
        }

        public static UIImageData_FrameAnim Convert(string stringValue)
        {
            if (string.IsNullOrEmpty(stringValue))
                return null;
            string[] datas = stringValue.Split('\n');
            UIImage[] images = new UIImage[datas.Length];
            for (int i = 0; i < images.Length; i++)
            {
                // An empty line yields a null entry here, because UIImage.Convert returns null for
                // empty text.
                images[i] = UIImage.Convert(datas[i]);
            }
            return new UIImageData_FrameAnim(images);
        }
    }
}
