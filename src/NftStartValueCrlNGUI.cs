/*
 * Singleton that shows the star-level object for a recognition result and plays its rotation and
 * scale tweens. In shake mode it hides the object instead and passes the star number to
 * YaoYaoBookControl.
 */
using UnityEngine;

public class NftStartValueCrlNGUI : MonoBehaviour
{
    public static NftStartValueCrlNGUI _Instant;
    // 和星级更改相关的属性或动画.
    public GameObject nftObj;
    public Vector3 star_new_scale;

    int colorIndex = -1;

    public _DirType iDirType = _DirType.Left;
    public TweenRotation[] selfRotation;
    public TweenScale[] selfScale;


    /// <summary>
    /// The first instance becomes _Instant and plays its tweens; later instances leave _Instant
    /// unchanged.
    /// </summary>
    void Awake()
    {
        if (_Instant != null) return;
        _Instant = this;
        reTweenShake();
    }

    /// <summary>
    /// Restarts every assigned rotation and scale tween from its beginning.
    /// </summary>
    private void reTweenShake()
    {
        if (selfRotation != null)
        {
            foreach (var item in selfRotation)
            {
                item.enabled = true;
                item.ResetToBeginning();
                item.PlayForward();
            }

        }

        if (selfScale != null)
        {
            foreach (var item in selfScale)
            {
                item.enabled = true;
                item.ResetToBeginning();
                item.PlayForward();
            }
        }
    }

    public void nftUpdateStarNum(int starNum)
    {
        Debug.Log("== recognizeResult... star_num ==" + starNum);
        gameObject.SetActive(true);

        // 如果本来星级和colorIndex一样，则只使界面缩放不变化颜色，还需判断是振动模式还是非振动模式
        // In shake mode the star object is hidden and a close is scheduled in 3 seconds, but the
        // CancelInvoke below cancels it.
        if (BarcodeMission.getInstance().isShakeMode)
        {
			closeStarValue();
			CancelInvoke("closeStarValue");
			Invoke("closeStarValue", 3);
			nftObj.SetActive(false);
        } 
        else
        {
			colorIndex = starNum;

			reTweenShake();

			// Star numbers are 1-based, and the color entry is looked up at starNum - 1. A missing
			// entry or an empty scale gives scale 1.
			BaiEggs_Data_item _color = BaiEggs_Data.instance().GetBaiEgg_BtnColor(starNum-1);
			if (_color != null)
			{
				nftObj.transform.localScale = string.IsNullOrEmpty(_color.scale) ? Vector3.one : BarcodeMission.getInstance().getScaleByJsonScale(_color.scale);
        
			}
			else {
				nftObj.transform.localScale = Vector3.one;

			}
			nftObj.SetActive(true);
        }


        CancelInvoke("closeStarValue");
        iTween.ScaleTo(nftObj, star_new_scale, 0.2f);

        if (BarcodeMission.getInstance().isShakeMode)
        {   
            YaoYaoBookControl.Instance.wordRecognitionChangeNum(starNum);
            YaoYaoBookControl.Instance.DestroySpineTouxiang();
            YaoYaoBookControl.Instance.getPrefabByNameAndCreate(starNum.ToString());
            YaoYaoBookControl.Instance.unlockOneBaiEggData(starNum); //标志位也加１．
        }
    }

	public void closeStarValue(){
		nftObj.SetActive(false);
	}
}
