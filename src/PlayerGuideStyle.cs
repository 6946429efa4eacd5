/*
 * Player style for the guide stage: it walks, shows no chat bubble and adds no walk animation.
 * When the body is created, it attaches stage effects and collects the dance effect PlayMaker
 * FSMs. InitAnimation adds the start loop, Hello and Miss clips, then plays the start loop and
 * queues Hello for players other than the main one. Combo bonus levels are forwarded to the FSMs
 * as events. OnShowDance queues the configured dance sequence and binds a finish event on its last
 * queued clip. BeRemoved destroys all these clips and detaches the stage effects.
 */
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using UnityEngine;

public class PlayerGuideStyle : PlayerStyle
{
    #region Property
    public override PlayerStyleType StyleType
    {
        get { return PlayerStyleType.Guide; }
    }

    public override PlayerMoveType StyleMoveType
    {
        get
        {
            return PlayerMoveType.Walk;
        }
    }

    public override bool NeedChatBubble
    {
        get { return false; }
    }

    /// <summary>
    /// With 120, the InitAnimation scale is 80 / 120 ≈ 0.667.
    /// </summary>
    public static int DefaultBpm
    {
        get { return 120; }
    }
    #endregion

    #region Member Variable
    private string Miss
    {
        get { return "Miss"; }
    }
    private string DanceStart
    {
        get { return "Start"; }
    }
    /// <summary>
    /// The last bonus level received, so OnBonusEffect can tell a drop to None from a repeated
    /// None.
    /// </summary>
    private ContinuousBeatBonus m_CurrentEffectLv;
    /// <summary>
    /// Set in InitAnimation and multiplied into each dance state's own speed in OnShowDance.
    /// </summary>
    private float m_fAniScale;
    private List<PlayMakerFSM> m_DanceEffectPlayMakerFsm = new List<PlayMakerFSM>();
    /// <summary>
    /// Filled by OnShowDance so BeRemoved can destroy the queued dance clips.
    /// </summary>
    private List<AniState> m_AniStateList = new List<AniState>();
    #endregion


    #region Common Function
    public override void OnAwake()
    {
        base.OnAwake();
    }

    public override void OnUpdate()
    {
    }
    #endregion

    #region PlayerStyle Life Function
    protected override void CollectPlayMaker()
    {
        PlayMakerFSM[] playMakerFsm = gameObject.GetComponentsInChildren<PlayMakerFSM>();
        GlobalFunc.CollectPlayMaker(playMakerFsm, m_DanceEffectPlayMakerFsm, "_JieDuanTeXiao");
    }

    public override void OnBodyCreated()
    {
        base.OnBodyCreated();
        // Attaching first lets GetComponentsInChildren in CollectPlayMaker also see any FSMs that
        // the attached effects bring.
        OwnerPlayer.AttachDefaultEffectForStage();
        CollectPlayMaker();
    }

    protected override void InitAnimation()
    {
        // 80 / 120 gives about 0.667, so the start loop plays at roughly two-thirds speed.
        m_fAniScale = 80f / DefaultBpm;
        if (AnimationLoader.GuideAniExist && OwnerAni != null)
        {
            OwnerAni.AddClip(AnimationLoader.GetAnimationClip(AnimationLoader.StartDance), DanceStart,
                 WrapMode.Loop, 2, 0f, m_fAniScale);
            // Hello is an inherited clip name; both one-shot clips are chosen by the player's sex.
            OwnerAni.AddClip(GetAniClipBySex(Hello), Hello,
                WrapMode.Once, 3, 1);
            OwnerAni.AddClip(GetAniClipBySex(Miss), Miss,
                WrapMode.Once, 3, 1);

            OwnerAni.CrossFade(DanceStart);
            // Only other players get Hello queued after the start loop; the main player stays on
            // the loop.
            if (!CommonLogicData.IsMainPlayer(OwnerPlayer.RoleAttr.RoleID))
            {
                OwnerAni.CrossFadeQueued(Hello);
            }
        }
    }
    #endregion

    #region Member Function
    void OnBonusEffect(ContinuousBeatBonus beatBonus)
    {
        // Event names come from the enum's name, so the FSM events must match each level's name. A
        // later None stops effects only when coming down from a higher level. Repeated None
        // does nothing.
        if (beatBonus > ContinuousBeatBonus.None)
        {
            SendEventByMaker("PlayEffect_" + beatBonus);
            SendEventByMaker("PlayEffect_Trail_"+beatBonus);
        }
        else if (m_CurrentEffectLv != ContinuousBeatBonus.None)
        {
            SendEventByMaker("StopEffect");
            // Removing the noticer also drops the dance-finish event that OnShowDance bound
            // through it.
            CAniEventNoticer aniEventNoticer = OwnerPlayer.RoleBody.GetComponent<CAniEventNoticer>();
            if (aniEventNoticer != null)
            {
                Object.Destroy(aniEventNoticer);
            }
        }
        // Stored even when None, so a second None finds None here and sends nothing.
        m_CurrentEffectLv = beatBonus;
    }

