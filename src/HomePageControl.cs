/*
 * Builds the home page's knowledge-point buttons from an array of button data and handles clicks
 * on them. Each click plays a numbered action on the shared actor. One of the init coroutines must
 * run first, because it fills knowledgeBtns and resets nowKnowledgeIndex, which the click,
 * next-action and back-home methods read. Init_HomePage2 calls JudgeHorizontal to set the static
 * isHeng flag from the screen shape. That flag decides which layout is shown and filled, and which
 * panel later clicks and HideOrShowHomePage act on. KnowBtn_Click keeps lastClickBtn and
 * nowKnowledgeIndex so that a repeated click pauses or resumes playback instead of restarting it.
 */
using System;
using KeJian.Data;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

using KeJian.Manager;
//(延伸开课应用)共通图片按钮管理
public class HomePageControl : MonoBehaviour
{
	/// <summary>
	/// Awake shows this object and both init coroutines hide it near their end, so it covers the
	/// screen while the buttons are being built.
	/// </summary>
	public GameObject m_MaskObj;//蒙版
	/// <summary>
	/// Passed unchanged to every KnowledgePointBtn.Init call.
	/// </summary>
	public GameObject m_LinkPointPrefab;//要链接的父物体
	[SerializeField]
	private Transform knowledge_Grid;//课件按钮父类
	[SerializeField]
    private Transform knowledge_Grid_horizontal;//课件按钮父类——横屏专用
    [SerializeField]
	private GameObject knowledgePreab;//课件按钮预设
    [SerializeField]
    private GameObject knowledgePreab_horizontal;//横屏课件按钮预设
    [SerializeField] 
    private Sprite spr_BG_Play, spr_BG_Pause, spr_Btn_Play, spr_Btn_Pause;
	[HideInInspector]
	public GameObject [] knowledgeBtns;

	private ViewPointData currentModelTran;
	/// <summary>
	/// TogglePlayNextAction adds one to this value, so the starting -1 makes the first press play
	/// index 0.
	/// </summary>
	private int nowKnowledgeIndex;            //保存现在正在播放动作的索引.-1为无动作正在播放.
    private Image openBtnImg, openBtnImg_ver; //格子的缩略图
    private ScrollRect scroll;			//格子的滚动区域
    private Text labTex;				//页数显示
    private GameObject panel_knowledge, panel_Knowledge_horizontal; //需要隐藏的节点
    private GameObject lastClickBtn;//上次点击的按钮
    /// <summary>
    /// Counts clicks on buttons that were not already playing. While it is zero, KnowBtn_Click
    /// neither clears UIMoveControl.isBack nor hides the panel.
    /// </summary>
    private int openCount;
    /// <summary>
    /// Static, so every instance shares it. Only JudgeHorizontal writes it.
    /// </summary>
    public static bool isHeng = false;   //是否横屏
    private GameObject homePage_Horizontal, homePage_Vertical;
	private bool isNowHomePage=true; //是否是首页

	void Awake()
	{
		m_MaskObj.SetActive (true);
	}
	// Use this for initialization
	void Start ()
	{
	}

