/*
 * Drives a full-screen curtain through three Animation clips, calling back at fixed points of
 * them. Init binds events to the complete-interlude clip at 0.5 and 1.0 and to the hide clip at
 * 1.0, and the Play methods store the callbacks those events later invoke.
 */
using UnityEngine;
using DG.Tweening;
public class CurtainDialog : BaseDialog<CurtainDialog>
{
    public delegate void OnAnimEventHandle();

    #region 常量

    private const string ANIM_NAME_SHOW = "CurtainShow";
    private const string ANIM_NAME_HIDE = "CurtainHide";
    private const string ANIM_NAME_COMPLETE = "CurtainCompleteInterlude";
    #endregion

    #region 参数
    private OnAnimEventHandle _onCurtainBlackHandle;
    private OnAnimEventHandle _onCurtainEndHandle;
    private OnAnimEventHandle _onCurtainAnimHideEndHandle;
    #endregion

    #region UI组件
    private Animation _anim;
    #endregion

    public override void Init()
    {
        base.Init();
        _anim = PanelTran.GetComponent<Animation>();
        InitAnimEvent();
    }

    /// <summary>
    /// The curtain shows transparent but already blocks raycasts, so input is cut off before any
    /// animation makes it visible.
    /// </summary>
    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
        _canvasGroup.alpha = 0;
    }

    public void ShowBlackCurtain()
    {
        Show();
        // Unlike the Play methods, this makes the curtain opaque at once with no animation.
        _canvasGroup.alpha = 1;
    }
    public void PlayShowCurtain()
    {
        Show();
        _anim.Play(ANIM_NAME_SHOW);
    }

    /// <summary>
    /// 播放过场动画隐藏过场
    /// </summary>
    public void PlayHideCurtain(OnAnimEventHandle onAnimEndHandle)
    {
        // Only the latest handler is kept; a second call before the clip ends replaces the first.
        _onCurtainAnimHideEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_HIDE);
        
    }

    public void PlayCompleteInterlude(OnAnimEventHandle onShowBlackHandle, OnAnimEventHandle onEndShowCurtainHandle = null)
    {
        // Both handlers are replaced on each call, so a null second argument clears any end
        // handler left from an earlier interlude.
        _onCurtainBlackHandle = onShowBlackHandle;
        _onCurtainEndHandle = onEndShowCurtainHandle;
        Show();
        _anim.Play(ANIM_NAME_COMPLETE);
    }

    private void OnCompleteInterludeMid()
    {
        if (_onCurtainBlackHandle != null)
        {
            _onCurtainBlackHandle();
        }
    }

    private void OnCompleteInterludeLast()
    {
        if (_onCurtainEndHandle != null)
        {
            _onCurtainEndHandle();
        }
        Hide();
    }

    private void OnAnimHideEnd()
    {
        // Hides before running the callback, so the callback may show the curtain again without
        // being undone.
        Hide();
        if (_onCurtainAnimHideEndHandle != null)
        {
            _onCurtainAnimHideEndHandle();
        }
    }
    #region 重载
    public override void SetHierarchy(bool isLast, int index = 0)
    {
        base.SetHierarchy(isLast, index);
    }
    #endregion
    private void InitAnimEvent()
    {
        AnimationClip clip = _anim.GetClip(ANIM_NAME_COMPLETE);
        AnimationEventLoader animEvent = AnimationEventLoader.BuildBind(_anim);
        animEvent.AddAnimationEvent(clip, 0.5f, OnCompleteInterludeMid);
        animEvent.AddAnimationEvent(clip, 1.0f, OnCompleteInterludeLast);

        clip = _anim.GetClip(ANIM_NAME_HIDE);
        animEvent.AddAnimationEvent(clip, 1.0f, OnAnimHideEnd);
    }
}
