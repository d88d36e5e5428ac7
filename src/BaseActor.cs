using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using KeJian.Data;
using KeJian.Effect;
using KeJian.Manager;

/// <summary>
/// On the object "Actor": the courseware model with its animations, audio, effects and pictures,
/// playing the actions GameManager asks for.
/// </summary>
public class BaseActor : MonoBehaviour
{
    /// <summary>
    /// Animator state the model rests in.
    /// </summary>
    private const string IdleState = "Idle";

    public bool isMainMenu;

    private Animator m_Animator;
    private AudioSource m_BGMSource;
    private AudioSource m_AudioSource;
    private AudioClipData.Data[] m_AudioClipDatas;
    private SoundClipData m_SoundClipData;
    private BaseEffect[] m_Effects;
    private Coroutine m_ActionEnd;

    /// <summary>
    /// Puts the model under the actor as "Model" (mirrored and its ground shown as the data say),
    /// starts the music, builds the effects, the pictures beside the model parts ("Canvas_UIImage")
    /// and the word tags ("WordTagPlayer"), and the model buttons' player; then rests in idle.
    /// </summary>
    public IEnumerator Init(GameObject fbx, RuntimeAnimatorController animCtrl, ModelGroundData groundData,
                            AudioClipData.Data[] audioClipDatas, SoundClipData soundClipData, BaseEffData[] effDatas,
                            UIImageData[] uiImageDatas, UIImageData_FrameAnim[] uiImageDatas_Frame, ModelBtnDatas modelBtnDatas,
                            ModelTagData modelTagData, GameObject wordPrefab, GameObject lineObjPrefab, ModelMirrorData mirrorData)
    {
        isMainMenu = true;
        GameObject model = Instantiate(fbx, transform);
        model.name = "Model";
        if (mirrorData.m_IsMirror)
        {
            model.transform.localScale = new Vector3(-1, 1, 1);
        }
        if (groundData.m_GroundPath.Length > 0)
        {
            model.transform.Find(groundData.m_GroundPath).gameObject.SetActive(groundData.m_IsShow);
        }
        m_Animator = model.GetComponent<Animator>() ?? model.AddComponent<Animator>();
        m_Animator.runtimeAnimatorController = animCtrl;

        m_AudioClipDatas = audioClipDatas;
        m_SoundClipData = soundClipData;
        m_AudioSource = gameObject.AddComponent<AudioSource>();
        m_BGMSource = gameObject.AddComponent<AudioSource>();
        m_BGMSource.loop = true;
        m_BGMSource.clip = soundClipData.m_BGM;
        if (m_BGMSource.clip != null)
        {
            m_BGMSource.Play();
        }

        m_Effects = new BaseEffect[effDatas.Length];
        for (int i = 0; i < effDatas.Length; i++)
        {
            m_Effects[i] = effDatas[i].Init(transform);
        }

        UIImageManager images = new GameObject("Canvas_UIImage", typeof(RectTransform)).AddComponent<UIImageManager>();
        foreach (UIImageData data in uiImageDatas)
        {
            data.m_LinkTrans = transform.Find(data.m_LinkTransName);
            images.Add(new GameObject(data.m_ImageName, typeof(Image)), data.m_LinkTrans, new[] { data.m_Image });
        }
        foreach (UIImageData_FrameAnim frames in uiImageDatas_Frame)
        {
            foreach (UIImageData_FrameAnim.UIImage data in frames.m_UIImages)
            {
                data.m_LinkTrans = transform.Find(data.m_LinkTransName);
                images.Add(new GameObject(data.m_ImageNames[0], typeof(Image)), data.m_LinkTrans, data.m_Images);
            }
        }

        UIImageManager tags = new GameObject("WordTagPlayer", typeof(RectTransform)).AddComponent<UIImageManager>();
        foreach (ModelTagData.Tag tag in modelTagData.m_Tags)
        {
            GameObject word = wordPrefab != null ? Instantiate(wordPrefab) : new GameObject(tag.m_Word, typeof(Text));
            word.GetComponentInChildren<Text>().text = tag.m_Word;
            tags.Add(word, transform.Find(tag.m_PartPath), null);
        }

        gameObject.AddComponent<ModelBtnActPlayer>().m_ModelBtnDatas = modelBtnDatas;
        BackToIdle();
        yield break;
    }

    /// <summary>
    /// Plays the action's state, its audio clip and its effect; when the state's clip has played
    /// its length, GameManager is told the action ended.
    /// </summary>
    public void PlayAction(ActionData.Data data)
    {
        StopActionEnd();
        m_Animator.Play(data.m_AnimName);
        AnimationClip clip = m_Animator.runtimeAnimatorController == null ? null
            : System.Array.Find(m_Animator.runtimeAnimatorController.animationClips, c => c.name == data.m_AnimName);
        if (clip != null)
        {
            m_ActionEnd = StartCoroutine(ActionEnd(clip.length));
        }
        if (data.m_AudioIndex >= 0)
        {
            OnPlayAudio(data.m_AudioIndex);
        }
        if (data.m_EffIndex >= 0)
        {
            OnPlayEff(data.m_EffIndex);
        }
    }

    /// <summary>
    /// Clears what the last action left: its audio and the effects that close by themselves.
    /// </summary>
    public void PlayNPClear()
    {
        StopActionEnd();
        m_AudioSource.Stop();
        StopEffs(true);
    }

    public void BackToIdle()
    {
        PlayNPClear();
        m_Animator.Play(IdleState);
    }

    /// <summary>
    /// Back to idle with every effect stopped.
    /// </summary>
    public void Reset()
    {
        BackToIdle();
        StopEffs(false);
    }

    /// <summary>
    /// Returns whether the background music is playing.
    /// </summary>
    public bool ToggleBGM()
    {
        m_BGMSource.mute = !m_BGMSource.mute;
        return !m_BGMSource.mute;
    }

    /// <summary>
    /// Returns whether the sound effects are playing.
    /// </summary>
    public bool ToggleAudio()
    {
        m_AudioSource.mute = !m_AudioSource.mute;
        return !m_AudioSource.mute;
    }

    public void OnPlayEff(int index)
    {
        if (m_Effects[index] != null)
        {
            m_Effects[index].PlayEff();
        }
    }

    public void OnPlayAudio(int index)
    {
        m_AudioSource.clip = m_AudioClipDatas[index].m_Clip;
        m_AudioSource.Play();
    }

    public void OnPlaySnd(int index)
    {
        m_AudioSource.PlayOneShot(m_SoundClipData.m_Sounds[index]);
    }

    private IEnumerator ActionEnd(float length)
    {
        yield return new WaitForSeconds(length);
        m_ActionEnd = null;
        GameManager._Instance.WhenCurrenAcitonEnd();
    }

    /// <summary>
    /// An action stopped or replaced before its end does not tell that it ended.
    /// </summary>
    private void StopActionEnd()
    {
        if (m_ActionEnd != null)
        {
            StopCoroutine(m_ActionEnd);
            m_ActionEnd = null;
        }
    }

    /// <summary>
    /// Stops the effects, only those that close by themselves when <paramref name="autoCloseOnly"/>.
    /// </summary>
    private void StopEffs(bool autoCloseOnly)
    {
        foreach (BaseEffect eff in m_Effects)
        {
            if (eff != null && (eff.m_AutoClose || !autoCloseOnly))
            {
                eff.StopEff();
            }
        }
    }
}
