using UnityEngine;
using System.Collections;
using KeJian.Data;

/// <summary>
/// On the object "Actor": the courseware model with its animations, audio, effects and pictures,
/// playing the actions GameManager asks for.
/// </summary>
public class BaseActor : MonoBehaviour
{
    public bool isMainMenu;

    public IEnumerator Init(GameObject fbx, RuntimeAnimatorController animCtrl, ModelGroundData groundData,
                            AudioClipData.Data[] audioClipDatas, SoundClipData soundClipData, BaseEffData[] effDatas,
                            UIImageData[] uiImageDatas, UIImageData_FrameAnim[] uiImageDatas_Frame, ModelBtnDatas modelBtnDatas,
                            ModelTagData modelTagData, GameObject wordPrefab, GameObject lineObjPrefab, ModelMirrorData mirrorData)
    {
        yield break;
    }

    public void PlayAction(ActionData.Data data)
    {
    }

    public void PlayNPClear()
    {
    }

    public void BackToIdle()
    {
    }

    public void Reset()
    {
    }

    /// <summary>
    /// Returns whether the background music is playing.
    /// </summary>
    public bool ToggleBGM()
    {
        return false;
    }

    /// <summary>
    /// Returns whether the sound effects are playing.
    /// </summary>
    public bool ToggleAudio()
    {
        return false;
    }

    public void OnPlayEff(int index)
    {
    }

    public void OnPlayAudio(int index)
    {
    }

    public void OnPlaySnd(int index)
    {
    }
}
