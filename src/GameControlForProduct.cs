/*
 * Forwards button and model events from scene objects to GameGlobal.m_gamecontrol or to the
 * controller that matches GameControl's current dreamBookMode. Click events go to each mode's
 * left-click handler. On leave, the animated button's sibling index chooses which button animation
 * the sound controller plays, and modelButtonId is cleared so the next click reloads. Modes
 * without a branch ignore the event.
 */
using UnityEngine;
using System.Collections;
using GloBalScript;

public class GameControlForProduct : MonoBehaviour
{
    /// <summary>
    /// Always passes isMoreButton true, so the host receives this button's own screen position
    /// instead of the screen centre.
    /// </summary>
    public void OnLineButtonClickEvent(int buttonType, string buttonId, string url, Vector3 position)
    {
        GameGlobal.m_gamecontrol.OnLineButtonClickEvent(buttonType, buttonId, url, position, true);
    }

    public void OnLineModelButtonClickEvent(string buttonId, string modelResourcePath, Vector3 position, float modelScale, string isModelAnimationLoop, string modelAnimationName)
    {
        GameGlobal.m_gamecontrol.OnLineModelButtonClickEvent(buttonId, modelResourcePath, position, modelScale, isModelAnimationLoop, modelAnimationName);
    }

    public void ModelBtnRightClickEvent(GameObject buttonGameObject)
    {
        GameGlobal.m_baikebookcontrol.ModelBtnRightClickEvent(buttonGameObject.name);
    }