    /// <summary>
    /// 初始化首页
    /// </summary>
    /// <param name="uiBtnDatas">界面按钮数据</param>
    public IEnumerator Init_HomePage(UIButtonData.Data[] uiBtnDatas)
    {
        // Coroutine that builds the portrait buttons only, in knowledge_Grid, then clears the
        // loading views and the mask.
        int buttonCount = uiBtnDatas.Length;
        GameGlobal.m_gamecontrol.kejianBtnCount = buttonCount;
        Vector3[] rates = new Vector3[uiBtnDatas.Length]; // 知识点按钮的点击缩放比例
        knowledgeBtns = new GameObject[buttonCount];  //场景中需要点击的物体。
        nowKnowledgeIndex = -1;
        //----------------------------------------
        if (knowledgePreab != null)
        {
            // The actor must already exist. Each button's point is looked up by name among the
            // actor's children.
            Transform actorTrans = GameManager._Instance.Actor.transform;
            // The increment of count comes after the loop, so count is 0 for every button inside
            // it.
            int count = 0;
            for (int i = 0; i < buttonCount; i++)
            {
                GameObject knowBtn = Instantiate(knowledgePreab);//instance prefabs
                // Yielding a plain object makes the coroutine wait one frame, so only one button
                // is created per frame.
                yield return knowBtn;
                knowBtn.name = i.ToString();
                knowBtn.transform.FindChild("BG/Image").GetComponent<Image>().sprite = uiBtnDatas[i].m_BtnImage;
                knowBtn.transform.SetParent(knowledge_Grid);
                knowBtn.transform.localEulerAngles = Vector3.zero;
                knowBtn.transform.localScale = Vector3.one;
                knowBtn.AddComponent<KnowledgePointBtn>();

                Transform modelTrans = null;
                // An empty or null point name leaves modelTrans null, and Init receives it as
                // null.
                if (!string.IsNullOrEmpty(uiBtnDatas[i].m_PonitName))
                {
                    modelTrans = actorTrans.FindChild(uiBtnDatas[i].m_PonitName);
                }
                KnowledgePointBtn btn = knowBtn.GetComponent<KnowledgePointBtn>();
                btn.Init(modelTrans, m_LinkPointPrefab, i, count, actorTrans);
                if (count == 0)
                {
                    rates[i] = btn.m_Rate;
                }
                else if (count == 1)
                {
                    btn.m_Rate = rates[i];
                }
                knowledgeBtns[i] = knowBtn;
            }
            count++;
        }

        yield return new WaitForSeconds(.01f);
        GameInteraction.MsgRemoveGameLoadingView();
        GameInteraction.MsgRemoveCWModelLoadingView();
		Debug.Log ("LoadingFinished");
        yield return 1;
        // Puts the grid back at x = 0 and keeps its y, so the list starts at its left edge.
        knowledge_Grid.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, knowledge_Grid.GetComponent<RectTransform>().anchoredPosition.y);
        m_MaskObj.SetActive(false);
        //初始化点击模式操作
        GameGlobal.m_NewCourseWareControl.OpenOrClosemaoboli(false);
        GameManager._Instance.Actor.isMainMenu = false;
        //--适配问题--
        Debug.Log("==Screen.width==" + Screen.width);
        Debug.Log("==Screen.height==" + Screen.height);
        int offsetY = GameInteraction.Msgdp2px();
        // Scales the pixel value to a 1080-wide reference. For example, 72 on a 1440-wide screen
        // gives 72 * 1080 / 1440 = 54. Multiplying first keeps precision, and integer division
        // then truncates.
        offsetY = offsetY * 1080 / Screen.width;
        Debug.Log("测试像素转换 zzz :" + offsetY);
        // GameObject.Find only finds active objects, so HomePage_Vertical must be active at this
        // point.
        GameObject.Find("HomePage_Vertical").GetComponent<RectTransform>().anchoredPosition = new Vector3(0, offsetY);
    }

    /// <summary>
    /// 初始化首页
    /// </summary>
    /// <param name="uiBtnDatas">界面按钮数据</param>
    public IEnumerator Init_HomePage2(UIButtonData.Data[] uiBtnDatas)
    {
        //（延伸开课应用）判断横竖屏
        JudgeHorizontal();
        Debug.Log("资源个数"+uiBtnDatas.Length);
        // With zero or one entry there is nothing to browse, so the open button is hidden in both
        // layouts. With zero entries, SetOpenImage is skipped as well.
        if (uiBtnDatas.Length <= 1)
        {
            Debug.Log("只有一个资源");
            HideOpenBtn();
        }
        if (uiBtnDatas.Length > 0)
        {
            Debug.Log("uiBtnDatas[0]++++++"+uiBtnDatas[0].m_BtnImage);
            SetOpenImage(uiBtnDatas[0].m_BtnImage);
        }
        //（延伸开课应用）设置活动界面
        if (isHeng)
        {
            // Relies on JudgeHorizontal having run just above, and shows only the layout that
            // matches the orientation.
            transform.Find("HomePage_Vertical").gameObject.SetActive(false);
            transform.Find("HomePage_Horizontal").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("HomePage_Vertical").gameObject.SetActive(true);
            transform.Find("HomePage_Horizontal").gameObject.SetActive(false);
        }
        int buttonCount = uiBtnDatas.Length;
        Vector3[] rates = new Vector3[uiBtnDatas.Length]; // 知识点按钮的点击缩放比例
        knowledgeBtns = new GameObject[buttonCount];  //场景中需要点击的物体。
        nowKnowledgeIndex = -1;
        //----------------------------------------
        if (knowledgePreab != null)
        {
            if (GameManager._Instance == null)
            {
                Debug.Log("+++ gamemanager2 is null");
            }
            if (GameManager._Instance.Actor == null)
            {
                Debug.Log("+++ gamemanager2 actor is null");
            }

            Transform actorTrans = GameManager._Instance.Actor.transform;
            int count = 0;
            //----非横屏页面----
            if (isHeng==false)
            {
                // kejianBtnCount is set only on the portrait path.
                GameGlobal.m_gamecontrol.kejianBtnCount = buttonCount;

                for (int i = 0; i < buttonCount; i++)
                {
                    GameObject knowBtn = Instantiate(knowledgePreab);//instance prefabs
                    yield return knowBtn;
                    knowBtn.name = i.ToString();
                    

                    knowBtn.transform.FindChild("BG/Image").GetComponent<Image>().sprite = uiBtnDatas[i].m_BtnImage;
                    Debug.Log("=ttt=" + (knowledge_Grid == null));
                    knowBtn.transform.SetParent(knowledge_Grid);
                    knowBtn.transform.localEulerAngles = Vector3.zero;
                    knowBtn.transform.localScale = Vector3.one;
                    knowBtn.AddComponent<KnowledgePointBtn>();

                    Transform modelTrans = null;
                    if (!string.IsNullOrEmpty(uiBtnDatas[i].m_PonitName))
                    {
                        modelTrans = actorTrans.FindChild(uiBtnDatas[i].m_PonitName);
                    }
                    KnowledgePointBtn btn = knowBtn.GetComponent<KnowledgePointBtn>();
                    btn.Init(modelTrans, m_LinkPointPrefab, i, count, actorTrans);
                    if (count == 0)
                    {
                        rates[i] = btn.m_Rate;
                    }
                    else if (count == 1)
                    {
                        btn.m_Rate = rates[i];
                    }
                    knowledgeBtns[i] = knowBtn;
                }
                yield return new WaitForSeconds(.01f);
                GameInteraction.MsgRemoveGameLoadingView();
                GameInteraction.MsgRemoveCWModelLoadingView();
                Debug.Log("LoadingFinished");
                yield return 1;
                knowledge_Grid.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, knowledge_Grid.GetComponent<RectTransform>().anchoredPosition.y);
                m_MaskObj.SetActive(false);
                //初始化点击模式操作
                GameGlobal.m_NewCourseWareControl.OpenOrClosemaoboli(false);
                GameManager._Instance.Actor.isMainMenu = false;
                //--适配问题--
                Debug.Log("==Screen.width==" + Screen.width);
                Debug.Log("==Screen.height==" + Screen.height);
                int offsetY=GameInteraction.Msgdp2px();
                offsetY = offsetY * 1080 / Screen.width;
                Debug.Log("测试像素转换 zzz :"+offsetY);
                GameObject.Find("HomePage_Vertical").GetComponent<RectTransform>().anchoredPosition = new Vector3(0,offsetY);
            }
            //----横屏页面----
            else
            {
                for (int i = 0; i < buttonCount; i++)
                {
                    // The landscape path uses its own prefab and grid. Unlike the portrait path,
                    // it does not clear the loading views or the mask inside this branch.
                    GameObject knowBtn = Instantiate(knowledgePreab_horizontal);//instance prefabs
                    yield return knowBtn;
                    knowBtn.name = i.ToString();
                    knowBtn.transform.FindChild("BG/Image").GetComponent<Image>().sprite = uiBtnDatas[i].m_BtnImage;
                    knowBtn.transform.SetParent(knowledge_Grid_horizontal);
                    knowBtn.transform.localEulerAngles = Vector3.zero;
                    knowBtn.transform.localScale = Vector3.one;
                    knowBtn.AddComponent<KnowledgePointBtn>();

                    Transform modelTrans = null;
                    if (!string.IsNullOrEmpty(uiBtnDatas[i].m_PonitName))
                    {
                        modelTrans = actorTrans.FindChild(uiBtnDatas[i].m_PonitName);
                    }
                    KnowledgePointBtn btn = knowBtn.GetComponent<KnowledgePointBtn>();
                    btn.Init(modelTrans, m_LinkPointPrefab, i, count, actorTrans);
                    if (count == 0)
                    {
                        rates[i] = btn.m_Rate;
                    }
                    else if (count == 1)
                    {
                        btn.m_Rate = rates[i];
                    }
                    knowledgeBtns[i] = knowBtn;
                }
            }
            count++;
        }

        //---------------------------
        yield return new WaitForSeconds(.01f);
        GameInteraction.MsgRemoveGameLoadingView();
        GameInteraction.MsgRemoveCWModelLoadingView();
        // In every mode except BaiKeBookMode, recognition is switched off three seconds after
        // loading ends.
        if(!GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.BaiKeBookMode)){//百科的不展示这个操作
            yield return new WaitForSeconds(3f);
            closeWordRec();
        }
        yield return 1;
        m_MaskObj.SetActive(false);
        //点击模式操作初始化
        GameGlobal.m_NewCourseWareControl.OpenOrClosemaoboli(false);
        GameManager._Instance.Actor.isMainMenu = false;
        // Only the landscape layout is scrolled to the top and gets the page label.
        if (isHeng==false)
        {

        }
        else
        {
            //滚动窗口置顶
            SetScrollPos();
            //显示页数
            SetLab(uiBtnDatas.Length);
        }
        Debug.Log("lormero init2 over");
    }

    /// <summary>
    /// 设置缩略图
    /// </summary>
    /// <param name="spr">图片</param>
    void SetOpenImage(Sprite spr)
    {
        if (openBtnImg == null)
        {
            Debug.Log("openBtnImg+++");
            // Both thumbnail images are looked up once by hierarchy path and cached. Both are
            // always set, so the two layouts show the same image.
            openBtnImg = transform.Find("HomePage_Horizontal/Panel_Knowledge_horizontal/Btn_Open/Mask/Image").GetComponent<Image>();
            Debug.Log("openBtnImg+++11"+openBtnImg);
        }
        if (openBtnImg_ver == null)
        {
            Debug.Log("openBtnImg_ver+++");
            openBtnImg_ver = transform.Find("HomePage_Vertical/Panel_Knowledge/Btn_Open/Mask/Image").GetComponent<Image>();
            Debug.Log("openBtnImg_ver+++111" + openBtnImg_ver);
        }
        openBtnImg.sprite = spr;
        openBtnImg_ver.sprite = spr;
        Debug.Log("set image over, ");
    }

    /// <summary>
    /// 设置知识点显示位置
    /// </summary>
    void SetScrollPos()
    {
        if (scroll == null)
        {
            // The ScrollRect is taken from the grid's parent. A verticalNormalizedPosition of 1
            // scrolls to the top.
            scroll = knowledge_Grid_horizontal.parent.GetComponent<ScrollRect>();
        }
        scroll.verticalNormalizedPosition = 1.0f;
        Debug.Log("Set scroll pos: "+ knowledge_Grid_horizontal.localPosition);
    }

    /// <summary>
    /// 页数显示
    /// </summary>
    /// <param name="pageCount">一共的知识点数量</param>
    void SetLab(int pageCount)
    {
        // The label is only looked up in landscape mode, which is the only mode that calls this
        // method.
        if (labTex == null&&isHeng)
        {
            labTex = transform.Find("HomePage_Horizontal/Panel_Knowledge_horizontal/Text_Tile/Text").GetComponent<Text>();
        }
        labTex.text = "共" + pageCount + "页";
        // One item or none gives no page count worth showing, so the label is hidden.
        if (pageCount <= 1)
        {
            labTex.gameObject.SetActive(false);
        }
    }

    

    /// <summary>
    /// 判断横竖状态
    /// </summary>
    void JudgeHorizontal()
    {
        // A square screen counts as landscape, because only width < height counts as portrait.
        if (Screen.width < Screen.height)
        {
            isHeng = false;
        }
        else
        {
            isHeng = true;
        }
    }

    /// <summary>
    /// 关闭缩略图
    /// </summary>
    /// <param name="isShow">打开或关闭</param>
    void HideOpenBtn(bool isShow=false)
    {
        // With the default false, the open button is hidden in both layouts. Passing true shows it
        // again.
        if (panel_knowledge == null)
        {
            panel_knowledge = transform.Find("HomePage_Vertical/Panel_Knowledge").gameObject;
        }
        if (panel_Knowledge_horizontal == null)
        {
            panel_Knowledge_horizontal = transform.Find("HomePage_Horizontal/Panel_Knowledge_horizontal").gameObject;
        }
        panel_knowledge.transform.Find("Btn_Open").gameObject.SetActive(isShow);
        panel_Knowledge_horizontal.transform.Find("Btn_Open").gameObject.SetActive(isShow);
        Debug.Log("关闭缩略图");
    }

	

	public void TogglePlayNextAction()
	{
		Debug.Log ("==== knowledgeBtns null==="+(knowledgeBtns == null));
		Debug.Log ("==== knowledgeBtns.Length==="+knowledgeBtns.Length);
		if (knowledgeBtns.Length == 0)
		{
			return;
		}
		// Wraps around: with three buttons, index 2 is followed by 0. With a single button the
		// index is always 0, and that button is lastClickBtn after the first press, so each later
		// press toggles pause instead.
		int index = nowKnowledgeIndex + 1;
		if (index >= knowledgeBtns.Length)
		{
			index = 0;
		}
		KnowBtn_Click(knowledgeBtns[index]);
	}

	#region 视角定位


	/// <summary>
	/// 加载模型视角
	/// </summary>
	/// <param name="viewData">视角数据</param>
	public void LoadModelView(ViewPointData viewData)
	{
		currentModelTran = viewData;
		// The view is stored so that Reset_KnowPage can reapply it. Reset_KnowPage therefore needs
		// this method to have run first.
		StartCoroutine(GameManager._Instance.SetModelTransformPosAndScale (false, currentModelTran.m_AngleVector, currentModelTran.m_PosVector));
	}



	public void Reset_KnowPage()
	{
		StartCoroutine (GameManager._Instance.SetModelTransfromPos(false, currentModelTran.m_AngleVector, currentModelTran.m_PosVector));
	}

	public void closeWordRec(){
		Globals.TrackMgr.RunRecognition = false;
	}
	#endregion


	#region 按下事件

	//switch the function of the button
	private void Button_Switch(GameObject button)
	{
		//发送当前内容 
		SendMessage("HasDoSwitch", isNowHomePage);
		// Sends HasDoSwitch with isNowHomePage to this GameObject's components. In gyro mode it
		// also switches the screen and resets the model.
		if (GameGlobal.m_NewCourseWareControl.courseWareMode == NewCourseWareModes.GyroMode)  // 陀螺仪模式
		{
			GameObject.FindObjectOfType<UIImageManager>().ChangeScreen();
			GameManager._Instance.SetModelTransformPos();
		}
	}



	/// <summary>
	/// 展示当前播放的按钮 并设置图片
	/// </summary>
	private void CurrentBtnState(GameObject btnObj, bool showPlay, bool isChangeState)
	{
		Debug.Log("CurrentBtnState111" + btnObj.name);
		// showPlay true shows the play sprites, as for an idle or paused button, and false shows
		// the pause sprites. The background changes only when isChangeState is true.
		btnObj.transform.FindChild("Play").GetComponent<Image>().sprite = showPlay ? spr_Btn_Play : spr_Btn_Pause;
		Debug.Log("CurrentBtnState222");
		if (isChangeState)
		{
			Debug.Log("CurrentBtnState333");
			btnObj.transform.FindChild("BG/BG_State").GetComponent<Image>().sprite = showPlay ? spr_BG_Play : spr_BG_Pause;
			Debug.Log("CurrentBtnState444");
		}
	}

	/// <summary>
	/// 点击知识点的按钮
	/// </summary>
	/// <param name="button">所点击的按钮物体</param>
	public void KnowBtn_Click(GameObject button)
	{
		if(openCount>0)
			UIMoveControl.isBack=false;

		// Clicking the button that is already playing only pauses or resumes. Its icon follows
		// ToggleStop's result, its background is left as it is, and nowKnowledgeIndex does not
		// change.
		if (lastClickBtn != null && lastClickBtn == button) //点击的为播放中按钮
		{
			Debug.Log("——————click1");
			CurrentBtnState(button, GameManager._Instance.ToggleStop(),false);  //点击一次暂停，再次点击继续
			return;
		}

		if (lastClickBtn != null)
		{
			Debug.Log("——————click2");
			// The previously active button returns to its idle play look before a new action
			// starts.
			CurrentBtnState(lastClickBtn, true,true);
		}
			
		int index = int.Parse(button.name);
		//当前点击之前为暂停 打开播放
		if (Time.timeScale==0)
		{
			GameManager._Instance.ToggleStop();
		}
		// The actor goes back to idle first, so the new action starts from a clean state.
		KeJian.Manager.GameManager._Instance.BackToIdle();
		KeJian.Manager.GameManager._Instance.PlayAction(index);
		nowKnowledgeIndex = index;
		lastClickBtn = button;
        Debug.Log("——————click3");
        CurrentBtnState(lastClickBtn, false, true);
        Debug.Log("——————click4");
        UIMoveControl uimove;
        if (isHeng == false)
        {
            uimove = transform.Find("HomePage_Vertical/Panel_Knowledge").GetComponent<UIMoveControl>();
        }else
        {
            uimove = transform.Find("HomePage_Horizontal/Panel_Knowledge_horizontal").GetComponent<UIMoveControl>();
            Debug.Log("button name: "+button.name);
        }

        // The thumbnail on the open button changes to the clicked button's image.
        SetOpenImage(button.transform.Find("BG/Image").GetComponent<Image>().sprite);
        // From the second new click onward, the knowledge panel is hidden after the action starts.
        if (uimove != null && openCount > 0)
            uimove.HideUI();
        openCount++;
	}



	public void Back_Home()
	{
        GameGlobal.m_NewCourseWareControl.OpenOrClosemaoboli(true);
		GameGlobal.m_NewCourseWareControl.SetModelRotateState();
		// Needs an init coroutine to have run, because knowledgeBtns is read here. Every button's
		// linked model is shown again.
		for (int i = 0; i < knowledgeBtns.Length; i++)
		{
			knowledgeBtns[i].transform.GetComponent<KnowledgePointBtn>().ShowOrHideLinkModel(true);
		}

		// This is the value that Button_Switch sends with HasDoSwitch.
		isNowHomePage = true;
		GameInteraction.MsgShowOperatinView(false);
	}

	/// <summary>
	/// 退出漫画界面到书城界面
	/// </summary>
	public void ExitToShucheng()
	{
		GameInteraction.MsgSetHeadFooterVisibility(true);
		GameGlobal.m_gamecontrol.SetIsShowModel = false;
	}


    /// <summary>
    /// 外部调用-控制这个界面的隐藏和显示
    /// </summary>
    /// <param name="isShow"></param>
    public void HideOrShowHomePage(bool isShow=false)
    {
        // Both roots are looked up lazily. Only the one matching isHeng is shown or hidden.
        if(homePage_Horizontal==null)
        {
            homePage_Horizontal = transform.Find("HomePage_Horizontal").gameObject;
        }
        if(homePage_Vertical==null)
        {
            homePage_Vertical = transform.Find("HomePage_Vertical").gameObject;
        }

        if(isHeng)
        {
            homePage_Horizontal.SetActive(isShow);
            Debug.Log("hide horizontal+++++++++" + isShow);
        }else
        {
            homePage_Vertical.SetActive(isShow);
            Debug.Log("hide Vertical+++++++++" + isShow);
        }
        
    }
    #endregion

}