    void SendEventByMaker(string eventName)
    {
        int fsmCount = m_DanceEffectPlayMakerFsm.Count;
        for (int i = 0; i < fsmCount; i++)
        {
            PlayMakerFSM playMakerFsm = m_DanceEffectPlayMakerFsm[i];
            if (playMakerFsm != null)
            {
                playMakerFsm.SendEvent(eventName);
            }
            else
            {
                Debug.LogError("PlayerStageStyle failed.PlayMakerFSM can not be null.");
            }
        }
    }

    void OnPlayerMiss()
    {
        if (OwnerAni != null)
        {
            OwnerAni.CrossFade(Miss);
        }
        else
        {
            Debug.Log("Player Miss Error: OwnerAni is null");
        }
    }

    void OnShowDance(GameObject go)
    {
        // The noticer is added once and reused, so repeated shows bind through the same component.
        if (OwnerPlayer != null && OwnerAni != null)
        {
            CAniEventNoticer aniEventNoticer =
                          OwnerPlayer.RoleBody.GetComponent<CAniEventNoticer>();
            if (aniEventNoticer == null)
            {
                aniEventNoticer = OwnerPlayer.RoleBody.AddComponent<CAniEventNoticer>();
            }
            if (AnimationLoader.DanceAniSequence != null)
            {
                // The loop stops at Count-1, so the last sequence entry is never queued. For
                // example, with Count 5, entries 0–3 are queued and the finish event goes on index
                // 3. With Count 0 or 1, nothing is queued.
                for (int i = 0; i < AnimationLoader.DanceAniSequence.Count-1; i++) 
                {
                    string danceNum = AnimationLoader.DanceAniSequence[i];
                    AniState aniState;
                    bool isFind = AnimationLoader.s_AniStates.TryGetValue(danceNum, out aniState);
                    if (!isFind)
                    {
                        // If the entry at Count-2 is missing from s_AniStates, it is skipped here
                        // and no finish event is bound at all.
                        continue;
                    }
                    // For example, a state Speed of 1.5 times 0.667 gives about 1.0.
                    float speedScale = aniState.Speed * m_fAniScale;
                    string motionName = aniState.Motion;
                    AnimationState aniClip = OwnerAni.AddClip(AnimationLoader.GetAnimationClip(motionName), danceNum,
                          WrapMode.Once, 4, 1, speedScale);
                    if (aniClip != null)
                    {
                        //只有队列中的最后一个动作播放时，才会给角色添加动画结束时的事件
                        if (i == AnimationLoader.DanceAniSequence.Count-2)
                        {
                            //判断是否绑定事件成功
                            bool isBind = aniEventNoticer.Bind(OwnerAni.Ani, go);
                            if (isBind)
                            {
                                AnimationEvent e = new AnimationEvent();
                                // The event fires 0.1 s before the clip ends, e.g. at 3.1 s for a
                                // 3.2 s clip.
                                e.time = aniClip.length - 0.1f;
                                //判断角色是否是玩家本人
                                if (CommonLogicData.IsMainPlayer(OwnerPlayer.RoleAttr.RoleID))
                                {
                                    e.functionName = "PlayerFinishShowDance";
                                }
                                else
                                {
                                    e.functionName = "NpcFinishShowDance";
                                }
                                //为播放的动作包含事件的动作动画添加事件
                                aniEventNoticer.AddAniEvent(motionName, e);
                            }
                        }
                    }
                    else
                    {
                        Debug.LogWarning(this + " OnShowDance failed. AnimationClip can not be null." + motionName);
                    }
                    // The clip is queued and recorded even when AddClip returned null.
                    OwnerAni.CrossFadeQueued(danceNum);
                    m_AniStateList.Add(aniState);
                }
            }

            
        }
    }

    public override void BeRemoved()
    {
        base.BeRemoved();
        if (OwnerAni != null)
        {
            OwnerAni.DestroyClip(DanceStart);
            OwnerAni.DestroyClip(Hello);
            OwnerAni.DestroyClip(Miss);
            //取消舞蹈队列中的动画
            int listLen = m_AniStateList.Count;
            for (int i = 0; i < listLen; i++)
            {
                AniState aniState = m_AniStateList[i];
                if (aniState != null)
                {
                    string danceMotion = aniState.Name;

                    OwnerAni.DestroyClip(danceMotion);
                }
                else
                {
                    Debug.LogError("PlayerGuideStyle BeRemoved failed.AniState can not be null.");
                }
            }
        }
        // This runs outside the OwnerAni check, so stage effects are detached even without an
        // animation component.
        OwnerPlayer.DettachDefaultEffectForStage();
    }

    //引导样式不添加行走动画
    public override void AddWalkAnimation()
    {
        
    }
    #endregion
}
