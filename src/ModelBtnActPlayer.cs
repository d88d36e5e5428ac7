using UnityEngine;
using KeJian.Data;
using KeJian.Manager;

/// <summary>
/// On the actor: a tap on a model part that is a model button plays what the button holds; a
/// second tap on the button playing goes back to idle.
/// </summary>
public class ModelBtnActPlayer : MonoBehaviour
{
    public ModelBtnDatas m_ModelBtnDatas;

    private ModelBtnDatas.ModelBtn m_Playing;

    void OnEnable()
    {
        FingerGestures.OnFingerTap += OnFingerTap;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerTap -= OnFingerTap;
    }

    void OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        GameObject picked = GameGlobal.m_modelclickcontrolforproduct.PickObject(fingerPos);
        if (picked == null)
        {
            return;
        }
        foreach (ModelBtnDatas.ModelBtn btn in m_ModelBtnDatas.m_ModelBtns)
        {
            if (picked.transform == transform.Find(btn.m_PartPath))
            {
                if (btn == m_Playing)
                {
                    GameManager._Instance.BackToIdle();
                    return;
                }
                Play(btn);
                m_Playing = btn;
                return;
            }
        }
    }

    private void Play(ModelBtnDatas.ModelBtn btn)
    {
        GameManager manager = GameManager._Instance;
        switch (btn.m_Type)
        {
            case ModelBtnDatas.BtnType.Anim:
                manager.PlayAnim_ModelBtn(new ActionData.Data { m_AnimName = btn.m_Value });
                break;
            case ModelBtnDatas.BtnType.Eff:
                manager.PlayEff_ModelBtn(int.Parse(btn.m_Value));
                break;
            case ModelBtnDatas.BtnType.Audio:
                manager.PlayAudio_ModelBtn(int.Parse(btn.m_Value));
                break;
            default:
                manager.PlaySound_ModelBtn(int.Parse(btn.m_Value));
                break;
        }
    }

    /// <summary>
    /// No model button is playing any more.
    /// </summary>
    public void Reset()
    {
        m_Playing = null;
    }
}
