/*
 * A point that, when played, loads a 3D model scene through ModelOperate, fills the security
 * system's UI with textures from the UI root path, and then hands control to that scene. quitModel
 * tears all of this down again. Set_Model must run first to store the model path. Play reads
 * loadUIPath from the panorama control before it starts LoadUThreeDModelSecurity, which builds
 * every texture URL from that path. State shared with other points lives on
 * GameGlobal.m_panoramaControl: a flag and an array so the summary textures load once, plus the
 * button close and open calls.
 */
using UnityEngine;
using System.Collections;
using WellFired.Shared;

public class ModelPoint : IPoint {
	
	private string loadPath;
	private string loadUIPath;
	private bool isLoaded = false;
	private GameObject fbx = null;
	private GameObject modelGameObject = null;
	public string loading_caption;
	public string loading_animation;
	public string loading_sound;
	public AudioSource m_aduio ;
	public string doneImgPath;
	public string modelId;
	private Transform SecurityUI;
	private Transform MainCamera;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()  {
		
	}
	
	//设置模型存储地址
	public  void Set_Model(string url)
	{
		SetCollider();
		loadPath = url;
	}
	
	// 设置图片
	public void Set_DoneImgPath(string imgUrl){
		doneImgPath = imgUrl;
	}
	
	void OnDisable()
	{
		
	}
	
	IEnumerator LoadUThreeDModelSecurity(string modelPathTemp)
	{
		// Unity treats a yield of a plain number as a one-frame wait, so 10 has no other meaning
		// here.
		yield return 10;
		yield return StartCoroutine (ModelOperate.Instance.LoadUThreeDModel(modelPathTemp));
		yield return 10;
		yield return  ModelOperate.Instance.modelGameObject;
		modelGameObject = ModelOperate.Instance.modelGameObject;
		
		// Sets the camera parent's yaw to FixEulerAngles minus the main camera's yaw. For example,
		// a yaw of 30 with a fix of 90 gives 60.
		if(GameObject.Find("CameraObjParent") != null)
			GameObject.Find("CameraObjParent").transform.eulerAngles = new Vector3(0, (-1)*GameObject.Find("Main Camera").transform.eulerAngles.y + GameObject.Find("OtherSettings").GetComponent<MagicGlassOtherSettings>().FixEulerAngles, 0);
		
		modelGameObject.transform.localScale = Vector3.one;
		modelGameObject.transform.position = Vector3.zero;
		
		// The model's BGM stays silent while the UI textures load, and it restarts after the 0.2 s
		// wait further down.
		modelGameObject.transform.FindChild("BGM").GetComponent<AudioSource>().Stop();
		
		if(MainCamera == null)
		{
			MainCamera = GameObject.Find("Main Camera").transform;
		}
		
		GameObject securitySystem = GameObject.Find("SecuritySystem");
		SecuritySystem_v1 security = securitySystem != null ? securitySystem.GetComponent<SecuritySystem_v1>() : null;
		
		if(security != null){
			security.SecurityStep = SecurityStep.WaitDoSomething;
			// Summary textures load only when the list has exactly 13 slots, one for each file
			// from XMZJ01 to XMZJ13.
			if(security.FinalUI.ChangeTextureList.Length.Equals(13))
			{
				if (GameGlobal.m_panoramaControl.isLoadedSafetyUI == false) 
				{
					// i runs from 1 to 13 and is zero-padded below 10. For example, i = 3 loads
					// zongjie/XMZJ03.png into slot 2.
					for (int i = 1; i < 14; i++) 
					{
						WWW data = null;
						string url = string.Empty;
						if (i < 10)
						{   
							url = loadUIPath + "/zongjie/XMZJ0" + i + ".png";
							data = new WWW(url);
						}
						else
						{
							url = loadUIPath + "/zongjie/XMZJ" + i + ".png";
							data = new WWW(url);
						}
						
						yield return data;
						security.FinalUI.ChangeTextureList[i-1] = data.texture;
						data = null;
						// Each texture is awaited one at a time, and a garbage collection is
						// forced after each download.
						System.GC.Collect();
					}
					GameGlobal.m_panoramaControl.tempZongjieUI = security.FinalUI.ChangeTextureList;
				}
				else
				{
					// Later loads assign the array cached on the panorama control, so points share
					// the same texture objects.
					security.FinalUI.ChangeTextureList = GameGlobal.m_panoramaControl.tempZongjieUI;
				}
				(security.FinalUI.MeshRenderer as MeshRenderer).material.mainTexture = security.FinalUI.ChangeTextureList[0];
			} 
			
			
			int slot = 0 ;
			int slotCount = security.ChooseUIs.Length;
			// Index 0 is wrong.png, 1 is correct.png and the last is exit.png. Middle slots use
			// final(slot-1).png when there are more than 4 slots, otherwise final.png. With 5
			// slots, slots 2 and 3 are final1 and final2.
			foreach(SecurityModelUI chooseui in security.ChooseUIs)
			{
				WWW data = null;
				string url = string.Empty;
				if(slot == 0)
				{
					url = loadUIPath + "/choose/wrong.png";
				}else if (slot == 1) 
				{
					url = loadUIPath + "/choose/correct.png";
				} else if (slot == (slotCount - 1)) 
				{    
					url = loadUIPath + "/choose/exit.png";
				} else if(slotCount>4) 
				{
					url = loadUIPath + "/choose/final" + (slot-1) +".png";
				}
				else{
					url = loadUIPath + "/choose/final.png";
				}
				data = new WWW(url);
				yield return data;
				(chooseui.MeshRenderer as MeshRenderer).material.mainTexture = data.texture;
				data = null;
				System.GC.Collect();
				slot++;
			}
		}
		
		
		// This flag is set after the security block even when no security system was found.
		GameGlobal.m_panoramaControl.isLoadedSafetyUI = true;
		GameGlobal.m_panoramaControl.closeAllBtn();
		yield return  new WaitForSeconds(0.2f);
		modelGameObject.transform.FindChild("BGM").GetComponent<AudioSource>().Play();
		yield return 1;
		// The loading view is removed only after the BGM restarts, and then the security step
		// moves to ShowChooseUI.
		GameInteraction.MsgRemoveModelLoadingView(); 
		if(security != null)
			security.SecurityStep = SecurityStep.ShowChooseUI;
		
	}
	
