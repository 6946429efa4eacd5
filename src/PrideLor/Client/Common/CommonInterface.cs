/*
 * Declares interfaces of read-only properties and methods, with no implementations, for scene
 * objects, animation clips, items, rewards and camera access. Several build on one another:
 * IReviewStyleParam holds IAniClipInfo values, IRewardBase lists IItemBriefInfo entries,
 * IStarShowRankInfo carries two IRewardBase values, and ISceneItem exposes an IBehaviourOperation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Common
{
    public interface IAniClipInfo
    {
        string ClipName { get; }
        WrapMode AniWrapMode { get; }
        int Layer { get; }
        float Weight { get; }
    }

    /// <summary>
    /// Plain boy and girl animations take no argument, while the couple variants take a
    /// relationType byte, so an implementer can return a different clip name for each relation
    /// value.
    /// </summary>
    public interface IBehaviourOperation
    {
        BehaviourID BehaviourID { get; }
        BehaviourUIType BehaviourUIType { get; }
        Transform GetPlayerMoveToTrans();
        string GetBoyAnimation();
        string GetGirlAnimation();
        string GetBoyCoupleAnimation(byte relationType);
        string GetGirlCoupleAnimation(byte relationType);
        ParticleSystem GetExpressLoveEffect();
        ParticleSystem GetShowLoveEffect();
    }

    public interface IItemBriefInfo
    {
        uint ItemId { get; }
        ushort Count { get; }
        int Matune { get; }
    }

    public interface INumericalInfo
    {
        ItemNumerical_Type CoinType { get; }
        int Value { get; }
    }

    public interface IPExtraResLogic
    {
        string GetLastestVersion();
        bool HasNewExtra();
        void DownloadExtra();
        string GetSize();
    }

    /// <summary>
    /// Pairs one idle clip with an array of loop clips and a float interval, all through getters
    /// only.
    /// </summary>
    public interface IReviewStyleParam
    {
        float IntervalDuration { get; }
        IAniClipInfo IdleInfo { get; }
        IAniClipInfo[] LoopInfos { get; }
    }

    public interface IRewardBase
    {
        IList<IItemBriefInfo> RewardItems { get; }
        int Money { get; }
        int BindMoney { get; }
    }

    /// <summary>
    /// IEPlayerEnterScene returns an IEnumerator, which is the shape Unity's StartCoroutine
    /// accepts.
    /// </summary>
    public interface IScene
    {
        IEnumerator IEPlayerEnterScene(bool bNewStyle);
        void OnReleaseScene();
    }

    public interface ISceneCamera
    {
        Camera TargetCamera { get; }
        Animation CameraAni { get; }
        Transform Trans { get; }
    }

    public interface ISceneEventItem
    {
        byte EventID { get; }
        GameObject Go { get; }
    }

    /// <summary>
    /// InviteType is the only member here with a setter, so it is the one value a holder of this
    /// interface can change.
    /// </summary>
    public interface ISceneItem
    {
        byte DeviceID { get; }
        int ItemIndex { get; }
        Transform Center { get; }
        Transform TransCoupleEffect { get; }
        float Distance { get; }
        Vector3 CameraRotate { get; }
        IBehaviourOperation SceneBehaviour { get; }
        byte InviteType { get; set; }
        Transform Trans { get; }
        GameObject Go { get; }
    }

    public interface ISecondFlagToWorld
    {
        UIFlag NextUIFlag { get; }
        object ExData { get; }
    }

    public interface ISpringCameraControl
    {
        /// <summary>
        /// This property has a setter but no getter, so callers can assign the transform through
        /// this interface but cannot read it back.
        /// </summary>
        Transform PlayerTran { set; }
    }

    public interface IStandPlayerPosition
    {
        Transform[] PlayerPosition { get; }
    }

    /// <summary>
    /// Exposes two separate reward sets next to an unsigned index.
    /// </summary>
    public interface IStarShowRankInfo
    {
        uint Index { get; }
        IRewardBase SelectedReward { get; }
        IRewardBase FansReward { get; }
    }
}
