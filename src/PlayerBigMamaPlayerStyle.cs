/*
 * Player style for the BigMama scene that always allows movement and reports whether its
 * animations are loaded. It lazily creates a Moving helper that attaches BigMama scene movement to
 * the owning player. Removing the walk animation also destroys the front and back move clips, and
 * BeRemoved drops the helper.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Loader;

public class PlayerBigMamaPlayerStyle : PlayerStyle
{
    private Moving move;
    public override PlayerStyleType StyleType
    {
        get { return PlayerStyleType.BigMamaPlayer; }
    }

    public override bool CanMove
    {
        get { return true; }
    }

    protected override bool IsExistAni
    {
        get { return AnimationLoader.BigMamaAniExist; }
    }

    public override void OnAwake()
    {
        base.OnAwake();
    }

    public override void OnUpdate()
    {
    }

    public override void AddMovingScript()
    {
        // The helper is created once and reused across add/remove cycles, and is rebuilt only
        // after BeRemoved has cleared it.
        if (move == null)
        {
            move = new Moving();
        }
        move.AddMovingScript(OwnerPlayer,SceneMove.BigMama);
    }

    public override void RemoveMovingScript()
    {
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

    public override void BeRemoved()
    {
        base.BeRemoved();
        // Clearing the reference after base cleanup means a later AddMovingScript builds a fresh
        // helper.
        move = null;
    }
}