	//加载主图
	IEnumerator changeBgUI()
	{
		// No request is made for a null or empty path. The downloaded texture goes to child 0's
		// material.
		if (doneImgPath != null && !doneImgPath.Equals(string.Empty)) 
		{
			WWW data = new WWW(doneImgPath);
			yield return data;
			transform.GetChild (0).GetComponent<MeshRenderer>().material.mainTexture = data.texture;
		}
	}
	
	//设置音频
	public void SetAudioClip(AudioClip audioClip)
	{
		// The source is taken from child 0, not from this object. If child 0 has none, m_aduio
		// stays null and play and Play skip the audio.
		m_aduio = transform.GetChild (0).GetComponent<AudioSource>();
		if(m_aduio != null)
		{
			m_aduio.clip = audioClip;
		}
	}

	public void play()
	{
		ADLog.Log ("audio");
		if (m_aduio != null) {
			m_aduio.Play ();
		}
	}
	
	public override void Play()
	{
		base.Play();
		if(m_aduio != null)
		{
			m_aduio.Play ();
		}
		
		// loadUIPath must be set before the loading coroutine starts, because every UI texture URL
		// is built from it.
		loadUIPath = GameGlobal.m_panoramaControl.getUIRootPath();
		ADLog.Log("==loadUIPath=="+loadUIPath);
		StartCoroutine(changeBgUI());
		// The model id is registered as unlocked on each Play, before loading has finished.
		GameGlobal.m_panoramaControl.addUnLockedBtnToList(modelId);
		StartCoroutine(LoadUThreeDModelSecurity(loadPath));
	}
	
	public override void Stop()
	{
		base.Stop();
	}
	
	//销毁对象
	public void quitModel()
	{
		// Only the base Stop runs, which just logs; the actual teardown happens in the coroutine.
		base.Stop();
		StartCoroutine(DestroyFourDModelEvent());
	}
	
	
	public IEnumerator DestroyFourDModelEvent()
	{
		yield return 1;
		if( SecurityUI == null)
		{
			// SecurityUI is looked up once and cached. Each of its children gets a
			// DestroyGameObject component and is destroyed through it.
			SecurityUI = GameObject.Find("SecurityUI").transform;
		}
		foreach (Transform child in SecurityUI) {
			child.gameObject.AddComponent<DestroyGameObject>();
			child.GetComponent<DestroyGameObject> ().DestroyObj();
		}
		
		if(MainCamera == null)
		{
			MainCamera = GameObject.Find("Main Camera").transform;
		}
		// The camera is detached and moved to (0, 25, 0), the same position
		// resetMainCameraPosition uses.
		MainCamera.parent = null;
		MainCamera.position = new Vector3(0, 25, 0);
		
		MainCamera.GetComponent<GyroGameUpdate>().resumeCamera();
		// ModelOperate releases the model's memory first; the object is then destroyed and the
		// field cleared.
		ModelOperate.Instance.DestroyModelMemory(modelGameObject);
		if (modelGameObject != null) {
			modelGameObject.AddComponent<DestroyGameObject>();
			modelGameObject.GetComponent<DestroyGameObject> ().DestroyObj();
			modelGameObject = null;
		}
		
		// Assets are unloaded and memory collected after destruction, and then the buttons closed
		// during loading are opened again.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		GameGlobal.m_panoramaControl.openAllBtn();
		yield return new WaitForSeconds(0.01f); 
		GameInteraction.MsgRemoveModelLoadingView();
	}
	
	public void resetMainCameraPosition()
	{
		Camera.main.transform.position = new Vector3(0, 25, 0);
	}
}