    /// <summary>
    /// Enables the collider group named by buttonGroup through the controller for the current mode.
    /// Puzzle and TaoBao controllers first have their own mode set to match before forwarding.
    /// </summary>
    public void ModelButtonColliderController(string buttonGroup)
    {
        if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            GameGlobal.m_mxrsdkfunction.DrawBookMarker.GetComponent<LINE_MOVE>().ButtonColliderController(buttonGroup);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.PuzzleMode))
        {
            GameGlobal.m_puzzlecontrol.dreamBookMode = DreamBookModes.PuzzleMode;
            GameGlobal.m_puzzlecontrol.ModelButtonColliderController(buttonGroup);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
        {
            GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = DreamBookModes.TaoBaoCardMode;
            GameGlobal.m_taobaocardmodelcontrol.ModelButtonColliderController(buttonGroup);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            GameGlobal.m_mxrsdkfunction.CustomBooksMarker.GetComponent<LINE_MOVE>().ButtonColliderController(buttonGroup);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            GameGlobal.m_baikebookcontrol.ModelButtonColliderController(buttonGroup);
        }
    }

    /// <summary>
    /// Plays the button's PlayAudioControl if it has one, then waits one frame.
    /// </summary>
    IEnumerator playAudioWaiTime(GameObject buttonGameObject)
    {
        PlayAudioControl t_playaudiocontrol = buttonGameObject.GetComponent<PlayAudioControl>();
        if (t_playaudiocontrol != null)
        {

            t_playaudiocontrol.PlayAudioEvent();
        }
        yield return 1;
    }

    /// <summary>
    /// Sends a model-button click to the current mode's left-click handler. 4D, word-recognition
    /// and course-ware modes all use the 4D controller.
    /// </summary>
    public void ModelButtonClickEvent(GameObject buttonGroupRoot)
    {
        Debug.Log("===ModelButtonClickEvent===" + GameGlobal.m_gamecontrol.dreamBookMode);
        if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {

            // 判断是否与上次点击的模型一致
            GameGlobal.m_drawbookcontrol.ModelBtnLeftClickEvent(buttonGroupRoot);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            GameGlobal.m_mxrsdkfunction.CustomTouCh.LeftButtonEvent(buttonGroupRoot);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
        {
            // 判断是否与上次点击的模型一致
            GameGlobal.m_fourdexperiencecontrol.ModelBtnLeftClickEvent(buttonGroupRoot);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            GameGlobal.m_baikebookcontrol.ModelBtnLeftClickEvent(buttonGroupRoot);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            GameGlobal.m_classschedulecontrol.ModelBtnLeftClickEvent(buttonGroupRoot);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionMode) || GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            GameGlobal.m_fourdexperiencecontrol.ModelBtnLeftClickEvent(buttonGroupRoot);
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            GameGlobal.m_fourdexperiencecontrol.ModelBtnLeftClickEvent(buttonGroupRoot);
        }

    }

    /// <summary>
    /// Handles leaving a model button. For the animated child with PlayAudioControl components, its
    /// parent's sibling index picks the button animation to play. Custom books replay it with
    /// argument 0 for the single button and every group button, then destroy revert models, clear
    /// modelButtonId and re-enable tap-to-switch when allowed. Puzzle, TaoBao, BaiKe and class
    /// schedule delegate to their controllers.
    /// </summary>
    public void ModelLeaveButtonClickEvent()
    {
        if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            GameObject m_ButtonGroupObj = GameGlobal.m_drawbookcontrol.getModelTran4Me.gameObject;
            if (m_ButtonGroupObj != null)
            {
                Animator m_Anim = m_ButtonGroupObj.GetComponentInChildren<Animator>();
                if (m_Anim != null)
                {

                    PlayAudioControl[] playaudiocontrols = m_Anim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                    if (playaudiocontrols.Length != 0)
                    {
                        if (m_Anim.transform.parent != null)
                        {
                            // The animator's parent position among its siblings is the button
                            // index given to the sound controller.
                            int index=m_Anim.transform.parent.GetSiblingIndex();
                            GameGlobal.m_soundcontrol.PlayBtnAninationSingle(index);
                        }
                      
                    }
                }
            }
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {

            if (GameGlobal.m_mxrsdkfunction.ReviewSingleBtnGameObj != null)
            {
                Animator m_Anim = GameGlobal.m_mxrsdkfunction.ReviewSingleBtnGameObj.GetComponentInChildren<Animator>();
                if (m_Anim != null)
                {

                    PlayAudioControl[] playaudiocontrols = m_Anim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                    if (playaudiocontrols.Length != 0)
                    {
                        if (m_Anim.transform.parent != null)
                        {
                            int index = m_Anim.transform.parent.GetSiblingIndex();
                            GameGlobal.m_soundcontrol.PlayBtnAninationIndex(index, 0);
                        }
                    }
                }
            }
            for (int k = 0; k < GameGlobal.m_mxrsdkfunction.ReviewGroupButtons.Length; k++)
            {
                if (GameGlobal.m_mxrsdkfunction.ReviewGroupButtons[k] != null)
                {
                    Animator mAnim = GameGlobal.m_mxrsdkfunction.ReviewGroupButtons[k].GetComponentInChildren<Animator>();
                    if (mAnim != null)
                    {

                        PlayAudioControl[] playaudiocontrols = mAnim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                        if (playaudiocontrols.Length != 0)
                        {
                            if (mAnim.transform.parent != null)
                            {
                                int index = mAnim.transform.parent.GetSiblingIndex();
                                GameGlobal.m_soundcontrol.PlayBtnAninationIndex(index, 0);
                            }
                        }
                    }

                }
            }
            GameGlobal.m_mxrsdkfunction.DestroyRevertModels();
            GameGlobal.m_gamecontrol.modelButtonId = string.Empty;
            GameGlobal.m_mxrsdkfunction.ReviewSingleBtnGameObj = null;

            GameGlobal.m_vxmlparse.OnLineButtonClickEventTemp();
            // Tap-to-switch comes back only when the model has no collider of its own and the
            // marker has more than one button.
            if (!MXRSDKFunction.isModelContainCollider && !MXRSDKFunction.onlyHaveOneButton)
            {
                StartCoroutine(GameGlobal.m_mxrsdkfunction.EnableCanTapToSwitch());
            }
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.PuzzleMode))
        {
            GameGlobal.m_puzzlecontrol.ModelLeaveButtonClickEvent();
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
        {
            GameGlobal.m_taobaocardmodelcontrol.ModelLeaveButtonClickEvent();
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
        {

            GameObject m_ButtonGroupObj = GameGlobal.m_fourdexperiencecontrol.getModelTran4Me.gameObject;
            if (m_ButtonGroupObj != null)
            {
                Animator m_Anim = m_ButtonGroupObj.GetComponentInChildren<Animator>();
                if (m_Anim != null)
                {

                    PlayAudioControl[] playaudiocontrols = m_Anim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                    if (playaudiocontrols.Length != 0)
                    {
                        if (m_Anim.transform.parent != null)
                        {
                            int index = m_Anim.transform.parent.GetSiblingIndex();
                            GameGlobal.m_soundcontrol.PlayBtnAninationSingle(index);
                        }
                    }
                }
            }
        }
        else if (GameGlobal.dreamBookModePub.Equals(DreamBookModes.FourDExperienceMode))
        {
            GameObject m_ButtonGroupObj = GameGlobal.m_fourdexperiencecontrol.getModelTran4Me.gameObject;
            if (m_ButtonGroupObj != null)
            {
                Animator m_Anim = m_ButtonGroupObj.GetComponentInChildren<Animator>();
                if (m_Anim != null)
                {

                    PlayAudioControl[] playaudiocontrols = m_Anim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                    if (playaudiocontrols.Length != 0)
                    {
                        if (m_Anim.transform.parent != null)
                        {
                            int index = m_Anim.transform.parent.GetSiblingIndex();
                            GameGlobal.m_soundcontrol.PlayBtnAninationSingle(index);
                        }
                    }
                }
            }
            GameGlobal.m_gamecontrol.modelButtonId = string.Empty;
            GameGlobal.m_fourdexperiencecontrol.ModelButtonColliderController("");
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            GameGlobal.m_baikebookcontrol.ModelLeaveButtonClickEvent();
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            GameGlobal.m_classschedulecontrol.ModelLeaveButtonClickEvent();
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionMode) || GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {

            // Word modes null-check the 4D model transform, and the 4D collider group is cleared
            // with an empty name in every case.
            if (GameGlobal.m_fourdexperiencecontrol.getModelTran4Me != null)
            {
                GameObject m_ButtonGroupObj = GameGlobal.m_fourdexperiencecontrol.getModelTran4Me.gameObject;
                if (m_ButtonGroupObj != null)
                {
                    Animator m_Anim = m_ButtonGroupObj.GetComponentInChildren<Animator>();
                    if (m_Anim != null)
                    {

                        PlayAudioControl[] playaudiocontrols = m_Anim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                        if (playaudiocontrols.Length != 0)
                        {
                            if (m_Anim.transform.parent != null)
                            {
                                int index = m_Anim.transform.parent.GetSiblingIndex();
                                GameGlobal.m_soundcontrol.PlayBtnAninationSingle(index);
                            }
                        }
                    }
                }
                GameGlobal.m_gamecontrol.modelButtonId = string.Empty;
            }
            GameGlobal.m_fourdexperiencecontrol.ModelButtonColliderController("");
        }
        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            GameObject m_ButtonGroupObj = GameGlobal.m_fourdexperiencecontrol.getModelTran4Me.gameObject;
            if (m_ButtonGroupObj != null)
            {
                Animator m_Anim = m_ButtonGroupObj.GetComponentInChildren<Animator>();
                if (m_Anim != null)
                {

                    PlayAudioControl[] playaudiocontrols = m_Anim.gameObject.GetComponentsInChildren<PlayAudioControl>();
                    if (playaudiocontrols.Length != 0)
                    {
                        if (m_Anim.transform.parent != null)
                        {
                            int index = m_Anim.transform.parent.GetSiblingIndex();
                            GameGlobal.m_soundcontrol.PlayBtnAninationSingle(index);
                        }
                    }
                }
            }
            GameGlobal.m_gamecontrol.modelButtonId = string.Empty;
            GameGlobal.m_fourdexperiencecontrol.ModelButtonColliderController("");
        }
    }
}
