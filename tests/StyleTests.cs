/*
 * Checks the player-style and guide helpers by building small players whose body carries an
 * Animation, filling AnimationLoader's static clip and state tables, switching styles and
 * asserting on the clips, components and messages that result. Everything shared lives in static
 * tables such as AnimationLoader.s_Clips, CommonLogicData.MainPlayer, PlayerBase.s_StageEffect and
 * ItemDataMgr.m_SkinDic, so each test sets what it needs before it creates a style. Removal is
 * asserted only after Frame(), because Unity destroys components and objects at the end of the
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Item;
using PrideLor.Client.Data.Setting;
using PrideLor.Client.Data.StaticData;
using PrideLor.Client.Loader;
using PrideLor.Client.Logic;
using PrideLor.Client.Logic.Role;
using UnityEngine;
using Xunit;

/// <summary>
/// Song-mode guide settings, player styles, skin colour and the curtain prop.
/// </summary>
public class StyleTests : EngineTest
{
    /// <summary>
    /// Receives the end-of-dance callbacks by method name through SendMessage and records which one
    /// fired and in what order, so a test can tell a main-player finish from an NPC finish.
    /// </summary>
    private class DanceProbe : MonoBehaviour
    {
        public readonly List<string> Calls = new List<string>();

        void PlayerFinishShowDance()
        {
            Calls.Add("Player");
        }

        void NpcFinishShowDance()
        {
            Calls.Add("Npc");
        }
    }

    /// <summary>
    /// Builds a bare player for a role id and sex whose RoleBody holds an Animation; the id only
    /// makes the body's name unique.
    /// </summary>
    private static NewPlayer Dancer(uint roleId, bool isBoy)
    {
        NewPlayer player = new NewPlayer();
        player.RoleAttr.RoleID = roleId;
        player.RoleAttr.IsBoy = isBoy;
        player.RoleBody = NewObject("body" + roleId);
        player.RoleBody.AddComponent<Animation>();
        return player;
    }

    private static Animation Ani(NewPlayer player)
    {
        return player.RoleBody.GetComponent<Animation>();
    }

    /// <summary>
    /// Registers each name as a 2-second clip in the loader's table; the guide test relies on that
    /// length when it checks where the end event sits.
    /// </summary>
    private static void Clips(params string[] names)
    {
        foreach (string name in names)
        {
            AnimationLoader.s_Clips[name] = new AnimationClip { name = name, length = 2f };
        }
    }

    /// <summary>
    /// Adds an item of the given type to the player's item list at a column and slot index, which
    /// is all the skin lookup reads.
    /// </summary>
    private static void Equip(NewPlayer player, Item_Column column, uint itemType, ushort index = 0)
    {
        player.RoleItem.m_ItemList.Add(new CEquipItem { m_ItemInfo = new CItemInfo { m_nType = itemType }, m_nColumn = column, m_nIndex = index });
    }

    /// <summary>
    /// Only Tradition and Osu are expected to load an NPC guide and guide music; the other modes
    /// return false for both, and SongMode.None yields no guide at all.
    /// </summary>
    [Fact]
    public void ModeGuideFactory_GivesEachModeItsGuideAndNullWithoutOne()
    {
        var modes = new[]
        {
            (SongMode.Tradition, UIFlag.ui_guide, true),
            (SongMode.Audition, UIFlag.ui_guideaudition, false),
            (SongMode.Osu, UIFlag.ui_guideosu, true),
            (SongMode.SuperOsu, UIFlag.ui_guidesuperosu, false),
            (SongMode.Rhythm, UIFlag.ui_guiderhythm, false),
        };
        foreach (var (mode, flag, npc) in modes)
        {
            ModeGuideBase guide = ModeGuideFactory.Create(mode);
            Assert.Equal(mode, guide.GuideSongMode());
            Assert.Equal(flag, guide.GuideUIFlag());
            Assert.Equal(npc, guide.NeedLoadNPCGuide());
            Assert.Equal(npc, guide.NeedLoadGuideMusic());
        }
        Assert.Null(ModeGuideFactory.Create(SongMode.None));
    }

    [Fact]
    public void MovingStyles_AddTheirSceneScriptOnceAndDropItWithTheMoveClips()
    {
        // Both availability flags are set so the styles find their clips; the walk clip is
        // registered under its male name because the dancer is a boy.
        AnimationLoader.BigMamaAniExist = true;
        AnimationLoader.CeremonyAniExist = true;
        Clips("Run_Male", AniMoveState.FrontMove, AniMoveState.BackMove);
        CheckMovingStyle<PlayerBigMamaPlayerStyle>(SceneMove.BigMama);
        CheckMovingStyle<PlayerCeremonyOutStyle>(SceneMove.CeremonyOut);
    }

    /// <summary>
    /// Shared check for any style that moves through a scene: adding the script gives exactly one
    /// SceneMoveCtrl for that scene along with a Run clip, and both the removal calls and BeRemoved
    /// take it away again.
    /// </summary>
    private static void CheckMovingStyle<T>(SceneMove scene) where T : PlayerStyle
    {
        NewPlayer player = Dancer(1, true);
        Animation ani = Ani(player);
        T style = player.ChangeStyle<T>();
        style.AddMovingScript();
        Assert.Equal(scene, Assert.Single(player.RoleBody.GetComponentsInChildren<SceneMoveCtrl>()).m_SceneMove);
        Assert.NotNull(ani[AniMoveState.Run]);

        // The front and back move clips are added by hand so the test can confirm that
        // RemoveWalkAnimation drops them as well as Run, leaving a clip count of zero.
        ani.AddClip(AnimationLoader.GetAnimationClip(AniMoveState.FrontMove), AniMoveState.FrontMove);
        ani.AddClip(AnimationLoader.GetAnimationClip(AniMoveState.BackMove), AniMoveState.BackMove);
        style.RemoveWalkAnimation();
        style.RemoveMovingScript();
        Frame();
        Assert.Equal(0, ani.GetClipCount());
        Assert.Null(player.RoleBody.GetComponent<SceneMoveCtrl>());

        // After BeRemoved the controller must be gone, and adding again must still produce a
        // single controller rather than stacking a second one.
        style.AddMovingScript();
        style.BeRemoved();
        Frame();
        Assert.Null(player.RoleBody.GetComponent<SceneMoveCtrl>());
        style.AddMovingScript();
        Assert.Single(player.RoleBody.GetComponentsInChildren<SceneMoveCtrl>());
    }

    /// <summary>The guide's clips and effects, then a main player and another, both in the guide style.</summary>
    private static NewPlayer[] GuideSetup()
    {
        // Main and other player go through the same setup; the guide style is expected to treat
        // them differently only because the first is set as CommonLogicData.MainPlayer before
        // either style is applied.
        AnimationLoader.GuideAniExist = true;
        Clips(AnimationLoader.StartDance, "Hello_Female", "Miss_Female", "m1", "m2", "m3");
        AnimationLoader.s_AniStates["d1"] = new AniState { Name = "d1", Motion = "m1", Speed = 1.5f };
        AnimationLoader.s_AniStates["d2"] = new AniState { Name = "d2", Motion = "m2" };
        AnimationLoader.s_AniStates["d3"] = new AniState { Name = "d3", Motion = "m3" };
        // The sequence holds a name with no entry in s_AniStates, and the dance test expects it to
        // be left out of the queue.
        AnimationLoader.DanceAniSequence = new List<string> { "d1", "unknown", "d2", "d3" };
        GameObject effect = NewObject("effect");
        // Only the FSM with this name should receive bonus events; the second FSM on the same
        // effect must stay silent.
        PlayMakerFSM stage = NewComponent<PlayMakerFSM>("stage", effect);
        stage.FsmName = "Body_JieDuanTeXiao";
        NewComponent<PlayMakerFSM>("other", effect).FsmName = "Other";
        PlayerBase.s_StageEffect = effect;
        NewPlayer main = Dancer(1, false);
        NewPlayer npc = Dancer(2, false);
        CommonLogicData.MainPlayer = main;
        main.ChangeStyle<PlayerGuideStyle>();
        npc.ChangeStyle<PlayerGuideStyle>();
        return new[] { main, npc };
    }

    [Fact]
    public void GuideStyle_LoopsStartGreetsOthersReactsToMissAndBonusLevels()
    {
        NewPlayer[] dancers = GuideSetup();
        NewPlayer main = dancers[0], npc = dancers[1];

        // The main player is expected to loop Start straight away with nothing queued, while the
        // other player is expected to have Hello queued.
        Assert.Equal("Start", Ani(main).playingState);
        Assert.Empty(Ani(main).queuedStates);
        Assert.Equal(WrapMode.Loop, Ani(main)["Start"].wrapMode);
        // The expected Start speed is the ratio 80/120, compared to four decimal places.
        Assert.Equal(80f / 120f, Ani(main)["Start"].speed, 4);
        Assert.Equal(new[] { "Hello" }, Ani(npc).queuedStates);

        // A miss message sent to the other player's body switches its playing state to Miss.
        npc.RoleBody.SendMessage("OnPlayerMiss");
        Assert.Equal("Miss", Ani(npc).playingState);

        // Two PlayMakerFSMs are expected under the body, matching the two placed on the stage
        // effect in GuideSetup.
        PlayMakerFSM[] fsms = npc.RoleBody.GetComponentsInChildren<PlayMakerFSM>();
        Assert.Equal(2, fsms.Length);
        // Traced through the levels: the first None sends nothing, Lv2 sends PlayEffect_Lv2 and
        // then PlayEffect_Trail_Lv2, the next None sends StopEffect, and the repeated None sends
        // nothing more.
        foreach (ContinuousBeatBonus level in new[] { ContinuousBeatBonus.None, ContinuousBeatBonus.Lv2, ContinuousBeatBonus.None, ContinuousBeatBonus.None })
        {
            npc.RoleBody.SendMessage("OnBonusEffect", level);
        }
        Assert.Equal(new[] { "PlayEffect_Lv2", "PlayEffect_Trail_Lv2", "StopEffect" }, fsms.Single(f => f.FsmName == "Body_JieDuanTeXiao").ReceivedEvents);
        Assert.Empty(fsms.Single(f => f.FsmName == "Other").ReceivedEvents);
    }

    [Fact]
    public void GuideStyle_QueuesTheDanceBindsItsEndAndDropsEveryClipWhenRemoved()
    {
        NewPlayer[] dancers = GuideSetup();
        NewPlayer main = dancers[0], npc = dancers[1];
        // The probe stands in for the dance logic object that OnShowDance receives and later calls
        // back.
        DanceProbe logic = NewComponent<DanceProbe>("dance");
        AnimationClip endClip = AnimationLoader.GetAnimationClip("m2");

        // The expected queue is Hello, d1 and d2: the unknown name is skipped and d3 is absent,
        // and the end event is bound on m2, which is d2's motion.
        npc.RoleBody.SendMessage("OnShowDance", logic.gameObject);
        Assert.Equal(new[] { "Hello", "d1", "d2" }, Ani(npc).queuedStates);
        // d1 is expected to play at speed 1 even though its AniState lists 1.5.
        Assert.Equal(1f, Ani(npc)["d1"].speed, 4);
        // With the clip length of 2 from Clips, the single end event sits at 1.9 seconds, 0.1
        // before the clip ends.
        Assert.Equal(1.9f, Assert.Single(endClip.events).time, 4);
        // The other player gets OnShowDance a second time here, yet the expected calls below still
        // hold only one Npc entry.
        main.RoleBody.SendMessage("OnShowDance", logic.gameObject);
        npc.RoleBody.SendMessage("OnShowDance", logic.gameObject);
        foreach (NewPlayer dancer in new[] { npc, main })
        {
            // The end of the shared clip fires all its events on the dancer playing it.
            foreach (AnimationEvent end in endClip.events)
            {
                dancer.RoleBody.SendMessage(end.functionName, end);
            }
        }
        // The other player fires first in the loop and reports through NpcFinishShowDance; the
        // main player then reports through PlayerFinishShowDance.
        Assert.Equal(new[] { "Npc", "Player" }, logic.Calls);

        // The Lv1 then None pair runs the effect through a start and a stop before the style
        // changes, so cleanup is tested after the effects have been used.
        npc.RoleBody.SendMessage("OnBonusEffect", ContinuousBeatBonus.Lv1);
        npc.RoleBody.SendMessage("OnBonusEffect", ContinuousBeatBonus.None);
        // Switching to another style must remove the event noticer, every clip and the effect FSMs
        // from the body.
        npc.ChangeStyle<PlayerStarShowHeadlineStyle>();
        Frame();
        Assert.Null(npc.RoleBody.GetComponent<CAniEventNoticer>());
        Assert.Equal(0, Ani(npc).GetClipCount());
        Assert.Empty(npc.RoleBody.GetComponentsInChildren<PlayMakerFSM>());
    }

    /// <summary>
    /// PlayAnimation picks a clip by sex and index: index 1 for Female maps to StarShow_Female_2
    /// and index 2 for Male maps to StarShow_Male_3, and each call removes the previous clip.
    /// </summary>
    [Fact]
    public void HeadlineStyle_PlaysThePoseByIndexAndSexInPlaceOfThePrevious()
    {
        AnimationLoader.StarShowAniExist = true;
        Clips(AnimationLoader.StarShow_Male_3, AnimationLoader.StarShow_Female_2);
        NewPlayer player = Dancer(1, true);
        Animation ani = Ani(player);
        PlayerStarShowHeadlineStyle style = player.ChangeStyle<PlayerStarShowHeadlineStyle>();

        style.PlayAnimation(Sex_Type.Female, 1);
        Assert.Equal(AnimationLoader.StarShow_Female_2, ani.playingState);
        style.PlayAnimation(Sex_Type.Male, 2);
        Assert.Equal(AnimationLoader.StarShow_Male_3, ani.playingState);
        Assert.Null(ani[AnimationLoader.StarShow_Female_2]);
        // Index 3 has no registered clip, so nothing plays, and the earlier Male_3 clip is still
        // removed.
        style.PlayAnimation(Sex_Type.Male, 3);
        Assert.Null(ani.playingState);
        Assert.Null(ani[AnimationLoader.StarShow_Male_3]);
    }

    /// <summary>
    /// Skin 3 is registered with RGB 255, 128 and 0, so the expected colour is r = 1 and g =
    /// 128/255 ≈ 0.502 once the item is worn in the capsule column.
    /// </summary>
    [Fact]
    public void ComSkin_ColoursEachRendererWithTheWornSkin()
    {
        ItemDataMgr.m_SkinDic[3] = new CSkinInfo { m_nR = 255, m_nG = 128, m_nB = 0, m_nA = 255 };
        NewPlayer player = Dancer(1, true);
        Renderer body = NewComponent<Renderer>("skin");
        // The render list includes a null object and a null inner list, and the refresh is
        // expected to log exactly one error while still colouring the real renderer.
        player.RenderGoList = new[] { new List<GameObject> { body.gameObject, null }, null };
        Equip(player, Item_Column.ItemPlayerColumn_ClothCapsule, 3);
        PlayerComSkin skin = new PlayerComSkin(player);

        skin.Refresh();
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        body.GetPropertyBlock(block);
        Assert.Equal(1f, block.GetColor("_Color").r);
        Assert.Equal(0.502f, block.GetColor("_Color").g, 3);
        Assert.Single(Errors());

        // A material using the skin shader takes the skin colour, while a material using the cloth
        // shader keeps its own black.
        Material skinMat = new Material(Shader.Find("Role/Skin"));
        Material clothMat = new Material(Shader.Find("Role/Cloth")) { color = Color.black };
        skin.Refresh(skinMat, null);
        skin.Refresh(clothMat, null);
        Assert.Equal(0.502f, skinMat.color.g, 3);
        Assert.Equal(Color.black, clothMat.color);

        // Id 99 has no skin entry, so the renderer's block colour falls back to white.
        skin.Refresh(99u);
        body.GetPropertyBlock(block);
        Assert.Equal(Color.white, block.GetColor("_Color"));
    }

    /// <summary>
    /// Traces the order of precedence: a nonzero argument wins, then a transform item in slot 0,
    /// then the skin candy, then a worn capsule item, then a default cloth, then the sex's initial
    /// setting, and 0 when none of these exist.
    /// </summary>
    [Fact]
    public void ComSkin_ResolvesTransformCandyWornDefaultThenInitialSetting()
    {
        NewPlayer player = Dancer(1, true);
        PlayerComSkin skin = new PlayerComSkin(player);
        Assert.Equal(0u, skin.GetTrueSkinItemID(0));
        SystemSetting.m_BoyInitEquip[ItemCloth_Type.ItemCloth_Type_Skin] = "5";
        Assert.Equal(5u, skin.GetTrueSkinItemID(0));

        // A transform item in slot 1 does not count, and while it is present the default cloth 4
        // is also passed over in favour of the initial 5; removing it at list position 0 lets the
        // 4 through.
        Equip(player, Item_Column.ItemPlayerColumn_ClothTransform, 9, 1);
        Equip(player, Item_Column.ItemPlayerColumn_DefaultCloth, 4);
        Assert.Equal(5u, skin.GetTrueSkinItemID(0));
        player.RoleItem.m_ItemList.RemoveAt(0);
        Assert.Equal(4u, skin.GetTrueSkinItemID(0));
        Equip(player, Item_Column.ItemPlayerColumn_ClothCapsule, 3);
        Assert.Equal(3u, skin.GetTrueSkinItemID(0));
        skin.SkinCandyID = 2;
        Assert.Equal(2u, skin.GetTrueSkinItemID(0));
        Equip(player, Item_Column.ItemPlayerColumn_ClothTransform, 1);
        Assert.Equal(1u, skin.GetTrueSkinItemID(0));
        Assert.Equal(7u, skin.GetTrueSkinItemID(7));
    }

    [Fact]
    public void Curtain_TakesItsManagersColliderFacesTheTargetAndReportsTheLoopEnd()
    {
        // The curtain and manager are created inactive so their fields are set before Unity runs
        // their startup methods on activation.
        GameObject curtainGo = NewObject("curtain", null, false);
        BoxCollider collider = curtainGo.AddComponent<BoxCollider>();
        XQLookAtForward look = NewComponent<XQLookAtForward>("look", curtainGo);
        PlayerCurtainCtrl curtain = curtainGo.AddComponent<PlayerCurtainCtrl>().Set("m_XQLookAtForward", look).Set("m_Collider", collider);
        curtainGo.SetActive(true);
        Transform target = NewObject("target").transform;
        target.position = new Vector3(3f, 0f, 0f);
        // The manager holds the curtain, the look target and a collider flag of false, so on
        // startup it is expected to disable the curtain's collider and point it at the target.
        PlayerCurtainMgrBase mgr = NewObject("mgr", null, false).AddComponent<PlayerCurtainMgrBase>()
            .Set("m_Curtain", curtain).Set("m_LookTarget", target).Set("m_EnableCollider", false);
        mgr.gameObject.SetActive(true);

        Frame();
        Assert.False(collider.enabled);
        // The target sits at (3, 0, 0), so a forward vector pointing at it has x equal to 1.
        Assert.Equal(1f, look.transform.forward.x, 4);
        // The loop-end animation event deactivates the curtain's own object.
        Click(curtain, "OnAniLoopEnd", new AnimationEvent());
        Assert.False(curtainGo.activeSelf);

        // Init with null is expected to leave the collider as it stands, so the enabled value set
        // by hand survives.
        collider.enabled = true;
        curtain.Init(null);
        Assert.True(collider.enabled);
    }
}
