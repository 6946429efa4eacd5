using PrideLor.Client.Common;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic.Role;
using UnityEngine;

/// <summary>
/// A style a player takes, as a script on its body: the player starts it (OnAwake, OnBodyCreated)
/// and removes it (BeRemoved); the engine's frames run OnUpdate.
/// </summary>
public abstract class PlayerStyle : MonoBehaviour
{
    private NewPlayer m_OwnerPlayer;
    private RoleAnimation m_OwnerAni;

    public NewPlayer OwnerPlayer
    {
        get { return m_OwnerPlayer; }
    }

    protected RoleAnimation OwnerAni
    {
        get { return m_OwnerAni; }
    }

    public abstract PlayerStyleType StyleType { get; }

    public virtual PlayerMoveType StyleMoveType
    {
        get { return PlayerMoveType.Run; }
    }

    public virtual bool CanMove
    {
        get { return false; }
    }

    public virtual bool NeedChatBubble
    {
        get { return true; }
    }

    /// <summary>
    /// Whether the style's animations are loaded.
    /// </summary>
    protected virtual bool IsExistAni
    {
        get { return true; }
    }

    protected string Hello
    {
        get { return "Hello"; }
    }

    private string MoveAni
    {
        get { return StyleMoveType == PlayerMoveType.Walk ? AniMoveState.Walk : AniMoveState.Run; }
    }

    /// <summary>
    /// The player that takes this style; its animation is the one on the body.
    /// </summary>
    public void SetOwner(NewPlayer player)
    {
        m_OwnerPlayer = player;
        Animation ani = GetComponent<Animation>();
        m_OwnerAni = ani != null ? new RoleAnimation(ani) : null;
    }

    void Update()
    {
        OnUpdate();
    }

    public virtual void OnAwake()
    {
        if (IsExistAni)
        {
            InitAnimation();
            AddWalkAnimation();
        }
    }

    public virtual void OnUpdate()
    {
    }

    public virtual void OnBodyCreated()
    {
        if (CanMove)
        {
            AddMovingScript();
        }
    }

    public virtual void BeRemoved()
    {
        RemoveWalkAnimation();
        RemoveMovingScript();
    }

    protected virtual void InitAnimation()
    {
    }

    protected virtual void CollectPlayMaker()
    {
    }

    public virtual void AddMovingScript()
    {
    }

    public virtual void RemoveMovingScript()
    {
    }

    public virtual void AddWalkAnimation()
    {
        if (OwnerAni != null)
        {
            OwnerAni.AddClip(GetAniClipBySex(MoveAni), MoveAni, WrapMode.Loop, 1, 1f);
        }
    }

    public virtual void RemoveWalkAnimation()
    {
        if (OwnerAni != null)
        {
            OwnerAni.DestroyClip(MoveAni);
        }
    }

    /// <summary>
    /// The clip of that name made for the owner's sex.
    /// </summary>
    protected AnimationClip GetAniClipBySex(string aniName)
    {
        return AnimationLoader.GetAnimationClip(aniName + (OwnerPlayer.RoleAttr.IsBoy ? "_Male" : "_Female"));
    }
}
