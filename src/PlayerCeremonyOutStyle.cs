/*
 * Player style for the ceremony exit that always allows movement and uses the ceremony animation
 * flag to report whether its animations are loaded. It lazily creates a Moving helper bound to the
 * CeremonyOut scene movement. Removing the walk animation also drops the front and back move
 * clips, and BeRemoved releases the helper.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Loader;

public class PlayerCeremonyOutStyle : PlayerStyle
{
    private Moving move;
    public override PlayerStyleType StyleType
    {
        get { return PlayerStyleType.CeremonyOut; }
    }
    public override bool CanMove
    {
        get { return true; }
    }
    protected override bool IsExistAni
    {
        get { return AnimationLoader.CeremonyAniExist; }
    }
    public override void OnAwake()
    {
        base.OnAwake();
    }
    public override void AddMovingScript()
    {
        // The helper is created once and reused on repeated calls, and is recreated only after
        // BeRemoved has nulled it.
        if (move == null)
        {
            move = new Moving();
        }
        move.AddMovingScript(OwnerPlayer,SceneMove.CeremonyOut);
    }
    public override void RemoveMovingScript()
    {
        // If AddMovingScript was never called, there is nothing to detach and the call does
        // nothing.
        if (move != null)
        {
            move.RemoveMovingScript();
        }
    }
    public override void RemoveWalkAnimation()
    {
        base.RemoveWalkAnimation();
        if (OwnerAni != null)
        {
            OwnerAni.DestroyClip(AniMoveState.FrontMove);
            OwnerAni.DestroyClip(AniMoveState.BackMove);
        }
    }
    public override void OnUpdate()
    {
        base.OnUpdate();
    }
    public override void BeRemoved()
    {
        base.BeRemoved();
        move = null;
    }
}
